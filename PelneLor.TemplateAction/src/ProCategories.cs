/*
 * Builds HTML fragments of product-category links for page templates. Both methods first read
 * display settings from an Info element in ~/XML/ProCategories.xml, resolved against the current
 * request's server path; these include style classes, a link URL, row and column counts and a
 * layout mode. They then query categories through PelneLor.BLL.Pro_Categories.GetListByColumn with
 * a column name and a value. ProClass lists the children of one category, with a fallback lookup
 * when it has none; ProCategorise renders every category with ProC_FatherID 0 together with its
 * direct children. Category names are HTML-encoded before insertion.
 */
using System;
using System.Text;
using System.Xml.XPath;
using System.Web;
using System.Collections.Generic;
using PelneLor.BLL;
using PelneLor.Model;


namespace PelneLor.TemplateAction
{
    public partial class ProCategories
    {
        /// <summary>
        /// Returns link items for the categories whose ProC_FatherID equals Class. Needs
        /// HttpContext.Current, because the settings path comes from Server.MapPath.
        /// </summary>
        public static string ProClass(int Class)
        {
            StringBuilder builder = new StringBuilder();
            XPathDocument xpdoc = new XPathDocument(HttpContext.Current.Server.MapPath("~/XML/ProCategories.xml"));
            XPathNavigator xpnav = xpdoc.CreateNavigator();
            // Only Info elements whose genre attribute is ProClass are read. If several match, the
            // last one's values win, because each overwrites the same locals.
            XPathNodeIterator xpattr = xpnav.Select("/Categories/Info[@genre='ProClass']");
            string ColumnURL = "", ColumnStyleName = "", ShowMode = "";
            // ColumnShowNum starts at 1 and goes up after each item, and the loops stop when it
            // equals ShowRows. So ShowRows=5 emits four items, while a ShowRows of 0 or 1 is never
            // reached and every item is emitted.
            int ShowRows = 0, ShowColumns = 0, ColumnShowNum = 1;
            while (xpattr.MoveNext())
            {
                XPathNodeIterator xpchild = xpattr.Current.SelectDescendants(XPathNodeType.Element, false);
                while (xpchild.MoveNext())
                {
                    switch (xpchild.Current.Name)
                    {
                        // Convert.ToInt32 throws on a non-numeric ShowRows or ShowColumns, and no
                        // catch surrounds it, so a bad settings file fails the whole call.
                        case "ShowRows": ShowRows = Convert.ToInt32(xpchild.Current.Value); break;
                        case "ShowColumns": ShowColumns = Convert.ToInt32(xpchild.Current.Value); break;
                        case "ShowMode": ShowMode = xpchild.Current.Value; break;
                        case "Url": ColumnURL = xpchild.Current.Value; break;
                        case "StyleName": ColumnStyleName = xpchild.Current.Value; break;
                    }
                }
            }
            PelneLor.BLL.Pro_Categories BLL = new PelneLor.BLL.Pro_Categories();
            List<PelneLor.Model.Pro_Categories> ModelDataList = BLL.GetListByColumn("ProC_FatherID", Class);
            // In Rows mode, links call the page script ProCategroies(id) and the items are wrapped
            // in a ul with ColumnStyleName. Otherwise they link to ColumnURL?ID=id and come back
            // as bare li elements for the caller to wrap.
            if (ShowMode == "Rows")
            {
                builder.Append("<ul class=\"" + ColumnStyleName + "\">");
                if (ModelDataList.Count > 0)
                {
                    foreach (PelneLor.Model.Pro_Categories Model in ModelDataList)
                    {
                        PelneLor.Model.Pro_Categories ModelInfo = Model;
                        builder.Append("<li><a href=\"javascript:ProCategroies(" + ModelInfo.ProC_ID + ")\">" + HttpUtility.HtmlEncode(ModelInfo.ProC_CategroiesName) + "</a></li>");
                        ColumnShowNum++;
                        if (ColumnShowNum == ShowRows) break;
                    }
                }
                else
                {
                    // When Class has no children, look up the record whose ProC_ID is Class and
                    // list the categories whose ProC_FatherID equals that record's
                    // ProC_CategroiesID. If Class matches no record, the ul stays empty.
                    List<PelneLor.Model.Pro_Categories> ModelDataList1 = BLL.GetListByColumn("ProC_ID", Class);
                    if (ModelDataList1.Count > 0)
                    {
                        List<PelneLor.Model.Pro_Categories> ModelDataList11 = BLL.GetListByColumn("ProC_FatherID", ModelDataList1[0].ProC_CategroiesID);
                        if (ModelDataList11.Count > 0)
                        {
                            foreach (PelneLor.Model.Pro_Categories Model in ModelDataList11)
                            {
                                PelneLor.Model.Pro_Categories ModelInfo = Model;
                                builder.Append("<li><a href=\"javascript:ProCategroies(" + ModelInfo.ProC_ID + ")\">" + HttpUtility.HtmlEncode(ModelInfo.ProC_CategroiesName) + "</a></li>");
                                ColumnShowNum++;
                                if (ColumnShowNum == ShowRows) break;
                            }
                        }
                    }
                }
                builder.Append("</ul>");
            }
            else
            {
                foreach (PelneLor.Model.Pro_Categories Model in ModelDataList)
                {
                    PelneLor.Model.Pro_Categories ModelInfo = Model;
                    builder.Append("<li><a href=\"" + ColumnURL + "?ID=" + ModelInfo.ProC_ID + "\">" + HttpUtility.HtmlEncode(ModelInfo.ProC_CategroiesName) + "</a></li>");
                    ColumnShowNum++;
                    if (ColumnShowNum == ShowRows) break;
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 类别分类
        /// </summary>
        /// <returns></returns>
        public static string ProCategorise(string Node, string ClassId)
        {
            string ColumnURL = "", FatherStyleNameUL = "", FatherStyleNameUL1 = "", StyleNameUL = "", StyleNameLi = "", ShowPosition = "";
            int ShowRows = 0,ShowColumns=0;
            XPathDocument xpdoc = new XPathDocument(HttpContext.Current.Server.MapPath("~/XML/ProCategories.xml"));
            XPathNavigator xpnav = xpdoc.CreateNavigator();
            XPathNodeIterator xpattr = xpnav.Select("/Categories/Info");
            while (xpattr.MoveNext())
            {
                if (xpattr.Current.GetAttribute("genre", string.Empty) != Node) continue;
                XPathNodeIterator xpchild = xpattr.Current.SelectDescendants(XPathNodeType.Element, false);
                while (xpchild.MoveNext())
                {
                    switch (xpchild.Current.Name)
                    {
                        case "ShowRows": ShowRows =Convert.ToInt32 (xpchild.Current.Value);break;
                        case "ShowColumns": ShowColumns = Convert.ToInt32(xpchild.Current.Value); break;
                        case "FatherStyleNameUL": FatherStyleNameUL = xpchild.Current.Value; break;
                        case "FatherStyleNameUL1": FatherStyleNameUL1 = xpchild.Current.Value; break;
                        case "ShowPosition": ShowPosition = xpchild.Current.Value; break;
                        case "Url": ColumnURL = xpchild.Current.Value; break;
                        case "StyleNameUL": StyleNameUL = xpchild.Current.Value; break;
                        case "StyleNameLi": StyleNameLi = xpchild.Current.Value; break;
                    }
                }
            }

            StringBuilder builder = new StringBuilder();
            int num1, num2;
            PelneLor.BLL.Pro_Categories BLL = new PelneLor.BLL.Pro_Categories();
            // Top-level categories are those with ProC_FatherID 0, and each one costs one more
            // query for its children.
            List<PelneLor.Model.Pro_Categories> ModelDataList = BLL.GetListByColumn("ProC_FatherID", 0);

            // ProClass layout: each parent becomes its own inner ul, holding a title li that links
            // to ../pelnelor/class.aspx?ID= and a full-width li of its children. The inner lists
            // are grouped into outer rows of ShowColumns parents.
            if (ShowPosition == "ProClass")
            {
                builder.Append("<ul class=\"" + FatherStyleNameUL + "\">");
                num1 = 1; int num3 = 1;
                foreach (PelneLor.Model.Pro_Categories ModelInfo in ModelDataList)
                {
                    int num22 = 0;
                    builder.Append("<ul class=\""+StyleNameUL+"\">");
                    builder.Append("<li class=\"" + StyleNameLi + "\"><a href=\"../pelnelor/class.aspx?ID=" + ModelInfo.ProC_ID + "\">" + HttpUtility.HtmlEncode(ModelInfo.ProC_CategroiesName) + "</a></li>");
                    List<PelneLor.Model.Pro_Categories> ModelDataList1 = BLL.GetListByColumn("ProC_FatherID", ModelInfo.ProC_ID);
                    builder.Append("<li style=\"width:100%\">");
                        foreach (PelneLor.Model.Pro_Categories Model in ModelDataList1)
                        {
                            PelneLor.Model.Pro_Categories ModelInfo1 = Model;
                            // The first child is written without a leading separator, so the links
                            // read "A | B | C".
                            if (num22 == 0)
                            {
                                builder.Append("<a href=\"" + ColumnURL + "?ID=" + ModelInfo1.ProC_ID + "\">" + HttpUtility.HtmlEncode(ModelInfo1.ProC_CategroiesName) + "</a>");
                            }
                            else
                            {
                                builder.Append(" | <a href=\"" + ColumnURL + "?ID=" + ModelInfo1.ProC_ID + "\">" + HttpUtility.HtmlEncode(ModelInfo1.ProC_CategroiesName) + "</a>");
                            }
                            num22++;
                        }
                    builder.Append("</li>");
                    builder.Append("</ul>");
                    // ShowColumns must be non-zero here, or the modulo throws
                    // DivideByZeroException. With ShowColumns=3, the outer ul closes after parents
                    // 3, 6 and 9, and num3 is 1, 2 and 3 at those points. So rows 1 and 2 use
                    // FatherStyleNameUL, row 3 uses FatherStyleNameUL1 and row 4 FatherStyleNameUL
                    // again. When the parent count is a multiple of ShowColumns, the last row
                    // opened stays empty.
                    if (num1 % ShowColumns == 0)
                    {
                        if (num3 % 2 == 0)//偶数行
                        {
                            builder.Append("</ul><ul class=\"" + FatherStyleNameUL1 + "\">");
                        }
                        else
                        {
                            builder.Append("</ul><ul class=\"" + FatherStyleNameUL + "\">");
                        }
                        num3++;
                    }
                    num1++;
                }
                builder.Append("</ul>");
            }
            else
            {
                // Other layouts emit flat pairs of li elements with no surrounding ul: the parent
                // link with class StyleNameUL, then a StyleNameLi item holding its children.
                foreach (PelneLor.Model.Pro_Categories ModelInfo in ModelDataList)
                {
                    builder.Append("<li class=\"" + StyleNameUL + "\"><a href=\"../pelnelor/class.aspx?ID=" + ModelInfo.ProC_ID + "\">" + HttpUtility.HtmlEncode(ModelInfo.ProC_CategroiesName) + "</a></li>"); 
                    builder.Append("<li class=\"" + StyleNameLi + "\">");
                    num2 = 0;
                    List<PelneLor.Model.Pro_Categories> ModelDataList1 = BLL.GetListByColumn("ProC_FatherID", ModelInfo.ProC_ID);
                        foreach (PelneLor.Model.Pro_Categories Model in ModelDataList1)
                        {
                            PelneLor.Model.Pro_Categories ModelInfo1 = Model;
                            if (num2 == 0)
                            {
                                builder.Append("<a href=\"" + ColumnURL + "?ID=" + ModelInfo1.ProC_ID + "\">" + HttpUtility.HtmlEncode(ModelInfo1.ProC_CategroiesName) + "</a>");
                            }
                            else
                            {
                                builder.Append(" | <a href=\"" + ColumnURL + "?ID=" + ModelInfo1.ProC_ID + "\">" + HttpUtility.HtmlEncode(ModelInfo1.ProC_CategroiesName) + "</a>");
                            }
                            num2++;
                        }
                    builder.Append("</li>");
                }
            }
            return builder.ToString();
        }
    }
}
