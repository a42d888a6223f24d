/* 
 * 文 件 名:  sendGoodsManage.aspx.cs
 * 文件描述:  发货单管理
 * 完成日期:  2013年3月15日
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using PelneLor.DBUtility;
using Shop.Web.UI;
using PowerTree;
using AjaxPro;
namespace PelneLor.Web.Admin.Orders
{
    /// <summary>
    /// Admin list of all orders, or of orders with one logistics status, shown in a paged grid. The
    /// user name columns become links to the member page. Each status button rebinds the grid with
    /// a different filter.
    /// </summary>
    public class sendGoodsManage : System.Web.UI.Page
    {
        protected GridView GridView1;
        protected Button Button1;
        protected Button Button2;
        protected Button Button4;
        protected Button Button3;
        protected Button Button5;
        PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        BasePage bp = null;
        public PelneLor.Common.PageSet ps;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registering the type lets AjaxPro produce client script for this page class. It runs
            // on every request, postbacks included.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(sendGoodsManage));
            if (!PowerPass.isPass("006003000", PowerTree.PowerPanel.PowerType.Check))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }

            // Because && binds tighter than ||, this reads: the first request, or any request with
            // a non-empty Event value. In both cases the unfiltered list is bound.
            if (!IsPostBack || Request["Event"] != null && Request["Event"] != "")
            {
                BindOrdersInfo(-1);
            }
        }

        /// <summary>
        /// 检查付款状态
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string checkPaymentStatu(object obj)
        {
            string message = string.Empty;
            Type statuType = typeof(StatuEnum.PaymentStatu);
            bool isNumeric = WebUtility.isNumeric(obj);
            if (isNumeric)
            {
                // The value is passed to Enum.GetName unconverted, so it must have the enum's
                // underlying type. A number that matches no member yields null, and non-numeric
                // input yields an empty string.
                message = Enum.GetName(statuType, obj);
            }
            return message;
        }

        /// <summary>
        /// 检查物流状态
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string checkOgisticsStatu(object obj)
        {
            string message = string.Empty;
            Type statuType = typeof(StatuEnum.OgisticsStatus);
            bool isNumeric = WebUtility.isNumeric(obj);
            if (isNumeric)
            {
                // This works the same way as checkPaymentStatu, but against the OgisticsStatus
                // enum.
                message = Enum.GetName(statuType, obj);
            }
            return message;
        }
        #region 绑定订单信息

        /// <summary>
        /// 绑定订单
        /// </summary>
        private void BindOrdersInfo(int x)
        {
          
            // int.Parse throws on a non-numeric pageIndex. The index is forced to 0 when negative
            // or when no Event value is present, so the first load and the filter buttons always
            // start on page one.
            int pageIndex = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (pageIndex < 0) { pageIndex = 0; }
            if (Request["Event"] == null || Request["Event"] == "")
            {
                pageIndex = 0;
            }
            List<PelneLor.Model.Orders> list = null;
            // -1 selects every order. Any other value filters on the OgisticsStatus column.
            if (x == -1)
            {
                list = bll.GetAll();
            }
            else 
            {
              list = bll.GetListByColumn("OgisticsStatus", x);
            }
            GridView1.DataSource = list;
            int count = 0;
            if (list != null)
            {
                count = list.Count;
            }
            // PageSet is built from the full list count. An index beyond the last page is pulled
            // back, so with a PageCount of 3 a requested index of 5 becomes 2.
            ps = new PageSet(count, PageSet.PageSize, pageIndex);
            if (pageIndex + 1 > ps.PageCount)
            {
                pageIndex = ps.PageCount - 1;
            }
            // The grid pages the whole list itself, so every matching order is loaded while only
            // one page is shown.
            GridView1.PageSize = PageSet.PageSize;
            GridView1.PageIndex = pageIndex;
            if (count < 1)
            {
                GridView1.BackColor = System.Drawing.Color.White;
            }
            GridView1.DataBind();
        }
        #endregion
        protected void dgTBOrderInfo_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            // Only data rows carry an Orders item, so header and footer rows are left alone. Each
            // data row costs two user lookups, and both names are HTML-encoded before they go into
            // the links.
            if (e.Row.DataItem is PelneLor.Model.Orders)
            {
                PelneLor.Model.Orders model = e.Row.DataItem as PelneLor.Model.Orders;
                if (model != null)
                {
                    e.Row.Cells[1].Text = "<a href=\"../Consumer/MemberInfo.aspx?ID=" + model.UserId + "\">" + HttpUtility.HtmlEncode(UserReal(Convert.ToInt32(model.UserId))) + "</a>";
                    e.Row.Cells[2].Text = "<a href=\"../Consumer/MemberInfo.aspx?ID=" + model.UserId + "\">" + HttpUtility.HtmlEncode(UserName(Convert.ToInt32(model.UserId))) + "</a>";
                }
            }


        }
        #region 会员姓名
        /// <summary>
        /// 用户名
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        protected string UserName(int UserID)
        {
            string reName = "";
            PelneLor.BLL.UserCommon bl = new PelneLor.BLL.UserCommon();
            // Only the first record with this UID is used. No match returns an empty string.
            List<PelneLor.Model.UserCommon> model = bl.GetListByColumn("UID", UserID);
            if (model.Count > 0)
            {
                reName = model[0].UserName;
            }
            return reName;

        }
        #endregion
        #region 真实姓名
        /// <summary>
        /// 真实姓名
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        protected string UserReal(int UserID)
        {
            string reName = "";
            PelneLor.BLL.MemberInfo bl = new PelneLor.BLL.MemberInfo();
            // Reads cTrueName from MemberInfo the same way UserName reads UserCommon.
            List<PelneLor.Model.MemberInfo> model = bl.GetListByColumn("UID", UserID);
            if (model.Count > 0)
            {
                reName = model[0].cTrueName;
            }
            return reName;

        }
        #endregion
        /// <summary>
        /// 前台商品是否使用免邮开关
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string ConvertToSty(object obj)
        {
            string reStr = "";
            if (PelneLor.Common.WebUtility.isNumeric(obj))
            {
                // Numeric 0 maps to a check mark and 1 to a cross. Any other value, or non-numeric
                // input, gives an empty string.
                switch (Convert.ToInt32(obj))
                {
                    case 0: reStr = "√"; break;
                    case 1: reStr = "×"; break;
                }
            }
            return reStr;
        }
        /// <summary>
        /// 查询所有订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {
            // This postback has no Event value, so Page_Load does not bind and this call alone
            // loads the list at page one.
            BindOrdersInfo(-1);
        }

        /// <summary>
        /// 已发货订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Each filter button passes an OgisticsStatus member cast to its integer value. The
            // filter is not stored, so a later request carrying Event rebinds the full list.
            BindOrdersInfo((int)PelneLor.Common.StatuEnum.OgisticsStatus.通知收货);
        }

        /// <summary>
        /// 未发货订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button4_Click(object sender, EventArgs e)
        {
            BindOrdersInfo((int)PelneLor.Common.StatuEnum.OgisticsStatus.未处理);
        }

        /// <summary>
        /// 部分发货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button3_Click(object sender, EventArgs e)
        {
            BindOrdersInfo((int)PelneLor.Common.StatuEnum.OgisticsStatus.部分发货);

        }

        /// <summary>
        /// 确认收货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button5_Click(object sender, EventArgs e)
        {
            BindOrdersInfo((int)PelneLor.Common.StatuEnum.OgisticsStatus.已收货);
        }
    }
}
