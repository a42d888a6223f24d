/*
 * Admin page whose only action, LinkButton2_Click, sends the browser to MemberInfo.aspx for the
 * member id given in the hydhid request value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace PelneLor.Web.Admin.Consumer
{
    public partial class Egood : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            // hydhid is passed on unchanged as the Pro_ID query value.
            HttpContext.Current.Response.Redirect("MemberInfo.aspx?Pro_ID=" + Request["hydhid"].ToString());
        }

    }
}
