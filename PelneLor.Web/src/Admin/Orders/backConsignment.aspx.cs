/*
 * Records a customer return for one order. On first load, or when a non-empty Event value arrives,
 * it reads OrderID from the query and loads the order with its remittance, payment and prepayment
 * records. It shows the member, the amounts, the consignee and the courier. Saving builds a
 * Consignment record of type 1 with the returned logistics status, adds it, sets the order's
 * OgisticsStatus to the same value, and redirects to a success or error page.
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
    public partial class backConsignment : System.Web.UI.Page
    {
        private const PowerTree.PowerPanel.PowerType PagePowerType = (PowerTree.PowerPanel.PowerType)8;
        private PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        private PelneLor.BLL.PelneLor_Deliver deliBll = new PelneLor.BLL.PelneLor_Deliver();
        private PelneLor.BLL.Consignment consBll = new PelneLor.BLL.Consignment();
        private PelneLor.BLL.RemittanceInfo Remibll = new PelneLor.BLL.RemittanceInfo();
        private PelneLor.BLL.PaymentMoney paymbll = new PelneLor.BLL.PaymentMoney();
        private PelneLor.BLL.PrepayMoney prepbll = new PelneLor.BLL.PrepayMoney();
        /// <summary>
        /// Held in view state so it survives postbacks; it returns an empty string when unset.
        /// </summary>
        public string orderId { get { return ViewState["orderId"] as string ?? ""; } set { ViewState["orderId"] = value; } }
        /// <summary>
        /// These totals are per-request fields and are set only inside bindOrderInfo, so they hold
        /// order values only during a request that bound the order.
        /// </summary>
        private decimal orderPrice = 0;
        private decimal remiPrice = 0;
        private decimal paymPrice = 0;
        private decimal prepPrice = 0;
        #region"======Page Load=====" 
        /// <summary>
        /// Page Load
        /// </summary>
        BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("006002012", PagePowerType))
            {
                 bp=new BasePage();
                 bp.PageError("对不起，你没有操作客户退货的权限！", "../index.aspx");
            }
            // The browser confirm runs before the postback, so cancelling it keeps saveInfo_Click
            // from running.
            saveInfo.Attributes.Add("onclick", "if(!confirm('你确定录人退货信息吗？')) return false;");
            // Rebinding also happens on any postback that carries a non-empty Event value. The
            // OrderID query value passes through replaceStr before it is used.
            if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    orderId = PelneLor.Common.WebUtility.replaceStr(Request.QueryString["OrderID"]);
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
            List<PelneLor.Model.Orders> orderList = bll.GetListByColumn("OrderID",orderID);
            PelneLor.Model.RemittanceInfo Remiinfo = Remibll.GetModel(orderID);
            PelneLor.Model.PaymentMoney PaymentModel = paymbll.GetModel(orderID);
            PelneLor.Model.PrepayMoney PrepayModel = prepbll.GetModel(orderID);
            // Only a single matching order is shown. Zero or several matches leave the labels
            // untouched.
            if (orderList.Count == 1)
            {
                orderPrice = Convert.ToDecimal(orderList[0].FactPrice);
                // A missing payment record counts as 0. For example, a remittance of 100, no
                // payment and a prepayment of 50 show 150 in Label5.
                remiPrice = Convert.ToDecimal((Remiinfo != null ? Remiinfo.RemittanceMoney : 0));
                paymPrice = Convert.ToDecimal((PaymentModel != null ? PaymentModel.GatheringMoney : 0));
                prepPrice = Convert.ToDecimal((PrepayModel != null ? PrepayModel.PayoutMoney : 0));
                int UserID = Convert.ToInt32(orderList[0].UserId);
                Label1.Text = UserReal(UserID);
                myuser.Text = UserName(UserID);
                myuser.NavigateUrl = "~/Admin/Consumer/MemberInfo.aspx?Pro_ID=" + UserID;
                Label3.Text = orderList[0].OrderId;
                Label4.Text = orderPrice.ToString();
                Label5.Text = (remiPrice + paymPrice + prepPrice).ToString();
                Label6.Text = orderList[0].ConsigneeRealName;
                Label7.Text = Deliver(Convert.ToInt32(orderList[0].Courier));
                TextBox2.Text = orderList[0].Remark;
                // The operator box takes the name of the admin stored by AdministrorManager.
                TextBox7.Text = PowerTree.AdministrorManager.Get().AdminName;
            }


        }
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
        /// <summary>
        /// Returns the courier name for D_ID, or an empty string when none matches. The filter is
        /// built from the integer id.
        /// </summary>
        protected string Deliver(int id)
        {
            List<PelneLor.Model.PelneLor_Deliver> delivers = deliBll.GetList(" D_ID=" + id);
            if (delivers.Count > 0)
                return delivers[0].D_Name;
            return string.Empty;
        }
        #endregion
        /// <summary>
        /// 退货
        /// </summary>
        /// 
        protected void saveInfo_Click(object sender, EventArgs e)
        {

            
            // This local hides the orderId property and takes the ID from Label3, whose text view
            // state keeps from the first bind.
            string orderId = Label3.Text;
            PelneLor.Model.Consignment Consmodel = new PelneLor.Model.Consignment();
            
            Consmodel.OrderID = Label3.Text;
            Consmodel.UserName = myuser.Text;
            Consmodel.ConsignmentDate = getMoneyDate.Date;
            Consmodel.ConsignmentPeople = Label6.Text;
            // A remark that is blank after replaceStr is replaced by a default text holding the
            // order ID.
            Consmodel.Remark = PelneLor.Common.WebUtility.replaceStr(TextBox2.Text.Trim()) == string.Empty ? "给订单退货。订单号：" + orderId : PelneLor.Common.WebUtility.replaceStr(TextBox2.Text.Trim());
            Consmodel.NoteDate = DateTime.Now; ;
            Consmodel.NoteName = PowerTree.AdministrorManager.Get().AdminName;
            Consmodel.Received = (int)StatuEnum.OgisticsStatus.已退货;
            Consmodel.ConsignmentType = 1;
            Consmodel.ExpressCompany = "";
            Consmodel.ExpressOddNumbers = "";
            Consmodel.BosomNote = PelneLor.Common.WebUtility.replaceStr(TextBox5.Text);
            Consmodel.InformMode = "";
            try
            {
                // The order status changes only after the return record has been added.
                consBll.Add(Consmodel);
                bll.UpdateOrders("OgisticsStatus", (int)StatuEnum.OgisticsStatus.已退货,orderId);
              
                 
               

            }
            catch (Exception ex)
            {
                // The exception message is placed in the Key query value. This redirect ends the
                // response, so the success redirect below is not reached.
                Response.Redirect("../Succeed/ErrorOrder.aspx?Key=" + ex.Message + "&OrderId=" + orderId);
            }
            // It sits after the try, so the thread abort from this redirect is not caught and sent
            // to the error page.
            Response.Redirect("../Succeed/SueeccdOrder.aspx?Key=退货&OrderId=" + orderId);
            
        }
    }
}
