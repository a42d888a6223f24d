/*
 * Renders the product-category menu as div rows containing span links. Records come from
 * SelectQueryString.GetRecord and display settings from GetParams.Get, both keyed by
 * PelneLor_ProCategories. Each link's href is url followed by column 0 of a row, and its text is
 * column 1, HTML-encoded.
 */
using System.Data;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;

using PelneLor.Common;
using PelneLor.DBUtility;
using PelneLor.SQLServerDAL;

namespace PelneLor.TemplateAction
{
    /// <summary>
    /// 产品类别
    /// </summary>
    public class ProductList
    {
        /// <summary>
        /// 获取产品菜单类别
        /// </summary>
        /// <returns></returns>
        public string GetProductMenueList()
        {
            DataTable dt = SelectQueryString.GetRecord("PelneLor_ProCategories", "QueryString");
            Dictionary<string, string> param = GetParams.Get("PelneLor_ProCategories", "Preferences");

            int ColumnNumber = 1;
            // Each of these indexers throws KeyNotFoundException if the Preferences entry lacks
            // that key.
            string rowName = param["rowStyle"];
            string cellName = param["cellStyle"];
            string url = param["url"];
            string domID = param["id"];
            string DOMCell = string.Format("<div class='{0}'>", rowName);
            string ProductArticleMenue = string.Empty;
            // A null table yields only the opening div built above.
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ProductArticleMenue = string.Format("<span class='{0}'><a href='{1}{2}'>{3}</a></span>",
                        new object[] { cellName, url, dt.Rows[i][0], HttpUtility.HtmlEncode(dt.Rows[i][1].ToString()) });
                    // ColumnNumber is 1, so the else-if branch runs for every row. It closes and
                    // reopens a div after each span, which puts every link in its own row and
                    // leaves an empty div at the end. Three rows give div(A) div(B) div(C) div().
                    if (ColumnNumber > 1)
                    {
                        if ((i % (ColumnNumber - 1) == 0) && i != 0)
                        {
                            ProductArticleMenue += string.Format("</div><div class='{0}'>", rowName);
                        }
                    }
                    else if (ColumnNumber == 1)
                    {
                        ProductArticleMenue += string.Format("</div><div class='{0}'>", rowName);
                    }

                    DOMCell += ProductArticleMenue;
                    ProductArticleMenue = string.Empty;
                }
                DOMCell += "</div>";
            }
            return DOMCell;
        }

        /// <summary>
        /// 判断输出的数字或者字符串 
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private bool isNumeric(string num)
        {
            // Null or empty strings are not numeric; otherwise only ASCII digits 0-9 pass, so
            // signs, spaces and decimal points fail.
            if (string.IsNullOrEmpty(num)) { return false; }
            Regex reg = new Regex("^[0-9]+$");   //是数字
            return reg.IsMatch(num);
        }
    }
}
