/*
 * Member centre home page: it requires a non-empty MemberID in the session, sends the visitor to
 * the login page otherwise, and then writes the template rendered for arguments 7 and 1 with that
 * ID passed as the MemberID parameter.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.TemplateAction;

namespace PelneLor.Web.Membercenter
{
    public partial class MemberCenter1 : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["MemberID"] == null)
            {
                Response.Redirect("../login.aspx");
                Response.End();
            }
            else
            {
                if (string.IsNullOrEmpty(Session["MemberID"].ToString()))
                {
                    Session["MemberID"] = null;
                    // Response.Redirect(url) ends the response by default, so the code below never
                    // runs with the cleared session value.
                    Response.Redirect("../login.aspx");
                }
            }
            Dictionary<string, string> dicparam = new Dictionary<string, string>();
            dicparam.Add("MemberID", Session["MemberID"].ToString());
            Response.Write(TemplateDo.GetAnalysisContent(7, 1, dicparam));
        }
    }
}
