/*
 * Member-center page that records a cash payment against one order. On load it reads the OrderID
 * query value, sums what the order has already received through remittance, payment and prepayment
 * records, and proposes the outstanding balance as the cash amount, redirecting to the order when
 * nothing is outstanding. The amounts are kept in ViewState so the save handler sees the values
 * found at load time. Saving adds an income record, updates or adds the order's PaymentMoney row,
 * sets the order's payment status and credits any overpayment to the user's balance.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;
using PelneLor.Model;
using PelneLor.BLL;
using PelneLor.DBUtility;
using Shop.Web.UI;
using System.Collections.Generic;

namespace PelneLor.Web.Membercenter.Dynamic
{
    public partial class CashPay : System.Web.UI.Page     
    {
        /// <summary>
        /// ViewState-backed so the values survive postbacks; the getters return "" or 0 until set.
        /// </summary>
        public string orderId { get { return ViewState["orderId"] as string ?? ""; } set { ViewState["orderId"] = value; } }
        public int userID { get { return ViewState["userID"] == null ? 0 : (int)ViewState["userID"]; } set { ViewState["userID"] = value; } }
        /// <summary>
        /// A plain field, not in ViewState: it is 0 at the start of each request and is set only in
        /// saveInfo_Click.
        /// </summary>
        private decimal outPrice = new decimal(0);
        private decimal orderPrice { get { return ViewState["orderPrice"] == null ? 0 : (decimal)ViewState["orderPrice"]; } set { ViewState["orderPrice"] = value; } }
        private decimal remiPrice { get { return ViewState["remiPrice"] == null ? 0 : (decimal)ViewState["remiPrice"]; } set { ViewState["remiPrice"] = value; } }
        private decimal paymPrice { get { return ViewState["paymPrice"] == null ? 0 : (decimal)ViewState["paymPrice"]; } set { ViewState["paymPrice"] = value; } }
        private decimal prepPrice { get { return ViewState["prepPrice"] == null ? 0 : (decimal)ViewState["prepPrice"]; } set { ViewState["prepPrice"] = value; } }
        PelneLor.BLL.RemittanceInfo Remibll = new PelneLor.BLL.RemittanceInfo();
        PelneLor.BLL.PaymentMoney paymbll = new PelneLor.BLL.PaymentMoney();
        PelneLor.BLL.PrepayMoney prepbll = new PelneLor.BLL.PrepayMoney();
        BasePage bp = new BasePage();
        PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        PelneLor.BLL.MemberInfo membBll = new PelneLor.BLL.MemberInfo();
        PelneLor.BLL.UserInAndExp uiaeBll = new PelneLor.BLL.UserInAndExp();
        protected void Page_Load(object sender, EventArgs e)
        {
            ExitMemberCenter.ExitDynamic();
            saveInfo.Attributes.Add("onclick", "if(!confirm('你确定保存汇款信息吗？')) return false;");            
            // Rebinds on first load and also on any postback carrying a non-empty Event value,
            // which refreshes the ViewState totals.
            if (!IsPostBack || (Request["Event"]!=null&&Request["Event"]!=""))
            {
                if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    orderId = WebUtility.replaceStr(Request.QueryString["OrderID"]);
                    bindOrderInfo(orderId);
                }
                else
                {
                    Response.Redirect("orderList.aspx");
                }
            }
        }

        /// <summary>
        /// 绑定订单信息
        /// </summary>
        /// <param name="orderID"></param>
        private void bindOrderInfo(string orderID)
        {
            // The three payment lookups use the orderId property, which Page_Load has just set to
            // the same value as orderID.
            List<PelneLor.Model.Orders> list = bll.GetListByColumn("OrderID", orderID) ;
            PelneLor.Model.RemittanceInfo remiModel = Remibll.GetModel(orderId);
            PelneLor.Model.PaymentMoney paymModel = paymbll.GetModel(orderId);
            PelneLor.Model.PrepayMoney prepModel = prepbll.GetModel(orderId);
            // Only an exact single match fills the page; with zero or several matches the labels
            // stay empty and the ViewState amounts keep any earlier values.
            if (list.Count == 1)
            {
                orderPrice = Convert.ToDecimal(list[0].FactPrice);
                // A missing remittance, payment or prepayment record counts as 0.
                remiPrice = Convert.ToDecimal(remiModel == null ? 0 : remiModel.RemittanceMoney);
                paymPrice = Convert.ToDecimal(paymModel == null ? 0 : paymModel.GatheringMoney);
                prepPrice = Convert.ToDecimal(prepModel == null ? 0 : prepModel.PayoutMoney);
                userID = int.Parse(list[0].UserId);
                Label1.Text = UserReal(userID);
                myuser.Text = UserName(userID);
                myuser.NavigateUrl = "~/Admin/Consumer/MemberInfo.aspx?Pro_ID=" + list[0].UserId;
                Label3.Text = list[0].OrderId;
                Label4.Text = orderPrice.ToString();
                Label5.Text = (remiPrice + paymPrice + prepPrice).ToString();
                // Example: FactPrice 500, remittance 200, payment 100, prepayment 0 give Label5
                // 300 and a proposed cash amount of 200.
                TextBox4.Text = (orderPrice - remiPrice - paymPrice - prepPrice).ToString();
                TextBox2.Text = list[0].Remark;
                // Convert.ToInt32 rounds TotalPrice to the nearest whole number, with halves going
                // to the even neighbour.
                TextBox1.Text = Convert.ToInt32(list[0].TotalPrice).ToString();
                // When the order is already fully paid or overpaid, the user is sent to the order
                // details instead.
                if (orderPrice <= remiPrice + paymPrice + prepPrice)
                {
                    alert.ShowAndRedirectgo(this, "订单已经支付清!", "orderInfo.aspx?OrderID=" + orderId);
                }
            }
        }
        /// <summary>
        /// 用户名
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        protected string UserName(int UserID)
        {
            string username = "";

            PelneLor.BLL.UserCommon bll = new PelneLor.BLL.UserCommon();
            PelneLor.Model.UserCommon model = bll.GetId(UserID);
            username = model.UserName;
            return username;
        }
        /// <summary>
        /// 真实姓名
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        protected string UserReal(int UserID)
        {
            string username = "";

            PelneLor.BLL.MemberInfo bll = new PelneLor.BLL.MemberInfo();
            // Returns cTrueName of the first MemberInfo whose UID matches, or "" when there is
            // none.
            List<PelneLor.Model.MemberInfo> list = bll.GetListByColumn("UID", UserID);
            if (list.Count > 0)
            {
                username = list[0].cTrueName;
            }

            return username;
        }
        protected void saveInfo_Click(object sender, EventArgs e)
        {
            PelneLor.Model.UserInAndExp uiaeMode = null;
            PelneLor.Model.PaymentMoney pMode = new PelneLor.Model.PaymentMoney();
            decimal cashPrice = Convert.ToDecimal(TextBox4.Text.Trim());
            decimal totalPay = cashPrice + remiPrice + prepPrice + paymPrice;
            
            // Example: order 500, remittance 200, payment 100, cash typed 250 gives totalPay 550
            // and outPrice 50.
            if (totalPay > orderPrice)
            {
                outPrice = totalPay - orderPrice;
            }
            if (outPrice > new decimal(0))
            {
                // Continuing the example: GatheringMoney = 250 + 100 - 50 = 300, so together with
                // the remittance the records sum exactly to the 500 order price, and the extra 50
                // is credited to the user below.
                pMode.GatheringMoney = cashPrice + paymPrice - outPrice;
            }else
            {
                // Without overpayment, the new cash is added to the existing payment total, and
                // that sum is stored as the payment row's amount.
                pMode.GatheringMoney = cashPrice + paymPrice;
            }
            pMode.OrderID = orderId;
            pMode.UserName = myuser.Text;
            pMode.GatheringDate = getMoneyDate.Date;
            pMode.Remark = TextBox2.Text;
            if (CheckBox2.Checked)
            {
                // The present ticket is recorded only when CheckBox2 is ticked and TextBox1 is
                // non-empty.
                pMode.PresentTicket = TextBox1.Text != string.Empty ? Convert.ToInt32(WebUtility.replaceStr(TextBox1.Text)) : 0;// present money record
            }
            else
            {
                pMode.PresentTicket = 0;
            }
            pMode.NoteDate = DateTime.Now;
            // Session["MemberName"] must be present; a missing value throws here, before anything
            // is saved.
            pMode.NoteName = Session["MemberName"].ToString();
            // userID stays 0 when bindOrderInfo found no single matching order.
            if (userID == 0)
            {
                bp.PageError("该用户不存在!", "orderInfo.aspx?OrderID=" + orderId);
            }
            uiaeMode = new PelneLor.Model.UserInAndExp();
            uiaeMode.UserID = userID;
            uiaeMode.AdsumMoneyDate = getMoneyDate.Date;
            // AdsumMoney is the full typed cash, overpayment included, unlike GatheringMoney
            // above.
            uiaeMode.AdsumMoney = Convert.ToDecimal(TextBox4.Text);
            uiaeMode.PresentTicket = CheckBox2.Checked && TextBox1.Text != string.Empty ? Convert.ToDecimal(TextBox1.Text) : 0;
            uiaeMode.RemitJoinMode = (int)StatuEnum.RemitJoinMode.现金;
            uiaeMode.RemitJoinBank = "";
            uiaeMode.Remark = WebUtility.replaceStr(TextBox2.Text.Trim()) == string.Empty ? "支付订单费用。订单号：" + orderId : WebUtility.replaceStr(TextBox2.Text.Trim());
            uiaeMode.InformMode = "";
            uiaeMode.BosomNote = WebUtility.replaceStr(TextBox5.Text);
            uiaeMode.NoteDate = DateTime.Now;
            uiaeMode.NoteName = Session["MemberName"].ToString();
            uiaeMode.incomeAndExpStatus = 1;
            uiaeMode.Status = 0;//状态 1:审核通过,0:未审核,-1:已驳回
            bool saved = false;
            try
            {
                    // The writes are separate calls in this order: income record, payment row,
                    // order status, overpayment credit. An exception partway through leaves the
                    // earlier writes in place and shows the error page.
                    uiaeBll.Add(uiaeMode);
                    // Any result other than 1 from UpdateMoney is taken to mean the order has no
                    // payment row yet, so one is added.
                    if (paymbll.UpdateMoney(pMode) != 1)
                    {
                        paymbll.Add(pMode);
                    }
                    // Uses the totalPay computed before the overpayment split, so any total
                    // reaching the order price marks the order as paid.
                    if (totalPay >= orderPrice)
                    {
                        bll.UpdateOrders("PaymentStatus", (int)StatuEnum.PaymentStatu.已付款, orderId);
                    }
                    else
                    {
                        bll.UpdateOrders("PaymentStatus", (int)StatuEnum.PaymentStatu.部分付款, orderId);
                        bll.UpdateOrders("OrderStatus", (int)StatuEnum.OrderStatu.已确定, orderId);//订单部分支付，则认为此订单已完成
                    }
                    if (outPrice > new decimal(0))
                    {
                        // Only the overpayment computed above is credited to the member's balance.
                        membBll.addUserMoney(userID, outPrice);
                    }
                    saved = true;
            }
            catch (Exception ex)
            {
                bp.PageError(ex.Message, "CashPay.aspx");
            }
            finally
            {
                // The success page appears only when every write in the try block completed.
                if (saved)
                {
                    bp.PageRight("現金支付成功!", "OrdersInfo.aspx?OrderId=" + orderId);
                }
            }
        }

        //返回
        protected void Button1_Click(object sender, EventArgs e)
        {
            // The second argument ends the response after the redirect.
            Response.Redirect("orderInfo.aspx?OrderID=" + orderId, true);
        }
    }
}
