/*
 * Answers the property search page in three ways, chosen by posted form values. A post carrying
 * both Option and OF is a list request: for Option "PropertyConMain" it renders one page of
 * products filtered by the posted Condition, in one of two layouts chosen by ShowMode. A post with
 * only Option serves the group-buy recommendation ("Comment") or the class listing for a posted ID
 * ("ProCategories"). Any other request writes the full template page for the property search tag.
 * Both fragment branches end the response, so no page markup follows the fragment.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.TemplateAction;
using PelneLor.Common;

namespace PelneLor.Web
{
    public partial class PropertyDemand : System.Web.UI.Page
    {
        private PelneLor_Product tp = new PelneLor_Product();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["OF"] != null && !Request.Form["OF"].Trim().Equals(""))
            {
                string Option = Request.Form["Option"].Trim();
                string aid = Request.Form["CID"].Trim();
                if (Option == ("PropertyConMain"))
                {
                    string OrderFiled = Request.Form["OF"].Trim();
                    string PageIndex = Request.Form["PI"].Trim();
                    string ShowMode = Request.Form["ShowMode"].Trim();
                    string Condition = Request.Form["Condition"].Trim();
                    //将页面读取的内容编码格式转换为UTF-8编码格式
                    System.Text.Encoding utf8 = System.Text.Encoding.UTF8;

                    //将utf-8字符编码转化为GB2312编码
                    System.Text.Encoding GB2312 = System.Text.Encoding.GetEncoding("GB2312");
                    // GB2312 both encodes and decodes here, and Convert between the same encoding
                    // leaves the bytes unchanged. The round trip therefore only swaps characters
                    // GB2312 cannot represent for the encoding's fallback character; every other
                    // character comes back unchanged.
                    byte[] utf8Bytes = GB2312.GetBytes(Condition);
                    byte[] ascIIBytes = System.Text.Encoding.Convert(GB2312, GB2312, utf8Bytes);
                    string asciiStr = GB2312.GetString(ascIIBytes);

                    // Any ShowMode other than "Gls", including an empty one, takes the
                    // MainContent1 path.
                    if (ShowMode == "Gls")
                    {
                        MainContent(OrderFiled, PageIndex, aid, asciiStr);
                    }
                    else
                    {
                        MainContent1(OrderFiled, PageIndex, aid,asciiStr);
                    }
                }
                // Ends the response after the fragment, and also when Option is not recognised,
                // which then returns an empty body.
                Response.End();
            }
            else if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals(""))
            {
                string Option = Request.Form["Option"].Trim();
            
                if (Option == ("Comment"))
                {
                    Commend();
                }
                else if (Option == "ProCategories")
                {
                    // A non-numeric ID makes Convert.ToInt32 throw a FormatException before
                    // anything is written.
                    int ID = Convert.ToInt32(Request.Form["ID"].Trim());
                    Categories(ID);
                }
                Response.End();
            }
            else
            {
                if (!IsPostBack)	//判断是否首次加载窗体
                {
                    // Runs only on the first request; a postback without Option writes nothing.
                    Response.Write(PelneLor_TemplateReplace.GetAnalysisContent(Convert.ToInt32(PelneLorEnums.TagClassify.系统列表), Convert.ToInt32(PelneLorEnums.SystemTag.按属性搜索)));
                }
            }
           
        }
        /// <summary>
        /// 产品列表页面输出主体XML分析部分--子method
        /// </summary>
        /// <param commend="OrderFiled">排序方式</param>
        /// <param commend="PageIndex">页码</param>
        /// <param commend="ClassId">产品分类ID</param>
        private void MainContent(string OrderFiled, string PageIndex, string ClassId,string Cond)
        {
            // PageIndex is parsed here, so a non-numeric value throws before any output, and the
            // markup passes through AngloChinese before being written.
            string ProList = PelneLor_Product.ProductPropertyList("GlsProductList", OrderFiled, Convert.ToInt32(PageIndex), ClassId,Cond);
            Response.Write(PelneLor_Common.AngloChinese(ProList));
        }

        #region MainContent1(string OrderFiled, string PageIndex, string ClassId)
        /// <summary>
        /// 输出大图列表长款
        /// </summary>
        /// <param name="OrderFiled">排序分类</param>
        /// <param name="PageIndex">页码</param>
        /// <param name="ClassId">分类ID</param>
        private void MainContent1(string OrderFiled, string PageIndex, string ClassId,string Cond)
        {
            // Follows the same flow as MainContent, but calls ProductPropertyCommunal with the
            // "ProductList" name.
            string ProList = PelneLor_Product.ProductPropertyCommunal("ProductList", OrderFiled, Convert.ToInt32(PageIndex), ClassId,Cond);
            Response.Write(PelneLor_Common.AngloChinese(ProList));
        }
        #endregion

        #region Commend()
        /// <summary>
        /// 团购推荐输出
        /// </summary>
        private void Commend()
        {
            // Uses the instance tp, unlike the list methods, which call static members of
            // PelneLor_Product.
            Response.Write(tp.GroupBuyCommend());
        }
        private void Categories(int id)
        {
            Response.Write(tp.ProClass(id));
        }
        #endregion
    }
}
