/*
 * Sends any request for a page that uses this master back to ../Default.aspx when the current
 * administrator's name is null or empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using PelneLor.Common;
namespace PelneLor.Web.Admin.Masterpage
{
    public partial class Admin : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(PowerTree.AdministrorManager.Get().AdminName))
            {  
                alert.RedirectUrl("../Default.aspx");
            }
        }
    }
}
