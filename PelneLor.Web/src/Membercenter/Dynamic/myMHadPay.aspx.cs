/*
 * Lets a logged-in member record a bank remittance toward their own order. Page_Load requires a
 * MemberID session value, checks that the order belongs to that member, and stores the price and
 * the three existing paid amounts in ViewState. It also shows the outstanding balance and fills
 * the bank list. saveInfo_Click adds the entered amount to what is already paid and works out any
 * overpayment. It writes an income/expense record and updates or creates the remittance record,
 * then sets the order's payment status. When the notify checkbox is ticked, any overpayment is
 * credited to the member.
 */
using System;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.DBUtility;
using Shop.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;


namespace PelneLor.Web.Membercenter.Dynamic
{
    /// <summary>
    /// 缺省在线支付
    /// </summary>
    public class myMHadPay : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.HyperLink myuser;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label Label5;
        protected CustomControls.DatePicker getMoneyDate;
        protected System.Web.UI.WebControls.TextBox TextBox4;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.RangeValidator RangeValidator2;
        protected System.Web.UI.WebControls.DropDownList DropDownList1;
        protected System.Web.UI.WebControls.TextBox TextBox2;
        protected System.Web.UI.WebControls.CheckBox CheckBox1;
        protected System.Web.UI.WebControls.Button saveInfo;
        protected System.Web.UI.WebControls.Button Button1;
        public string orderId { get { return ViewState["orderId"] as string ?? ""; } set { ViewState["orderId"] = value; } }
        public int userID { get { return ViewState["userID"] == null ? 0 : (int)ViewState["userID"]; } set { ViewState["userID"] = value; } }
        /// <summary>
        /// A plain field, not kept in ViewState; it is 0 on every request and is set only inside
        /// saveInfo_Click.
        /// </summary>
        private decimal outPrice = 0;
        private decimal orderPrice { get { return ViewState["orderPrice"] == null ? 0 : (decimal)ViewState["orderPrice"]; } set { ViewState["orderPrice"] = value; } }
        private decimal remiPrice { get { return ViewState["remiPrice"] == null ? 0 : (decimal)ViewState["remiPrice"]; } set { ViewState["remiPrice"] = value; } }
        private decimal paymPrice { get { return ViewState["paymPrice"] == null ? 0 : (decimal)ViewState["paymPrice"]; } set { ViewState["paymPrice"] = value; } }
        private decimal prepPrice { get { return ViewState["prepPrice"] == null ? 0 : (decimal)ViewState["prepPrice"]; } set { ViewState["prepPrice"] = value; } }
        PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        PelneLor.BLL.BankAccount bankBll = new PelneLor.BLL.BankAccount();
        PelneLor.BLL.MemberInfo membBll = new PelneLor.BLL.MemberInfo();
        PelneLor.BLL.UserInAndExp UIAEBll = new PelneLor.BLL.UserInAndExp();
        PelneLor.BLL.RemittanceInfo Remibll = new PelneLor.BLL.RemittanceInfo();
        PelneLor.BLL.PaymentMoney paymbll = new PelneLor.BLL.PaymentMoney();
        PelneLor.BLL.PrepayMoney prepbll = new PelneLor.BLL.PrepayMoney();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both a missing and an empty MemberID send the user to the index page, with
            // endResponse true so the rest of the page does not run.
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
            // Cancelling the client-side confirm returns false and stops the save postback.
            saveInfo.Attributes.Add("onclick", "if(!confirm('你确定保存汇款信息吗？')) return false;");
            if (!this.IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    orderId = PelneLor.Common.WebUtility.replaceStr(Request.QueryString["OrderID"]);
                    bindOrderInfo(orderId);
                    BindBank(DropDownList1);
                }
                else
                {
                    Response.Redirect("myOrderList.aspx");
                }
            }
        }
        private void bindOrderInfo(string orderID)
        {
            List<PelneLor.Model.Orders> lst = bll.GetListByColumn("OrderID", orderID);
            PelneLor.Model.RemittanceInfo remi = Remibll.GetModel(orderId);
            PelneLor.Model.PaymentMoney paym = paymbll.GetModel(orderId);
            PelneLor.Model.PrepayMoney prep = prepbll.GetModel(orderId);
            if (lst.Count == 1)
            {
                // Ownership check: a member who opens another member's order is redirected away.
                // The ids are compared as strings.
                if (lst[0].UserId != Session["MemberID"].ToString())
                {
                    Response.Redirect("myOrderList.aspx", true);
                }
                orderPrice = Convert.ToDecimal(lst[0].FactPrice);
                // A missing remittance, payment or prepay record counts as 0.
                remiPrice = Convert.ToDecimal(remi != null ? remi.RemittanceMoney : 0);
                paymPrice = Convert.ToDecimal(paym != null ? paym.GatheringMoney : 0);
                prepPrice = Convert.ToDecimal(prep != null ? prep.PayoutMoney : 0);
                userID = int.Parse(lst[0].UserId);
                Label1.Text = lst[0].ConsigneeName;
                myuser.Text = lst[0].ConsigneeRealName;
                // The name links to the member-info page of the order's user.
                myuser.NavigateUrl = "~/Admin/Consumer/MemberInfo.aspx?Pro_ID=" + lst[0].UserId;
                Label3.Text = lst[0].OrderId;
                Label4.Text = orderPrice.ToString();
                Label5.Text = (remiPrice + paymPrice + prepPrice).ToString();
                // The suggested amount is the unpaid balance. For example, price 500 and paid 100
                // gives 400. The value is 0 or negative when the order is already paid in full.
                TextBox4.Text = (orderPrice - remiPrice - paymPrice - prepPrice).ToString();
                TextBox2.Text = lst[0].Remark;
                if (orderPrice <= (remiPrice + paymPrice + prepPrice))//判断订单价格与当前支付价格是否相同
                {
                    // The alert only tells the user; the form is still bound and can still be
                    // submitted.
                    alert.show("订单已经支付清!");
                }
            }
        }

        #region 绑定银行账户
        protected void BindBank(DropDownList ddl)
        {
            // This local object hides the page's Orders field of the same name inside this method.
            PelneLor.BLL.BankAccount bll = new PelneLor.BLL.BankAccount();
            int totalCount;
            int pageCount;
            // Only the first page of 20 accounts is requested; the total and page counts are
            // ignored.
            List<PelneLor.Model.BankAccount> list = bll.GetAll(1,20,out totalCount,out pageCount );
            ListItem item = null;
            foreach (PelneLor.Model.BankAccount bank in list)
            {
                item = new ListItem();
                // The account id becomes the item value, which saveInfo_Click converts back to an
                // int for the remittance record.
                item.Value = bank.BC_Id.ToString();
                item.Text = bank.BC_Name;
                ddl.Items.Add(item);
            }
        }
        #endregion

        protected void saveInfo_Click(object sender, EventArgs e)
        {
            PelneLor.Model.UserInAndExp uiae = null;
            PelneLor.Model.RemittanceInfo remit = new PelneLor.Model.RemittanceInfo();
            decimal msg = Convert.ToDecimal(TextBox4.Text.Trim());
            // Example: price 500, already paid 100, entered 450. allPrice is 550, so outPrice is
            // 50.
            decimal allPrice = msg + remiPrice + prepPrice + paymPrice;
            if (allPrice > orderPrice)
            {
                outPrice = allPrice - orderPrice; 
            }
            bool ischeck = CheckBox1.Checked;
            // With the box ticked, the overpayment is kept out of the remittance: 450 + 100 - 50 =
            // 500. Unticked, the full 550 is stored.
            if (ischeck)
            {
                if (outPrice > 0)
                {
                    remit.RemittanceMoney = msg + remiPrice - outPrice;
                }
                else
                {
                    remit.RemittanceMoney = msg + remiPrice;
                }
            }
            else
            {
                remit.RemittanceMoney = msg + remiPrice;
            }
            // The remittance record is built first; this check for a missing user id comes only
            // after it is filled.
            remit.OrderID = orderId;
            remit.UserName = myuser.Text;
            remit.RemittanceDate = getMoneyDate.Date;
            remit.RemintanceBank = Convert.ToInt32(DropDownList1.SelectedValue);
            remit.PresentTicket = 0;
            remit.Remark = PelneLor.Common.WebUtility.replaceStr(TextBox2.Text.Trim()) == string.Empty ? "我已汇款。订单号：" + orderId : PelneLor.Common.WebUtility.replaceStr(TextBox2.Text.Trim());
            remit.InformMode = CheckBox1.Checked ? CheckBox1.Text : "";
            remit.NoteDate = DateTime.Now;
            remit.NoteName = "";
            if (userID == 0)
            {
                alert.ShowAndRedirect(this, "请重新登陆！", "../index.aspx");
            }
            uiae = new PelneLor.Model.UserInAndExp();
            uiae.UserID = userID;
            uiae.AdsumMoneyDate = getMoneyDate.Date;
            uiae.AdsumMoney = Convert.ToDecimal(TextBox4.Text);
            uiae.PresentTicket = 0;
            // GetHashCode on an int-backed enum returns its underlying value, which is what is
            // stored.
            uiae.RemitJoinMode = StatuEnum.RemitJoinMode.Bank.GetHashCode();
            uiae.RemitJoinBank = DropDownList1.SelectedItem.Text;
            uiae.Remark = PelneLor.Common.WebUtility.replaceStr(TextBox2.Text.Trim()) == string.Empty ? "我已汇款。订单号：" + orderId : PelneLor.Common.WebUtility.replaceStr(TextBox2.Text.Trim());
            uiae.InformMode = CheckBox1.Checked ? CheckBox1.Text : "";
            uiae.BosomNote = "";
            uiae.NoteDate = DateTime.Now;
            uiae.NoteName = Session["MemberName"].ToString();
            // Both status fields are 1 here, unlike the refund page, which writes 0.
            uiae.incomeAndExpStatus = 1;
            uiae.Status = 1;
            try
            {
                UIAEBll.Add(uiae);
                // The update returns the number of rows changed. Any result other than 1, such as
                // no record existing for the order yet, makes the code add a new one.
                if (Remibll.UpdateMoney(remit) != 1)//修改支付信息如果没修改
                {
                    Remibll.Add(remit);
                }

                // The comparison includes any overpayment, so the 550 in the example marks the
                // order as paid.
                if (allPrice >= orderPrice)
                {
                    bll.UpdateOrders("PaymentStatus", StatuEnum.PaymentStatu.已付款.GetHashCode(), orderId);//设置订单支付状态
                }
                else
                {
                    bll.UpdateOrders("PaymentStatus", StatuEnum.PaymentStatu.部分付款.GetHashCode(), orderId);//设置订单支付状态
                    // When the order is only partly paid, the order status is set to 退款 as well.
                    bll.UpdateOrders("OrderStatus", StatuEnum.OrderStatu.退款.GetHashCode(), orderId);
                }
                if (ischeck && outPrice > 0)
                {
                    // The overpayment is credited to the member only when the box is ticked.
                    // Unticked, it stays inside the remittance amount instead.
                    membBll.addUserMoney(userID, outPrice);
                }
                alert.ShowAndRedirect(this, "银行支付成功!", "orderInfo.aspx?OrderID=" + orderId);
            }
            catch
            {
                // Any failure in the writes above shows the failure message; writes that finished
                // before the error are not undone.
                alert.ShowAndRedirect(this, "银行支付失败!", "orderInfo.aspx?OrderID=" + orderId);
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // The Cancel action returns to the order details without saving.
            Response.Redirect("orderInfo.aspx?OrderID="+orderId, true);
        }
    }
}
