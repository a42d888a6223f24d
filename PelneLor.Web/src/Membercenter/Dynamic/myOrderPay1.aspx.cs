/*
 * Pays an order out of a member's account balance. Page_Load sends anyone without a non-empty
 * MemberID in session to the index page. On the first load, or when an Event parameter is present,
 * it reads OrderID from the query string and calls bindOrderInfo. bindOrderInfo loads the order
 * and the remittance, gathering and prepayment amounts already recorded for it, keeps them in
 * ViewState and fills the form. On the later postback, saveInfo_Click reads those ViewState values
 * back and checks the member's balance against the amount in TextBox4. It then writes an
 * income/expense record and a prepayment record, sets the order's payment status and lowers the
 * balance, crediting any overpayment back through addUserMoney.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.Common;

namespace PelneLor.Web.Membercenter.Dynamic
{
    public partial class myOrderPay1 :System.Web.UI.Page
    {
        /// <summary>
        /// bp is used here only for its PageError and PageRight message pages.
        /// </summary>
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        /// <summary>
        /// Overpayment worked out in saveInfo_Click. As a plain field it starts at zero on every
        /// request, because the page object is created anew each time.
        /// </summary>
        decimal outPrice = 0;
        /// <summary>
        /// These ViewState-backed properties carry the values set in bindOrderInfo over to the
        /// postback that runs saveInfo_Click. A missing entry reads as an empty string or as zero.
        /// </summary>
        public string orderId { get { return ViewState["orderId"] as string ?? ""; } set { ViewState["orderId"] = value; } }
        public int userID { get { return ViewState["userID"] == null ? 0 : (int)ViewState["userID"]; } set { ViewState["userID"] = value; } }
        /// <summary>
        /// orderPrice is the order total. remiPrice, paymPrice and prepPrice are the amounts
        /// already recorded against the order by the three payment lookups.
        /// </summary>
        decimal orderPrice { get { return ViewState["orderPrice"] == null ? 0 : (decimal)ViewState["orderPrice"]; } set { ViewState["orderPrice"] = value; } }
        decimal remiPrice { get { return ViewState["remiPrice"] == null ? 0 : (decimal)ViewState["remiPrice"]; } set { ViewState["remiPrice"] = value; } }
        decimal paymPrice { get { return ViewState["paymPrice"] == null ? 0 : (decimal)ViewState["paymPrice"]; } set { ViewState["paymPrice"] = value; } }
        decimal prepPrice { get { return ViewState["prepPrice"] == null ? 0 : (decimal)ViewState["prepPrice"]; } set { ViewState["prepPrice"] = value; } }

        BLL.RemittanceInfo Remibll = new BLL.RemittanceInfo();
        BLL.PaymentMoney paymbll = new BLL.PaymentMoney();
        BLL.PrepayMoney prepbll = new BLL.PrepayMoney();
        BLL.Orders bll = new BLL.Orders();
        BLL.MemberInfo membBll = new BLL.MemberInfo();
        BLL.UserInAndExp uiaeBll = new BLL.UserInAndExp();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Redirect with true ends the request, so the code below runs only when MemberID holds
            // a non-empty value.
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

            // A postback without an Event parameter skips rebinding, so the ViewState amounts and
            // the edited text boxes are kept for the click handler.
            if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    // The query value is passed through replaceStr before it is stored and used in
                    // every lookup.
                    orderId = WebUtility.replaceStr(Request.QueryString["OrderID"]);
                    bindOrderInfo(orderId);
                }
                else
                {
                    Response.Redirect("../Sueeccd.aspx?key=银行支付&url=Dynamic/myOrderList.aspx", true);
                }
            }
        }
        private void bindOrderInfo(string orderID)
        {
            // The three payment lookups use the orderId property, which Page_Load has just set to
            // the same value as orderID.
            var order = bll.GetListByColumn("OrderID", orderID);
            var remiInfo = Remibll.GetModel(orderId);
            var payMoney = paymbll.GetModel(orderId);
            var prepMoney = prepbll.GetModel(orderId);
            // Only an order id that matches exactly one order is bound. Zero or several matches
            // leave the form empty.
            if (order.Count == 1)
            {
                // An order owned by a different member sends the visitor back to the order list
                // before any amount is shown.
                if (order[0].UserId != Session["MemberID"].ToString())
                {
                    Response.Redirect("myOrderList.aspx", true);
                }
                orderPrice = Convert.ToDecimal(order[0].TotalPrice);
                // A missing remittance, gathering or prepayment record counts as zero.
                remiPrice = Convert.ToDecimal(remiInfo == null ? 0 : remiInfo.RemittanceMoney);
                paymPrice = Convert.ToDecimal(payMoney == null ? 0 : payMoney.GatheringMoney);
                prepPrice = Convert.ToDecimal(prepMoney == null ? 0 : prepMoney.PayoutMoney);

                userID = int.Parse(order[0].UserId);
                
                Label1.Text = order[0].ConsigneeName;
                myuser.Text = order[0].ConsigneeRealName;
                myuser.NavigateUrl = "~/Admin/Consumer/MemberInfo.aspx?Pro_ID=" + order[0].UserId;
                Label3.Text = order[0].OrderId;
                Label4.Text = orderPrice.ToString();
                // Label5 shows what has been paid, and TextBox4 is filled with the remainder. For
                // example, a total of 500 with 200 remitted and 100 prepaid gives Label5 = 300 and
                // TextBox4 = 200.
                Label5.Text = (remiPrice + paymPrice + prepPrice).ToString();
                TextBox4.Text = (orderPrice - remiPrice - paymPrice - prepPrice).ToString();
                TextBox2.Text = order[0].Remark;
                // Once the paid sum reaches or passes the total, only an alert is shown; the form
                // is still filled.
                if (orderPrice <= remiPrice + paymPrice + prepPrice)
                {
                    alert.show("订单已经支付清!");
                }
            }
        }
        protected void saveInfo_Click(object sender, EventArgs e)
        {
            if (!Page.IsValid) return;//本次支付须为大于0的数(页面的验证控件在服务器端同样检查)
            PelneLor.Model.UserInAndExp model = null;
            PelneLor.Model.PrepayMoney ppmodel = new PelneLor.Model.PrepayMoney();
            BLL.MemberInfo bllShop = new BLL.MemberInfo();
            decimal
            surplusAmount = 0;//帐户余额
            BLL.UserCommon bllUser = new BLL.UserCommon();
            // Label1 holds the order's ConsigneeName from bindOrderInfo, and that text is used as
            // the UserName to find the paying user.
            var theUser = bllUser.GetListByColumn("UserName", Label1.Text);
            var userShop = membBll.GetListByColumn("UID", theUser[0].UID);
            // The balance stays zero unless exactly one member record matches, which then fails
            // the check below for any positive payment.
            if (userShop.Count == 1)
            {
                surplusAmount = Convert.ToDecimal(userShop[0].fSurplusCapital);
            }
            decimal thisPay = Convert.ToDecimal(TextBox4.Text.Trim());
            // PageError followed by Response.End stops the request before any record is written.
            if (surplusAmount < thisPay)
            {
                bp.PageError("用户余额不足!", "myOrderList.aspx");
                Response.End();
            }
            decimal surAmount = surplusAmount - thisPay;
            // thisyz is this payment plus everything paid before. For example, a total of 500, 300
            // paid earlier (100 of it prepaid) and a payment of 250 give thisyz = 550 and outPrice
            // = 50.
            decimal thisyz = thisPay + remiPrice + prepPrice + paymPrice;
            if (thisyz > orderPrice)
            {
                outPrice = thisyz - orderPrice;
            }
            if (outPrice > 0)
            {
                // PayoutMoney is the running prepayment total: the earlier prepPrice plus this
                // payment, less any overpayment. With the numbers above, 250 + 100 - 50 = 300.
                ppmodel.PayoutMoney = thisPay + prepPrice - outPrice;
            }
            else
            {
                ppmodel.PayoutMoney = thisPay + prepPrice;
            }
            ppmodel.OrderID = orderId;
            ppmodel.UserName = myuser.Text;
            ppmodel.ReMark = WebUtility.replaceStr(TextBox2.Text);
            ppmodel.BosomNote = WebUtility.replaceStr(TextBox5.Text);
            ppmodel.NoteDate = DateTime.Now;
            ppmodel.NoteName = Session["MemberID"].ToString();
            // userID is zero only when bindOrderInfo did not store an owner for this page.
            if (userID == 0)
            {
                Common.alert.ShowAndRedirectgo(this, "请你先登陆！", "../index.aspx");
                bp.PageError("请你先登陆！", "../index.aspx");
                Response.End();
            }

            model = new PelneLor.Model.UserInAndExp();
            model.UserID = userID;
            model.AdsumMoneyDate = getMoneyDate.Date;
            model.AdsumMoney = Convert.ToDecimal(TextBox4.Text);
            model.PresentTicket = 0;
            // GetHashCode on an int-based enum value returns its numeric value, which is what gets
            // stored.
            model.RemitJoinMode = StatuEnum.RemitJoinMode.bankRemit.GetHashCode();//直接存入银行
            model.RemitJoinBank = "";

            // An empty remark after cleaning is replaced by a default text that carries the order
            // id.
            model.Remark = WebUtility.replaceStr(TextBox2.Text.Trim()) == string.Empty ?
                "支付订单费用。订单号：" + orderId : WebUtility.replaceStr(TextBox2.Text.Trim());
            model.InformMode = "银行汇兑";
            model.BosomNote = WebUtility.replaceStr(TextBox5.Text);
            model.NoteDate = DateTime.Now;
            model.NoteName = Session["MemberName"].ToString();
            model.incomeAndExpStatus = 1;
            model.Status = 1;
            try
            {
                uiaeBll.Add(model);
                // When UpdateMoney does not report exactly one row, a new prepayment row is added,
                // so the first payment creates the record and later ones update it.
                if(!(prepbll.UpdateMoney(ppmodel)==1))
                    prepbll.Add(ppmodel);
                // A full payment marks the order paid. A partial payment sets the payment status
                // to partial and the order status to confirmed.
                if (thisyz >= orderPrice)
                {
                    bll.UpdateOrders("PaymentStatus", StatuEnum.PaymentStatu.已付款.GetHashCode(), orderId);
                }
                else
                {
                    bll.UpdateOrders("PaymentStatus", StatuEnum.PaymentStatu.部分付款.GetHashCode(), orderId);
                    bll.UpdateOrders("OrderStatus", StatuEnum.OrderStatu.已确定.GetHashCode(), orderId);
                }
                // The stored balance drops by the whole of thisPay, even when it overshoots the
                // total. The overshoot is then passed to addUserMoney for the order's userID.
                bllShop.Amend(Convert.ToInt32(theUser[0].UID.ToString()), "fSurplusCapital", surAmount);
                if (outPrice > 0)
                {
                    membBll.addUserMoney(userID, outPrice);
                }
                // PageRight followed by Response.End ends the request after all writes are done.
                bp.PageRight("预付款支付成功！", "myOrderList.aspx?OrderID=" + orderId);
                Response.End();
            }
            catch
            {

            }

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Returns to the order detail page for the order held in ViewState.
            Response.Redirect("myOrderInfo.aspx?OrderID=" + orderId, true);
        }
        
    }
}
