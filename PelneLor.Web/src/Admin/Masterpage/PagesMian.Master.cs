/*
 * Master page for admin pages that redirects to the admin login page whenever no administrator
 * name is held for the current request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PowerTree;
using PelneLor.Common;

namespace PelneLor.Web.Admin.Masterpage
{
public partial class PagesMian : System.Web.UI.MasterPage
{
protected void Page_Load(object sender, EventArgs e)
    {
        // An empty or null AdminName counts as not logged in.
        if (string.IsNullOrEmpty(AdministrorManager.Get().AdminName))
        {
            alert.RedirectUrl("../Default.aspx");
        }
    }
}

}
