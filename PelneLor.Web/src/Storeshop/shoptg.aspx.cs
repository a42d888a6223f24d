/*
 * Registers the page type with AjaxPro on every request and, on first load only, writes the result
 * of PelneLor_ShopTemplateReplace.GetAnalysisContent(5) straight to the response; a postback
 * writes nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelneLor.TemplateAction;
using PelneLor.Model;
using System.Data.SqlClient;

namespace PelneLor.Web.Storeshop
{
    public class shoptg : System.Web.UI.Page
    {
        protected HtmlForm form1;
        PelneLor.TemplateAction.shop tp = new shop();
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(shoptg));
            if (!IsPostBack)
            {
                Response.Write(PelneLor_ShopTemplateReplace.GetAnalysisContent(5));
               
            }
        }
    }
}
