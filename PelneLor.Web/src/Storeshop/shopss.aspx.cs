/*
 * Registers the page for AjaxPro calls and writes the shop template with code 10 as the whole
 * response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.Common;
using PelneLor.TemplateAction;

namespace PelneLor.Web.Storeshop
{
    public partial class shopss : System.Web.UI.Page
    {
        shop tp = new shop();

        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(shopss));
            Response.Write(PelneLor_ShopTemplateReplace.GetAnalysisContent(10));
        }
    }
}
