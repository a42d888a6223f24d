/*
 * Writes the template content returned by GetAnalysisContent(9, 16) as the whole response on every
 * request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace PelneLor.Web
{
    public class BDetail : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Write(PelneLor.TemplateAction.TemplateDo.GetAnalysisContent(9, 16));
        }   
    }
}
