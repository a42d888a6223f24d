using System;
using System.Collections.Generic;
using System.Data;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// The business layer's data access (BLL -> DALFactory -> SQLServerDAL -> SqlHelper -> System.Data.SqlClient)
    /// against the SQL Server stand-in (stubs/SqlServer): identities, TOP with LIKE, stored procedures' OUTPUT
    /// parameters and return values, and a transaction that rolls back.
    /// </summary>
    public class SqlServerStandInTests
    {
        private static string NewTag()
        {
            return "Tag" + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        private static int NewLoginLog(string userName)
        {
            Model.LoginLog log = new Model.LoginLog();
            log.UserName = userName;
            log.Password = "pw";
            log.LoginIP = "127.0.0.1";
            log.HostComputerName = "host";
            log.OperateNote = "登录";
            return new BLL.LoginLog().Create(log);
        }

        [Fact]
        public void InsertReturnsScopeIdentityOfTheNewRow()
        {
            string name = NewTag();
            int id = NewLoginLog(name);

            List<Model.LoginLog> rows = new BLL.LoginLog().GetListByColumn("UserName", name);
            Assert.Single(rows);
            Assert.Equal(id, rows[0].ID);
            Assert.Equal("登录", rows[0].OperateNote);
            Assert.True(NewLoginLog(NewTag()) > id);
        }

        [Fact]
        public void SelectTopKeepsTheFirstRowsMatchingLikeWhateverTheCase()
        {
            string tag = NewTag();
            int first = NewLoginLog(tag + "a");
            int second = NewLoginLog(tag + "b");
            int third = NewLoginLog(tag + "c");

            DataSet ds = new BLL.Product().GetSearchKey(2, "ID,UserName", "PelneLor_LoginLog",
                "UserName like '%" + tag.ToUpper() + "%'", "ID desc");
            DataTable t = ds.Tables[0];
            Assert.Equal(2, t.Rows.Count);
            Assert.Equal(third, (int)t.Rows[0]["ID"]);
            Assert.Equal(second, (int)t.Rows[1]["ID"]);
            Assert.True(first < second);
        }

        [Fact]
        public void StoredProceduresHandBackOutputParametersAndReturnValues()
        {
            Model.AccountNote note = new Model.AccountNote();
            note.AN_Time = new DateTime(2024, 5, 6, 7, 8, 9);
            note.U_ID = 7;
            note.AN_Money = 12.5m;
            note.AN_Card = NewTag();
            note.AN_IsAuditing = 0;
            note.AN_Type = 1;
            int id = new BLL.AccountNote().Add(note);
            Model.AccountNote saved = new BLL.AccountNote().GetModel(id);
            Assert.Equal(note.AN_Card, saved.AN_Card);
            Assert.Equal(12.5m, saved.AN_Money);
            Assert.Equal(note.AN_Time, saved.AN_Time);

            // sp_Class_Insert returns 1 when it adds the class, 0 when the parent class does not exist.
            Assert.Equal(1, new BLL.VelvilixChannelClass().AddChannelClass(NewTag(), 0, "", 1));
            Assert.Equal(0, new BLL.VelvilixChannelClass().AddChannelClass(NewTag(), int.MaxValue, "", 1));
        }

        [Fact]
        public void FailedInsertRollsBackTheWholeTransaction()
        {
            int role = new Random().Next(1000000, int.MaxValue);
            List<Model.Roles_Permissions> links = new List<Model.Roles_Permissions>();
            foreach (int code in new int[] { 1, 1, 2 })
            {
                Model.Roles_Permissions link = new Model.Roles_Permissions();
                link.RoleID = role;
                link.OperateCode = code;
                links.Add(link);
            }

            // The second link repeats the key of the first: its insert fails and the transaction is rolled back.
            new BLL.Roles_Permissions().Add(links);
            Assert.Empty(new BLL.Roles_Permissions().GetListByColumn("RoleID", role));

            links.RemoveAt(1);
            Assert.Equal(2, new BLL.Roles_Permissions().Add(links));
            Assert.Equal(2, new BLL.Roles_Permissions().GetListByColumn("RoleID", role).Count);
        }
    }
}
