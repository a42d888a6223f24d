/*
 * Shows one order's transfer records in a repeater. Page_Load redirects to the admin index when no
 * administrator name or id is available. On first load or an Event postback, it reads the OrderID
 * query string, and BindTransferInfo queries the transfer records with a filter built from that
 * id.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;
using PelneLor.Model;
using PelneLor.BLL;

namespace PelneLor.Web.Admin.Orders
{
    public class tranInfo : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Repeater Repeater4;

        PelneLor.BLL.OrderTransfer tranBll = new PelneLor.BLL.OrderTransfer();
        /// <summary>
        /// A plain field, so it does not survive postbacks and is set again whenever the page
        /// binds.
        /// </summary>
        public string orderId = "";
        protected void Page_Load(object sender, EventArgs e)
        {

            //控制管理员不带权限登录的方法
            if (string.IsNullOrEmpty(PowerTree.AdministrorManager.Get().AdminName))
            {
                Response.Redirect("../index.aspx", true);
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
                    BindTransferInfo(orderId);


                }
                else
                {
                    this.Response.Redirect("orderList.aspx");
                }
              

            }
        }

        private void BindTransferInfo(string orderID)
        {
            // Single quotes are doubled so the id stays inside the quoted literal of the filter
            // passed to GetList; for example, a'b becomes OrderID = 'a''b'. A null id becomes an
            // empty one.
            string where = string.Format(" OrderID = '{0}'", (orderID ?? string.Empty).Replace("'", "''"));
            Repeater4.DataSource = tranBll.GetList(where);
            Repeater4.DataBind();
        }

     
    }
}
