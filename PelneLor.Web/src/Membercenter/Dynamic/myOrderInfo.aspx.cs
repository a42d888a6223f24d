/*
 * Shows a signed-in member one order: its header, payment totals, line items and invoice state. It
 * also gives buttons to pay, leave a message, view payments or delete the order. Page_Load checks
 * the session and reads OrderID from the query string. bindOrderInfo then loads the order and
 * checks who may see it, and bindProduct fills the item repeater. The public check* and lookup
 * helpers turn raw values from data binding into display text. The button handlers redirect to the
 * related pages using the orderId field, which Page_Load has to refill on every request.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.Common;
using PelneLor.Model;
using PelneLor.BLL;

namespace PelneLor.Web.Membercenter.Dynamic
{
    public partial class myOrderInfo : System.Web.UI.Page
    {
        /// <summary>
        /// Data-access objects are created once per page instance, so each request gets its own
        /// set.
        /// </summary>
        PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        PelneLor.BLL.OrderInvoice bllInv = new PelneLor.BLL.OrderInvoice();
        PelneLor.BLL.LineItem orderItem = new PelneLor.BLL.LineItem();
        PelneLor.BLL.InvoiceItem invoBll = new PelneLor.BLL.InvoiceItem();
        PelneLor.BLL.UserInAndExp usieBll = new PelneLor.BLL.UserInAndExp();
        /// <summary>
        /// Sum of remittance, online and prepayment amounts for the order, set in bindOrderInfo.
        /// </summary>
        public decimal inPrice = 0; //修改合计的价格  20100217
        public decimal TotalPrice = 0;
        public decimal Price = 0;
        private PelneLor.BLL.RemittanceInfo Remibll = new PelneLor.BLL.RemittanceInfo();
        private PelneLor.BLL.PaymentMoney paymbll = new PelneLor.BLL.PaymentMoney();
        private PelneLor.BLL.PrepayMoney prepbll = new PelneLor.BLL.PrepayMoney();
        /// <summary>
        /// Instance fields are rebuilt on every request, so Page_Load sets this from the query
        /// string on postbacks too, before any click handler reads it.
        /// </summary>
        private string orderId = "";
        private decimal remiPrice = 0;
        private decimal paymPrice = 0;
        private decimal prepPrice = 0;
        private int userID = 0;
        /// <summary>
        /// Stays null until bindOrderInfo finds an order the member may view.
        /// </summary>
        public PelneLor.Model.Orders model = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing or empty MemberID sends the visitor to the index page, and Redirect with
            // true ends the request there.
            if (Session["MemberID"] == null)
            {
                Response.Redirect("../index.aspx", true);
            }
            else
            {
                if (string.IsNullOrEmpty(Session["MemberID"].ToString()))
                {
                    Response.Redirect("../index.aspx", true);
                }
            }
            if (!IsPostBack)
            {
                // On the first load a missing OrderID sends the member back to the order list, and
                // nothing is bound.
                if (!String.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    Button5.Attributes.Add("onclick", "return confirm('你确定要删除订单吗？');");
                    orderId = WebUtility.replaceStr(Request.QueryString["OrderID"]);
                    bindOrderInfo(orderId);
                    bindProduct(orderId);
                }
                else
                {//编号为空，重定向
                    Response.Redirect("myOrderList.aspx");
                }
            }
            else
            {
                // Refilled before the click handlers run, because they build their redirect URLs
                // from orderId.
                if (!String.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    orderId = WebUtility.replaceStr(Request.QueryString["OrderID"]);
                }
                // Request["Event"] also searches form, cookie and server values, so a non-empty
                // Event on a postback rebinds the whole page as on the first load.
                if (Request["Event"] != null && Request["Event"] != "")
                {
                    if (!String.IsNullOrEmpty(Request.QueryString["OrderID"]))
                    {
                        Button5.Attributes.Add("onclick", "return confirm('你确定要删除订单吗？');");
                        orderId = WebUtility.replaceStr(Request.QueryString["OrderID"]);
                        bindOrderInfo(orderId);
                        bindProduct(orderId);
                    }
                    else
                    {//编号为空，重定向
                        Response.Redirect("myOrderList.aspx");
                    }
                }
            }
        }

        /// <summary>
        /// 绑定订单信息
        /// </summary>
        /// <param name="orderID"></param>
        private void bindOrderInfo(string orderID)
        {
            //总价
            decimal tolPrice = 0;
            // Access is granted only when exactly one row matches and either the member placed the
            // order, or SaleUserType is 1 and the member is its SaleUserID.
            List<PelneLor.Model.Orders> list = bll.GetListByColumn("OrderID",orderID);
            if (list.Count == 1 && (Convert.ToString(list[0].UserId) == Session["MemberID"].ToString() || (list[0].SaleUserType == 1 && list[0].SaleUserID.ToString() == Session["MemberID"].ToString())))
            {
                model = list[0];
                tolPrice = Convert.ToDecimal(list[0].TotalPrice);
                userID = Convert.ToInt32(list[0].UserId);
                TotalPrice = Convert.ToDecimal(list[0].FactPrice);//实际支付
                Price = Convert.ToDecimal(list[0].TotalPrice);//订单总额
            }
            else {
                model = new PelneLor.Model.Orders();
                // Redirect with true ends the request, so the code below, which reads list[0],
                // never runs for an order the member cannot see.
                Response.Redirect("myOrderList.aspx", true);
            }
            // These lookups use the orderId field rather than the parameter, and both hold the
            // same value when Page_Load calls this method.
            PelneLor.Model.RemittanceInfo remimodel = Remibll.GetModel(orderId);
            PelneLor.Model.PaymentMoney paymodel = paymbll.GetModel(orderId);
            PelneLor.Model.PrepayMoney prepmodel = prepbll.GetModel(orderId);
            // A missing payment record counts as 0, so an order with no payments has inPrice 0.
            remiPrice = Convert.ToDecimal(remimodel == null ? 0 : remimodel.RemittanceMoney);
            paymPrice = Convert.ToDecimal(paymodel == null ? 0 : paymodel.GatheringMoney);
            prepPrice = Convert.ToDecimal(prepmodel == null ? 0 : prepmodel.PayoutMoney);
            //汇总总金额
            inPrice = remiPrice + paymPrice + prepPrice; //实际支付 =  汇款支付 + 在线支付 + 预付款支付
            // Example: total 100 with 30 remitted, 70 paid online and 0 prepaid gives inPrice 100,
            // which disables Button1 and Button2 and enables Button4. With inPrice 50, Button4 is
            // disabled and Button1 and Button2 keep their markup state.
            if (inPrice == tolPrice) {
                Button1.Enabled = false;
                Button2.Enabled = false;
            }
            if (inPrice < tolPrice)
            {
                Button4.Enabled = false;
            }
            else {
                Button4.Enabled = true;
            }



            // userID is an int taken from the matched order, so the filter text holds only digits.
            string strWhere = " userId = " + userID ;
            PelneLor.BLL.UserInAndExp userBll = new PelneLor.BLL.UserInAndExp();
            List<PelneLor.Model.UserInAndExp> listUserIE = userBll.GetList(strWhere);
            
            //预付款总金额
            decimal userPrice = 0;
            // Adds AdsumMoney over every UserInAndExp row of the order's user.
            foreach (var item in listUserIE)
            {
                userPrice = userPrice + Convert.ToDecimal(item.AdsumMoney);
            }

            //加载取消订单按钮事件
            int orderStatus = list[0].OrderStatus;
            int PaymentStatus =list[0].PaymentStatus;
            int OgisticsStatus = list[0].OgisticsStatus;

            // Button5 (delete) is enabled only when all three status checks pass. Otherwise it
            // keeps whatever Enabled state the markup gives it.
            Boolean b1 = orderStatus == Convert.ToInt32(StatuEnum.OrderStatu.等待处理) || orderStatus == Convert.ToInt32(StatuEnum.OrderStatu.处理中) || orderStatus == Convert.ToInt32(StatuEnum.OrderStatu.已评论) || orderStatus == Convert.ToInt32(StatuEnum.OrderStatu.订单已取消);
            Boolean b2 = PaymentStatus == Convert.ToInt32(StatuEnum.PaymentStatu.未付款);
            Boolean b3 =  OgisticsStatus == Convert.ToInt32(StatuEnum.OgisticsStatus.未处理) || (OgisticsStatus == Convert.ToInt32(StatuEnum.OgisticsStatus.已退货));
            if (b1 == true && b2 == true && b3 == true)
            {
                Button5.Enabled = true;
            }
        }

        /// <summary>
        /// 订单是否有发票
        /// </summary>
        /// <returns></returns>
        public string checkInv(object obj)
        {
            string str = string.Empty;
            int intObj = 0;
            // A non-numeric value stays 0 and so shows "×". For example "2" gives "√" and "0"
            // gives "×".
            if (WebUtility.isNumeric(obj))
            {
                intObj = Convert.ToInt32(obj);
            }
            //发票打印判断
            if (intObj > 0)
            {
                str = "√";
            }
            else { str = "×"; }


            return str;
        }

        /// <summary>
        /// 加载当前订单状态
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string checkOrderStatu(object obj)
        {
            string str = string.Empty;
            Type t = typeof(StatuEnum.OrderStatu);
            bool b = WebUtility.isNumeric(obj);
            if (b) {
                // Enum.GetName returns the member name whose value equals obj, or null when no
                // member has that value. A non-numeric input returns the empty string.
                str = Enum.GetName(t, obj);
            }
            return str;
        }

        public string checkPaymentStatu(object obj)
        {
            string str = string.Empty;
            Type t = typeof(StatuEnum.PaymentStatu);
            bool b = WebUtility.isNumeric(obj);
            if (b) {
                str = Enum.GetName(t, obj);
            }
            return str;
        }

        public string checkOgisticsStatu(object obj)
        {
            string str = string.Empty;
            Type t = typeof(StatuEnum.OgisticsStatus);
            bool b = WebUtility.isNumeric(obj);
            if (b) {
                str = Enum.GetName(t, obj);
            }
            return str;
        }

        /// <summary>
        /// 申请发票
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string checkInvoice(object obj,object obj1)
        {
            string str = string.Empty;
            //判断这个订单是否有发票
            if (checkInv(obj1) == "×")//如果没有
            {
                str = "不提供发票！";
            }
            else
            {
                List<PelneLor.Model.OrderInvoice> lisinvo = bllInv.GetListByColumn("OrderID", obj);
                // Gives "√" whenever the query returns a list object, and "×" only when it returns
                // null.
                if (lisinvo != null)
                {
                    str = "√";
                }
                else { str = "×"; }
            }
            return str;
        }

        /// <summary>
        /// 支付类型
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string checkPayType(object obj)
        {
            string str = "";
            if (WebUtility.isNumeric(obj))
            {
                // Only codes 0, 1 and 2 have a label. Any other number, or a non-numeric value,
                // returns the empty string.
                switch (Convert.ToInt32(obj))
                {
                    case 0:
                        str = "预付款支付";
                        break;
                    case 1:
                        str = "为银行支付";
                        break;
                    case 2:
                        str = "为在线支付";
                        break;
                    default:
                        break;
                }
            }
            return str;
        }

        /// <summary>
        /// 发货方式
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string checkFerryMethod(object obj)
        {
            string str = "";
            // Only values that pass the numeric check reach the D_ID filter string. With no
            // matching delivery row the result is the empty string.
            if (WebUtility.isNumeric(obj))
            {
                PelneLor.BLL.PelneLor_Deliver deliverBLL = new PelneLor.BLL.PelneLor_Deliver();
                string strWhere = "D_ID = '" + obj + "'";
                List<PelneLor.Model.PelneLor_Deliver> deliverList = deliverBLL.GetList(strWhere);
                if (deliverList != null && deliverList.Count > 0)
                {
                    str = deliverList[0].D_Name;
                }
            }
            return str;
        }

        #region 订单商品 绑定商品
        /// <summary>
        /// 绑定订单商品
        /// </summary>
        /// <param name="orderID"></param>
        private void bindProduct(string orderID)
        {
            // Every line item of the order is bound to the productInfo repeater, which calls back
            // into getTotalMoney and the other helpers.
            List<PelneLor.Model.LineItem> listItem = orderItem.GetListByColumn("OrderID", orderID);
            productInfo.DataSource = listItem;
            productInfo.DataBind();
        }

        /// <summary>
        /// 判断单价和数量 为空时 返回0
        /// </summary>
        /// <param name="unitPrice"></param>
        /// <param name="quantity"></param>
        /// <returns></returns>
        public decimal getTotalMoney(object unitPrice, object quantity,object markPrice)
        {
            decimal total = 0;
            // Example: unitPrice 12.50 and quantity 3 give 37.50. quantity goes through
            // Convert.ToInt32, so a fractional quantity is rounded first.
            if (unitPrice == null || quantity == null) return total;
            if (WebUtility.isNumeric(Convert.ToInt32(unitPrice)) && WebUtility.isNumeric(quantity))
            {
                total = Convert.ToDecimal(unitPrice) * Convert.ToInt32(quantity);

            }
            return total;

        }
        #endregion 订单商品 绑定商品


        /// <summary>
        /// 获取姓名
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        protected string UserName(object UserID)
        {
            string str="";
            // A non-numeric id returns the empty string without querying. Otherwise the first
            // matching user's UserName is returned, or empty when none matches.
            if (!WebUtility.isNumeric(UserID))
            {
                return str;
            }
            PelneLor.BLL.UserCommon user = new PelneLor.BLL.UserCommon();
            List<PelneLor.Model.UserCommon> listuser = user.GetListByColumn("UID", UserID);
            if (listuser.Count > 0)
            {
                str = listuser[0].UserName;
            }
            return str;
        }

        /// <summary>
        /// 获取真实姓名
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        protected string UserReal(object UserID)
        {
            string str="";
            // Returns cTrueName of the first MemberInfo row for the id, or the empty string when
            // the id is non-numeric or nothing matches.
            if (!WebUtility.isNumeric(UserID))
            {
                return str;
            }
             
            PelneLor.BLL.MemberInfo meminfo = new PelneLor.BLL.MemberInfo();
            List<PelneLor.Model.MemberInfo> listinfo = meminfo.GetListByColumn("UID ", UserID);
            if (listinfo.Count>0)
            {
                str = listinfo[0].cTrueName;
            }
            return str;
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Passes orderId, which Page_Load refilled from the query string on this postback.
            Response.Redirect("myOrderPay1.aspx?OrderID=" + orderId, true);
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            Response.Redirect("myOrderLeave.aspx?OrderID=" + orderId, true);
        }

        protected void Button4_Click(object sender, EventArgs e)
        {
            Response.Redirect("myMHadPay.aspx?OrderID=" + orderId, true);
        }

        //删除订单
        protected void Button5_Click(object sender, EventArgs e)
        {
            try
            {
                // Deletion checks only UserId, so a sale user who may view the order through
                // SaleUserID cannot delete it.
                if (isOwnOrder(orderId))
                {
                    bll.Delect(orderId);
                }
            }
            finally {
                // The redirect sits in finally, so the member returns to the order list whether
                // the delete ran, was skipped or threw.
                Response.Redirect("myOrderList.aspx", true);
            }
        }

        private bool isOwnOrder(string orderID)
        {
            List<PelneLor.Model.Orders> list = bll.GetListByColumn("OrderID", orderID);
            // True only when exactly one order row matches and its UserId equals the session
            // MemberID.
            return list.Count == 1 && Convert.ToString(list[0].UserId) == Session["MemberID"].ToString();
        }

        //线下付款
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Opens the offline payment page for the same order. Button2 is disabled in
            // bindOrderInfo once the payments equal the order total.
            Response.Redirect("myOrderPay2.aspx?OrderID=" + orderId, true);
        }
    }
}
