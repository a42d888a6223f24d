/*
 * Shop home page. On first load, when both ID and ShopID are given, it stores them in the
 * PelneLor_ShopID and PelneLor_Shop cookies. It then writes shop template 1 to the response. The
 * page type is registered with AjaxPro so its methods can be called from the client.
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
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;

namespace PelneLor.Web.Storeshop
{
    public partial class shopindex : System.Web.UI.Page
    {
        private shop tp = new shop();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registration runs on every request, postbacks included.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(shopindex));

            if (!IsPostBack)
            {
                PelneLor.BLL.PelneLor_Shop yshop_shop = new PelneLor.BLL.PelneLor_Shop();
                // Both values are tested through Request, which also looks at form and cookie
                // values, but they are read from QueryString.
                if (Request["ID"] != string.Empty && !string.IsNullOrEmpty(Request["ID"]) && Request["ShopID"] != string.Empty && !string.IsNullOrEmpty(Request["ShopID"]))
                {
                    //期刊编号
                    string ID = Request.QueryString["ID"];
                    //商铺编号
                    string ShopID = Request.QueryString["ShopID"];
                    // The cookies are updated before the template is rendered, so the template
                    // sees the new shop and issue.
                    PelneLor.Cookies.updateCookies("PelneLor_Shop", ShopID); //将店铺编号存入店铺cookie
                    PelneLor.Cookies.updateCookies("PelneLor_ShopID", ID); //将期刊号存入期刊cookie
                }
                // Runs whether or not the cookies were updated.
                Response.Write(PelneLor_ShopTemplateReplace.GetAnalysisContent(1));
            }
        }

    }
}
