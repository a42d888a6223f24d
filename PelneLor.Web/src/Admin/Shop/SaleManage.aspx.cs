/*
 * Order list for the shop admin with quick filter buttons. Page_Load registers the page with
 * AjaxPro and checks view permission. It binds the unfiltered list on first load or when a paging
 * Event value is present. invoBind passes a where fragment to orderBll.GetProductInfo and fixes
 * the grid page with PageSet. The buttons build fragments for two order statuses and for orders
 * since today, the start of the week or the first of the month. showStatu, UserName and UserReal
 * turn stored values into display text, and the AjaxMethod members serve script calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.DBUtility;
using System.Text.RegularExpressions;
using PowerTree;
using Shop.Web.UI;
using AjaxPro;

namespace PelneLor.Web.Admin.Shop
{
    /// <summary>
    /// 交易管理
    /// </summary>
    public partial class SaleManage : System.Web.UI.Page
    {
        private PelneLor.BLL.Orders orderBll = new PelneLor.BLL.Orders();
        private BasePage bp = null;
        public PageSet ps;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registration lets script call the methods marked with AjaxMethod.
            Utility.RegisterTypeForAjax(typeof(SaleManage));
            if (!PowerPass.isPass("003002000", PowerPanel.PowerType.Look)) { bp = new BasePage(); bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx"); }
            if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                invoBind("");
            }
        }
        #region 数据绑定
        /// <summary>
        /// An empty whereStr asks for orders with no filter; paging works from the row count of the
        /// first table returned.
        /// </summary>
        private void invoBind(string whereStr)
        {

            int pageIndex = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (pageIndex < 0) { pageIndex = 0; }
            // Filter buttons post back without an Event value, so their results always open on the
            // first page.
            if (Request["Event"] == null || Request["Event"] == "") { pageIndex = 0; }
            DataView dv = orderBll.GetProductInfo(whereStr).Tables[0].DefaultView;
            GridView1.DataSource = dv;

            ps = new PageSet(dv.Count, PageSet.PageSize, pageIndex);

            // Clamps an index past the end to the last page, as in PageCount 3 with requested
            // index 5 giving 2.
            if (!(ps.PageCount > pageIndex + 1))
            {
                pageIndex = ps.PageCount - 1;
            }

            GridView1.PageSize = PageSet.PageSize;
            GridView1.PageIndex = pageIndex;
            // An empty result gets a white grid background.
            if (dv.Count < 1) { GridView1.BackColor = System.Drawing.Color.White; }
            GridView1.DataBind();
        }

        [AjaxMethod()]
        public void ItemDel(int id)
        {
          
        }
        #endregion
        protected string UserName(object UserID)
        {
            string UserName = "";
            // Values that WebUtility.isNumeric rejects return an empty string without a lookup.
            if (!WebUtility.isNumeric(UserID))
            {
                return UserName;
            }

            PelneLor.BLL.UserCommon uBLL = new PelneLor.BLL.UserCommon();
            List<PelneLor.Model.UserCommon> userList = uBLL.GetListByColumn("UID", UserID);
            return UserName;

        }
        protected string UserReal(object UserID)
        {
            string realname = "";
            if (!WebUtility.isNumeric(UserID))
            {
                return realname;
            }
            PelneLor.BLL.MemberInfo minfoBll = new PelneLor.BLL.MemberInfo();
            List<PelneLor.Model.MemberInfo> miinfoList = minfoBll.GetListByColumn("UID", UserID);
            // Takes the real name from the first MemberInfo row for that UID; no row leaves it
            // empty.
            if (miinfoList.Count > 0)
            {
                realname = miinfoList[0].cTrueName;
            }
            return realname;
        }


        [AjaxMethod()]
        /// <summary>
        /// 删除一个或多个，一个不带，多个带逗号
        /// </summary>
        /// <param name="str"></param>
        public void ItemListDel(string str)
        {
            // Only all-digit parts reach ItemDel, e.g. "4,x,10" calls it for 4 and 10; a digit
            // string too large for Int32 throws.
            foreach (string s in str.Split(',')) { if (isNumeric(s)) ItemDel(Convert.ToInt32(s)); }
        }
        [AjaxMethod()]
        public bool isNumeric(string num)
        {
            // Empty input is rejected up front; null input throws on Length.
            if (num.Length == 0) { return false; }
            // Accepts one or more ASCII digits only, so signs, spaces and decimal points fail
            // while "007" passes.
            Regex rex = new Regex("^[0-9]+$");
            return rex.IsMatch(num);
        }


        public string showStatu(object objStatu)
        {
            string objStr = "";

            if (WebUtility.isNumeric(objStatu))
            {

                int _statu = Convert.ToInt32(objStatu);
                Type t = typeof(PelneLor.Common.StatuEnum.OrderStatu);
                // Scans the OrderStatu values for one equal to the stored number and returns its
                // member name; no match or a non-numeric value returns an empty string.
                foreach (Enum e in Enum.GetValues(t))
                {
                    int val = (int)(PelneLor.Common.StatuEnum.OrderStatu)e;
                    if (val == _statu) { objStr = Enum.GetName(t, val); break; }
                }
            }
            return objStr;
        }
        #region 点击查询按钮触发的事件
        protected void Button2_Click(object sender, EventArgs e)
        {
            // GetHashCode on an int-based enum returns its underlying value, so the fragment is
            // "OrderStatus = " followed by that number.
            string where = " OrderStatus = " + (int)PelneLor.Common.StatuEnum.OrderStatu.已确认收货.GetHashCode();
            invoBind(where);
        }
        protected void Button3_Click(object sender, EventArgs e)
        {
            string where = " OrderStatus = " + (int)PelneLor.Common.StatuEnum.OrderStatu.未发货.GetHashCode();
            invoBind(where);
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // DateTime.Today is formatted by the current culture, and the sort clause is appended
            // to the same fragment.
            string where = " OrderDate >= '" + DateTime.Today + "' order by OrderDate Desc";
            invoBind(where);
        }

        protected void Button4_Click(object sender, EventArgs e)
        {
            DateTime startDate = DateTime.Today;
            // Builds the negative day count since Sunday, since DayOfWeek counts Sunday as 0, e.g.
            // Wednesday (3) gives -3.
            int DayOfWeek = int.Parse("-" + (int)startDate.DayOfWeek + "");
            // Today is already local time, so ToLocalTime leaves the date unchanged.
            DateTime ss = startDate.AddDays(DayOfWeek).ToLocalTime();
            string where = " OrderDate >= '" + ss + "' order by OrderDate Desc";
            invoBind(where);
        }

        protected void Button5_Click(object sender, EventArgs e)
        {
            DateTime Now = DateTime.Now;
            // Midnight on the first day of the current month.
            DateTime mouthDate = new DateTime(Now.Year, Now.Month, 1);
            string where = " OrderDate > ='" + mouthDate + "' order by OrderDate Desc";
            invoBind(where);
        }
        #endregion
    }
}
