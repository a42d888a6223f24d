/*
 * Page class with no load logic; it only declares the head, form and Label2 controls placed by its
 * markup, so the page shows whatever that markup holds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace PelneLor.Web.YXUploadFile.Advertise
{
    public class Succeed : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label Label2;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
