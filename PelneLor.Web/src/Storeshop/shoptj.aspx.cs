/*
 * Serves a shop's product list in two modes, chosen by the posted form. A post with non-blank
 * Option and PI is a data request. For Option "ConMain", MainContent writes the product listing
 * page that PI names, for the shop held in the PelneLor_Shop cookie, and Response.End stops
 * further output. Any other request registers the class with AjaxPro and, on first load, writes
 * template 3.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts; 
using AjaxPro;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Model;
using PelneLor.TemplateAction;

namespace PelneLor.Web.Storeshop
{
    /// <summary>
    /// 商家自行推介商品
    /// </summary>
    public class shoptj : System.Web.UI.Page
    {
        protected HtmlForm form1;
        shop tp = new shop();
        protected void Page_Load(object sender, EventArgs e)
        {
            //接收表单所提交的值
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["PI"] != null && !Request.Form["PI"].Trim().Equals(""))
            {
                string Option = Request.Form["Option"].Trim();
                if (Option == "ConMain")
                {
                    string F_Id = Request.Form["PI"].Trim();
                    MainContent(F_Id);
                }
                // This runs for every Option value, so an option other than ConMain returns an
                // empty body.
                Response.End();
            }
            else
            {
                //加载模板时将控件加载进去
                AjaxPro.Utility.RegisterTypeForAjax(typeof(shoptj));
                if (!IsPostBack)
                {
                    Response.Write(PelneLor_ShopTemplateReplace.GetAnalysisContent(3));
                }
            }
        }
        /// <summary>
        /// 页面加载显示商铺资料
        /// </summary>
        private void MainContent(string PageIndex)
        {
            // The shop id is the URL-decoded Value entry of the PelneLor_Shop cookie.
            string shopId = System.Web.HttpUtility.UrlDecode(PelneLor.Cookies.getCookie("PelneLor_Shop", "Value"));
            // PI is the page index; a non-numeric value makes Convert.ToInt32 throw.
            Response.Write(shop.ShopProductCommunal("Defaultlb", "Pro_ID", Convert.ToInt32(PageIndex), "", shopId));
        }
    }
}
