/*
 * Code-behind for an admin product list page; its load handler does nothing, so the page shows
 * only what its markup declares.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.BLL;

namespace PelneLor.Web.Admin.Product
{
    public partial class proList : System.Web.UI.Page {

        protected void Page_Load(object sender, EventArgs e) {
        

        
        
        }
    }
}
