/*
 * Shows consignment records in a paged grid, all of them by default or filtered by ConsignmentType
 * through two buttons. It also exposes AjaxPro methods for deleting one record or a
 * comma-separated list. invoBind fetches the full list for a WHERE fragment, uses its size for the
 * PageSet pager and clamps the page index. Two public helpers turn a status number into a mark and
 * a user name into a real name.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AjaxPro;
using PelneLor.BLL;
using PelneLor.Common;
using System.Collections.Generic;
using PelneLor.Model;
using PowerTree;
using System.Drawing;
using System.Text.RegularExpressions;

namespace PelneLor.Web.Admin.Shop
{
    public class BankGoodsManage : System.Web.UI.Page
    {
        public PageSet ps;
        protected GridView GridView1;
        protected Button Button2;
        protected Button Button3;
        PelneLor.BLL.Consignment consBll = new PelneLor.BLL.Consignment();
        global::Shop.Web.UI.BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(BankGoodsManage));
            if (!PowerPass.isPass("003004000", PowerTree.PowerPanel.PowerType.查看权限))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            // && binds tighter than ||, so this means the first load, or any request with a
            // non-empty Event parameter. Paging takes this path too, always with an empty filter.
            if (!IsPostBack || Request["Event"] != null && Request["Event"] != "")
            {
                invoBind("");
            }
        }

        private void invoBind(string whereStr)
        {
            #region 设置GridView分页
            int pageIndex = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (pageIndex < 0)
                pageIndex = 0;
            if (Request["Event"] == null || Request["Event"] == "")
                pageIndex = 0;
            #endregion

            // The whole matching list is loaded and its Count is the row total handed to PageSet;
            // a null list counts as 0 rows.
            List<PelneLor.Model.Consignment> con = consBll.GetList(whereStr);
            GridView1.DataSource = con;
            int rowCount = 0;
            if (con != null)
            {
                rowCount = con.Count;
            }

            ps = new PageSet(rowCount, PageSet.PageSize, pageIndex);
            // If the requested page lies at or past the last page, the grid moves to the last one.
            // For example, if PageSet reports 2 pages, index 4 becomes 1.
            if (ps.PageCount <= pageIndex + 1)
                pageIndex = ps.PageCount - 1;

            GridView1.PageSize = PageSet.PageSize;
            GridView1.PageIndex = pageIndex;

            if (rowCount < 1)
            {
                GridView1.BackColor = Color.White;
            }
            GridView1.DataBind();

        }
        public string changeStatu(object obj)
        {
            string result = "";
            // Only 0 and 1 map to marks; any other number, or non-numeric input, yields an empty
            // string.
            if (PelneLor.Common.WebUtility.isNumeric(obj))
            {
                switch (Convert.ToInt32(obj))
                {
                    case 0: result = "×"; break;
                    case 1: result = "√"; break;
                }

            }
            return result;

        }
        public string getUserReal(object userName)
        {
            string result = "";
            if (userName == null) return result;

            PelneLor.BLL.UserCommon common = new PelneLor.BLL.UserCommon();
            System.Data.SqlClient.SqlDataReader reader = common.GetRealName(userName.ToString());
            // The reader is closed and disposed in finally, so it is released even when Read or
            // the column lookup throws. Only the first row is used.
            try
            {
                if (reader.Read())
                {
                    result = reader["cTrueName"].ToString();

                }
            }
            finally
            {
                reader.Close();
                reader.Dispose();
            }
            return result;
        }
        [AjaxMethod()]
        public void ItemDel(int id)
        {
            // Failing the permission check returns silently, so the Ajax caller gets no sign that
            // nothing was deleted.
            if (!PowerPass.isPass("003004000", PowerTree.PowerPanel.PowerType.查看权限))
                return;
            consBll.Delete(id);
        }
        [AjaxMethod()]
        public void ItemListDel(string str)
        {
            // Empty and non-numeric pieces are skipped, so "3,,x,5" deletes 3 and 5. Each deletion
            // repeats the permission check in ItemDel.
            foreach (string s in str.Split(','))
                if (isNumeric(s))
                    ItemDel(Convert.ToInt32(s));
        }
        ///<summary>
        /// 判断是否是正整数
        /// </summary>
        /// <param name="num">需要判断的字符串</param>
        /// <returns></returns>
        [AjaxMethod()]
        public bool isNumeric(string num)
        {
            // A null argument throws here rather than returning false.
            if (num.Length == 0)
            {
                return false;
            }
            else
            {
                Regex re = new Regex(@"^[0-9]+$");
                return re.IsMatch(num);
            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // The string is a SQL WHERE fragment passed straight to GetList.
            string sql = " ConsignmentType = 1";
            invoBind(sql);
        }
        protected void Button3_Click(object sender, EventArgs e)
        {
            string sql = " ConsignmentType = 0";
            invoBind(sql);
        }
    }
}
