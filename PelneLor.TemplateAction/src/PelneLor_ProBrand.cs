/*
 * Builds HTML fragments for brand listings. ProBrandList reads display settings for one genre from
 * ProBrand.xml and composes a SQL-style filter from a configured condition, a product category
 * with its descendants, and a brand category. It then asks the Pro_Brand business layer for one
 * page of rows and renders each row as list markup. BroandList renders a fixed twenty-per-page
 * listing with a pager bar, and BrandClass and BrandName look brands up by a single column value.
 * All methods are static and share only the private SqlEscape helper; each call creates its own
 * business-layer objects.
 */
using System;
using System.Data;
using System.Xml.XPath;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

/// <summary>
///PelneLor_ProBrand 的摘要说明
/// </summary>
namespace PelneLor.TemplateAction
{
    public class PelneLor_ProBrand
    {
        /// <summary>
        ///品牌列表信息
        /// </summary>
        public static string ProBrandList(string Node, int PageIndex,string ProCId,string ProBId)
        {
            // Filled by GetListByColumn through out parameters after the query runs.
            int totalRecords = 0;
            int totalPages = 0;
            //构建相关变量
            string ImgHeight = "";
            string ImgWidth = "";
            string Url = "";
            string StyleNameLi = "";
            string StyleNameUL = "";
            string ShowMode = "";
            string Condition = "";
            int NameLen = 0;
            int ShowRows = 0;
            int ShowColumns = 0;
            int pageSize = 0;
            // The XML file is read again on every call. Each setting keeps its empty or zero
            // default when no Info element matches Node or when the matching child element is
            // absent.
            XPathDocument XmlDoc = new XPathDocument(System.Web.HttpContext.Current.Server.MapPath("~/XML/ProBrand.xml"));
            XPathNavigator Nav = XmlDoc.CreateNavigator();
            // If several Info elements share the same genre, values from later ones overwrite
            // those read from earlier ones.
            XPathNodeIterator Product = Nav.Select("/Brand/Info[@genre='" + Node + "']");
            while (Product.MoveNext())
            {
                // SelectDescendants walks every element below Info, not only its direct children.
                // Element names not handled by the switch are ignored.
                XPathNodeIterator Item = Product.Current.SelectDescendants(XPathNodeType.Element, false);
                while (Item.MoveNext())
                {
                    switch (Item.Current.Name)
                    {
                        case "ImgHeight":
                            ImgHeight = Item.Current.Value;
                            break;

                        case "ImgWidth":
                            ImgWidth = Item.Current.Value;
                            break;

                        case "NameLen":
                            // Convert.ToInt32 throws FormatException when the element text is not
                            // a whole number.
                            NameLen = Convert.ToInt32(Item.Current.Value);
                            break;

                        case "ShowRows":
                            ShowRows = Convert.ToInt32(Item.Current.Value);
                            break;

                        case "ShowColumns":
                            ShowColumns = Convert.ToInt32(Item.Current.Value);
                            break;

                        case "ShowMode":
                            ShowMode = Item.Current.Value;
                            break;

                        case "Condition":
                            Condition = Item.Current.Value;
                            break;

                        case "StyleNameUL":
                            StyleNameUL = Item.Current.Value;
                            break;

                        case "Url":
                            Url = Item.Current.Value;
                            break;

                        case "StyleNameLi":
                            StyleNameLi = Item.Current.Value;
                            break;
                    }
                }
            }
            // Page size is rows times columns, so ShowRows 2 and ShowColumns 5 give 10 brands per
            // page. If either setting is missing, the page size is 0.
            pageSize = Convert.ToInt32(ShowRows) * Convert.ToInt32(ShowColumns);
            StringBuilder outstr = new StringBuilder();
            PelneLor.BLL.Pro_Brand bll = new PelneLor.BLL.Pro_Brand();
            string top = " *";
            // Starts with an always-true clause so that every later filter can be appended with a
            // leading "and".
            string _condition = " 1=1 ";
            // The Condition text from the XML is appended as-is after an "and".
            if (Condition != string.Empty && Condition != "")
            {
                _condition += " and " + Condition;
            }
            //取得产品类别得出产品类别,绑定品牌
            if (ProCId != String.Empty && ProCId!="0")
            {
                PelneLor.BLL.Pro_Categories Bllmodel = new PelneLor.BLL.Pro_Categories();
                string Weher="";
                // SqlEscape doubles any single quotes in ProCId before it is placed inside the
                // quoted literal.
                Weher = " ProC_ID = '" + SqlEscape(ProCId) +"'";
                List<PelneLor.Model.Pro_Categories> MoldeList = Bllmodel.GetList(Weher);
                // An unknown category returns an empty string rather than an unfiltered list.
                if (MoldeList.Count == 0)
                {
                    return outstr.ToString();
                }
                //判断是否是一级的产品类别
                if (MoldeList[0].ProC_ParentPath == "0")
                {
                    // For a top-level category, for example id 5, the id becomes "0,5". The next
                    // query then matches categories whose ProC_ParentPath is exactly "0,5" or
                    // starts with "0,5,". For any other category, the bare id is used as the path
                    // prefix.
                    ProCId = "0,"+ProCId;
                }
                string WherC = "";
                WherC = " (ProC_ParentPath = '" + SqlEscape(ProCId) + "' or ProC_ParentPath like '" + SqlEscape(ProCId) + ",%')";
                List<PelneLor.Model.Pro_Categories> MoldeListID = Bllmodel.GetList(WherC);
                if (MoldeListID.Count != 0)
                {
                    string LxdLike ="";
                    foreach (PelneLor.Model.Pro_Categories pro_Categories in MoldeListID)
                    {
                        // Descendant ids are inserted unquoted and joined with "or". For example,
                        // ids 8 and 9 give "Brand_ProCategoriesID =8 or Brand_ProCategoriesID =9".
                        string categoryCondition = " Brand_ProCategoriesID =" + pro_Categories.ProC_ID;
                        if (LxdLike == "")
                        {
                            LxdLike = categoryCondition;
                        }
                        else
                        {
                            LxdLike += " or " + categoryCondition;
                        }
                    }
                    // A top-level category also admits brands attached to the category itself. For
                    // a deeper category, only its descendants match.
                    if (MoldeList[0].ProC_ParentPath == "0")
                    {
                        _condition += " and ("+LxdLike+" or Brand_ProCategoriesID =" + MoldeList[0].ProC_ID + ")";
                    }
                    else
                    {
                        _condition += " and (" + LxdLike + ")";
                    }
                }
                else
                {
                    // With no descendants, Brand_ProCategoriesID is wrapped in commas and searched
                    // for ",id,". It therefore matches when the column holds that id alone or
                    // inside a comma-separated list.
                    _condition += " and ','+ Brand_ProCategoriesID+',' like '%," + SqlEscape(Convert.ToString(MoldeList[0].ProC_ID)) + ",%'";
                }
            }
            //取得分类ID
            if (ProBId != String.Empty)
            {
                int brandCategoryId;
                // A ProBId that does not parse leaves brandCategoryId at 0, so the filter becomes
                // Brand_CategoriesID=0 instead of being skipped.
                int.TryParse(ProBId, out brandCategoryId);
                _condition += " and Brand_CategoriesID=" + brandCategoryId;
            }
            string strWhere = "Brand_ID";
            List<PelneLor.Model.Pro_Brand> modelList = bll.GetListByColumn(top, strWhere, _condition, PageIndex, pageSize, out totalRecords, out totalPages);
            if (PageIndex >= totalPages)
            {
                PageIndex = totalPages;
            }
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }
            string ul_li_class = StyleNameLi; ;
            foreach (PelneLor.Model.Pro_Brand model in modelList)
            {
                // The Url read from the XML is replaced for each brand by a per-brand page name;
                // for example, Brand_ID 12 gives BrandList_12.html.
                Url = "BrandList_"+model.Brand_ID+".html";
                // Called once for each rendered brand, before that brand's markup is appended.
                bll.brandLeavel(model.Brand_ID);
                // ShowMode "Pic" renders an image-only li and "character" renders a name-only li.
                // Any other value, including an empty one, renders a ul holding both the image and
                // the name.
                switch (ShowMode)
                {
                    case "Pic":
                        // ImgWidth and ImgHeight go straight into the inline CSS, so the XML
                        // values must include their own units.
                        outstr.Append("<li class=\"" + ul_li_class + "\"><a href=\"" + Url + "\"><img border='0' src=\"" + model.Brand_Images + "\"  style=\"border:#F2F2F2 double 1px; width:" + ImgWidth + "; height:" + ImgHeight + "\"></a></li>");
                        break;
                    case "character":
                        outstr.Append("<li class=\"" + ul_li_class + "\"><a href=\"" + Url + "\">" + WebPublic.SetLen(model.Brand_Name, NameLen) + "</a></li>");
                        break;
                    default:
                        outstr.Append("<ul class=\"" + StyleNameUL + "\">");
                        outstr.Append("<li><a href=\"" + Url + "\"><img border='0' src=\"" + model.Brand_Images + "\" style=\"border:#F2F2F2 double 1px; width:" + ImgWidth + "; height:" + ImgHeight + "\"></a></li>");
                        outstr.Append("<li><a href=\"" + Url + "\">" + WebPublic.SetLen(model.Brand_Name, NameLen) + "</a></li></ul>");
                        break;
                }
            }
            return outstr.ToString();
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal. A null input is
        /// returned as null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 品牌的列表信息
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <returns></returns>
        public static string BroandList(int PageIndex)
        {
            int totalRecords = 0;
            int totalPages = 0;
            // Uses a fixed page size of twenty and passes an empty filter condition.
            int pageSize =20;
            StringBuilder outstr = new StringBuilder();
            PelneLor.BLL.Pro_Brand bll = new PelneLor.BLL.Pro_Brand();
            List<PelneLor.Model.Pro_Brand> modelList = bll.GetListByColumn("*", "Brand_ID", string.Empty, PageIndex, pageSize, out totalRecords, out totalPages);
            // The clamped PageIndex feeds the pager text below. If totalPages is 0, the first
            // check sets PageIndex to 0 and the second raises it to 1, so the pager never shows
            // page 0.
            if (PageIndex >= totalPages)
            {
                PageIndex = totalPages;
            }
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }
            foreach (PelneLor.Model.Pro_Brand model in modelList)
            {
                string Url = "BrandList_"+model.Brand_ID+".html";
                outstr.Append("<div class=\"left\">");
                outstr.Append("<div class=\"leftimg\">");
                outstr.Append("<ul>");
                // The image is declared at 130 by 80 and also calls the page script DrawImage with
                // that same box when it loads.
                outstr.Append("<a href=\"" + Url + "\"><img src=\"" + model.Brand_Images + "\" width=\"130\" height=\"80\" onload=\"javascript:DrawImage(this,130,80);\"/></a>");
                outstr.Append("</ul>");
                outstr.Append("<ul class=\"leftimgbt\">");
                outstr.Append("<a href=\"" + Url + "\">" + model.Brand_Name + "</a>");
                outstr.Append("</ul>");
                outstr.Append("</div>");
                // A description is passed through WebPublic.SetLen with 200. Brands without one
                // still get an empty leftright block, so every entry has the same two inner
                // blocks.
                if (!String.IsNullOrEmpty(model.Brand_Description))
                {
                    outstr.Append("<div class=\"leftright\">"+"&nbsp;&nbsp;&nbsp;&nbsp;"+"<a href="+Url+">"+WebPublic.SetLen(model.Brand_Description,200)+"</a></div>");
                }
                else
                {
                    outstr.Append("<div class=\"leftright\">&nbsp;&nbsp;&nbsp;&nbsp;</div>");
                }
                outstr.Append("</div>");
            }
            outstr.Append("<ul class=\"brand-rg2\">");
            // The pager passes the clamped PageIndex to the page's Up and Down script functions
            // and prefills the Goto box with it. The [$...$] tokens are emitted literally.
            outstr.Append("<li class=\"brand-rg2-2\">[$共有记录$]" + totalRecords + "[$条$]  [$当前是第$]" + PageIndex + "[$页$]  [$共有$]" + totalPages + "[$页$]  <a href=\"javascript:Up(" + PageIndex + ")\">[$上一页$]</a>  <a href=\"javascript:Down(" + PageIndex + ")\">[$下一页$]</a>  <a href=\"javascript:Go()\">[$跳至$]</a> <input type=\"text\" id=\"Goto\" name=\"Goto\" style=\"width:20px; height:12px\" value=\"" + PageIndex + "\"></input></li>");
            outstr.Append("</ul>");
            return outstr.ToString();
        }

