/*
 * Shows the offline-payment page for one order. Page_Load requires a logged-in member in
 * Session["MemberID"] and takes the order id from the query string. It hands that id to
 * bindOrderInfo, which fills the order number and total labels and binds the seller's bank
 * accounts to the bankList repeater.
 */
using System;
using System.Collections.Generic;
using PelneLor.Common;

namespace PelneLor.Web.Membercenter.Dynamic
{
    /// <summary>
    /// 线下付款：订单金额和卖家（商城或店铺）的银行帐号，会员汇款后在“我已汇款”中告知
    /// </summary>
    public partial class myOrderPay2 : System.Web.UI.Page
    {
        public string orderId = "";
        BLL.Orders bll = new BLL.Orders();
        BLL.BankAccount bankBll = new BLL.BankAccount();

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing MemberID and an empty one both send the visitor to the member index page
            // and end the response.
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

            if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
            {
                orderId = WebUtility.replaceStr(Request.QueryString["OrderID"]);
                bindOrderInfo(orderId);
            }
            else
            {
                // Without an OrderID there is nothing to show, so the member goes back to the
                // order list.
                Response.Redirect("myOrderList.aspx", true);
            }
        }

        /// <summary>
        /// 订单信息和卖家的银行帐号：店铺的订单（SaleUserType 1）列店主的帐号，商城的订单和没有帐号的店铺列商城的帐号
        /// （即确认订单页所列的汇款帐号）
        /// </summary>
        private void bindOrderInfo(string orderID)
        {
            PelneLor.Model.Orders order = bll.GetId(orderID);
            // An unknown order id leaves the labels and the repeater unbound.
            if (order != null)
            {
                int recordCount, pageCount;
                List<PelneLor.Model.BankAccount> banks = new List<PelneLor.Model.BankAccount>();
                if (order.SaleUserType == 1)
                {
                    // Both lookups ask for page 1 with 20 rows, so at most 20 accounts are listed;
                    // the record and page counts they return are not used.
                    banks = bankBll.GetListByColumn("BC_PutoutID", order.SaleUserID, 1, 20, out recordCount, out pageCount);
                }
                if (banks.Count == 0)
                {
                    banks = bankBll.GetListByColumn("BC_PutoutTypeID", 0, 1, 20, out recordCount, out pageCount);
                }
                Label3.Text = order.OrderId;
                Label4.Text = Convert.ToDecimal(order.TotalPrice).ToString();
                bankList.DataSource = banks;
                bankList.DataBind();
            }
        }
    }
}
