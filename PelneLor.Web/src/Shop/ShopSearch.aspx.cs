/*
 * Writes the product search template, from TemplateDo.GetAnalysisContent(10, 2), to the response
 * on every request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.TemplateAction;

namespace PelneLor.Web.Shop
{
    public class ShopSearch : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Write(TemplateDo.GetAnalysisContent(10, 2));  //显示商品搜索模板文件页面
        }
    }
}
