/*
 * Shows the group-creation page from its template on first load. Visitors with no MemberID in the
 * session are sent to the login page first.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.TemplateAction;

namespace PelneLor.Web.TeamBuy
{
    public partial class CreateGroup : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                if (Session["MemberID"] == null)
                {
                    // Response.Redirect with one argument ends the response, so guests never reach
                    // the template write below.
                    Response.Redirect("../login.aspx");
                }
                Response.Write(PelneLor_TemplateReplace.GetAnalysisContent(FunctionActionXml.TeamBuy, 11));
            }
        }
    }
}
