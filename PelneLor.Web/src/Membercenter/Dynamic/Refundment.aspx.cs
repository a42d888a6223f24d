/*
 * Lets a member refund money already paid against an order and cancel the order. On first load, or
 * when an Event parameter is present, bindOrderInfo reads the order and its remittance, payment
 * and prepay records. It keeps the order price and the three paid amounts in ViewState so they
 * survive the postback, and it fills the form with a suggested refund. saveInfo_Click checks the
 * entered refund against the stored paid total and writes a refund record and an income/expense
 * record. It then lowers or deletes the three payment records in the order remittance, prepay,
 * payment, and finally updates the order's payment status and sets its order status to cancelled.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using Shop.Web.UI;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.DBUtility;
using PelneLor.Model;

namespace PelneLor.Web.Membercenter.Dynamic
{
    public partial class Refundment : System.Web.UI.Page
    {
        #region  -- 声明变量

        /// <summary>
        /// Data-access objects are created once per page instance, so each request gets a fresh
        /// set.
        /// </summary>
        PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        PelneLor.BLL.BankAccount bankBll = new PelneLor.BLL.BankAccount();
        PelneLor.BLL.MemberInfo membBll = new PelneLor.BLL.MemberInfo();
        PelneLor.BLL.UserInAndExp UIAEBll = new PelneLor.BLL.UserInAndExp();
        PelneLor.BLL.Refundment refunBll = new PelneLor.BLL.Refundment();
        BasePage bp = new BasePage();
        PelneLor.BLL.RemittanceInfo Remibll = new PelneLor.BLL.RemittanceInfo();
        PelneLor.BLL.PaymentMoney paymbll = new PelneLor.BLL.PaymentMoney();
        PelneLor.BLL.PrepayMoney prepbll = new PelneLor.BLL.PrepayMoney();

        /// <summary>
        /// Kept in ViewState so the value set during binding is still available in saveInfo_Click
        /// on postback; an empty string is returned before it is set.
        /// </summary>
        public string orderId { get { return ViewState["orderId"] as string ?? ""; } set { ViewState["orderId"] = value; } }
        public int userID { get { return ViewState["userID"] == null ? 0 : (int)ViewState["userID"]; } set { ViewState["userID"] = value; } }
        /// <summary>
        /// The four amounts are captured at bind time and read back on postback; each returns 0
        /// until bindOrderInfo has stored it.
        /// </summary>
        decimal orderPrice { get { return ViewState["orderPrice"] == null ? 0 : (decimal)ViewState["orderPrice"]; } set { ViewState["orderPrice"] = value; } }
        decimal remiPrice { get { return ViewState["remiPrice"] == null ? 0 : (decimal)ViewState["remiPrice"]; } set { ViewState["remiPrice"] = value; } }
        decimal paymPrice { get { return ViewState["paymPrice"] == null ? 0 : (decimal)ViewState["paymPrice"]; } set { ViewState["paymPrice"] = value; } }
        decimal prepPrice { get { return ViewState["prepPrice"] == null ? 0 : (decimal)ViewState["prepPrice"]; } set { ViewState["prepPrice"] = value; } }

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, including postbacks, before any binding.
            ExitMemberCenter.ExitDynamic();
            // The client-side confirm returns false when the user cancels, which stops the save
            // postback.
            saveInfo.Attributes.Add("onclick", "if(!confirm('你确定保存退款信息吗？')) return false;");
            // Binding happens on the first GET, or on any request that carries a non-empty Event
            // value from the query string, form, cookies or server variables.
            if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    orderId = WebUtility.replaceStr(Request.QueryString["OrderID"]);
                    bindOrderInfo(orderId);
                    // Each radio option gets a client click handler so the page script can react
                    // when the refund mode changes.
                    foreach (ListItem li in RadioButtonList1.Items)
                    {
                        li.Attributes.Add("onclick", "changeTxt(this)");
                    }
                }
                else
                {
                    // The page cannot work without an OrderID, so the user is sent back to the
                    // order list.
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
            // The orderId property was set just before this call, so both names hold the same
            // order number.
            List<PelneLor.Model.Orders> ordersList = bll.GetListByColumn("OrderID", orderID);
            PelneLor.Model.RemittanceInfo remiList = Remibll.GetModel(orderId);
            PelneLor.Model.PaymentMoney paymList = paymbll.GetModel(orderId);
            PelneLor.Model.PrepayMoney prepList = prepbll.GetModel(orderId);

            // Binding happens only when exactly one order matches; if none or several match, the
            // form stays empty and the ViewState amounts stay 0.
            if (ordersList.Count == 1)
            {
                orderPrice = Convert.ToDecimal(ordersList[0].FactPrice);
                // A missing payment record counts as 0. For example, with only a remittance of
                // 100, the paid total is 100.
                remiPrice = Convert.ToDecimal(remiList == null ? 0 : remiList.RemittanceMoney);
                paymPrice = Convert.ToDecimal(paymList == null ? 0 : paymList.GatheringMoney);
                prepPrice = Convert.ToDecimal(prepList == null ? 0 : prepList.PayoutMoney);
                // int.Parse throws if the stored user id is not numeric.
                userID = int.Parse(ordersList[0].UserId);

                Label1.Text = UserReal(userID);
                myuser.Text = UserName(userID);
                Label3.Text = ordersList[0].OrderId;
                Label4.Text = orderPrice.ToString();
                Label5.Text = (remiPrice + paymPrice + prepPrice).ToString();
                // The fee field starts at 0 so that saveInfo_Click always has a number to convert.
                TextBox6.Text = "0";
                TextBox2.Text = "订单退款金额，订单号：" + orderId;
                //如果订单总额小于已付费用，则退款金额等于订单金额，否则等于已付总金额

                if (orderPrice <= remiPrice + paymPrice + prepPrice)
                {
                    // Example: price 200 and paid 250 gives a suggested refund of 200. Price 200
                    // and paid 180 takes the else branch and suggests 180.
                    TextBox4.Text = orderPrice.ToString();
                }
                else
                {
                    TextBox4.Text = (remiPrice + paymPrice + prepPrice).ToString();
                }

            }
        }

        //获取会员名
        protected string UserName(int UserID)
        {
            // Returns an empty string when no user row matches the id.
            string memberName = "";
            PelneLor.BLL.UserCommon demberBll = new PelneLor.BLL.UserCommon();
            List<PelneLor.Model.UserCommon> membList = demberBll.GetListByColumn("UID", UserID);
            if (membList.Count > 0)
            {
                memberName = membList[0].UserName;
            }
            return memberName;
        }

        //获取会员真实姓名
        protected string UserReal(int UserID)
        {
            // Same lookup as UserName, but against the member-info table, returning the real-name
            // field or an empty string.
            string memberName = "";
            PelneLor.BLL.MemberInfo demberBll = new PelneLor.BLL.MemberInfo();
            List<PelneLor.Model.MemberInfo> membList = demberBll.GetListByColumn("UID", UserID);
            if (membList.Count > 0)
            {
                memberName = membList[0].cTrueName;
            }
            return memberName;
        }

        /// <summary>
        /// 保存退款信息
        /// </summary>
        protected void saveInfo_Click(object sender, EventArgs e)
        {
            PelneLor.Model.UserInAndExp uinEpModel = null;
            PelneLor.Model.Refundment refunModel = new PelneLor.Model.Refundment();
            // The payment records are read again here because the partial-refund branches change
            // them in place and save them back.
            PelneLor.Model.RemittanceInfo remiList = Remibll.GetModel(orderId);
            PelneLor.Model.PaymentMoney paymList = paymbll.GetModel(orderId);
            PelneLor.Model.PrepayMoney prepList = prepbll.GetModel(orderId);
            // Convert.ToDecimal throws a FormatException on non-numeric input, and this happens
            // before the try block.
            decimal refunPrice = Convert.ToDecimal(TextBox4.Text.Trim());

            // Compared against the paid total stored at bind time, not against a fresh read of the
            // records.
            if (refunPrice > remiPrice + paymPrice + prepPrice)
            {
                alert.ShowAndRedirectgo(this, "退订订单金额不能大于已付款金额！", "refundment.aspx?OrderID=" + orderId);
            }
            else
            {
                refunModel.OrderID = Label3.Text;
                refunModel.UserName = myuser.Text;
                refunModel.PaymentDate = getMoneyDate.Date;
                refunModel.Poundage = Convert.ToDecimal(WebUtility.replaceStr(TextBox6.Text));
                refunModel.RefundmentMoney = refunPrice;
                // The refund mode is stored as the display text of the selected radio item.
                refunModel.RefundmentMode = RadioButtonList1.SelectedItem.Text;
                refunModel.Remark = WebUtility.replaceStr(TextBox2.Text);
                // Only the joined display texts of the checked notify options are stored; the
                // "val" entry is not used here.
                refunModel.InformMode = GetInforMode(CheckBoxList1)["txt"];
                refunModel.NoteDate = DateTime.Now;
                // A MemberName session value is required; ToString on a missing entry throws.
                refunModel.NoteName = Session["MemberName"].ToString();

                uinEpModel = new PelneLor.Model.UserInAndExp();
                uinEpModel.UserID = userID;
                uinEpModel.AdsumMoneyDate = getMoneyDate.Date;
                // Records the same refund amount as an income/expense entry, with cash as the
                // transfer mode and no bank.
                uinEpModel.AdsumMoney = Convert.ToDecimal(TextBox4.Text);
                uinEpModel.PresentTicket = 0;
                uinEpModel.RemitJoinMode = ((int)StatuEnum.RemitJoinMode.现金);
                uinEpModel.RemitJoinBank = "";
                // If the remark box is empty after replaceStr, a default text containing the order
                // number is used instead.
                uinEpModel.Remark = WebUtility.replaceStr(TextBox2.Text.Trim()) == string.Empty ? "退付订单费用。订单号：" + orderId : WebUtility.replaceStr(TextBox2.Text.Trim());
                uinEpModel.InformMode = GetInforMode(CheckBoxList1)["txt"];
                uinEpModel.BosomNote = WebUtility.replaceStr(TextBox5.Text);
                uinEpModel.NoteDate = DateTime.Now;
                uinEpModel.NoteName = Session["MemberName"].ToString();
                uinEpModel.incomeAndExpStatus = 0;
                uinEpModel.Status = 0;

                bool saved = false;
                try
                {
                    //更新 汇款，预付款，现金信息
                    if (refunPrice == orderPrice)
                    {
                        Remibll.Delete(orderId);
                        prepbll.Delete(orderId);
                        paymbll.Delete(orderId);
                    }
                    else
                    {
                        // Partial refund: the amount is taken first from the remittance, then from
                        // the prepay, then from the payment. Example: remittance 100, prepay 50,
                        // payment 30, refund 120. The remittance is deleted because 100 <= 120.
                        // The prepay becomes 50 + 100 - 120 = 30. The payment is left alone
                        // because 120 is not greater than 150.
                        if (remiPrice > 0)
                        {
                            if (remiPrice <= refunPrice)
                            {
                                Remibll.Delete(orderId);
                            }
                            else
                            {
                                remiList.RemittanceMoney = remiPrice - refunPrice;
                                Remibll.UpdateMoney(remiList);
                            }
                        }
                        // This step is reached only when the refund is larger than the remittance;
                        // the part still to cover is refunPrice - remiPrice.
                        if (prepPrice > 0 && refunPrice > remiPrice)
                        {
                            if (prepPrice <= refunPrice - remiPrice)
                            {
                                prepbll.Delete(orderId);
                            }
                            else
                            {
                                prepList.PayoutMoney = (prepPrice + remiPrice - refunPrice);
                                prepbll.UpdateMoney(prepList);
                            }
                        }
                        if (paymPrice > 0 && refunPrice > remiPrice + prepPrice)
                        {
                            // The payment record is deleted only when the remaining refund exactly
                            // equals its amount. Otherwise the record is set to total paid minus
                            // refund.
                            if (paymPrice == (refunPrice - remiPrice - prepPrice))
                            {
                                paymbll.Delete(orderId);
                            }
                            else
                            {
                                paymList.GatheringMoney = (prepPrice + remiPrice + paymPrice - refunPrice);
                                paymbll.UpdateMoney(paymList);
                            }
                        }
                    }


                    // The refund and income/expense records are added only after the payment
                    // records have been adjusted.
                    refunBll.Add(refunModel);
                    UIAEBll.Add(uinEpModel);
                    // Nothing left paid marks the order as unpaid; any remainder marks it as
                    // partly paid. In the example above, 180 - 120 = 60, so partly paid.
                    if ((remiPrice + paymPrice + prepPrice) - refunPrice <= 0)
                    {
                        bll.UpdateOrders("PaymentStatus", ((int)StatuEnum.PaymentStatu.未付款), orderId);
                    }
                    else
                    {
                        bll.UpdateOrders("PaymentStatus", ((int)StatuEnum.PaymentStatu.部分付款), orderId);
                    }

                    // Every successful save sets the order status to cancelled, whatever the
                    // amount refunded.
                    bll.UpdateOrders("OrderStatus", ((int)StatuEnum.OrderStatu.订单已取消), orderId);
                    // Set only after all writes finish, so the finally block shows success only
                    // when nothing threw.
                    saved = true;
                }
                catch (Exception ex)
                {
                    // On any exception, the message is passed to PageError and the success page is
                    // not shown.
                    bp.PageError(ex.Message, "Refundment.aspx");
                }
                finally
                {
                    if (saved)
                    {
                        bp.PageRight("退款成功!", "OrdersInfo.aspx?OrderId="+orderId);
                    }
                }

            }
        }

        /// <summary>
        /// 获取复选框被选中的值与文本
        /// </summary>
        /// <param name="CbList"></param>
        /// <returns></returns>
        private Dictionary<string, string> GetInforMode(CheckBoxList CbList)
        {
            // Builds comma-separated lists of the checked items. For example, checking items with
            // texts A and B gives "A,B" under "txt". When nothing is checked, both entries are
            // empty strings.
            string inforMode = string.Empty;
            string txt = string.Empty;

            foreach (ListItem li in CbList.Items)
            {
                if (li.Selected)
                {
                    inforMode += li.Value + ",";
                    txt += li.Text + ",";
                }
            }
            Dictionary<string, string> dict = new Dictionary<string, string>();
            // TrimEnd removes the trailing comma that the loop leaves after the last item.
            dict.Add("val", inforMode.TrimEnd(','));
            dict.Add("txt", txt.TrimEnd(','));
            return dict;
        }
    }
}
