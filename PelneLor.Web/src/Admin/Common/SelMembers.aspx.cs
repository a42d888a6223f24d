/*
 * Code-behind for an admin page with an empty load handler, so all of its content and behavior
 * comes from its markup and script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AjaxPro;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Model;

namespace PelneLor.Web.Admin.Common
{
    public class SelMembers : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
    }
}
