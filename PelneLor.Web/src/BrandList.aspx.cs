/*
 * Serves the brand product listing in two modes. A form post with a non-blank Option and OF is
 * treated as a fragment request. For Option "ConMain" it writes the product HTML for one brand
 * page, and the response is always ended afterwards. Otherwise the first GET writes the full page
 * built from the template content.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using static PelneLor.Common.WebPublic;
using PelneLor.TemplateAction;


namespace PelneLor.Web
{
    public partial class BrandList : System.Web.UI.Page
    {
        PelneLor.TemplateAction.PelneLor_Product tp = new TemplateAction.PelneLor_Product();
        PelneLor.Common.WebPublic str = new Common.WebPublic();
        protected void Page_Load(object sender, EventArgs e)
        {

            // Only Option and OF are tested here. PI, ID and ShowMode are read without checks
            // further down, so a "ConMain" post missing any of them throws.
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["OF"] != null && !Request.Form["OF"].Trim().Equals(""))
            {
                string Option = Request.Form["Option"].Trim();
                if (Option == "ConMain")
                {
                    string OrderFiled = Request.Form["OF"].Trim();
                    string PageIndex = Request.Form["PI"].Trim();
                    string BrandId = Request.Form["ID"].Trim();
                    string showMode = Request.Form["ShowMode"].Trim();
                    // "Gls" selects ProductBrandList. Any other ShowMode value selects
                    // ProductBrandCommunal. Both receive a page size of 20.
                    if (showMode == "Gls")
                    {
                        MainContent(OrderFiled, BrandId, PageIndex);
                    } 
                    else
                    {
                        MainContent1(OrderFiled, BrandId, PageIndex);
                    }
                }
                // Ends the response even when Option is not "ConMain", so such posts get an empty
                // body instead of the template page.
                Response.End();
            }
            else if (!IsPostBack)
            {
                Response.Write(PelneLor_TemplateReplace.GetAnalysisContent(2, 4));
            }
        }

        private void MainContent(string OrderFiled, string ID, string PageIndex)
        {
            // A non-numeric PI makes Convert.ToInt32 throw before any output is written.
            string str = PelneLor_Product.ProductBrandList(OrderFiled, Convert.ToInt32(PageIndex), ID,20);

            // The generated HTML passes through AngloChinese before it is written out.
            Response.Write(PelneLor.TemplateAction.PelneLor_Common.AngloChinese(str));
        }

        private void MainContent1(string OrderFiled, string ID, string PageIndex)
        {
            string str = PelneLor_Product.ProductBrandCommunal(OrderFiled, Convert.ToInt32(PageIndex), ID, 20);

            Response.Write(PelneLor.TemplateAction.PelneLor_Common.AngloChinese(str));
           
        }
 
    }
}
