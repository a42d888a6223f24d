/*
 * Writes template (9, 14) from PelneLor_TemplateReplace directly to the response on every request,
 * with no placeholder substitution.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;
using PelneLor.TemplateAction;

namespace PelneLor.Web
{
    public class searchPro : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Write(PelneLor_TemplateReplace.GetAnalysisContent(9, 14));
        }
    }
}
