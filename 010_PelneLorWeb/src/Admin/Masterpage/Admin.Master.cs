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
            if (PowerTree.AdministrorManager.Get() == null)
            {  
                alert.RedirectUrl("../Default.aspx");
            }
        }
    }
}
