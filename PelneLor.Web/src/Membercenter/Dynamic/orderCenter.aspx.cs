/*
 * Lists the orders of the member whose id is held in Session["MemberID"], sending anyone without
 * that session value back to the index page. BindOrders loads every order for that user into
 * GridView1 and sets the grid's page from the pageIndex request value. The public and protected
 * helpers are called from the grid markup for each row. They turn status numbers into enum names,
 * mark invoice presence with √ or ×, and total the money received for an order. The page-level bll
 * and bllInv objects are shared by these calls for the whole request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
namespace PelneLor.Web.Membercenter.Dynamic
{
    public class orderCenter : System.Web.UI.Page
    {
        /// <summary>
        /// 订单动态列表
        /// </summary>
        ///
        public PageSet ps;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.GridView GridView1;
        private BLL.Orders bll = new BLL.Orders();
        private BLL.OrderInvoice bllInv = new BLL.OrderInvoice();
        protected void Page_Load(object sender, EventArgs e)
        {
            // The type registered for AJAX is the admin orderList class, not this page.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(PelneLor.Web.Admin.Orders.orderList));//注册转换类
            if (Session["MemberID"] == null)
            {
                // Redirect with true ends the response, so no later code runs for a visitor
                // without a member id.
                Response.Redirect("../index.aspx", true);
            }
            else
            {
                if (string.IsNullOrEmpty(Session["MemberID"].ToString()))
                {
                    Response.Redirect("../index.aspx", true);
                }
            }

            // Binding happens on every GET and on postbacks without Event; a postback carrying
            // Event skips it.
            if (!IsPostBack || string.IsNullOrEmpty(Request["Event"]))
            {
                this.BindOrders();
            }
           
        }

        private void BindOrders()
        {
            // int.Parse throws FormatException on a non-numeric pageIndex.
            int pageIndex = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);//当前页

            if (pageIndex < 0) { pageIndex = 0; }
            if (Request["Event"] == null || Request["Event"] == "") { pageIndex = 0; }
            // The session value itself is the filter, so only the signed-in member's orders are
            // listed.
            List<PelneLor.Model.Orders> AllOrder = bll.GetListByColumn("UserId", Session["MemberID"]);

            GridView1.DataSource = AllOrder;
            // 建立一个页面集，需要总条数，每页显示的行数，当前页
            ps = new PageSet(AllOrder.Count, PageSet.PageSize, pageIndex);
            // 如果当前页超出页数，跳转到最后一页去。
            if (ps.PageCount <= pageIndex + 1)
                pageIndex = ps.PageCount - 1;
            GridView1.PageSize = PageSet.PageSize;
            GridView1.PageIndex = pageIndex;
            // 如果没有数据则把列表背景色置为白色
            if (AllOrder.Count < 1)
            {
                GridView1.BackColor = System.Drawing.Color.White;
            }
            else
            {
                GridView1.BackColor = System.Drawing.Color.FromArgb(190, 190, 190);
            }
            GridView1.DataBind();
        }

        /// <summary>
        /// Shows √ when at least one InvoiceItem row has this OrderID, and × for a null or empty
        /// result.
        /// </summary>
        public string checkInv(object obj)
        {
            string msg = string.Empty;
            BLL.InvoiceItem indbll = new BLL.InvoiceItem();
            List<PelneLor.Model.InvoiceItem> hadOrderID = indbll.GetListByColumn("OrderID", obj);
            if (hadOrderID != null && hadOrderID.Count > 0)
            {
                msg = "√";
            }
            else
            {
                msg = "×";
            }
            return msg;
        }

        /// <summary>
        /// A value that WebUtility.isNumeric rejects gives an empty string, and Enum.GetName
        /// returns null when no OrderStatu member has the value. The two methods below follow the
        /// same pattern for PaymentStatu and OgisticsStatus.
        /// </summary>
        public string checkOrderStatu(object obj)
        {
            string msg = string.Empty;
            Type info = typeof(PelneLor.Common.StatuEnum.OrderStatu);
            bool result = WebUtility.isNumeric(obj);
            if (result == true)
            {
                msg = Enum.GetName(info, obj);
            }
            return msg;
        }

        public string checkPaymentStatu(object obj)
        {
            string msg = string.Empty;
            Type info = typeof(PelneLor.Common.StatuEnum.PaymentStatu);
            bool result = WebUtility.isNumeric(obj);
            if (result == true)
            {
                msg = Enum.GetName(info, obj);
            }
            return msg;
        }

        public string checkOgisticsStatu(object obj)
        {
            string msg = string.Empty;
            Type info = typeof(PelneLor.Common.StatuEnum.OgisticsStatus);
            bool result = WebUtility.isNumeric(obj);
            if (result == true)
            {
                msg = Enum.GetName(info, obj);
            }
            return msg;
        }

        public string checkInvoice(object obj)
        {
            string returnString = string.Empty;
            // The lookup goes through the page-level bllInv.
            List<PelneLor.Model.OrderInvoice> herebll = bllInv.GetListByColumn("OrderID", obj);
            if (herebll != null)
            {
                returnString = "√";
            }
            else
            {
                returnString = "×";
            }
            return returnString;
        }

        /// <summary>
        /// Adds the remittance, payment and prepayment amounts recorded for the order, with a
        /// missing record counted as 0. For example, a remittance of 100, no payment and a
        /// prepayment of 20 return "120".
        /// </summary>
        protected string Payment(string orderId)
        {
            BLL.RemittanceInfo Remibll = new BLL.RemittanceInfo();
            BLL.PaymentMoney paymbll = new BLL.PaymentMoney();
            BLL.PrepayMoney prepbll = new BLL.PrepayMoney();
            PelneLor.Model.RemittanceInfo remiModel = Remibll.GetModel(orderId);
            PelneLor.Model.PaymentMoney paymModel = paymbll.GetModel(orderId);
            PelneLor.Model.PrepayMoney prepModel = prepbll.GetModel(orderId);
            decimal remiPrice = Convert.ToDecimal(remiModel != null ? remiModel.RemittanceMoney : 0), paymPrice = Convert.ToDecimal(paymModel != null ? paymModel.GatheringMoney : 0), prepPrice = Convert.ToDecimal(prepModel != null ? prepModel.PayoutMoney : 0);
            return (remiPrice + paymPrice + prepPrice).ToString();
        }
    }
}
