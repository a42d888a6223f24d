/*
 * Special-topics page: a form post with Option=ConMain returns only the list fragment for page PI,
 * any other non-empty Option returns an empty response, and a plain first request writes the full
 * template for arguments 9 and 2.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace PelneLor.Web
{
    /// <summary>
    /// 专题活动
    /// </summary>
    public partial class special : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals(""))
            {
                string Option = Request.Form["Option"].Trim();
                switch (Option)
                {
                    case "ConMain":
                        string PageIndex = Request.Form["PI"].Trim();

                        // PI must be numeric, because MainContent converts it with
                        // Convert.ToInt32, which throws otherwise.
                        MainContent(PageIndex);
                        break;
                    
                }
                Response.End();
            }
            else if (!IsPostBack)
            {

                Response.Write(TemplateAction.PelneLor_TemplateReplace.GetAnalysisContent(9, 2));
            }
        }
        /// <summary>
        /// 主要内容
        /// </summary>
        /// <param name="PageIndex">专题Id</param>
        private void MainContent(string PageIndex)
        {

            string conBuilder = TemplateAction.PelneLor_Product.ProductCommunal("SpecialListMain", "Pro_ID", Convert.ToInt32(PageIndex), "");
            // The fragment from ProductCommunal goes through AngloChinese before it is written.
            Response.Write(TemplateAction.PelneLor_Common.AngloChinese(conBuilder));
        }
    }
}
