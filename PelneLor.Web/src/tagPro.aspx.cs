/*
 * Writes the template from TemplateDo.GetAnalysisContent(9, 28) to the response on every request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.TemplateAction;

namespace PelneLor.Web
{
    public partial class tagPro : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Write(TemplateDo.GetAnalysisContent(9, 28));
        }
    }
}
