/*
 * Lists every remittance, prepayment and cash record of one order in three repeaters. Page_Load
 * requires a signed-in admin and reads OrderID from the query string. BindMoneyInfo fills each
 * repeater from the matching GetDT call.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;

using PelneLor.Common;
using PowerTree;

namespace PelneLor.Web.Admin.Orders
{
    public class moneyInfo : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Repeater Repeater1;
        protected Repeater Repeater2;
        protected Repeater Repeater3;
        private PelneLor.BLL.RemittanceInfo remiBll = new PelneLor.BLL.RemittanceInfo();
        private PelneLor.BLL.PrepayMoney prepBll = new PelneLor.BLL.PrepayMoney();
        private PelneLor.BLL.PaymentMoney paymBll = new PelneLor.BLL.PaymentMoney();
        public string orderID = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(AdministrorManager.Get().AdminName))
            {
                // Redirect with true ends the response before any data is read.
                Response.Redirect("../index.aspx", true);
            }
            if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                // The value is passed through replaceStr first; an empty result binds nothing and
                // the repeaters stay empty.
                orderID = WebUtility.replaceStr(Request.QueryString["OrderID"]);
                if (!string.IsNullOrEmpty(orderID))
                {
                    BindMoneyInfo(orderID);
                }
            }
        }
        private void BindMoneyInfo(string orderID)
        {
           // The three sources are all assigned before binding; each holds only the rows for this
           // order id.
           Repeater1.DataSource = remiBll.GetDT(orderID);  
           Repeater2.DataSource = prepBll.GetDT(orderID);
           Repeater3.DataSource = paymBll.GetDT(orderID);
           Repeater1.DataBind();
           Repeater2.DataBind();
            Repeater3.DataBind();
        }
    }
}
