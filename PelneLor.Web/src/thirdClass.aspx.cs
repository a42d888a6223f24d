/*
 * Writes the template content for codes 9 and 21 as the whole response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.TemplateAction;

namespace PelneLor.Web
{
    public partial class thirdClass : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Write(TemplateDo.GetAnalysisContent(9,21));
        }
    }
}
