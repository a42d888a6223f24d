/*
 * Writes the payment-method template for the signed-in member and passes MemberID as a template
 * parameter. orderMethod is a page class in the same file with an empty load handler.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.TemplateAction;
using PelneLor.Common;

namespace PelneLor.Web.Membercenter.Orders
{
    public partial class payMethod : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string memberid = "2";

            if (Session["MemberID"] == null)
            { 
                // The one-argument Redirect ends the response, so the default "2" never reaches
                // the template.
                Response.Redirect("../../login.aspx");
            }
            else
            {
               memberid = Session["MemberID"].ToString();
            }

            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("MemberID", memberid);

            Response.Write(TemplateDo.GetAnalysisContent(7, 10, param));
        }
    }

    public partial class orderMethod : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        { 
            
        }
    }
}
