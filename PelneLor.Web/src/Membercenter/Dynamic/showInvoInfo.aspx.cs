/*
 * Lists the invoice items of one order, binding them to Repeater2, after checking that the
 * session's member may see that order.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.Common;
using PelneLor.BLL;
using System.Collections.Generic;

namespace PelneLor.Web.Membercenter.Dynamic
{
    public partial class InvoInfo :System.Web.UI.Page
    {
        InvoiceItem invoBll = new InvoiceItem();

        public static string orderId = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            PelneLor.DBUtility.ExitMemberCenter.ExitDynamic();
            // Binding runs on the first load and on any postback that carries a non-empty Event
            // value.
            if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    orderId = WebUtility.replaceStr(Request.QueryString["OrderID"]);
                    BindInvoInfo(orderId);
                }
                else
                {
                    // A request without OrderID is sent back to the order list.
                    Response.Redirect("orderList.aspx");
                }
            }
        }
        private void BindInvoInfo(string orderID)
        {

            List<PelneLor.Model.Orders> own = new PelneLor.BLL.Orders().GetListByColumn("OrderID", orderID);
            // Access is allowed only when exactly one order matches. The order must also either
            // belong to the member, or have SaleUserType 1 with the member as SaleUserID.
            if (own.Count != 1 || (own[0].UserId != Session["MemberID"].ToString() && !(own[0].SaleUserType == 1 && own[0].SaleUserID.ToString() == Session["MemberID"].ToString())))
            {
                Response.Redirect("myOrderList.aspx", true);
            }
            // Single quotes are doubled so the ID stays inside the SQL string literal.
            string where = string.Format(" OrderID = '{0}'", orderID.Replace("'", "''"));
            Repeater2.DataSource = invoBll.GetList(where);
            Repeater2.DataBind();
        }
    }
}
