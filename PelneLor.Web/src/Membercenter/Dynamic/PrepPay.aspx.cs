/*
 * Records a prepayment for an order by moving money from the buyer's account balance into the
 * order's prepayment record and updating the order's payment status. On first load bindOrderInfo
 * caches the order price and the amounts already paid in ViewState and pre-fills the amount box
 * with the outstanding balance. saveInfo_Click checks the buyer's balance, caps the prepayment at
 * what the order still needs and logs an income/expense entry. It then writes the prepayment
 * record, sets the order status, deducts the amount from the balance and credits back any excess.
 */
#region using 引入阶段
using System; 
using System.Collections.Generic;
using System.Web.UI;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using PelneLor.DBUtility;

#endregion


namespace PelneLor.Web.Membercenter.Dynamic
{
    /// <summary>
    /// 预付款登记
    /// </summary>
    public partial class PrepPay : System.Web.UI.Page
    {
        /// <summary>
        /// These ViewState-backed values survive the postback of saveInfo_Click, which runs without
        /// bindOrderInfo. Each reads as 0 or empty until it is set.
        /// </summary>
        public string orderId { get { return ViewState["orderId"] as string ?? ""; } set { ViewState["orderId"] = value; } }
        public int userID { get { return ViewState["userID"] == null ? 0 : (int)ViewState["userID"]; } set { ViewState["userID"] = value; } }
        /// <summary>
        /// A plain field, so it starts at 0 on every request and is set only inside saveInfo_Click.
        /// </summary>
        private decimal outPrice = 0;
        private decimal orderPrice { get { return ViewState["orderPrice"] == null ? 0 : (decimal)ViewState["orderPrice"]; } set { ViewState["orderPrice"] = value; } }
        private decimal remiPrice { get { return ViewState["remiPrice"] == null ? 0 : (decimal)ViewState["remiPrice"]; } set { ViewState["remiPrice"] = value; } }
        private decimal paymPrice { get { return ViewState["paymPrice"] == null ? 0 : (decimal)ViewState["paymPrice"]; } set { ViewState["paymPrice"] = value; } }
        private decimal prepPrice { get { return ViewState["prepPrice"] == null ? 0 : (decimal)ViewState["prepPrice"]; } set { ViewState["prepPrice"] = value; } }
        PelneLor.BLL.RemittanceInfo Remibll = new PelneLor.BLL.RemittanceInfo();
        PelneLor.BLL.PaymentMoney paymbll = new PelneLor.BLL.PaymentMoney();
        PelneLor.BLL.PrepayMoney prepbll = new PelneLor.BLL.PrepayMoney();
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        PelneLor.BLL.MemberInfo membBll = new PelneLor.BLL.MemberInfo();
        PelneLor.BLL.UserInAndExp uiaeBll = new PelneLor.BLL.UserInAndExp();

