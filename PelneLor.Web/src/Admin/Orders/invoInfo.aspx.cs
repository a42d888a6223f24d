/* 
 * 文 件 名:  invoInfo.aspx.cs
 * 文件描述:  发货单详细信息
 * 完成日期:  2013年4月27日
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
namespace PelneLor.Web.Admin.Orders
{
    /// <summary>
    /// Lists the InvoiceItem rows of one order in Repeater2; access only needs a non-empty admin
    /// name.
    /// </summary>
    public class invoInfo : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Repeater Repeater2;
        PelneLor.BLL.InvoiceItem invoBll = new PelneLor.BLL.InvoiceItem();
        public static string orderId = "";
        protected void Page_Load(object sender, EventArgs e)
        {

            // Redirect with true ends the response, so nothing below runs for an admin who is not
            // signed in.
            if (string.IsNullOrEmpty(PowerTree.AdministrorManager.Get().AdminName))
            {
                Response.Redirect("../index.aspx", true);
            }
            if (!IsPostBack || Request["Event"] != null && Request["Event"] != "")
            {
                if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    // The id is passed through replaceStr before it is used to build the filter.
                    orderId = WebUtility.replaceStr(Request.QueryString["OrderID"]);
                    BindInvoInfo(orderId);
                   
                }
                else
                {
                    Response.Redirect("orderList.aspx");
                }
            }
        }

        /// <summary>
        /// 绑定发货单信息
        /// </summary>
        /// <param name="orderID">订单编号</param>
        private void BindInvoInfo(string orderID)
        {
            // Single quotes in the id are doubled inside the quoted literal, e.g. O'1 becomes
            // OrderID = 'O''1'; a null id gives OrderID = ''.
            string wh = string.Format(" OrderID = '{0}'", (orderID ?? "").Replace("'", "''"));
            Repeater2.DataSource = invoBll.GetList(wh);
            Repeater2.DataBind(); 
        }
    }
}
