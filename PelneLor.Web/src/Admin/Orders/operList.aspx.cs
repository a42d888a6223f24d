/*
 * Gathers what is recorded about one order: the ordering user's wallet entries, invoice items,
 * consignment records and transfer records, each bound to its own Repeater. Page_Load first sends
 * visitors without an administrator name or ID to the login index. On first load, or on a request
 * carrying Event, it reads OrderID, loads the order and runs the four bind methods. A missing
 * OrderID leads to orderList.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.DBUtility;
using PowerTree;

namespace PelneLor.Web.Admin.Orders
{
    public class operList : System.Web.UI.Page 
    {
        protected Repeater Repeater1;
        protected Repeater Repeater2;
        protected Repeater Repeater3;
        protected Repeater Repeater4;

        public string userName = "";//会员名称
        public string customName = "";//客户名称
        public PelneLor.Model.Orders orderModel = null;
        private PelneLor.BLL.UserInAndExp uiaeBll = new PelneLor.BLL.UserInAndExp();//BLL钱包对象
        private PelneLor.BLL.InvoiceItem invoBll = new PelneLor.BLL.InvoiceItem();//BLL发票项
        private PelneLor.BLL.Consignment consBll = new PelneLor.BLL.Consignment();//BLL货运情况
        private PelneLor.BLL.OrderTransfer tranBll = new PelneLor.BLL.OrderTransfer();//BLL转单情况
        private PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        /// <summary>
        /// Static, so one value is shared by all requests in the application rather than kept per
        /// page.
        /// </summary>
        public static string orderId = "";
      
        protected void Page_Load(object sender, EventArgs e)
        {
            
            // Response.Redirect with true ends the response, so nothing below runs for a visitor
            // without an administrator name.
            if (string.IsNullOrEmpty(PowerTree.AdministrorManager.Get().AdminName))
            {
                Response.Redirect("../index.aspx",true);
            } 
            else
            {
                if (string.IsNullOrEmpty(PowerTree.AdministrorManager.Get().AdminID.ToString()))
                {
                    Response.Redirect("../index.aspx", true);
                }
            }
            if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    orderId = WebUtility.replaceStr(Request.QueryString["OrderID"]);
                    // An unknown id gives an empty Orders model instead of null, so the wallet
                    // lookup still receives the model's UserId through Convert.ToInt32.
                    orderModel = bll.GetId(orderId) ?? new PelneLor.Model.Orders();
                        BindMoneyInfo(Convert.ToInt32(orderModel.UserId));
                        BindInvoInfo(orderId);
                        BindGoodsInfo(orderId);
                        BindTransferInfo(orderId);
                }
                else
                {
                    Response.Redirect("orderList.aspx");
                }
            }
        }

        /// <summary>
        /// 绑定钱包项
        /// </summary>
        private void BindMoneyInfo(int userID)
        {
            // Wallet entries are selected by user, not by order, so Repeater1 lists the user's
            // records across all orders.
            Repeater1.DataSource = uiaeBll.GetLista(userID);
            Repeater1.DataBind();
        }

        /// <summary>
        /// 绑定发票项
        /// </summary>
        /// <param name="orderID"></param>
        private void BindInvoInfo(string orderID)
        {
            // The invoice, consignment and transfer lookups all use this same condition text, with
            // the order id inside quotes.
            string strWhere = string.Format(" OrderID = '{0}'", orderID);
            Repeater2.DataSource = invoBll.GetList(strWhere); ;
            Repeater2.DataBind();
        }

        /// <summary>
        /// 绑定货物信息
        /// </summary>
        /// <param name="orderID"></param>
        private void BindGoodsInfo(string orderID)
        {
            string strWhere = string.Format(" OrderID = '{0}'", orderID);
            Repeater3.DataSource = consBll.GetList(strWhere); ;
            Repeater3.DataBind();
        }

        /// <summary>
        /// 绑定转单信息
        /// </summary>
        /// <param name="orderID"></param>
        private void BindTransferInfo(string orderID)
        {
            string strWhere = string.Format(" OrderID = '{0}'", orderID);
            Repeater4.DataSource = tranBll.GetList(strWhere); ;
            Repeater4.DataBind();
        }
    }
}
