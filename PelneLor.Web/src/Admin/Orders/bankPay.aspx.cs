/*
 * Records a bank remittance against one order and updates its payment state. Page_Load checks the
 * admin's permission and reads OrderID from the query string. bindOrderInfo then loads the order
 * total and the amounts already paid by remittance, cash and prepayment into ViewState, so they
 * survive the postback, and shows the outstanding balance. saveInfo_Click adds the entered amount
 * to those stored amounts and writes an income/expense record and a remittance record. It then
 * marks the order as paid or partly paid, and can credit any overpayment to the member's balance.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Shop.Web.UI;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
  

namespace PelneLor.Web.Admin.Orders
{
    public partial class bankPay : System.Web.UI.Page
    {
        /// <summary>
        /// Permission type passed to PowerPass.isPass together with this page's permission code.
        /// </summary>
        private const PowerTree.PowerPanel.PowerType PagePowerType = (PowerTree.PowerPanel.PowerType)8;
        private PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        private PelneLor.BLL.BankAccount bankBll = new PelneLor.BLL.BankAccount();
        private PelneLor.BLL.MemberInfo membBll = new PelneLor.BLL.MemberInfo();
        private PelneLor.BLL.UserInAndExp UIAEBll = new PelneLor.BLL.UserInAndExp();
        private PelneLor.BLL.RemittanceInfo Remibll = new PelneLor.BLL.RemittanceInfo();
        private PelneLor.BLL.PaymentMoney paymbll = new PelneLor.BLL.PaymentMoney();
        private PelneLor.BLL.PrepayMoney prepbll = new PelneLor.BLL.PrepayMoney();
        /// <summary>
        /// Kept in ViewState so that saveInfo_Click, which runs on a postback, still sees the id
        /// read from the query string on first load; it reads as an empty string until set.
        /// </summary>
        public string orderId { get { return ViewState["orderId"] as string ?? ""; } set { ViewState["orderId"] = value; } }
        /// <summary>
        /// Reads 0 until bindOrderInfo stores the order's owner; saveInfo_Click treats 0 as "user
        /// not found" and stops.
        /// </summary>
        public int userID { get { return ViewState["userID"] == null ? 0 : (int)ViewState["userID"]; } set { ViewState["userID"] = value; } }
        /// <summary>
        /// A plain field, not in ViewState, so it is 0 at the start of every request and only
        /// saveInfo_Click gives it a value.
        /// </summary>
        private decimal outPrice = 0;
        /// <summary>
        /// The order total and the three paid amounts below are stored in ViewState on first load
        /// and read back in saveInfo_Click; each reads 0 when never set.
        /// </summary>
        private decimal orderPrice { get { return ViewState["orderPrice"] == null ? 0 : (decimal)ViewState["orderPrice"]; } set { ViewState["orderPrice"] = value; } }
        private decimal remiPrice { get { return ViewState["remiPrice"] == null ? 0 : (decimal)ViewState["remiPrice"]; } set { ViewState["remiPrice"] = value; } }
        private decimal paymPrice { get { return ViewState["paymPrice"] == null ? 0 : (decimal)ViewState["paymPrice"]; } set { ViewState["paymPrice"] = value; } }
        private decimal prepPrice { get { return ViewState["prepPrice"] == null ? 0 : (decimal)ViewState["prepPrice"]; } set { ViewState["prepPrice"] = value; } }
        private string ConsiEmail = "";//收货人email
        BasePage bp = new BasePage();
        protected void Page_Load(object sender, EventArgs e)
        {
            // When the check fails, PageError shows the permission message with a link back to the
            // admin index page.
            if (!PowerTree.PowerPass.isPass("006002006", PagePowerType))
            {
                 bp=new BasePage();
                 bp.PageError("对不起，你没有确认银行汇款的权限！", "../index.aspx");
            
            }
            // Binding runs on the first request and also on any postback that carries a non-empty
            // Event value.
            if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    // The raw query value passes through replaceStr before it is stored and used
                    // for lookups.
                    orderId = PelneLor.Common.WebUtility.replaceStr(Request.QueryString["OrderID"]);
                    bindOrderInfo(orderId);
                    BindBank(DropDownList1);
                }
                else
                {
                    // With no OrderID there is nothing to pay against, so the admin goes back to
                    // the order list.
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
            // The order is matched by its OrderID column; each of the three payment lookups can
            // return null, meaning no payment of that kind exists yet.
            List<PelneLor.Model.Orders> orderList = bll.GetListByColumn("OrderID",orderID);
            PelneLor.Model.RemittanceInfo Remiinfo = Remibll.GetModel(orderId);
            PelneLor.Model.PaymentMoney PaymentModel = paymbll.GetModel(orderId);
            PelneLor.Model.PrepayMoney PrepayModel = prepbll.GetModel(orderId);
            // Only an exact single match fills the page; with zero or several matches the labels
            // stay empty and the ViewState amounts keep their defaults of 0.
            if (orderList.Count == 1)
            {

                orderPrice = Convert.ToDecimal(orderList[0].TotalPrice);
                // A missing remittance, cash or prepay record counts as 0 paid.
                remiPrice = Convert.ToDecimal((Remiinfo != null ? Remiinfo.RemittanceMoney : 0));
                paymPrice = Convert.ToDecimal((PaymentModel != null ? PaymentModel.GatheringMoney : 0));
                prepPrice = Convert.ToDecimal((PrepayModel != null ? PrepayModel.PayoutMoney : 0));
                // int.Parse throws if the order's UserId is not a plain integer.
                userID = int.Parse(orderList[0].UserId);
               
                Label1.Text = UserReal( userID);
                myuser .Text = UserName(userID);
                ConsiEmail = orderList[0].ConsigneeEmail;
                myuser.NavigateUrl = "~/Admin/Consumer/MemberInfo.aspx?Pro_ID=" + orderList[0].UserId;
                Label3.Text = orderList[0].OrderId;
                Label4.Text = orderPrice.ToString();
                Label5.Text = (remiPrice + paymPrice + prepPrice).ToString();
                // The outstanding balance is prefilled as the amount to confirm, e.g. total 500
                // minus remitted 200, cash 0 and prepay 100 gives 200.
                TextBox4.Text = (orderPrice - remiPrice - paymPrice - prepPrice).ToString();
                TextBox2.Text = orderList[0].Remark;
                TextBox1.Text = Convert.ToInt32(orderList[0].TotalPrice).ToString();
                // An order already covered in full (paid equal to or above the total) is not paid
                // again; the admin is sent to its details page.
                if (orderPrice <= remiPrice + paymPrice + prepPrice)
                {
                    alert.ShowAndRedirectgo(this,"订单已经支付清!", "orderInfo.aspx?OrderID=" + orderId);
                }

            }


        }
        /// <summary>
        /// Returns the UserName of the first UserCommon row with this UID, or an empty string when
        /// none exists.
        /// </summary>
        protected string UserName(int UserID)
        {
            string UserName = "";
            PelneLor.BLL.UserCommon userCommon = new PelneLor.BLL.UserCommon();
            List<PelneLor.Model.UserCommon> usercommon = userCommon.GetListByColumn("UID", UserID);
            if (usercommon.Count > 0)
            {
                UserName = usercommon[0].UserName;
            }
            return UserName;

        }
        /// <summary>
        /// Returns the cTrueName of the first MemberInfo row with this UID, or an empty string when
        /// none exists.
        /// </summary>
        protected string UserReal(int UserID)
        {
            string TrueName = "";
            PelneLor.BLL.MemberInfo membi = new PelneLor.BLL.MemberInfo();
            List<PelneLor.Model.MemberInfo> members = membi.GetListByColumn("UID", UserID);
            if (members.Count > 0)
            {
                TrueName = members[0].cTrueName;
            }
            return TrueName;
        }
        // 绑定下拉框
        protected void BindBank(DropDownList ddl)
        {
            PelneLor.BLL.BankAccount BA = new PelneLor.BLL.BankAccount();
            int i = 0, j = 0;
            // Only the accounts GetAll returns for the arguments 1 and 20 are listed; the two out
            // values are not used here.
            List<PelneLor.Model.BankAccount> dr = BA.GetAll(1, 20, out i, out j);
            ListItem item = null;
            foreach (PelneLor.Model.BankAccount v in dr)
            {
                item = new ListItem();
                // The value is the BC_Id that saveInfo_Click parses into RemintanceBank; the text
                // is the account stored as RemitJoinBank.
                item.Value = v.BC_Id.ToString();
                item.Text = v.BC_Bankac;

                ddl.Items.Add(item);

            }

        }
        
        /// <summary>
        /// Saves the confirmed remittance. It relies on the order id, user id and paid amounts that
        /// bindOrderInfo left in ViewState.
        /// </summary>
        protected void saveInfo_Click(object sender, EventArgs e)
        {

            PelneLor.Model.UserInAndExp UIModel = null;
            PelneLor.Model.RemittanceInfo Remimodel = new PelneLor.Model.RemittanceInfo();
            // Convert.ToDecimal throws on a blank or non-numeric amount, before anything is
            // written.
            decimal adsumMoney = Convert.ToDecimal(TextBox4.Text.Trim());
            // Everything paid after this entry, e.g. an order of 500 with 200 remitted and 100
            // prepaid, plus 250 entered, gives 550.
            decimal totalPay = adsumMoney + remiPrice + prepPrice + paymPrice;

            if (totalPay > orderPrice)
            {
                // In that example the overpayment is 550 - 500 = 50.
                outPrice = totalPay - orderPrice;

            }
            bool RefundFlag = CheckBox1.Checked;
            // The remittance record holds the cumulative remitted sum for the order. With refund
            // ticked, the excess is left out: 250 entered + 200 earlier - 50 = 400, so remittance
            // and prepay add up exactly to the 500 total.
            if (RefundFlag)
            {
                if (outPrice > 0)
                {
                    Remimodel.RemittanceMoney = adsumMoney + remiPrice - outPrice;
                }
                else
                {
                    Remimodel.RemittanceMoney = adsumMoney + remiPrice;
                }


            }
            else
            {
                // Without refund, the whole excess stays in the stored remittance (450 in the
                // example).
                Remimodel.RemittanceMoney = adsumMoney + remiPrice;
            }
            Remimodel.OrderID = orderId;
            Remimodel.UserName = myuser.Text;
            Remimodel.RemittanceDate = getMoneyDate.Date;
            Remimodel.RemintanceBank = Convert.ToInt32(DropDownList1.SelectedValue);
            // The present-ticket amount goes on the remittance record only when CheckBox2 is
            // ticked; a blank box gives 0.
            if (CheckBox2.Checked)
            {
                Remimodel.PresentTicket = TextBox1.Text != string.Empty ? Convert.ToDecimal(TextBox1.Text) : 0;
            }
            else
            {
                Remimodel.PresentTicket = 0;
            }
            // A blank remark falls back to a fixed "payment of order fee, order number" text
            // followed by the order id.
            Remimodel.Remark = PelneLor.Common.WebUtility.replaceStr(TextBox2.Text.Trim()) == string.Empty ? "支付订单费用。订单号：" + orderId : PelneLor.Common.WebUtility.replaceStr(TextBox2.Text.Trim());
            // Stores the comma-joined texts of the ticked notification options, or an empty string
            // when none are ticked.
            Remimodel.InformMode = GetInforMode(CheckBoxList1)["txt"];
            Remimodel.NoteDate = DateTime.Now;
            Remimodel.NoteName = PowerTree.AdministrorManager.Get().AdminName;
            // Response.End stops the request here, so no records are written for an order whose
            // owner was never loaded.
            if (userID == 0)
            {
               
                bp.PageError("该用户不存在。", "orderInfo.aspx?OrderID=" + orderId);
                Response.End();
            }
            UIModel = new PelneLor.Model.UserInAndExp();
            UIModel.UserID = userID;

            UIModel.AdsumMoneyDate = getMoneyDate.Date;
            // The income record keeps the full entered amount, even when part of it is refunded
            // below.
            UIModel.AdsumMoney = Convert.ToDecimal(TextBox4.Text);
            // On this record the present ticket is taken from TextBox1 whenever the box is
            // non-empty, regardless of CheckBox2.
            UIModel.PresentTicket = TextBox1.Text != string.Empty ? Convert.ToDecimal(TextBox1.Text) : 0;
            UIModel.RemitJoinMode = 1;
            UIModel.RemitJoinBank = DropDownList1.SelectedItem.Text;
            UIModel.Remark = PelneLor.Common.WebUtility.replaceStr(TextBox2.Text.Trim()) == string.Empty ? "支付订单费用。订单号：" + orderId : PelneLor.Common.WebUtility.replaceStr(TextBox2.Text.Trim());
            UIModel.InformMode = GetInforMode(CheckBoxList1)["txt"];
            UIModel.BosomNote = PelneLor.Common.WebUtility.replaceStr(TextBox5.Text);
            UIModel.NoteDate = DateTime.Now;
            UIModel.NoteName = PowerTree.AdministrorManager.Get().AdminName;
            UIModel.incomeAndExpStatus = 1;
            UIModel.Status = 0;
            // Tells the finally block whether to show the success message.
            bool saved = true;
            try
            {
                // The writes run one after another: income record, remittance, order status, then
                // the refund credit. If one throws, the later ones are skipped and the catch
                // reports the message.
                UIAEBll.Add(UIModel);
              

                
                // UpdateMoney is expected to return 1 when an existing remittance row for the
                // order was updated; any other result inserts a new row.
                if (Remibll.UpdateMoney(Remimodel) != 1)
                {
                    Remibll.Add(Remimodel);
                }

                // Paying exactly the total counts as fully paid; a shortfall marks the payment as
                // partial and sets the order status to confirmed.
                if (totalPay >= orderPrice)
                {
                    bll.UpdateOrders("PaymentStatus", (int)StatuEnum.PaymentStatu.已付款,orderId);
                }
                else
                {
                    bll.UpdateOrders("PaymentStatus", (int)StatuEnum.PaymentStatu.部分付款,orderId);
                    bll.UpdateOrders("OrderStatus", (int)StatuEnum.OrderStatu.已确定, orderId);
                }
                if (RefundFlag)
                {
                    // Only the excess over the order total is credited to the member's balance,
                    // e.g. 50 in the example above.
                    if (outPrice > 0)
                    {
                        membBll.addUserMoney(userID, outPrice);
                    }


                }
            }
            catch (Exception ex)
            {
                // Clearing the flag keeps the finally block from also reporting success.
                saved = false;
                 bp.PageError(ex.Message, "orderInfo.aspx?OrderID=" + orderId);

                Response.End();
            }
            finally
            {
                if (saved)
                {
                    bp.PageRight("银行支付成功。", "orderInfo.aspx?OrderID=" + orderId);
                }
            }
        }
        /// <summary>
        /// Collects the ticked items of a CheckBoxList. "val" joins their values and "txt" joins
        /// their texts with commas, with the trailing comma trimmed; with nothing ticked, both
        /// entries are empty strings.
        /// </summary>
        private Dictionary<string, string> GetInforMode(CheckBoxList CbList)
        {
            string Value = string.Empty, text = string.Empty;
            foreach (ListItem item in CbList.Items)
            {
                if (item.Selected)
                {
                    Value += item.Value + ",";
                    text += item.Text + ",";
                }
            }

            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("val", Value.TrimEnd(','));
            dic.Add("txt", text.TrimEnd(','));
            return dic;
        }

    }
}
