/*
 * Serves the product search page. A post carrying both Option and OF, with Option "ConMain",
 * returns one page of search results built from the posted order, page index, class id, snna and
 * sttid values. ShowMode picks between two output paths, and the response then ends. Any other
 * request writes the product search template on first load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.TemplateAction;
using PelneLor.Common;

namespace PelneLor.Web
{
    public partial class search : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["OF"] != null && !Request.Form["OF"].Trim().Equals(""))
            {
                string Option = Request.Form["Option"].Trim();
                string aid = Request.Form["CID"].Trim();

                if (Option==("ConMain"))
                {
                    string OrderFiled = Request.Form["OF"].Trim();
                    string PageIndex = Request.Form["PI"].Trim();
                    string ShowMode = Request.Form["ShowMode"].Trim();
                    string snna = Request.Form["snna"].Trim();
                    string sttid = Request.Form["sttid"].Trim();
                    // An empty ShowMode falls back to "Gls"; any other value except "Gls" selects
                    // the MainContent1 output.
                    if (ShowMode == String.Empty)
                    {
                        ShowMode = "Gls";
                    }

                    if (ShowMode=="Gls")
                    {
                        MainContent(OrderFiled, PageIndex, aid, snna, sttid);
                    }
                    else
                    {
                        MainContent1(OrderFiled, PageIndex, aid, snna, sttid);
                    }
                }
                // Reached for any Option once OF is present, so an unknown Option returns an empty
                // body.
                Response.End();
            }
            else
            {
                if (!IsPostBack)	//判断是否首次加载窗体
                {
                    Response.Write(PelneLor_TemplateReplace.GetAnalysisContent(Convert.ToInt32(PelneLorEnums.TagClassify.系统列表), Convert.ToInt32(PelneLorEnums.SystemTag.产品搜索)));
                }
            }
        }

        /// <summary>
        /// 产品列表页面输出主体XML分析部分--子method
        /// </summary>
        /// <param commend="OrderFiled">排序方式</param>
        /// <param commend="PageIndex">页码</param>
        /// <param commend="ClassId">产品分类ID</param>
        private void MainContent(string OrderFiled, string PageIndex, string ClassId, String snna, String sttid)
        {
            // PageIndex is parsed with Convert.ToInt32, so a non-numeric value throws before any
            // output. The result passes through AngloChinese before being written.
            string ProList = PelneLor_Product.ProductList2("SearchGlsProductList", OrderFiled, Convert.ToInt32(PageIndex), ClassId, snna, sttid);

            Response.Write(PelneLor_Common.AngloChinese(ProList));
        }

        private void MainContent1(string OrderFiled, string PageIndex, string ClassId, String snna, String sttid)
        {
            // Mirrors MainContent, but calls ProductCommunal2 with the "SearchProductList" name.
            string ProList = PelneLor_Product.ProductCommunal2("SearchProductList", OrderFiled, Convert.ToInt32(PageIndex), ClassId, snna, sttid);

            Response.Write(PelneLor_Common.AngloChinese(ProList));
        }
    }
}
