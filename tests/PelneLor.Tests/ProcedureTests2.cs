using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PelneLor.TemplateAction;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// Stored procedures of categories, and the generic paging procedures sp_Data_Page / sp_Data_Page_2 (on
    /// members), through the BLL and the template engine's DataSelect against the SQL Server stand-in.
    /// </summary>
    public class ProcedureTests2
    {
        private static string NewTag()
        {
            return "T" + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        private static int NewCategory(BLL.Pro_Categories bll, string name, int father)
        {
            Model.Pro_Categories category = new Model.Pro_Categories();
            category.ProC_CategroiesName = name;
            category.ProC_CategroiesID = father;
            category.ProC_Description = "d";
            // Pro_Categories_Add takes 0 as success.
            Assert.Equal(0, bll.Create(category));
            return Assert.Single(bll.GetListByColumn("ProC_Name", name)).ProC_ID;
        }

        [Fact]
        public void CategoryPathsFollowTheTreeWhenABranchMoves()
        {
            BLL.Pro_Categories bll = new BLL.Pro_Categories();
            string tag = NewTag();
            int a = NewCategory(bll, tag + "a", 0);
            int b = NewCategory(bll, tag + "b", 0);
            int a1 = NewCategory(bll, tag + "a1", a);
            int a11 = NewCategory(bll, tag + "a11", a1);
            try
            {
                Assert.Equal("0", bll.GetId(a)[0].ProC_ParentPath);
                Assert.Equal("0," + a + "," + a1, bll.GetId(a11)[0].ProC_ParentPath);

                Model.Pro_Categories moved = bll.GetId(a1)[0];
                moved.ProC_CategroiesID = b;
                Assert.True(bll.Amend(moved) > 0);
                Assert.Equal("0," + b + "," + a1, bll.GetId(a11)[0].ProC_ParentPath);
                Assert.Equal(b, bll.GetId(a11)[0].ProC_RootID);
                List<int> branch = bll.QuickSearch("ProC_ParentPath", "0," + b + ",").ConvertAll(c => c.ProC_ID);
                Assert.Contains(a11, branch);
            }
            finally
            {
                foreach (int id in new[] { a11, a1, b, a })
                {
                    Model.Pro_Categories gone = new Model.Pro_Categories();
                    gone.ProC_ID = id;
                    bll.Delect(gone);
                }
            }
        }

        private static int[] Ids(DataTable t)
        {
            return t.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["UID"])).ToArray();
        }

        [Fact]
        public void MembersArePagedThroughSpDataPageWithTheTotalAfterThePage()
        {
            BLL.MemberInfo bll = new BLL.MemberInfo();
            int first = new Random().Next(100000000, 200000000);
            for (int i = 0; i < 5; i++) bll.Create((first + i).ToString());
            try
            {
                string where = "UID between " + first + " and " + (first + 4);
                DataSelect select = new DataSelect();
                DataTable page = select.PageSelect("PelneLor_MemberInfo", "UID,uGroupId", "UID", 2, 2, 1, where).Tables[0];
                Assert.Equal(new[] { first + 2, first + 1 }, Ids(page));
                Assert.Contains("共<font color='red'>5</font>条", select.PageText("list.aspx"));

                DataTable last = select.GetData("PelneLor_MemberInfo", 3, 2, "UID", "UID", where, "").Tables[0];
                Assert.Equal(new[] { first + 4 }, Ids(last));
            }
            finally
            {
                for (int i = 0; i < 5; i++) bll.Delete(first + i);
            }
        }
    }
}
