/*
 * Records a refund of money already paid on an order. Page_Load checks the refund permission and,
 * on first load or when an Event parameter is present, binds the order named by the OrderID query
 * string. bindOrderInfo stores the order total and the remittance, payment and prepay amounts in
 * ViewState, and pre-fills the refund with the smaller of the total and the amount paid.
 * saveInfo_Click rejects a refund above the amount paid; otherwise it reduces or deletes the three
 * payment records in a fixed order. It then adds a refund record and an income/expense entry and
 * sets the order's payment and order status. GetInforMode turns the checked notification options
 * into comma-separated text.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using PowerTree;
using Shop.Web.UI;

namespace PelneLor.Web.Admin.Orders
{
    public partial class refundment : System.Web.UI.Page
    {
        PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        PelneLor.BLL.BankAccount bankBll = new PelneLor.BLL.BankAccount();
        PelneLor.BLL.MemberInfo membBll = new PelneLor.BLL.MemberInfo();
        PelneLor.BLL.UserInAndExp UIAEBll = new PelneLor.BLL.UserInAndExp();
        PelneLor.BLL.Refundment refunBll = new PelneLor.BLL.Refundment();
        PelneLor.BLL.RemittanceInfo Remibll = new PelneLor.BLL.RemittanceInfo();
        PelneLor.BLL.PaymentMoney paymbll = new PelneLor.BLL.PaymentMoney();
        PelneLor.BLL.PrepayMoney prepbll = new PelneLor.BLL.PrepayMoney();
        BasePage bp = new BasePage();
        /// <summary>
        /// Order state kept in ViewState across postbacks. The amounts read as zero until
        /// bindOrderInfo sets them, and saveInfo_Click compares against these stored values rather
        /// than reloading them.
        /// </summary>
        public string orderId { get { return ViewState["orderId"] as string ?? ""; } set { ViewState["orderId"] = value; } }
        public int userID { get { return ViewState["userID"] == null ? 0 : (int)ViewState["userID"]; } set { ViewState["userID"] = value; } }
        private decimal orderPrice { get { return ViewState["orderPrice"] == null ? 0 : (decimal)ViewState["orderPrice"]; } set { ViewState["orderPrice"] = value; } }
        private decimal remiPrice { get { return ViewState["remiPrice"] == null ? 0 : (decimal)ViewState["remiPrice"]; } set { ViewState["remiPrice"] = value; } }
        private decimal paymPrice { get { return ViewState["paymPrice"] == null ? 0 : (decimal)ViewState["paymPrice"]; } set { ViewState["paymPrice"] = value; } }
        private decimal prepPrice { get { return ViewState["prepPrice"] == null ? 0 : (decimal)ViewState["prepPrice"]; } set { ViewState["prepPrice"] = value; } }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without the refund permission, an error message is shown pointing back to the admin
            // index.
            if (!PowerPass.isPass("006002009", PowerPanel.PowerType.退货))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有退付用户款的权限！", "../index.aspx");
            }
            saveInfo.Attributes.Add("onclick","if(!confirm('你确定保存退款信息吗？')) return false;");
          // Binding runs on first load, or on a postback carrying a non-empty Event value.
          if (!IsPostBack||(Request["Event"]!=null&&Request["Event"]!=""))
          {
              if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
              {
                  orderId = WebUtility.replaceStr(Request.QueryString["OrderID"]);
                  this.bindOrderInfo(orderId);
                     // Each refund-mode radio item gets a client-side changeTxt handler. This is
                     // only attached when the order is bound.
                     foreach (ListItem myItem in this.RadioButtonList1.Items)
                     {
                      myItem.Attributes.Add("onclick", "changeTxt(this)");
                     }
                 }
                 else
                 {
                 Response.Redirect("orderList.aspx");
                 }
            }
        }
        private void bindOrderInfo(string orderID)
        {
            List<PelneLor.Model.Orders> oList = bll.GetListByColumn("OrderID", orderID);
            // Any of the three payment records may be null, and is then counted as zero.
            PelneLor.Model.RemittanceInfo reModel = Remibll.GetModel(orderId.ToString());
            PelneLor.Model.PaymentMoney pmModel = paymbll.GetModel(orderId.ToString());
            PelneLor.Model.PrepayMoney ppModel = prepbll.GetModel(orderId.ToString());
           if (oList.Count == 1)
           {
               orderPrice = Convert.ToDecimal(oList[0].TotalPrice);
               remiPrice = Convert.ToDecimal(reModel == null ? 0 : reModel.RemittanceMoney);
               paymPrice = Convert.ToDecimal(pmModel == null ? 0 : pmModel.GatheringMoney);
               prepPrice = Convert.ToDecimal(ppModel == null ? 0 : ppModel.PayoutMoney);
               userID = int.Parse(oList[0].UserId);
               Label1.Text = UserReal(userID);
               myuser.Text = UserName(userID);
               myuser.NavigateUrl = "~/Admin/Consumer/MemberInfo.aspx?Pro_ID=" + userID;
               Label3.Text = oList[0].OrderId;
               Label4.Text = orderPrice.ToString();
               Label5.Text = (remiPrice + paymPrice + prepPrice).ToString();
               // Defaults: a handling fee of zero and a generated remark naming the order.
               TextBox6.Text = "0";
               TextBox2.Text = "订单退款金额，订单号：" + orderId;
               // The refund defaults to the smaller of the order total and the amount paid. For
               // example, total 500 with 600 paid gives 500; with 300 paid it gives 300.
               if (orderPrice <= (remiPrice + paymPrice + prepPrice))
               {
                   TextBox4.Text = orderPrice.ToString();
               }
               else
               {
                   TextBox4.Text = (remiPrice + paymPrice + prepPrice).ToString();
               }
               
            }
        }
        /// <summary>
        /// Returns the login name for the UID, or an empty string when no user matches.
        /// </summary>
        protected string UserName(int UserID)
        {
            string Nickname = "";
            PelneLor.BLL.UserCommon bll = new PelneLor.BLL.UserCommon();
            List<PelneLor.Model.UserCommon> item = bll.GetListByColumn("UID", UserID);
            if (item.Count > 0)
            {
                Nickname = item[0].UserName;
            }
            return Nickname;
        }
        /// <summary>
        /// Returns the member's real name for the UID, or an empty string when there is no member
        /// record.
        /// </summary>
        protected string UserReal(int UserID)
        {
            string cTureName = "";
            PelneLor.BLL.MemberInfo bll = new PelneLor.BLL.MemberInfo();
            List<PelneLor.Model.MemberInfo> item = bll.GetListByColumn("UID", UserID);
            if (item.Count > 0)
            {
                cTureName = item[0].cTrueName;
            }
            return cTureName;
        }
        //保存信息
        protected void saveInfo_Click(object sender, EventArgs e)
        {
            // The three payment records are fetched again here because the branches below modify
            // and save them. The amounts they are compared against still come from ViewState.
            PelneLor.Model.UserInAndExp UIModel = null;
            PelneLor.Model.Refundment refunModel = new PelneLor.Model.Refundment();
            PelneLor.Model.RemittanceInfo reModel = Remibll.GetModel(orderId);
            PelneLor.Model.PaymentMoney pmModel = paymbll.GetModel(orderId);
            PelneLor.Model.PrepayMoney ppModel = prepbll.GetModel(orderId);
            // Convert.ToDecimal throws on text that is not a number; this conversion runs outside
            // the try block below.
            decimal txt = Convert.ToDecimal(this.TextBox4.Text.Trim());
            // A refund larger than everything paid is refused with an alert that reloads this page
            // for the same order.
            if (txt > (remiPrice + paymPrice + prepPrice))
            {
                PelneLor.Common.alert.ShowAndRedirectgo(this, "退订订单金额不能大于已付款金额！", "refundment.aspx?OrderID=" + orderId);
            }
            else
            {
                // The order id comes from the label filled during binding. The notification text
                // comes from the "txt" entry of GetInforMode, which is empty when nothing is
                // checked.
                refunModel.OrderID = this.Label3.Text;
                refunModel.UserName = this.myuser.Text;
                refunModel.PaymentDate = getMoneyDate.Date;
                refunModel.Poundage = Convert.ToDecimal(WebUtility.replaceStr(TextBox6.Text));
                refunModel.RefundmentMoney = txt;
                refunModel.RefundmentMode = RadioButtonList1.SelectedItem.Text;
                refunModel.Remark = WebUtility.replaceStr(TextBox2.Text);
                refunModel.InformMode = GetInforMode(CheckBoxList1)["txt"];
                refunModel.NoteDate = DateTime.Now;
                refunModel.NoteName = AdministrorManager.Get().AdminName;

                UIModel = new PelneLor.Model.UserInAndExp();
                UIModel.UserID = userID;
                UIModel.AdsumMoneyDate = getMoneyDate.Date;
                UIModel.AdsumMoney = Convert.ToDecimal(this.TextBox4.Text);
                UIModel.PresentTicket = Convert.ToDecimal(0);
                // The income/expense entry records the full refund amount with the refund mode and
                // an incomeAndExpStatus of 0.
                UIModel.RemitJoinMode = (int)StatuEnum.RemitJoinMode.退款;
                UIModel.RemitJoinBank = "";
                UIModel.Remark = (WebUtility.replaceStr(this.TextBox2.Text.Trim()) == string.Empty ? "退付订单费用。订单号：" + orderId : WebUtility.replaceStr(this.TextBox2.Text.Trim()));
                UIModel.InformMode = GetInforMode(CheckBoxList1)["txt"];
                UIModel.BosomNote = WebUtility.replaceStr(TextBox5.Text);
                UIModel.NoteDate = DateTime.Now;
                UIModel.NoteName = AdministrorManager.Get().AdminName;
                UIModel.incomeAndExpStatus = 0;
                UIModel.Status = 0;
                // saved becomes true only after every write succeeds, and the finally block shows
                // the success page only in that case.
                bool saved = false;
                try
                {
                    // A refund equal to the order total deletes all three payment records for the
                    // order outright.
                    if (txt == orderPrice)
                    {
                        Remibll.Delete(orderId);
                        prepbll.Delete(orderId);
                        paymbll.Delete(orderId);
                    }
                    else
                    {
                        //先退汇款，然后预存款。最后才能退货到帐户
                        if (remiPrice > 0)
                        {
                            // The remittance is consumed first. It is deleted when it is no more
                            // than the refund, and otherwise reduced by the refund; for example,
                            // remi 200 with a refund of 150 leaves 50.
                            if (remiPrice <= txt)
                            {
                                Remibll.Delete(orderId);
                            }
                            else
                            {
                                reModel.RemittanceMoney = remiPrice - txt;
                                Remibll.UpdateMoney(reModel);
                            }
                        }
                        if (prepPrice > 0)
                        {
                            // Prepay absorbs what the remittance left over (txt - remiPrice). It
                            // is deleted when that covers it, reduced when part remains, and
                            // untouched when the remittance alone covered the refund. Example:
                            // remi 200, prep 100, refund 250 leaves prep 50.
                            if (prepPrice <= (txt - remiPrice))
                            {
                                prepbll.Delete(orderId);
                            }
                            else if (txt > remiPrice)
                            {
                                ppModel.PayoutMoney = prepPrice + remiPrice - txt;
                                prepbll.UpdateMoney(ppModel);
                            }
                        }
                        if (paymPrice > 0){
                            // The payment record absorbs what remains after remittance and prepay.
                            // It is deleted only on an exact match; when the refund reaches past
                            // the other two, it is set to the total paid minus the refund.
                            // Example: remi 200, prep 100, paym 300, refund 450 leaves 150.
                            if (paymPrice == (txt - remiPrice - prepPrice))
                            {
                                paymbll.Delete(orderId);
                            }else if (txt > remiPrice + prepPrice){
                                pmModel.GatheringMoney = prepPrice + remiPrice + paymPrice - txt;
                                paymbll.UpdateMoney(pmModel);
                            }
                        }
                    }
                    // The refund and income/expense records are added only after the balances have
                    // been adjusted.
                    refunBll.Add(refunModel);
                    UIAEBll.Add(UIModel);
                    //修改订单状态
                    if ((remiPrice + paymPrice + prepPrice - txt)<=0)
                    {
                        // Chosen when the refund equals everything paid. The check before the try
                        // block keeps the difference from going below zero.
                        bll.UpdateOrders("PaymentStatus", (int)StatuEnum.PaymentStatu.以退设置, orderId);// 订单退款
                    }
                    else
                    {
                        // Chosen when some paid money remains after the refund.
                        bll.UpdateOrders("PaymentStatus", (int)StatuEnum.PaymentStatu.退一部分设置, orderId);// 订单半款
                    }
                    // The order status is set to refunded in both cases.
                    bll.UpdateOrders("OrderStatus", (int)StatuEnum.OrderStatu.退款, orderId);
                    saved = true;
                }
                catch (Exception ex)
                {
                    // On any exception the message is shown and the response ends. saved stays
                    // false, so the finally block shows no success page.
                    bp.PageError(ex.Message, "orderInfo.aspx?OrderID=" + orderId);
                    Response.End();
                }
                finally
                {
                    if (saved)
                        bp.PageRight("退款成功。", "orderInfo.aspx?OrderID=" + orderId);
                }

            }

        }
        /// <summary>
        /// 获得通知方式
        /// </summary>
        /// <param name="CbList"></param>
        /// <returns></returns>
        private Dictionary<string, string> GetInforMode(CheckBoxList CbList)
        {
            // Builds two comma-joined strings from the checked items, values under "val" and
            // display text under "txt", with the trailing comma trimmed. Checking items with texts
            // A and B gives "A,B"; with nothing checked both entries are empty strings.
            string i = string.Empty;
            string s = string.Empty;
            foreach (ListItem item in CbList.Items)
            {
                if (item.Selected)
                {
                    i += item.Value + ",";
                    s += item.Text + ",";
                }
            }
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("val", i.TrimEnd(','));
            dic.Add("txt", s.TrimEnd(','));
            return dic;
        }
    }
}
