/*
 * Code-behind whose load handler is empty, so the page does no server-side work of its own.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using PelneLor.Common;

namespace PelneLor.Web.Admin.Orders
{
    public partial class onlinePay : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
