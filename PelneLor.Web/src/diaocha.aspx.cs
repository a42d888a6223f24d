/*
 * Writes the survey-result page by rendering a template from PelneLor_TemplateReplace directly
 * into the response.
 */
using System;
using System.Web;
using System.Web.UI;

namespace PelneLor.Web
{
    /// <summary>
    /// 调查结果：首页调查中一个问题的投票结果（diaocha.aspx?ID=问题编号）
    /// </summary>
    public partial class diaocha : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Write(TemplateAction.PelneLor_TemplateReplace.GetAnalysisContent(9, 30));
        }
    }
}
