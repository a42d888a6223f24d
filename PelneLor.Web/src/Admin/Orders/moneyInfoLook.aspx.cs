/*
 * Code-behind for a page whose load handler does nothing, so the page shows only what its markup
 * holds, with a head and a form declared as server controls.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Model;
using static PelneLor.Common.StatuEnum;

namespace PelneLor.Web.Admin.Orders
{
    public partial class moneyInfoLook : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