        /// <summary>
        /// 得到品牌信息
        /// </summary>
        /// <param name="BC"></param>
        /// <returns></returns>
        public static string BrandClass(string BC)
        {
            StringBuilder outstr = new StringBuilder();
            PelneLor.BLL.Pro_Brand bll = new PelneLor.BLL.Pro_Brand();
            // Queries by the Brand_CategoriesID column with BC as its value, using the
            // two-argument GetListByColumn overload.
            List<PelneLor.Model.Pro_Brand> mlist = bll.GetListByColumn("Brand_CategoriesID",BC);
            if (mlist.Count > 0)
            {
                foreach(PelneLor.Model.Pro_Brand model in mlist)
                {
                    outstr.Append("<li><a href=\"BrandList.aspx?ID="+model.Brand_ID+"\">"+model.Brand_Name+"</a></li>");
                }
            }
            else
            {
                // When no brands are found, a fixed message is returned instead of li items, so
                // the caller always receives non-empty text.
                outstr.Append("没有找到品牌信息!");
            }
            return outstr.ToString();
        }
        /// <summary>
        /// 根据ID得到品牌名称
        /// </summary>
        /// <param name="BCID"></param>
        /// <returns></returns>
        public static string BrandName(string BCID)
        {
            PelneLor.BLL.Pro_Brand bll = new PelneLor.BLL.Pro_Brand();
            // Only the first match is used; when nothing matches, an empty string is returned.
            List<PelneLor.Model.Pro_Brand> mlist = bll.GetListByColumn("Brand_ID", BCID);
            if (mlist.Count > 0)
            {
                 return mlist[0].Brand_Name;
            }
            else
            {
                return string.Empty;
            }            
        }
    }
}
