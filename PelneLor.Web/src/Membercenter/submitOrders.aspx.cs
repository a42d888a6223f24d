/*
 * Writes the order-submission template only for a signed-in member. A missing or empty MemberID
 * session value sends the visitor to the home page instead.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.TemplateAction;

namespace PelneLor.Web.Membercenter
{
    public partial class submitOrders : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //登录验证
            if (Session["MemberID"] == null)
            {
                Response.Redirect("../Default.aspx", true);
            }
            else
            {
                if (string.IsNullOrEmpty(Session["MemberID"].ToString()))
                {
                    // Clears the empty value so later checks find no session member.
                    Session["MemberID"] = null;
                    Response.Redirect("../Default.aspx", true);
                }
            }
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("MemberID", Session["MemberID"].ToString());
           
            Response.Write(TemplateDo.GetAnalysisContent(4, 2));
        }
    }
}
