/*
 * Records a payment that an admin takes from a customer's stored balance for one order.
 * bindOrderInfo sums three kinds of earlier payments for the order: remittance, gathering and
 * payout records. It keeps the order total and each sum in ViewState so they survive the postback,
 * and pre-fills TextBox4 with the amount still owed. saveInfo_Click checks the customer's balance
 * and writes an income/expense record. It then updates the order's prepayment record and payment
 * status, deducts the entered amount from the balance and credits any overpayment back.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CustomControls;
using PelneLor.Common;
using Shop.Web.UI;
using PelneLor.BLL;
using PelneLor.Model;

namespace PelneLor.Web.Admin.Orders
{
    public class prepPay : System.Web.UI.Page
    {
        public string orderId { get { return ViewState["orderId"] as string ?? ""; } set { ViewState["orderId"] = value; } }//存在ViewState中以保存页面的状态
        public int userID { get { return ViewState["userID"] == null ? 0 : (int)ViewState["userID"]; } set { ViewState["userID"] = value; } }//存在ViewState中以保存页面的状态
        /// <summary>
        /// A plain field, so it starts at 0 on every request. Only saveInfo_Click sets it.
        /// </summary>
        private decimal outPrice = 0;
        /// <summary>
        /// A missing ViewState entry reads as 0, so a postback with no earlier bind sees zero
        /// totals.
        /// </summary>
        private decimal orderPrice { get { return ViewState["orderPrice"] == null ? 0 : (decimal)ViewState["orderPrice"]; } set { ViewState["orderPrice"] = value; } }
        private decimal remiPrice { get { return ViewState["remiPrice"] == null ? 0 : (decimal)ViewState["remiPrice"]; } set { ViewState["remiPrice"] = value; } }
        private decimal paymPrice { get { return ViewState["paymPrice"] == null ? 0 : (decimal)ViewState["paymPrice"]; } set { ViewState["paymPrice"] = value; } }
        private decimal prepPrice { get { return ViewState["prepPrice"] == null ? 0 : (decimal)ViewState["prepPrice"]; } set { ViewState["prepPrice"] = value; } }
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.HyperLink myuser;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label Label5;
        protected CustomControls.DatePicker getMoneyDate;
        protected System.Web.UI.WebControls.TextBox TextBox4;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.RangeValidator RangeValidator2;
        protected System.Web.UI.WebControls.TextBox TextBox2;
        protected System.Web.UI.WebControls.TextBox TextBox5;
        protected System.Web.UI.WebControls.Button saveInfo;
        private BLL.RemittanceInfo Remibll = new BLL.RemittanceInfo();
        private BLL.PaymentMoney paymbll = new BLL.PaymentMoney();
        private BLL.PrepayMoney prepbll = new BLL.PrepayMoney();
        private BLL.Orders bll = new BLL.Orders();
        private BLL.MemberInfo membBll = new BLL.MemberInfo();
        private BLL.UserInAndExp uiaeBll = new BLL.UserInAndExp();
        private BasePage bp = new BasePage();

        protected void Page_Load(object sender, EventArgs e)
        {
            
                if(!PowerTree.PowerPass.isPass("006002007", PowerTree.PowerPanel.PowerType.允许))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有预付款操作的权限！", "../index.aspx");
            }
            // The confirm dialog runs in the browser. Cancelling returns false, and no postback is
            // sent.
            saveInfo.Attributes.Add("onclick", "if(!confirm('你确定保存汇款信息吗？')) return false;");
            if (!IsPostBack || Request["Event"] != null && Request["Event"] != "")
            {
                if (!String.IsNullOrEmpty(Request.QueryString["OrderID"]))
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
        private void bindOrderInfo(string orderID)
        {
            List<PelneLor.Model.Orders> order = bll.GetListByColumn("OrderID", orderID);

            // Each payment model is looked up by order ID. A missing record counts as 0 in the
            // sums below.
            PelneLor.Model.RemittanceInfo remiModel = Remibll.GetModel(orderId);
            PelneLor.Model.PaymentMoney paymModel = paymbll.GetModel(orderId);
            PelneLor.Model.PrepayMoney prepModel = prepbll.GetModel(orderId);
            if (order.Count == 1)
            {
                orderPrice = Convert.ToDecimal(order[0].TotalPrice);
                remiPrice = Convert.ToDecimal(remiModel != null ? remiModel.RemittanceMoney : 0);
                paymPrice = Convert.ToDecimal(paymModel != null ? paymModel.GatheringMoney : 0);
                prepPrice = Convert.ToDecimal(prepModel != null ? prepModel.PayoutMoney : 0);
                // The owner's ID is parsed as an int, so a non-numeric UserId throws
                // FormatException.
                userID = int.Parse(order[0].UserId);
                Label1.Text = UserReal(userID);
                myuser.Text = UserName(userID);
                myuser.NavigateUrl = "~/Admin/Consumer/MemberInfo.aspx?Pro_ID=" + order[0].UserId;
                Label3.Text = order[0].OrderId;
                Label4.Text = orderPrice.ToString();
                // Shows the amount already paid. For example, 100 remitted plus 0 gathered plus 50
                // prepaid shows 150.
                Label5.Text = (remiPrice + paymPrice + prepPrice).ToString();//预付款
                // The amount still owed. With a total of 500 and 150 paid, the box starts at 350.
                TextBox4.Text = (orderPrice - remiPrice - paymPrice - prepPrice).ToString();
                TextBox2.Text = order[0].Remark;
                // Equal to or above the total counts as fully paid, and the admin is sent back to
                // the order page.
                if (orderPrice <= remiPrice + paymPrice + prepPrice)
                {
                    alert.ShowAndRedirectgo(this, "订单已经支付清!", "orderInfo.aspx?OrderID=" + orderId);
                }

            }
        }
        protected string UserName(int UserID)
        {
            string name = "";
            if (!WebUtility.isNumeric(UserID)) { return name; }

            BLL.UserCommon common = new BLL.UserCommon();
            List<PelneLor.Model.UserCommon> comModel = common.GetListByColumn("UID", UserID);
            if (comModel.Count > 0)
            {
                name = comModel[0].UserName;
            }
            return name;
        }
        protected string UserReal(int UserID)
        {
            string name = "";
            BLL.MemberInfo info = new BLL.MemberInfo();
            // Unlike UserName, no numeric check is made before the query.
            List<PelneLor.Model.MemberInfo> infoList = info.GetListByColumn("UID", UserID);
            if (infoList.Count > 0)
            {
                name = infoList[0].cTrueName;
            }
            return name;
        }
        protected void saveInfo_Click(object sender, EventArgs e)
        {
            PelneLor.Model.UserInAndExp iedlModel = null;
            PelneLor.Model.PrepayMoney prepayModel = new PelneLor.Model.PrepayMoney();
            // The customer is looked up again by the user name on the myuser link, whose text
            // persists in view state.
            List<PelneLor.Model.UserCommon> commonList = new BLL.UserCommon().GetListByColumn("UserName", myuser.Text);
            if (commonList.Count == 0)
            {
                bp.PageError("该用户不存在！", "orderInfo.aspx?OrderID=" + orderId);
                Response.End();
            }
            decimal netNoney = 0;//用户账户余额
            List<PelneLor.Model.MemberInfo> memberList = membBll.GetListByColumn("UID", commonList[0].UID);
            // Unless exactly one member row matches, the balance stays 0, and any positive amount
            // then fails the check below.
            if (memberList.Count == 1)
            {
                netNoney = Convert.ToDecimal(memberList[0].fSurplusCapital);
            }
            // pp is the amount the admin enters. The same box is parsed again later for
            // AdsumMoney.
            decimal pp = Convert.ToDecimal(TextBox4.Text.Trim());
            if (netNoney < pp)
            {
                bp.PageError("用户余额不足!", "orderList.aspx");
                Response.End();
            }
            // Example with a total of 500 and 150 already paid. Entering 400 gives op = 550, so
            // outPrice is 50 and the payout becomes 400 + 50 - 50 = 400. Entering 300 gives op =
            // 450, no overpayment, and a payout of 350.
            decimal op = pp + remiPrice + prepPrice + paymPrice;
            if (op > orderPrice)
            {
                outPrice = op - orderPrice;
            }
            if (outPrice > 0)
            {
                // PayoutMoney is cumulative. It holds the earlier prepaid sum plus this payment,
                // less any overpayment.
                prepayModel.PayoutMoney = pp + prepPrice - outPrice;
            }
            else
            {
                prepayModel.PayoutMoney = pp + prepPrice;
            }
            prepayModel.OrderID = orderId;
            prepayModel.UserName = myuser.Text;
            prepayModel.ReMark = WebUtility.replaceStr(TextBox2.Text);
            prepayModel.BosomNote = WebUtility.replaceStr(TextBox5.Text);
            prepayModel.NoteDate = DateTime.Now;
            prepayModel.NoteName = PowerTree.AdministrorManager.Get().AdminName;
            // userID is 0 only when bindOrderInfo never stored it for this page.
            if (userID == 0)
            {
                bp.PageError("该用户不存在！", "orderInfo.aspx?OrderID=" + orderId);
                Response.End();
            }
            iedlModel = new PelneLor.Model.UserInAndExp();
            iedlModel.UserID = userID;
            iedlModel.AdsumMoneyDate = getMoneyDate.Date;
            iedlModel.AdsumMoney = Convert.ToDecimal(TextBox4.Text);
            iedlModel.PresentTicket = 0;
            iedlModel.RemitJoinMode = 2;
            iedlModel.RemitJoinBank = "";
            // A blank remark is replaced by a default payment text followed by the order ID.
            iedlModel.Remark = WebUtility.replaceStr(TextBox2.Text.Trim()) == string.Empty ? "支付订单费用。订单号：" + orderId : WebUtility.replaceStr(TextBox2.Text.Trim());
            iedlModel.InformMode = "银行汇兑";
            iedlModel.BosomNote = WebUtility.replaceStr(TextBox5.Text);
            iedlModel.NoteDate = DateTime.Now;
            iedlModel.NoteName = PowerTree.AdministrorManager.Get().AdminName;
            iedlModel.incomeAndExpStatus = 1;
            iedlModel.Status = 0;
            try
            {
                uiaeBll.Add(iedlModel);
                // UpdateMoney's result decides between update and insert. Any result other than 1
                // adds a new prepayment record.
                if (prepbll.UpdateMoney(prepayModel) != 1)
                    prepbll.Add(prepayModel);
                // Reaching or passing the total sets the paid status. A shortfall sets the
                // partly-paid status and also sets the order status.
                if (op >= orderPrice)
                {
                    // For an int-based enum, GetHashCode returns the underlying value, and that
                    // number is what UpdateOrders stores.
                    bll.UpdateOrders("PaymentStatus", StatuEnum.PaymentStatu.已付款.GetHashCode(), orderId);
                }
                else
                {
                    bll.UpdateOrders("PaymentStatus", StatuEnum.PaymentStatu.部分付款.GetHashCode(), orderId);
                    bll.UpdateOrders("OrderStatus", StatuEnum.OrderStatu.已确定.GetHashCode(), orderId);
                }
                // The new balance is based on the balance read earlier. For example, a balance of
                // 1000 with pp 400 becomes 600. With an overpayment of 50, the next step credits
                // 50 back.
                membBll.Amend(commonList[0].UID, "fSurplusCapital", netNoney - pp);//预付款从用户余额中扣除
                if (outPrice > 0)
                {
                    // Only the overpaid part is returned to the customer through addUserMoney.
                    membBll.addUserMoney(userID, outPrice);
                }
            }
            catch (Exception error)
            {
                bp.PageError(error.Message, "orderInfo.aspx?OrderID=" + orderId);
                Response.End();
            }
            // Reached once the try block has finished. Failures inside it end the request in the
            // catch.
            bp.PageRight("预付款支付成功。", "orderInfo.aspx?OrderID=" + orderId);
        }


    }
}
