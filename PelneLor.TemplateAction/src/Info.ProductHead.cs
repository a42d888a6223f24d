/*
 * Builds the title, keywords and description tags for one product page from the first product
 * GetId returns, using the name, keyword and description fields where the SEO fields are empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace PelneLor.TemplateAction
{
    public partial class Info
    {
        /// <summary>
        /// 商品详细页的页头：标题、关键字和描述取商品的 SEO 设置，没有设置时取商品名称和简介
        /// </summary>
        public static string GetHead(int ID)
        {
            List<PelneLor.Model.Product> list = new PelneLor.BLL.Product().GetId(ID);
            // An unknown ID yields an empty string, so the page gets no title or meta tags rather
            // than an error.
            if (list.Count == 0)
                return string.Empty;
            PelneLor.Model.Product pro = list[0];
            string title = string.IsNullOrEmpty(pro.Pro_MetaTitle) ? pro.Pro_Name : pro.Pro_MetaTitle;
            string keywords = string.IsNullOrEmpty(pro.Pro_MetaKeywords) ? pro.Pro_KeyWord : pro.Pro_MetaKeywords;
            string description = string.IsNullOrEmpty(pro.Pro_MetaDescription) ? pro.Pro_Description : pro.Pro_MetaDescription;
            StringBuilder sb = new StringBuilder();
            sb.Append("<title>" + HttpUtility.HtmlEncode(title) + "</title>");
            // The keyword and description fallbacks can still be null, so they become empty
            // strings; every value is HTML-encoded so that quotes and angle brackets in product
            // text appear as entities inside the tags.
            sb.Append("<meta name=\"keywords\" content=\"" + HttpUtility.HtmlAttributeEncode(keywords ?? string.Empty) + "\" />");
            sb.Append("<meta name=\"description\" content=\"" + HttpUtility.HtmlAttributeEncode(description ?? string.Empty) + "\" />");
            return sb.ToString();
        }
    }
}