        protected void Page_Load(object sender, EventArgs e)
        {
            //清除以前所用的动态查询条件记录。
            ExitMemberCenter.ExitDynamic();
            this.saveInfo.Attributes.Add("onclick", "if(!confirm('你确定保存汇款信息吗？')) return false;");
            if (!this.IsPostBack || Request["Event"] != null && Request["Event"] != "")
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
        /// 绑定订单对应的信息
        /// </summary>
        private void bindOrderInfo(string orderID)
        {
            List<PelneLor.Model.Orders> ms = bll.GetListByColumn("OrderID",orderID);
            PelneLor.Model.RemittanceInfo remiStatus = Remibll.GetModel(orderId);
            PelneLor.Model.PaymentMoney paymStatus = paymbll.GetModel(orderId);
            PelneLor.Model.PrepayMoney prepStatus = prepbll.GetModel(orderId);
            if (ms.Count == 1)
            {
                orderPrice = Convert.ToDecimal(ms[0].FactPrice);
                remiPrice = Convert.ToDecimal(remiStatus == null ? 0 : remiStatus.RemittanceMoney);
                paymPrice = Convert.ToDecimal(paymStatus == null ? 0 : paymStatus.GatheringMoney);
                prepPrice = Convert.ToDecimal(prepStatus == null ? 0 : prepStatus.PayoutMoney);
                // int.Parse throws if the order's UserId is not numeric.
                userID = int.Parse(ms[0].UserId);
                this.Label1.Text = UserReal(userID);
                this.myuser.Text = UserName(userID);
                this.Label3.Text = ms[0].OrderId;
                this.Label4.Text = orderPrice.ToString();
                this.Label5.Text = (remiPrice + paymPrice + prepPrice).ToString();
                // Pre-fills the outstanding amount: a price of 100 with 30 remitted and 20 prepaid
                // gives 50.
                this.TextBox4.Text = (orderPrice - remiPrice - paymPrice - prepPrice).ToString();
                this.TextBox2.Text = ms[0].Remark;
                // When the payments already reach the price, the order is reported as settled and
                // the member is sent to the order info page.
                if(orderPrice <= remiPrice+paymPrice+prepPrice)
                {
                    alert.ShowAndRedirectgo(this, "订单已经支付清!", "orderInfo.aspx?OrderID="+orderId);   
                }
            }
        }

        /// <summary>
        /// 获取用户名
        /// </summary>
        /// <param name="UserID">用户编号</param>
        /// <returns>无结果返回空值</returns>
        protected string UserName(int UserID)
        {
            string txt = "";
            if (!WebUtility.isNumeric(UserID)) return txt;
            PelneLor.BLL.UserCommon dpBLL = new PelneLor.BLL.UserCommon();
            // Takes the user name of the first matching user, or leaves it empty when none
            // matches.
            List<PelneLor.Model.UserCommon> dpMd = dpBLL.GetListByColumn("UID", UserID);
            if (dpMd.Count > 0) //如果用户别名不为空，则返回用户别名
            {
                txt = dpMd[0].UserName;
            } 
            return txt;
        }

        /// <summary>
        /// 获取用户名
        /// </summary>
        /// <param name="UserID">用户编号</param>
        /// <returns>无结果返回空值</returns>
        protected string UserReal(int UserID)
        {
            string txt = "";
            PelneLor.BLL.MemberInfo dpBLL = new PelneLor.BLL.MemberInfo();
            List<PelneLor.Model.MemberInfo> dpMd = dpBLL.GetListByColumn("UID", UserID);
            if (dpMd.Count > 0) //如果用户别名不为空，则返回用户别名
            {
                txt = dpMd[0].cTrueName;
            }
            return txt;
        }

        protected void saveInfo_Click(object sender, EventArgs e)
        {
            PelneLor.Model.UserInAndExp uie = null;
            PelneLor.Model.PrepayMoney prepay = new PelneLor.Model.PrepayMoney();
            decimal nowMoney = 0;
            //增加预存款时要检查要用余额是否足够
            PelneLor.BLL.UserCommon uBLL = new PelneLor.BLL.UserCommon();
            // The balance is looked up by the user name shown in myuser. If no user or member
            // record matches, nowMoney stays 0.
            List<PelneLor.Model.UserCommon> uModL = uBLL.GetListByColumn("UserName", myuser.Text);
            if (uModL.Count > 0)
            {
                List<PelneLor.Model.MemberInfo> mb = membBll.GetListByColumn("UID", uModL[0].UID);
                if (mb.Count == 1)
                {
                    nowMoney = Convert.ToDecimal(mb[0].fSurplusCapital);
                }
            }
            decimal tempMoney = Convert.ToDecimal(TextBox4.Text.Trim());
            //判断用户余额和退款金额
            if (nowMoney < tempMoney)
            {
                // A balance below the entered amount triggers the insufficient-balance alert with
                // a redirect to the order list.
                alert.ShowAndRedirectgo(this, "用户余额不足!", "orderList.aspx");
            }

            // Worked case: price 100, with 30 remitted and 20 prepaid. An entry of 60 gives
            // allPrice 110, so outPrice is 10 and PayoutMoney becomes 60 + 20 - 10 = 70.
            decimal allPrice = tempMoney + remiPrice + prepPrice + paymPrice; //收款总金额
            if(allPrice > orderPrice) //判断是否还需要退款
            {
                outPrice = allPrice - orderPrice;
            }
            if (outPrice > 0)//如果收款总金额大于订单金额，则要退掉剩下的钱
            {
                prepay.PayoutMoney = tempMoney + prepPrice - outPrice; //汇款金额

            }
            else
            {
                // PayoutMoney holds the order's cumulative prepayment, the earlier prepPrice plus
                // this entry. An existing row is overwritten with it through UpdateMoney.
                prepay.PayoutMoney = tempMoney + prepPrice; //汇款金额
            }
            prepay.OrderID = orderId;
            prepay.UserName = myuser.Text;
            prepay.ReMark = WebUtility.replaceStr(TextBox2.Text); //汇款备注
            prepay.BosomNote = WebUtility.replaceStr(TextBox5.Text);
            prepay.NoteDate = System.DateTime.Now;
            prepay.NoteName = Session["MemberName"].ToString();

            // userID 0 means bindOrderInfo never set the ViewState value.
            if (userID == 0)
            {
                bp.PageError("该用户不存在!", "PrepPay.aspx");
            }
            uie = new PelneLor.Model.UserInAndExp();
            uie.UserID = userID;
            uie.AdsumMoneyDate = getMoneyDate.Date;
            // The income/expense entry records the full amount entered, before any excess is
            // credited back.
            uie.AdsumMoney = Convert.ToDecimal(TextBox4.Text);//转入预存款的资金
            uie.PresentTicket = 0;
            uie.RemitJoinMode = 2;
            uie.RemitJoinBank = "";
            uie.Remark = WebUtility.replaceStr(TextBox2.Text.Trim()) == string.Empty ? "支付订单费用。订单号：" + orderId : WebUtility.replaceStr(TextBox2.Text.Trim()); ;//备注
            uie.InformMode = "银行汇兑"; //通知方式
            uie.BosomNote = WebUtility.replaceStr(TextBox5.Text);
            uie.NoteDate = DateTime.Now;//操作时间
            uie.NoteName = Session["MemberName"].ToString();
            uie.incomeAndExpStatus = 1;//交易方式:充值、退款-1
            uie.Status = 0;//未审核0
            bool saved = false;
            try
            {
                uiaeBll.Add(uie);
                // UpdateMoney returning 1 means an existing prepayment row for the order was
                // updated. Any other result adds a new row.
                if (!(prepbll.UpdateMoney(prepay) == 1))//对预付款表记录存在与否做判断添加或更新   
                {
                    prepbll.Add(prepay); //完成预付款表登记
                }
                // Reaching the price marks the order paid; a smaller total marks it partly paid
                // and confirmed. The status codes are the enum members' integer values, obtained
                // through GetHashCode.
                if(allPrice >= orderPrice)//如果支付总价大于等于订单价，则确认该订单订单支付完成。
                {
                    bll.UpdateOrders("PaymentStatus", StatuEnum.PaymentStatu.已付款.GetHashCode(), orderId);
                }
                else//否则更改订单状态为部分支付
                {
                    bll.UpdateOrders("PaymentStatus", StatuEnum.PaymentStatu.部分付款.GetHashCode(), orderId);
                    bll.UpdateOrders("OrderStatus", StatuEnum.OrderStatu.已确定.GetHashCode(), orderId);//订单状态设为已确认
                }
                // The whole entered amount is taken from the balance read earlier, e.g. 200 - 60 =
                // 140. In the worked case, the excess of 10 is then credited back through
                // addUserMoney.
                membBll.Amend(userID, "fSurplusCapital", nowMoney - tempMoney);//预付款从用户余额中扣除
                //若有退款，网站向用户退款
                if (outPrice > 0)
                {
                    membBll.addUserMoney(userID, outPrice); //增加多退款到用户预存款中
                }
                // saved is set only when every step succeeded, so finally shows the success page
                // only then. On an exception the error page is shown instead.
                saved = true;
            }
            catch (Exception ex)
            {
                bp.PageError(ex.Message, "PrepPay.aspx");
            }
            finally
            {
                if (saved)
                    bp.PageRight("预付款支付成功!", "OrdersInfo.aspx?OrderId=" + orderId);
            }
        }
    }
}
