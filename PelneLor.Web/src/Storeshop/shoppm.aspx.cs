/*
 * Writes shop template 4 to the response on first load and registers the page with AjaxPro on
 * every request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.TemplateAction;

using AjaxPro;

namespace PelneLor.Web.Storeshop
{
    public partial class shoppm : System.Web.UI.Page
    {
        private shop tp = new shop();
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(shoppm));
            // Postbacks write nothing.
            if (!IsPostBack)
            {
                Response.Write(PelneLor_ShopTemplateReplace.GetAnalysisContent(4));
            }
        }
    }
}
