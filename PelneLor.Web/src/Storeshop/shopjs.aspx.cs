/*
 * Registers the page with AjaxPro and writes shop template 6 on the first, non-postback request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AjaxPro;


namespace PelneLor.Web.Storeshop
{
    public partial class shopjs : System.Web.UI.Page
    {
        PelneLor.TemplateAction.shop tp = new PelneLor.TemplateAction.shop();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registration lets client script call this class's AjaxMethod members.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(shopjs));
            if (!IsPostBack)
            {
                Response.Write(PelneLor.TemplateAction.PelneLor_ShopTemplateReplace.GetAnalysisContent(6));
            }
        }
    }
}
