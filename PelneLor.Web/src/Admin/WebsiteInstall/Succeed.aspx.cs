/*
 * Page_Load does nothing, so the page shows only its declared controls.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PelneLor.Web.Admin.WebsiteInstall
{
    public partial class Succeed : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }

}
