/*
 * Code-behind for an admin page whose load handler does nothing, so the page shows only what its
 * markup and client script provide.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AjaxPro;
using PelneLor.Model;
using PelneLor.Common;
namespace PelneLor.Web.Admin.Article.Health
{
    public class Health : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
