/*
 * Records an offline bank-transfer payment for an order. Page_Load reads and cleans OrderID.
 * bindOrderInfo then loads the order total and the amounts already paid by remittance, cash and
 * prepay into ViewState-backed properties, and BindBank fills the account list; an order that is
 * already fully paid triggers an alert and a redirect. saveInfo_Click computes the new paid total,
 * writes a UserInAndExp income row, updates or adds the order's RemittanceInfo, sets the payment
 * and order status, and can credit any overpayment to the member's balance. Between the load
 * request and the click, state lives only in ViewState, so bindOrderInfo must have run on an
 * earlier request.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Shop.Web.UI;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using PelneLor.DBUtility;

namespace PelneLor.Web.Membercenter.Dynamic
{
    public class BankPay : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Label Label1;
        protected HyperLink myuser;
        protected Label Label3;
        protected Label Label4;
        protected Label Label5;
        protected CustomControls.DatePicker getMoneyDate;
        protected TextBox TextBox4;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RangeValidator RangeValidator2;
        protected CheckBox CheckBox1;
        protected CheckBox CheckBox2;
        protected TextBox TextBox1;
        protected RangeValidator RangeValidator1;
        protected DropDownList DropDownList1;
        protected TextBox TextBox2;
        protected TextBox TextBox5;
        protected CheckBoxList CheckBoxList1;
        protected Button saveInfo;

        /// <summary>
        /// The overpayment computed in saveInfo_Click; a plain field, so it is zero at the start of
        /// every request.
        /// </summary>
        private decimal outPrice = 0;
        PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        PelneLor.BLL.BankAccount bankBll = new PelneLor.BLL.BankAccount();
        PelneLor.BLL.MemberInfo membBll = new PelneLor.BLL.MemberInfo();
        PelneLor.BLL.UserInAndExp UIAEBll = new PelneLor.BLL.UserInAndExp();
        BasePage bp = new BasePage();
        PelneLor.BLL.RemittanceInfo Remibll = new PelneLor.BLL.RemittanceInfo();
        PelneLor.BLL.PaymentMoney paymbll = new PelneLor.BLL.PaymentMoney();
        PelneLor.BLL.PrepayMoney prepbll = new PelneLor.BLL.PrepayMoney();

        /// <summary>
        /// Each property reads ViewState and falls back to 0 or an empty string. This is how the
        /// amounts and user id bound on first load reach the save postback.
        /// </summary>
        public string orderId { get { return ViewState["orderId"] as string ?? ""; } set { ViewState["orderId"] = value; } }
        public int userID { get { return ViewState["userID"] == null ? 0 : (int)ViewState["userID"]; } set { ViewState["userID"] = value; } }
        decimal orderPrice { get { return ViewState["orderPrice"] == null ? 0 : (decimal)ViewState["orderPrice"]; } set { ViewState["orderPrice"] = value; } }
        decimal remiPrice { get { return ViewState["remiPrice"] == null ? 0 : (decimal)ViewState["remiPrice"]; } set { ViewState["remiPrice"] = value; } }
        decimal paymPrice { get { return ViewState["paymPrice"] == null ? 0 : (decimal)ViewState["paymPrice"]; } set { ViewState["paymPrice"] = value; } }
        decimal prepPrice { get { return ViewState["prepPrice"] == null ? 0 : (decimal)ViewState["prepPrice"]; } set { ViewState["prepPrice"] = value; } }
        string ConsiEmail { get { return ViewState["ConsiEmail"] as string ?? ""; } set { ViewState["ConsiEmail"] = value; } }

        protected void Page_Load(object sender, EventArgs e)
        {
            ExitMemberCenter.ExitDynamic();

            if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    orderId = WebUtility.replaceStr(Request.QueryString["OrderID"]);
                    bindOrderInfo(orderId);
                    // Bank accounts are bound only in this branch; on an ordinary postback the
                    // list items come back from ViewState.
                    BindBank(DropDownList1);
                }
                else
                {
                    Response.Redirect("orderList.aspx");
                }

            }
        }

        //绑定订单信息
        private void bindOrderInfo(string orderID)
        {
            List<PelneLor.Model.Orders> oList = bll.GetListByColumn("OrderID", orderID);
            // Payment lookups use the ViewState orderId, which Page_Load has just set to the same
            // value as orderID.
            PelneLor.Model.RemittanceInfo remiInfo = Remibll.GetModel(orderId);
            PelneLor.Model.PaymentMoney paymentInfo = paymbll.GetModel(orderId);
            PelneLor.Model.PrepayMoney prepayInfo = prepbll.GetModel(orderId);
            if (oList.Count == 1)
            {
                orderPrice = Convert.ToDecimal(oList[0].FactPrice);
                remiPrice = Convert.ToDecimal(remiInfo != null ? remiInfo.RemittanceMoney : 0);//汇款金额
                paymPrice = Convert.ToDecimal(paymentInfo!=null ? paymentInfo.GatheringMoney : 0);//现金支付金额
                prepPrice = Convert.ToDecimal(prepayInfo!=null ? prepayInfo.PayoutMoney : 0);//预存款支付金额
                // int.Parse throws if UserId is not a whole number; a successful parse is what
                // lets saveInfo_Click pass its userID check.
                userID = int.Parse(oList[0].UserId);
                Label1.Text = UserReal(userID);
                myuser.Text = UserName(userID);
                ConsiEmail = oList[0].ConsigneeEmail;
                Label3.Text = oList[0].OrderId;
                Label4.Text = orderPrice.ToString();
                Label5.Text = (remiPrice + paymPrice + prepPrice).ToString();
                // Prefilled with the amount still owed. Example: order 1000, remitted 300, cash 0,
                // prepay 200 gives 500.
                TextBox4.Text = (orderPrice - remiPrice - paymPrice - prepPrice).ToString();
                TextBox2.Text = oList[0].Remark;
                // Convert.ToInt32 makes the box show a whole number.
                TextBox1.Text = Convert.ToInt32(oList[0].TotalPrice).ToString();
                // A paid total equal to or above the order price means nothing is owed. The
                // controls are already filled when the alert sends the user to orderInfo.aspx.
                if (orderPrice <= (remiPrice + paymPrice + prepPrice))
                {
                    PelneLor.Common.alert.ShowAndRedirectgo(this, "订单已经支付清!", "orderInfo.aspx?OrderID=" + orderId);
                }
            }
        }

        //获取用户姓名
        protected string UserName(int UserID)
        {
            string UserName = "";
            PelneLor.BLL.UserCommon userbll = new PelneLor.BLL.UserCommon();
            List<PelneLor.Model.UserCommon> uslist = userbll.GetListByColumn("UID", UserID);
            if (uslist.Count > 0)
            {
                UserName = uslist[0].UserName;
            }
            return UserName;
        }
        //获取用户真实名
        protected string UserReal(int UserID)
        {
            string UserReal = "";
            PelneLor.BLL.MemberInfo membbll = new PelneLor.BLL.MemberInfo();
            List<PelneLor.Model.MemberInfo> mblist = membbll.GetListByColumn("UID", UserID);
            if (mblist.Count > 0)
            {
                UserReal = mblist[0].cTrueName;
            }
            return UserReal;
        }

        #region 银行汇款
        /// <summary>
        /// Loads page 1 with up to 20 BankAccount rows whose BC_PutoutID equals the session
        /// MemberID. The total and page counts are discarded, so accounts past the first 20 never
        /// appear. Each item takes BC_Id as its value and BC_Bankac as its text.
        /// </summary>
        protected void BindBank(DropDownList ddl)
        {
            PelneLor.BLL.BankAccount bankbll = new PelneLor.BLL.BankAccount();
            int totalCount, pageCount;
            List<PelneLor.Model.BankAccount> bankAccount = bankbll.GetListByColumn("BC_PutoutID", Session["MemberID"], 1, 20, out totalCount, out pageCount);

            ListItem listItem;
            foreach (PelneLor.Model.BankAccount item in bankAccount)
            {
                listItem = new ListItem();
                listItem.Value = item.BC_Id.ToString();
                listItem.Text = item.BC_Bankac;
                ddl.Items.Add(listItem);
            }
        }
        #endregion

        /// <summary>
        /// 完成订单付款，线下汇款
        /// </summary>
        protected void saveInfo_Click(object sender, EventArgs e)
        {
            PelneLor.Model.UserInAndExp uaeModel = null;

            //记录收入
            PelneLor.Model.RemittanceInfo remitModel = new PelneLor.Model.RemittanceInfo();
            // Parsed outside the try block, so text that is not a number throws here instead of
            // reaching PageError.
            decimal paymentMoney = Convert.ToDecimal(TextBox4.Text.Trim());//此次支付金额
            // Example: order 1000, already remitted 300, prepay 200, new payment 700 gives 1200
            // paid, so outPrice becomes 200.
            decimal orderPaids = paymentMoney + remiPrice + prepPrice + paymPrice;//现已经支付的金额
            {
                if (orderPaids > orderPrice)
                {
                    outPrice = orderPaids - orderPrice;
                }
            }
            // CheckBox1 decides whether the overpayment goes to the member's balance. In the
            // example above, checked stores 700 + 300 − 200 = 800 as the remittance; unchecked
            // stores 1000 and credits nothing.
            bool UserBalance = CheckBox1.Checked;
            if (UserBalance)
            {
                if (outPrice > 0)
                {
                    remitModel.RemittanceMoney = paymentMoney + remiPrice - outPrice;
                }
                else
                {
                    remitModel.RemittanceMoney = paymentMoney + remiPrice;
                }

            }
            else
            {
                remitModel.RemittanceMoney = paymentMoney + remiPrice;//此次支付
            }
            remitModel.OrderID = orderId;
            remitModel.UserName = myuser.Text;
            remitModel.RemittanceDate = getMoneyDate.Date;
            // The selected value is a BC_Id from BindBank; with an empty list it is an empty
            // string and Convert.ToInt32 throws.
            remitModel.RemintanceBank = Convert.ToInt32(DropDownList1.SelectedValue);
            if (CheckBox2.Checked)
            {
                // The ticket amount counts only when CheckBox2 is checked; an empty box gives 0.
                remitModel.PresentTicket = TextBox1.Text != string.Empty ? Convert.ToDecimal(TextBox1.Text) : 0;
            }
            else
            {
                remitModel.PresentTicket = 0;
            }
            remitModel.Remark = WebUtility.replaceStr(TextBox2.Text.Trim()) == string.Empty ? "支付订单费用。订单号：" + orderId : WebUtility.replaceStr(TextBox2.Text.Trim());
            // Only the "txt" entry is stored: the texts of the checked notify options, joined by
            // commas.
            remitModel.InformMode = GetInforMode(CheckBoxList1)["txt"];
            remitModel.NoteDate = DateTime.Now;
            remitModel.NoteName = Session["MemberName"].ToString();

            // userID stays 0 when no single order was bound on an earlier request.
            if (userID == 0)
            {
                bp.PageError("该用户不存在!", "BandPay.aspx");
            }

            uaeModel = new PelneLor.Model.UserInAndExp();
            uaeModel.UserID = userID;
            uaeModel.AdsumMoneyDate = getMoneyDate.Date;
            // The income row takes the typed amount as entered, not the adjusted remittance total,
            // and takes the ticket amount whether or not CheckBox2 is checked.
            uaeModel.AdsumMoney = Convert.ToDecimal(TextBox4.Text);
            uaeModel.PresentTicket = TextBox1.Text != string.Empty ? Convert.ToDecimal(TextBox1.Text) : 0;
            uaeModel.RemitJoinMode = (int)StatuEnum.RemitJoinMode.Bank;
            uaeModel.RemitJoinBank = DropDownList1.SelectedItem.Text;
            uaeModel.Remark = WebUtility.replaceStr(TextBox2.Text.Trim()) == string.Empty ? "支付订单费用。订单号：" + orderId : WebUtility.replaceStr(TextBox2.Text.Trim());
            uaeModel.InformMode = GetInforMode(CheckBoxList1)["txt"];
            uaeModel.BosomNote = WebUtility.replaceStr(TextBox5.Text);
            uaeModel.NoteDate = DateTime.Now;
            uaeModel.NoteName = Session["MemberName"].ToString();
            uaeModel.incomeAndExpStatus = 1;
            uaeModel.Status = 0;//0为收入1为支出           
            bool saved = false;
            try
            {
                // The income row is written first. When UpdateMoney returns anything other than 1,
                // a new RemittanceInfo row is added, so the order's existing record is overwritten
                // with the running total or a new one is created.
                UIAEBll.Add(uaeModel);
                if (Remibll.UpdateMoney(remitModel) != 1)
                {
                    Remibll.Add(remitModel);
                }

                //修改订单状态信息,判断订单支付是否清算
                if (orderPaids >= orderPrice)
                {
                    bll.UpdateOrders("PaymentStatus", (int)StatuEnum.PaymentStatu.已付款, orderId);
                }
                else
                {
                    bll.UpdateOrders("PaymentStatus", (int)StatuEnum.PaymentStatu.部分付款, orderId);
                    bll.UpdateOrders("OrderStatus", (int)StatuEnum.OrderStatu.等待处理, orderId);
                }
                //结清订单后，剩余金额存入帐户余额中
                //存入帐户余额是否更新状态
                if (UserBalance)
                {
                    // The credit is made only when the box was checked and the payment exceeded
                    // the price; in the example, 200 goes to the balance.
                    if (outPrice > 0)
                    {
                        membBll.addUserMoney(userID, outPrice);
                    }
                }
                saved = true;
            }
            catch (Exception ex)
            {
                bp.PageError(ex.Message, "BandPay.aspx");
            }
            finally
            {
                // The success page appears only after every write in the try block has finished.
                if (saved)
                {
                    bp.PageRight("银行支付成功!", "OrdersInfo.aspx?OrderId=" + orderId);
                }
            }

        }

        /// <summary>
        /// Joins the values and the texts of the checked items with commas and drops the trailing
        /// comma. Example: checked A and B give "A,B"; nothing checked gives empty strings under
        /// both keys.
        /// </summary>
        private Dictionary<string, string> GetInforMode(CheckBoxList CbList)
        {
            string val = string.Empty;
            string txt = string.Empty;
            foreach (ListItem item in CbList.Items)
            {
                if (item.Selected)
                {
                    val += item.Value + ",";
                    txt += item.Text + ",";
                }
            }
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("val", val.TrimEnd(','));
            dic.Add("txt", txt.TrimEnd(','));
            return dic;
        }
    }
}
