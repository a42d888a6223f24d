/*
 * Lists the signed-in member's orders in a paged grid. Page_Load sends visitors without a MemberID
 * to the index page, then binds the grid through BindOrders. The public check methods and lookup
 * methods take a bound value as object and return display text. Status codes become enum member
 * names, counts or invoice lookups become a check mark, and user ids become a login name or a real
 * name. ps holds the paging state computed during binding.
 */
#region using引入阶段
using System;
using System.Web;
using System.Web.UI;
using System.Drawing;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using PelneLor.TemplateAction;
using System.Collections.Generic; 

#endregion


namespace PelneLor.Web.Membercenter.Dynamic
{
    /// <summary>
    ///  我的订单
    /// </summary>
    public partial class myOrderList : System.Web.UI.Page
    {
        /// <summary>
        /// Shared by the order lookup and the invoice lookups for every formatter call in one
        /// request.
        /// </summary>
        PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        PelneLor.BLL.OrderInvoice bllInv = new PelneLor.BLL.OrderInvoice();
        public PageSet ps;

        protected void Page_Load(object sender, EventArgs e)
        {

            // Registers the admin order list type, not this page, for AjaxPro calls.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(PelneLor.Web.Admin.Orders.orderList));
            //会员登录限制
            if (Session["MemberID"] == null)
            {
                // A redirect with true ends the response, so nothing below runs for a visitor
                // without a session.
                Response.Redirect("../index.aspx", true);
            }
            else
            {
                if (string.IsNullOrEmpty(Session["MemberID"].ToString()))
                {
                    Response.Redirect("../index.aspx", true);
                }
            }
            // Rebinding also happens on postbacks that carry no Event value.
            if (!IsPostBack || string.IsNullOrEmpty(Request["Event"]))
            {
                BindOrders();
            }

        }

        /// <summary>
        /// 绑定订单列表
        /// </summary>
        private void BindOrders()
        {
            // Index rules: a negative index or a missing Event gives 0, and an index past the end
            // is pinned to the last page.
            int pageindex;
            if (Request["pageIndex"] == null)
            {
                pageindex = 0;
            }
            else
            {
                pageindex = int.Parse(Request["pageIndex"]);
            }
            if (pageindex < 0)
                pageindex = 0;
            if (Request["Event"] == null || Request["Event"] == "")
                pageindex = 0;
            // Only orders whose UserId matches the session member are loaded.
            List<PelneLor.Model.Orders> dt = bll.GetListByColumn("UserId", Session["MemberID"]);
            GridView1.DataSource = dt;
            ps = new PageSet(dt.Count, PageSet.PageSize, pageindex);
            if (ps.PageCount <= pageindex + 1)
                pageindex = ps.PageCount - 1;
            GridView1.PageSize = PageSet.PageSize;
            GridView1.PageIndex = pageindex;
            if (dt.Count < 1)
            {
                GridView1.BackColor = Color.White;
            }
            else
            {
                GridView1.BackColor = System.Drawing.Color.FromArgb(93, 143, 178);
            }
            GridView1.DataBind();
        }

        //判断是否检视
        public string checkInv(object obj)
        {
            string txt = string.Empty;
            int i = 0;
            // Non-numeric input counts as 0, so only positive numbers produce the check mark.
            if (WebUtility.isNumeric(obj))
            {
                i = Convert.ToInt32(obj);
            }
            if (i > 0)
            {
                txt = "√";
            }
            return txt;
        }

        /// <summary>
        /// 将订单状态码转为字符串
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string checkOrderStatu(object obj)
        {
            string txt = string.Empty;

            Type tStatu = typeof(StatuEnum.OrderStatu);

            bool isnumer = WebUtility.isNumeric(obj);
            if (isnumer)
            {
                // Enum.GetName returns null when no member of the enum has this value, so an
                // unknown code shows as blank.
                txt = Enum.GetName(tStatu, obj);
            }
            return txt;
        }

        /// <summary>
        /// 付款状态码转换为字符串
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string checkPaymentStatu(object obj)
        {
            string txt = string.Empty;

            Type tStatu = typeof(StatuEnum.PaymentStatu);

            bool isnumer = WebUtility.isNumeric(obj);
            if (isnumer)
            {
                txt = Enum.GetName(tStatu, obj);
            }
            return txt;
        }

        /// <summary>
        /// 物流状态码 转换为字符串
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string checkOgisticsStatu(object obj)
        {
            string txt = string.Empty;

            Type tStatu = typeof(StatuEnum.OgisticsStatus);

            bool isnumer = WebUtility.isNumeric(obj);
            if (isnumer)
            {
                txt = Enum.GetName(tStatu, obj);
            }
            return txt;
        }

        /// <summary>
        /// 查找用户是否需要发票
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string checkInvoice(object obj)
        {
            string txt = string.Empty;
            // The mark depends only on the lookup returning a list object for this order id.
            List<PelneLor.Model.OrderInvoice> ims = bllInv.GetListByColumn("OrderID", obj);
            if (ims != null)
            {
                txt = "√";
            }
            return txt;
        }


        /// <summary>
        /// 获取用户名
        /// </summary>
        /// <param name="UserID">用户编号</param>
        /// <returns>无结果返回空值</returns>
        protected string UserName(object UserID)
        {
            string txt = "";
            // A non-numeric id returns empty without a lookup.
            if (!WebUtility.isNumeric(UserID)) return txt;
            PelneLor.BLL.UserCommon dpBLL = new PelneLor.BLL.UserCommon();
            List<PelneLor.Model.UserCommon> dpMd = dpBLL.GetListByColumn("UID", UserID);
            // The first matching user wins; no match returns empty.
            if (dpMd.Count > 0) //如果用户别名不为空，则返回用户别名
            {
                txt = dpMd[0].UserName;
            }
            return txt;
        }

        /// <summary>
        /// 获取用户名
        /// </summary>
        /// <param name="UserID">用户编号</param>
        /// <returns>无结果返回空值</returns>
        protected string UserReal(object UserID)
        {
            string txt = "";
            if (!WebUtility.isNumeric(UserID)) return txt;
            PelneLor.BLL.MemberInfo dpBLL = new PelneLor.BLL.MemberInfo();
            // Same steps as UserName, but the lookup goes to MemberInfo and returns the cTrueName
            // field.
            List<PelneLor.Model.MemberInfo> dpMd = dpBLL.GetListByColumn("UID", UserID);
            if (dpMd.Count > 0) //如果用户别名不为空，则返回用户别名
            {
                txt = dpMd[0].cTrueName;
            }
            return txt;
        }
    }
}
