/*
 * Declares the page's form control and does nothing when the page loads.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PelneLor.Web.Admin.Orders
{ 
    public class onlineBank :System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
