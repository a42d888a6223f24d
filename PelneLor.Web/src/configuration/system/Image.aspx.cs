/*
 * Every request to this page calls CreateImage.DrawImage(), reached through the using static
 * import of WebPublic. Whatever the page outputs comes from that call.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using static PelneLor.Common.WebPublic;

namespace PelneLor.Web.configuration.system
{
    public partial class Image : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
                 CreateImage.DrawImage();
        }
    }
}
