/*
 * Builds HTML product listings for template pages from display settings, a database query and the
 * current session. Each method reads layout settings from the Info element in ~/XML/Product.xml
 * whose genre attribute equals Node. It then composes a WHERE string from fixed filters, the
 * caller's Cond and ClassID, the area filter and the XML Condition. It fetches one page of
 * products through PelneLor.BLL.Product.GetListByColumn, clamps the page index, and appends list
 * and pager markup to a StringBuilder. Bracketed [$...$] tokens are written into the output as-is.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using PelneLor.Common;
using PelneLor.Model;
using PelneLor.BLL;
using System.Collections.Generic;
using System.Xml.XPath;
using PelneLor.DBUtility;

namespace PelneLor.TemplateAction
{
    public partial class PelneLor_Product
    {
        #region 属性列表
        /// <summary>
        /// 属性列表
        /// </summary>
        public static string ProductPropertyList(string Node, string OrderFiled, int PageIndex, string ClassID, string Cond)
        {
            // Both counters are filled only through the out parameters of GetListByColumn: Pages
            // receives the total record count and pageCount the total number of pages.
            int Pages = 0;         //总记录数
            int pageCount = 0;     //总页数
            string imgHeight = "";//图片高度px   
            string imgWidth = "";//图片宽度px   
            string url = "";//指向页面   
            string paixu = "";//是否显示页码   
            string Condition = "";//查询条件过滤语句   
            string StyleNameUL = "";//样式   
            string StyleNameUL1 = "";//样式   
            string StyleNameUL2 = "";//样式   
            string StyleNameUL3 = "";//样式   
            string StyleNameUL4 = "";//样式   
            string StyleNameUL5 = "";//样式   
            string StyleNameLi = "";//样式
            int proNameLen = 0;   //商品名称长度
            int wzlen1 = 0;     //商品简介长度
            int showRows = 0;  //显示行数
            int showColumns = 0;//显示列数
            int showNum = 0;//每版显示个数 
            // The settings file is loaded again on every call. Server.MapPath needs
            // HttpContext.Current, so this method only works while a web request is being handled.
            XPathDocument docNav = new XPathDocument(HttpContext.Current.Server.MapPath("~/XML/Product.xml"));
            XPathNavigator docDom = docNav.CreateNavigator();

            // If no Info element matches Node, every setting keeps its default and showNum ends up
            // 0. If several match, values from later elements overwrite earlier ones.
            XPathNodeIterator nodes = docDom.Select("/Product/Info[@genre='" + Node + "']");
            while (nodes.MoveNext())
            {
                //设置每节点的值
                XPathNodeIterator node = nodes.Current.SelectDescendants(XPathNodeType.Element, false);
                while (node.MoveNext())
                {
                    // Element names are matched case-sensitively, and unknown names are ignored.
                    // The numeric cases use Convert.ToInt32, which throws FormatException on
                    // non-numeric text and returns 0 for an empty element.
                    switch (node.Current.Name)
                    {
                        case "ImgHeight":      //图片高度px   
                            imgHeight = node.Current.Value;
                            break;
                        case "ImgWidth":      //图片宽度px   
                            imgWidth = node.Current.Value;
                            break;
                        case "ProNameLen":      //商品名称长度   
                            proNameLen = Convert.ToInt32(node.Current.Value);
                            break;
                        case "ContentLen":      //商品简介长度   
                            wzlen1 = Convert.ToInt32(node.Current.Value);
                            break;
                        case "ShowRows":      //行数   
                            showRows = Convert.ToInt32(node.Current.Value);
                            break;
                        case "ShowColumns":      //列数   
                            showColumns = Convert.ToInt32(node.Current.Value);
                            break;
                        case "Pagination":      //是否显示页码   
                            paixu = node.Current.Value;
                            break;
                        case "Condition":      //查询条件过滤语句   
                            Condition = node.Current.Value;
                            break;
                        case "Url":      //指向页面   
                            url = node.Current.Value;
                            break;
                        case "StyleNameUL":      //样式   
                            StyleNameUL = node.Current.Value;
                            break;
                        case "StyleNameUL1":      //样式   
                            StyleNameUL1 = node.Current.Value;
                            break;
                        case "StyleNameUL2":      //样式   
                            StyleNameUL2 = node.Current.Value;
                            break;
                        case "StyleNameUL3":      //样式   
                            StyleNameUL3 = node.Current.Value;
                            break;
                        case "StyleNameUL4":      //样式   
                            StyleNameUL4 = node.Current.Value;
                            break;
                        case "StyleNameUL5":      //样式   
                            StyleNameUL5 = node.Current.Value;
                            break;
                        case "StyleNameLi":      //样式   
                            StyleNameLi = node.Current.Value;
                            break;

                    }

                }
            }
            // The page size is columns times rows. For example, ShowColumns 4 and ShowRows 3 give
            // 12 products per page.
            showNum = Convert.ToInt32(showColumns) * Convert.ToInt32(showRows);
            StringBuilder sb = new StringBuilder();
            PelneLor.BLL.Product bll = new PelneLor.BLL.Product();


            string Cols = " *";
            // Every query keeps only rows where the first character of Pro_Designation is 1 and
            // Pro_Audit is 1. The leading 1=1 lets each later clause start with " and ".
            string Where = " 1=1  and Substring(Pro_Designation,1,1)=1 and Pro_Audit=1 ";
            string SortType = "";
            // A Condition element from the XML is appended verbatim as one more AND clause.
            if (Condition != string.Empty && Condition != "")
            {
                Where += " and " + Condition;
            }
            if (!(string.IsNullOrEmpty(Cond)))
            {
                // When Cond contains %, it is read as like-patterns separated by #. For example,
                // "'%a%'#'%b%'" becomes " and Pro_PValues like '%a%' and Pro_PValues like '%b%'".
                // Without %, Cond is appended as a plain clause.
                if (Cond.IndexOf("%") > -1)
                {
                    string cond = Cond.Replace("#", " and Pro_PValues like ");
                    cond = " Pro_PValues like " + cond;
                    Where += " and " + cond;
                }
                else
                {
                    Where = Where + " and " + Cond;
                }
            }
            // An empty ClassID or "0" means no category filter. Any other value is turned into an
            // in (...) list by PelneLor_Common.CodStr.
            if (ClassID != string.Empty && ClassID != "0")
            {
                Where = Where + " and Pro_CID in (" + PelneLor_Common.CodStr(ClassID) + ")";
            }
            // ProvinceStr("Pro_Area") is called twice, once to test the result and once to append
            // it. Its clause is added only when it returns a non-empty string.
            if (!(string.IsNullOrEmpty(PelneLor_Common.ProvinceStr("Pro_Area"))))
            {
                Where = Where + " and " + PelneLor_Common.ProvinceStr("Pro_Area");
            }
            string OrderType = OrderFiled;
            // The unclamped PageIndex is passed to the query. The clamping below only changes the
            // numbers shown in the pager.
            List<PelneLor.Model.Product> lists = bll.GetListByColumn(Cols, OrderType, Where, PageIndex, showNum, out Pages, out pageCount);
            // Clamping runs in this order: first cap at pageCount, then raise to at least 1. With
            // 5 pages, a request for page 7 shows 5. With no results, pageCount is 0, so PageIndex
            // drops to 0 and then rises to 1.
            if (!(PageIndex < pageCount))
            {
                PageIndex = pageCount;//跳到最后一页 
            }
            if (!(PageIndex > 0))
            {
                PageIndex = 1;//跳到第一页 
            }
            // SortType is never assigned after its declaration, so the hidden tyy field always
            // carries an empty value.
            sb.Append("<ul class=\"brand-rg2\"> <input type='hidden' name='tyy' value=" + SortType + "> ");
            sb.Append("<li class=\"brand-rg2-1\">[$以下$] <span style=\"color:#FF6600\">" + Pages + "</span> [$条结果$]，[$显示方式$] [$图文版$]</li>");
            // Up and Down receive the clamped page number, so the page's script works from the
            // page actually displayed.
            sb.Append("<li class=\"brand-rg2-2\">[$共有记录$]" + Pages + "[$条$]  [$当前是第$]" + PageIndex + "[$页$]  [$共有$]" + pageCount + "[$页$]  <a href=\"javascript:Up(" + PageIndex + ")\">[$上一页$]</a>  <a href=\"javascript:Down(" + PageIndex + ")\">[$下一页$]</a></li>");
            sb.Append("</ul>");

            sb.Append("<div class='title'>");
            sb.Append("<ul>");
            sb.Append("<li class='one'>[$商品图片$]</li>");
            sb.Append("<li class='two'>[$商品名称$]</li>");
            sb.Append("<li class='three'>[$商品简介$]</li>");
            sb.Append("<li class='four'>[$商品价格$]</li>");
            // The header row is written before the result check, so it appears even when nothing
            // is found.
            sb.Append("</ul></div>");
            #region 信息为空
            // An empty result produces one "no information found" row. The pager below is still
            // appended.
            if (lists.Count != 0)
            {


                foreach (PelneLor.Model.Product list in lists)
                {
                    string hyzhp = list.Pro_ShopPrice.ToString();
                    if (HttpContext.Current.Session["MemberID"] != null)
                    {
                        hyzhp = PelneLor_hyzk(int.Parse(HttpContext.Current.Session["MemberID"].ToString()), list.Pro_ID);
                    }

                    string compareurl = "";
                    // SystemicParameters() is called for each product before SiteModel, DummyList
                    // and WhetherfilePath are read.
                    SystemicParameter.SystemicParameters();

                    // SiteModel "1" selects dynamic .aspx links. Any other value selects static
                    // page names; for product 42 these are ProductContent_42.html and
                    // compare_42.html. Any Url read from the XML is overwritten here for each
                    // product.
                    if (SystemicParameter.SiteModel == "1")
                    {
                        url = "ProductContent.aspx?ID=" + list.Pro_ID + "";
                        compareurl = "compare.aspx?ID=" + list.Pro_ID + "";
                    }
                    else
                    {
                        url = "ProductContent_" + list.Pro_ID + ".html";
                        compareurl = "compare_" + list.Pro_ID + ".html";
                    }


                    // StyleNameUL is used as the element id and the numbered StyleNameUL1–UL5
                    // values as classes. With several products on a page, the same id repeats once
                    // per product.
                    sb.Append(" <div id='" + StyleNameUL + "'>");
                    // DummyList is prefixed to both the detail link and the small image path. The
                    // configured width and height are inserted raw into the attributes and into
                    // the DrawImage call.
                    sb.Append("<ul class='" + StyleNameUL1 + "'><a href=\"" + SystemicParameter.DummyList + "" + url + "\"><img border='0' src=\"" + SystemicParameter.DummyList + "" + list.Pro_SmallImages + "\"  width=\"" + imgWidth + "\" height=\"" + imgHeight + "\" style=\"cursor:hand;\"  onload=\"javascript:DrawImage(this," + imgWidth + "," + imgHeight + ");\"></a></ul>");
                    // The product name is cut with WebPublic.SetLen to the ProNameLen setting. If
                    // ProNameLen was absent it stays 0, and that 0 is what SetLen receives.
                    sb.Append("<ul class='" + StyleNameUL2 + "'><a href=\"" + url + "\">" + WebPublic.SetLen(list.Pro_Name.ToString(), proNameLen) + "</a> </ul>");
                    // A non-empty description is cut to a fixed 200 characters. A null or empty
                    // one is emitted directly, which leaves an empty link.
                    if (list.Pro_Description != null && list.Pro_Description != "")
                        sb.Append("<ul class='" + StyleNameUL3 + "'><a href=\"" + SystemicParameter.DummyList + "" + url + "\">" + WebPublic.SetLen(list.Pro_Description, 200) + "</a></ul>");
                    else
                        sb.Append("<ul class='" + StyleNameUL3 + "'><a href=\"" + SystemicParameter.DummyList + "" + url + "\">" + list.Pro_Description + "</a></ul>");

                    // The price printed here is Pro_ShopPrice taken straight from the product
                    // record.
                    sb.Append("<ul class='" + StyleNameUL4 + "'><p class='four_1'><span style='color:#FF0000; font-size:16px; font-weight:bold;'>￥" + list.Pro_ShopPrice + "</span></p></ul>");
                    sb.Append("<ul class='" + StyleNameUL5 + "'>");
                    // The buy, collect and compare links all carry the product id, and each icon
                    // path is prefixed with DummyList and WhetherfilePath.
                    sb.Append(" <li class='banner13_1'><img src='" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/bottomWheelbarrow.gif'><span style=' text-decoration:underline; font-weight:bold;color:#666666'><a href=\"" + SystemicParameter.DummyList + "ShoppingCart.aspx?addItem=" + list.Pro_ID + "\">[$购买$]</a></span></li>");
                    sb.Append("	<li class='banner13_1'><img src='" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/sC.gif'><span style='text-decoration:underline; font-weight:bold; color:#666666'><a href=\"" + SystemicParameter.DummyList + "Collection.aspx?ID=" + list.Pro_ID + "\">[$收藏$]</a></span></li>");
                    sb.Append("<li class='banner13_1'><img src='" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/compare.gif'><span style='text-decoration:underline; font-weight:bold; color:#666666'><a href=\"" + SystemicParameter.DummyList + "" + compareurl + "\">[$比较$]</a></span></li>");
                    sb.Append("</ul>");
                    sb.Append(" </div>");

                }
            }
            else
            {

                sb.Append("<ul class=\"brand-rg2\">");
                sb.Append("<li style=\"height:30px;text-align:left;\">没有找到相关信息</li>");
                sb.Append("</ul>");

            }
            #endregion
            // The footer pager repeats the counts and adds a Go() link. It also adds a Goto text
            // box prefilled with the clamped page number.
            sb.Append("<ul class=\"brand-rg2\">");
            
            sb.Append("<li class=\"brand-rg2-2\">[$共有记录$]" + Pages + "[$条$]  [$当前是第$]" + PageIndex + "[$页$]  [$共有$]" + pageCount + "[$页$]  <a href=\"javascript:Up(" + PageIndex + ")\">[$上一页$]</a>  <a href=\"javascript:Down(" + PageIndex + ")\">[$下一页$]</a> <a href=\"javascript:Go()\">[$跳至$]</a> <input type=\"text\" id=\"Goto\" name=\"Goto\" style=\"width:20px; height:12px\" value=\"" + PageIndex + "\"></input></li>");
           
            sb.Append("</ul>");


            return sb.ToString();


        }
        #endregion

        #region 公共条件停放
        /// <summary>
        /// 公共条件停放
        /// </summary>
        public static string ProductPropertyCommunal(string Node, string OrderFiled, int PageIndex, string ClassID, string Cond)
        {
            // This method runs the same settings-read, query and clamp sequence as
            // ProductPropertyList. It differs in reading ShowMode, goumai and jageyanse, in its
            // filter order, and in rendering either a row block or a configurable list item.
            int Pages = 0;         //总记录数
            int pageCount = 0;     //总页数
            string imgHeight = "";//图片高度px   
            string imgWidth = "";//图片宽度px   
            string url = "";//指向页面   
            string ShowMode = "";//显示模式   
            string paixu = "";//是否显示页码   
            string Condition = "";//查询条件过滤语句   
            string StyleNameUL = "";//样式   
            string StyleNameLi = "";//样式   
            string StyleNameli1 = "";//样式   
            string StyleNameli2 = "";//样式   
            string StyleNameli3 = "";//样式   
            string goumai = "";//是否显示购买   
            string colors = "";//价格颜色   
            int proNameLen = 0;   //商品名称长度
            int wzlen = 0;     //商品简介长度
            int showRows = 0;  //显示行数
            int showColumns = 0;//显示列数
            int showNum = 0;//每版显示个数 
            // The settings file is reopened here as well, so a change to Product.xml takes effect
            // on the next call.
            XPathDocument docNav = new XPathDocument(HttpContext.Current.Server.MapPath("~/XML/Product.xml"));
            XPathNavigator docDom = docNav.CreateNavigator();

            // A Node with no matching Info element leaves every setting at its default, which
            // means zero rows, zero columns and no pager.
            XPathNodeIterator nodes = docDom.Select("/Product/Info[@genre='" + Node + "']");
            while (nodes.MoveNext())
            {
                //设置每节点的值
                XPathNodeIterator node = nodes.Current.SelectDescendants(XPathNodeType.Element, false);
                while (node.MoveNext())
                {
                    // The style element names here use a lowercase "li" (StyleNameli1–3), so they
                    // must be spelled exactly that way in the XML.
                    switch (node.Current.Name)
                    {
                        case "ImgHeight":      //图片高度px   
                            imgHeight = node.Current.Value;
                            break;
                        case "ImgWidth":      //图片宽度px   
                            imgWidth = node.Current.Value;
                            break;
                        case "ProNameLen":      //商品名称长度   
                            proNameLen = Convert.ToInt32(node.Current.Value);
                            break;
                        case "ContentLen":      //商品简介长度   
                            wzlen = Convert.ToInt32(node.Current.Value);
                            break;
                        case "ShowRows":      //行数   
                            showRows = Convert.ToInt32(node.Current.Value);
                            break;
                        case "ShowColumns":      //列数   
                            showColumns = Convert.ToInt32(node.Current.Value);
                            break;
                        case "ShowMode":      //显示模式   
                            ShowMode = node.Current.Value;
                            break;
                        case "Pagination":      //是否显示页码   
                            paixu = node.Current.Value;
                            break;
                        case "Condition":      //查询条件过滤语句   
                            Condition = node.Current.Value;
                            break;
                        case "Url":      //指向页面   
                            url = node.Current.Value;
                            break;
                        case "StyleNameUL":      //样式   
                            StyleNameUL = node.Current.Value;
                            break;
                        case "StyleNameLi":      //样式   
                            StyleNameLi = node.Current.Value;
                            break;
                        case "StyleNameli1":      //样式   
                            StyleNameli1 = node.Current.Value;
                            break;
                        case "StyleNameli2":      //样式   
                            StyleNameli2 = node.Current.Value;
                            break;
                        case "StyleNameli3":      //样式   
                            StyleNameli3 = node.Current.Value;
                            break;
                        // goumai and jageyanse are compared or inserted as raw text later on.
                        // goumai must be exactly "true" to show the action links, and jageyanse is
                        // used as a CSS color value.
                        case "goumai":      //是否购买样式   
                            goumai = node.Current.Value;
                            break;
                        case "jageyanse":      //价格颜色   
                            colors = node.Current.Value;
                            break;
                    }

                }
            }
            // Products per page again equal rows times columns; for example, 2 rows of 5 columns
            // fetch 10 per page.
            showNum = Convert.ToInt32(showRows) * Convert.ToInt32(showColumns);
            StringBuilder sb = new StringBuilder();
            PelneLor.BLL.Product bll = new PelneLor.BLL.Product();


            string Cols = " *";
            string Where = " 1=1  and Substring(Pro_Designation,1,1)=1 and Pro_Audit=1 ";

            // Unlike ProductPropertyList, Cond is always treated as #-separated like-patterns,
            // whether or not it contains %. For example, "'%x%'#'%y%'" becomes " and Pro_PValues
            // like '%x%' and Pro_PValues like '%y%'".
            if (!(string.IsNullOrEmpty(Cond)))
            {
                string cond = Cond.Replace("#", " and Pro_PValues like ");
                Where = Where + " and Pro_PValues like " + cond;
            }
            if (ClassID != string.Empty && ClassID != "0")
            {
                Where = Where + " and Pro_CID in (" + PelneLor_Common.CodStr(ClassID) + ")";
            }
            if (!(string.IsNullOrEmpty(PelneLor_Common.ProvinceStr("Pro_Area"))))
            {
                Where = Where + " and " + PelneLor_Common.ProvinceStr("Pro_Area");
            }
            // Here the XML Condition is appended last, after the category and area clauses.
            // Because every clause is joined with AND, this order does not change the result set.
            if (Condition != string.Empty && Condition != "")
            {
                Where += " and " + Condition;
            }
            string OrderType = OrderFiled;
            List<PelneLor.Model.Product> lists = bll.GetListByColumn(Cols, OrderType, Where, PageIndex, showNum, out Pages, out pageCount);
            // The clamp is the same as above: cap at pageCount first, then floor at 1, so an empty
            // result still reports page 1.
            if (!(PageIndex < pageCount))
            {
                PageIndex = pageCount;//跳到最后一页 
            }
            if (!(PageIndex > 0))
            {
                PageIndex = 1;//跳到第一页 
            }
            #region 页码
            // The header pager appears only when Pagination is exactly "true". Any other text,
            // including "True", hides it.
            if (paixu == "true")//显示页码
            {
                sb.Append("<ul class=\"brand-rg2\"> ");

                sb.Append("<li class=\"brand-rg2-1\">[$以下$] <span style=\"color:#FF6600\">" + Pages + "</span> [$条结果$]，[$显示方式$] [$图片版$]</li>");
                sb.Append("<li class=\"brand-rg2-2\">[$共有记录$]" + Pages + "[$条$]  [$当前是第$]" + PageIndex + "[$页$]  [$共有$]" + pageCount + "[$页$]  <a href=\"javascript:Up(" + PageIndex + ")\">[$上一页$]</a>  <a href=\"javascript:Down(" + PageIndex + ")\">[$下一页$]</a>  </li>");
                sb.Append("</ul>");

            }
            #endregion

            #region 信息列表
            // Only the ProductList genre gets the list1 wrapper. The closing tag below checks the
            // same condition, which keeps the markup balanced.
            if (Node == "ProductList")
            {
                sb.Append("<div class='list1'>");
            }
            // When no products come back, this loop writes nothing and no "not found" message is
            // emitted, unlike ProductPropertyList.
            for (int i = 0; i < lists.Count; i++)
            {
                // The shop price is the default. When Session["MemberID"] is set, it is replaced
                // by PelneLor_hyzk's result for that member and product. int.Parse throws if the
                // session value is not numeric.
                string hyzhp = lists[i].Pro_ShopPrice.ToString();
                if (HttpContext.Current.Session["MemberID"] != null)
                {
                    hyzhp = PelneLor_hyzk(int.Parse(HttpContext.Current.Session["MemberID"].ToString()), lists[i].Pro_ID);
                }
                string compareurl = "";

                // The site parameters are refreshed for each product before SiteModel is read to
                // choose between dynamic and static link forms.
                SystemicParameter.SystemicParameters();

                // Links are built as in ProductPropertyList: SiteModel "1" gives
                // ProductContent.aspx?ID= links, and anything else gives static .html names built
                // from Pro_ID.
                if (SystemicParameter.SiteModel == "1")
                {
                    url = "ProductContent.aspx?ID=" + lists[i].Pro_ID + "";
                    compareurl = "compare.aspx?ID=" + lists[i].Pro_ID + "";
                }
                else
                {
                    url = "ProductContent_" + lists[i].Pro_ID + ".html";
                    compareurl = "compare_" + lists[i].Pro_ID + ".html";
                }
                // ShowMode "Rows" uses the fixed banner13 block layout. Any other value, including
                // an absent one, uses the configurable StyleNameUL and StyleNameli classes.
                if (ShowMode == "Rows")
                {
                    
                    sb.Append("<div id='banner13'>");
                    sb.Append(" <ul class='one'><a href=\"" + SystemicParameter.DummyList + "" + url + "\"><img src=\"" + SystemicParameter.DummyList + "" + lists[i].Pro_SmallImages + "\" width=\"" + imgWidth + "\" height=\"" + imgHeight + "\" border='0' onload=\"javascript:DrawImage(this," + imgWidth + "," + imgHeight + ");\"/></a></ul>");
                    // The name is cut to ProNameLen. The text after it is a fixed literal that is
                    // written for every product in this layout.
                    sb.Append("<ul class='two'><p style='font:bold 16px; '><a href=\"" + SystemicParameter.DummyList + "" + url + "\">" + WebPublic.SetLen(lists[i].Pro_Name, proNameLen) + "</a></p><span style='color:#FF0000;font:bold 16px;'>数码相机</span></ul>");
                    // In this layout Pro_Content is cut to a fixed 20 characters, and the
                    // ContentLen setting is not applied.
                    sb.Append("<ul class='three'><a href=\"" + SystemicParameter.DummyList + "" + url + "\">" + WebPublic.SetLen(lists[i].Pro_Content, 20) + "</a></ul>");
                    // The price shown is hyzhp, so a logged-in member sees the value returned by
                    // PelneLor_hyzk. The jageyanse color is inserted unchanged.
                    sb.Append("<ul class='four'><p class='four_1'>[$[$商城价$]格$]：<span style='color:" + colors + "; font-size:16px; font-weight:bold;'>￥" + hyzhp + "</span></p></ul>");
                    sb.Append("<ul class='five'><li class='banner13_1'><img src='" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/bottomWheelbarrow.gif'><span style=' text-decoration:underline; font-weight:bold;color:#666666'><a href=\"" + SystemicParameter.DummyList + "ShoppingCart.aspx?addItem=" + lists[i].Pro_ID + "\">[$购买$]</a></span></li>");
                    // The collection link has no DummyList prefix, so it resolves relative to the
                    // current page.
                    sb.Append("<li class='banner13_1'><img src='" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/sC.gif'><span style='text-decoration:underline; font-weight:bold; color:#666666'><a href=\"Collection.aspx?ID=" + lists[i].Pro_ID + "\">[$收藏$]</a></span></li>");
                    sb.Append("<li class='banner13_1'><img src='" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/compare.gif'><span style='text-decoration:underline; font-weight:bold; color:#666666'><a href=\"" + SystemicParameter.DummyList + "" + compareurl + "\">[$比较$]</a></span></li>");
                    sb.Append("</ul></div>");
                }
                else
                {
                    sb.Append("<ul class=\"" + StyleNameUL + "\">");
                    sb.Append(" <li class='" + StyleNameli1 + "'><a href=\"" + SystemicParameter.DummyList + "" + url + "\"><img src=\"" + SystemicParameter.DummyList + "" + lists[i].Pro_SmallImages + "\" width=\"" + imgWidth + "\" height=\"" + imgHeight + "\" border='0' onload=\"javascript:DrawImage(this," + imgWidth + "," + imgHeight + ");\"/></a></li>");
                    sb.Append("<li class='" + StyleNameli2 + "'><a href=\"" + SystemicParameter.DummyList + "" + url + "\">" + WebPublic.SetLen(lists[i].Pro_Name, proNameLen) + "</a></li>");
                    // The list layout always shows the price line, colored with jageyanse.
                    sb.Append("<li><span style='color:" + colors + "'>[$商城售价$]：<span style='font-weight:bold;'>￥" + hyzhp + "</span></span></li>");
                    // The buy, collect and compare links are added only when goumai is exactly
                    // "true".
                    if (goumai == "true")
                    {
                        sb.Append("<li class='" + StyleNameli3 + "'><img src='" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/bottomWheelbarrow.gif'><span style='text-decoration:underline;color:#666666'><a href=\"" + SystemicParameter.DummyList + "/ShoppingCart.aspx?addItem=" + lists[i].Pro_ID + "\">[$购买$]</a></span>	");
                        sb.Append("<img src='" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/sC.gif'><span style='text-decoration:underline;  color:#666666'><a href=\"Collection.aspx?ID=" + lists[i].Pro_ID + " \">[$收藏$]</a></span>");
                        sb.Append(" <img src='" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/compare.gif'><span style='text-decoration:underline; color:#666666'><a href=\"" + SystemicParameter.DummyList + "" + compareurl + "\">[$比较$]</a></span>");
                        sb.Append("</li>");
                    }
                    sb.Append("</ul>");
                }
            }
            if (Node == "ProductList")
            {
                sb.Append("</div>");
            }
            #endregion

            #region 页码
            // The footer pager follows the same Pagination switch as the header and adds the Go()
            // link and the Goto box set to the clamped page.
            if (paixu == "true")//显示页码
            {
                sb.Append("<ul class=\"brand-rg2\">");
                
                sb.Append("<li class=\"brand-rg2-2\">[$共有记录$]" + Pages + "[$条$]  [$当前是第$]" + PageIndex + "[$页$]  [$共有$]" + pageCount + "[$页$]  <a href=\"javascript:Up(" + PageIndex + ")\">[$上一页$]</a>  <a href=\"javascript:Down(" + PageIndex + ")\">[$下一页$]</a>  <a href=\"javascript:Go()\">[$跳至$]</a> <input type=\"text\" id=\"Goto\" name=\"Goto\" style=\"width:20px; height:12px\" value=\"" + PageIndex + "\"></input></li>");
                
                sb.Append("</ul>");
            }
            #endregion

            // The returned string still contains the [$...$] tokens.
            return sb.ToString();
        }
        #endregion
    }
}
