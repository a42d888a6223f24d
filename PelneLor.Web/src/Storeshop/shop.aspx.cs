/*
 * Registers the page type with AjaxPro on every request and, on first load, writes the result of
 * TemplateDo.GetAnalysisContent(10, 9) straight to the response; a postback writes nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelneLor.TemplateAction;

namespace PelneLor.Web.Storeshop
{
    public class Storeshop : System.Web.UI.Page
    {
        protected HtmlForm form1;
        PelneLor.TemplateAction.shop tp = new shop();
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Storeshop));
            if (!IsPostBack)
            {
              Response.Write(PelneLor.TemplateAction.TemplateDo.GetAnalysisContent(10,9));
            }
        }
    }
}
