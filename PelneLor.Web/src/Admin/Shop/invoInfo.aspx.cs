/*
 * Shows the invoice records of one order to a logged-in administrator. The OrderID from the query
 * string is kept in orderId and used as the filter for InvoiceItem.GetList, and Repeater2 displays
 * the rows it returns.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.BLL;
using PelneLor.Common;
using PowerTree;

namespace PelneLor.Web.Admin.Shop
{
    public partial class invoInfo : System.Web.UI.Page
    {
        private InvoiceItem invoBll = new InvoiceItem();
        public static string orderId = "";
        protected void Page_Load(object sender, EventArgs e)
        {

            // Redirect with endResponse true stops the request, so nothing below runs for a
            // visitor without an admin name.
            if (string.IsNullOrEmpty(AdministrorManager.Get().AdminName))
            {
                Response.Redirect("../index.aspx", true);
            }
            else
            {
                if (string.IsNullOrEmpty(AdministrorManager.Get().AdminID.ToString()))
                {
                    Response.Redirect("../index.aspx", true);
                }
            }

            // Binding runs on the first load and also on any postback that carries a non-empty
            // Event value.
            if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    orderId = PelneLor.Common.WebUtility.replaceStr(Request.QueryString["OrderID"]);
                    BindInvoInfo(orderId);
                }
                else
                {
                    Response.Redirect("orderList.aspx");
                }
            }
        }
        private void BindInvoInfo(string orderID)
        {
            // Single quotes are doubled before the ID goes inside the quoted literal, so O'1 gives
            // the filter OrderID = 'O''1'.
            string wherestr = string.Format(" OrderID = '{0}'", orderID == null ? orderID : orderID.Replace("'", "''"));
            Repeater2.DataSource = invoBll.GetList(wherestr);
            Repeater2.DataBind();
        }
    }
}
