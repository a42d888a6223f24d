/*
 * Lists every remittance, prepayment and cash payment record of one order in three repeaters, for
 * the order's buyer or its selling shop only. Page_Load takes OrderID from the query string on
 * first load, or when an Event value is posted, and passes it to BindMoneyInfo. BindMoneyInfo
 * checks ownership and then binds each repeater to its DataTable.
 */
using System;
using System.Collections.Generic;
using PelneLor.DBUtility;
using PelneLor.BLL;
using PelneLor.Common;

namespace PelneLor.Web.Membercenter.Dynamic
{
    public class MoneyInfo : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Repeater Repeater1;
        protected System.Web.UI.WebControls.Repeater Repeater2;
        protected System.Web.UI.WebControls.Repeater Repeater3;
        RemittanceInfo remiBll = new RemittanceInfo();
        PrepayMoney prepBll = new PrepayMoney();
        PaymentMoney paymBll = new PaymentMoney();
        public string orderID = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            ExitMemberCenter.Exit();
            if (!IsPostBack || ((Request["Event"] != null) && Request["Event"] != ""))
            {
                orderID = WebUtility.replaceStr(Request.QueryString["OrderID"]);
                if (!string.IsNullOrEmpty(orderID))
                {
                    BindMoneyInfo(orderID);
                }
            }
        }
        /// <summary>
        /// 绑定订单所有资金信息
        /// </summary>
        /// <param name="orderID">订单ID</param>
        private void BindMoneyInfo(string orderID)
        {
            List<PelneLor.Model.Orders> own = new PelneLor.BLL.Orders().GetListByColumn("OrderID", orderID);
            // Exactly one order must match, and the member must be its buyer or its shop seller.
            // Otherwise the redirect ends the request before any payment data is loaded.
            if (own.Count != 1 || (own[0].UserId != Session["MemberID"].ToString() && !(own[0].SaleUserType == 1 && own[0].SaleUserID.ToString() == Session["MemberID"].ToString())))
            {
                Response.Redirect("myOrderList.aspx", true);
            }
            Repeater1.DataSource = remiBll.GetDT(orderID);
            Repeater2.DataSource = prepBll.GetDT(orderID);
            Repeater3.DataSource = paymBll.GetDT(orderID);
            Repeater1.DataBind();
            Repeater2.DataBind();
            Repeater3.DataBind();
        }
    }
}
