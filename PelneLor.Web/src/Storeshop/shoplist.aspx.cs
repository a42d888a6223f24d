/*
 * Serves the shop product list in two modes. A POST that carries both Option and PI returns only a
 * product-list fragment. Any other request registers AjaxPro and writes the full template 2.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AjaxPro;

namespace PelneLor.Web.Storeshop
{
    public partial class shoplist : System.Web.UI.Page
    {
        PelneLor.TemplateAction.shop tp = new PelneLor.TemplateAction.shop();
        protected void Page_Load(object sender, EventArgs e)
        {

            // Both form fields must be present and non-blank, or the full page is rendered
            // instead.
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["PI"] != null && !Request.Form["PI"].Trim().Equals(""))
            {
                string SEOString;
                SEOString = Request.Form["Option"].Trim();
                if (SEOString == "ConMain")
                {
                   
                    string PageIndex = Request.Form["PI"].Trim();
                    MainContent(PageIndex);      //主体内容
                }
                // Response.End runs even when Option is not ConMain. The response is then empty,
                // and the template is never appended.
                Response.End();
            }
            else
            {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(shoplist));
                Response.Write(PelneLor.TemplateAction.PelneLor_ShopTemplateReplace.GetAnalysisContent(2));
            }
            
        }

        private void MainContent( string PageIndex)
        {
            // The URL-decoded PelneLor_Shop cookie "Value" is passed to ShopProductCommunal along
            // with the page number. PI must be numeric.
            Response.Write(PelneLor.TemplateAction.shop.ShopProductCommunal("Defaultlb", "Pro_ID", Convert.ToInt32(PageIndex), "", HttpUtility.UrlDecode(PelneLor.Cookies.getCookie("PelneLor_Shop", "Value"))));
        }
    }
}
