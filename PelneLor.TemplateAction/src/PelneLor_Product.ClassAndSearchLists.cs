/*
 * Builds HTML fragments for two paged product listings: a category listing filtered by class and
 * state, and a keyword search listing. Each method reads display settings from the Info element of
 * ~/XML/Product.xml whose genre attribute equals Node, and takes its page size as rows times
 * columns. It then assembles a SQL WHERE fragment and passes it, with the order column and page
 * index, to Product.GetListByColumn, which returns one page of products and fills the total record
 * and page counts. The page index is clamped against the returned page count and written into
 * pager markup whose links call client-side Up, Down and Go functions. When Session holds a
 * MemberID, the price comes from PelneLor_hyzk, and product links use the .aspx or .html form
 * depending on SystemicParameter.SiteModel.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.XPath;
using System.Text;

using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;

namespace PelneLor.TemplateAction
{
    public partial class PelneLor_Product
    {
        #region

        /// <summary>
        /// 分类
        /// </summary>
        public static string ProductCommunal1(string Node, string OrderFiled, int PageIndex, string ClassID,string Ty)
        {

            // Both counts are filled only through the out parameters of GetListByColumn, so they
            // stay 0 until that call returns.
            int RecordCount = 0;//商品的数量 
            int PageCount = 0; //总页数

            // These settings keep their null or zero start value when Product.xml lacks the
            // matching element. For example, a missing ShowRows leaves PageSize at 0.
            string StrCollX = null;
            string StrCollW = null;
            string StrUrl = null;
            string StrCondition = null;
            string StrShowMode = null;

            string StrFicon = null;

            string StrUL = null;
            string StrLi = null;
            string StrLi1 = null;
            string StrLi2 = null;
            string StrLi3 = null;

            string Strgoumai = null;
            string Strjiage = null;

            int Showproname = 0;
            int Showconname = 0;

            int Showrows = 0;
            int Showcolumns = 0;

            int PageSize;

            // The XML file is opened and parsed again on every call.
            XPathDocument doc = new XPathDocument(HttpContext.Current.Server.MapPath("~/XML/Product.xml"));
            XPathNavigator nav = doc.CreateNavigator();
            // Node is placed inside the quoted genre predicate. Every matching Info element is
            // walked in document order, so when two match, the later one's values overwrite the
            // earlier ones.
            XPathNodeIterator iter = nav.Select("/Product/Info[@genre='" + Node + "']");
            while (iter.MoveNext())
            {
                // SelectDescendants with matchSelf false visits element descendants at any depth,
                // not only direct children, so a nested element with one of the names below also
                // sets that value.
                XPathNodeIterator chillter = iter.Current.SelectDescendants(XPathNodeType.Element, false);

                while (chillter.MoveNext())
                {
                    // Element names are matched case-sensitively, and names not listed are
                    // ignored.
                    switch (chillter.Current.Name)
                    {
                        case "ImgHeight":
                            StrCollX = chillter.Current.Value;
                            break;
                        case "ImgWidth":
                            StrCollW = chillter.Current.Value;
                            break;
                        case "ProNameLen":
                            // Convert.ToInt32 throws FormatException on non-numeric text, which
                            // aborts the whole render. An empty element also throws, because its
                            // value is an empty string rather than null.
                            Showproname = System.Convert.ToInt32(chillter.Current.Value);
                            break;

                        case "ContentLen":
                            Showconname = System.Convert.ToInt32(chillter.Current.Value);
                            break;
                        case "ShowRows":
                            Showrows = System.Convert.ToInt32(chillter.Current.Value);
                            break;
                        case "ShowColumns":
                            Showcolumns = System.Convert.ToInt32(chillter.Current.Value);
                            break;
                        case "ShowMode":
                            StrShowMode = chillter.Current.Value;
                            break;
                        case "Pagination":
                            StrFicon = chillter.Current.Value;
                            break;
                        case "Condition":
                            StrCondition = chillter.Current.Value;
                            break;
                        case "Url":
                            StrUrl = chillter.Current.Value;
                            break;
                        case "StyleNameUL":
                            StrUL = chillter.Current.Value;
                            break;
                        case "StyleNameLi":
                            StrLi = chillter.Current.Value;
                            break;
                        // These three names use a lowercase "li" (StyleNameli1 to StyleNameli3),
                        // unlike StyleNameLi above. With case-sensitive matching the XML must
                        // spell them exactly this way.
                        case "StyleNameli1":
                            StrLi1 = chillter.Current.Value;
                            break;
                        case "StyleNameli2":
                            StrLi2 = chillter.Current.Value;
                            break;
                        case "StyleNameli3":
                            StrLi3 = chillter.Current.Value;
                            break;
                        // goumai equal to "true" turns on the buy, collect and compare links in
                        // the non-Rows layout. jageyanse is inserted as a CSS color on the price.
                        case "goumai":
                            Strgoumai = chillter.Current.Value;
                            break;
                        case "jageyanse":
                            Strjiage = chillter.Current.Value;
                            break;
                    }

                }
            }

            // Page size is rows times columns. For example, ShowRows 4 and ShowColumns 5 give 20
            // products per page, and if either is missing the product is 0.
            PageSize = System.Convert.ToInt32(Showrows) * System.Convert.ToInt32(Showcolumns);

            StringBuilder strContent = new StringBuilder();
            PelneLor.BLL.Product bll = new PelneLor.BLL.Product();
            // Passed to GetListByColumn as the column list, so every column is selected.
            string Top = " *";

            // The base filter keeps rows whose Pro_Designation starts with the character 1 and
            // whose Pro_Audit is 1. The leading 1=1 lets every later clause begin with "and".
            string str = " 1=1 and Substring(Pro_Designation,1,1)=1  and Pro_Audit=1 ";
            int tyValue;
            // When Ty parses as an integer, it picks a 1-based character position in Pro_State
            // that must equal 1. For example, Ty "3" adds Substring(Pro_State, 3, 1) = 1. An empty
            // or non-numeric Ty adds nothing.
            if (!string.IsNullOrEmpty(Ty) && int.TryParse(Ty, out tyValue))
            {
                str += " and Substring(Pro_State, "+tyValue+", 1) = 1";
            }
            // An empty string or "0" means no category filter. Any other value, including null
            // (which is not equal to string.Empty), goes through CodStr to form the IN list.
            if (ClassID != string.Empty && ClassID != "0")
            {
                str += " and Pro_CID in (" + PelneLor_Common.CodStr(ClassID) + ")";
            }
            // ProvinceStr is called twice, once to test and once to append, so both calls must
            // return the same text for the clause to match the test.
            if (!string.IsNullOrEmpty(PelneLor_Common.ProvinceStr("Pro_Area")))
            {
                str += " and " + PelneLor_Common.ProvinceStr("Pro_Area");
            }

            string sOrder = OrderFiled;
            List<Model.Product> reader = bll.GetListByColumn(Top, sOrder, str, PageIndex, PageSize, out RecordCount, out PageCount);
            // The list has already been fetched with the caller's index, so this clamp only
            // changes the number shown in the pager. With no results PageCount is 0: the first
            // check sets the index to 0 and the second lifts it to 1.
            if (PageIndex >= PageCount)
            { PageIndex = PageCount; }
            if (PageIndex <= 0)
            { PageIndex = 1; }
            // Pagination "true" adds a header pager. It also writes Ty, HTML-encoded, into a
            // hidden input named Ty.
            if (StrFicon == "true")
            {
                strContent.Append("<ul class=\"brand-rg2\"> ");
                strContent.Append("<li class=\"brand-rg2-1\">[$以下$] <input type=\"hidden\" id=\"Ty\" name=\"Ty\" style=\"width:20px; height:12px\" value=\""+HttpUtility.HtmlEncode(Ty)+"\"></input><span style=\"color:#FF6600\">" + RecordCount + "</span> [$条结果$]，[$显示方式$] [$图片版$]</li>");
                strContent.Append("<li class=\"brand-rg2-2\">[$共有记录$]" + RecordCount + "[$条$]  [$当前是第$]" + PageIndex + "[$页$]  [$共有$]" + PageCount + "[$页$]  <a href=\"javascript:Up(" +PageIndex + ")\">[$上一页$]</a>  <a href=\"javascript:Down(" + PageIndex + ")\">[$下一页$]</a>  </li>");
                strContent.Append("</ul>");
            }
            // Only the ProductList node is wrapped in a list1 div, and the same test closes that
            // div after the loop.
            if (Node == "ProductList")
            {
                strContent.Append("<div class='list1'>");
            }


            for (int i = 0; i < reader.Count; i++)
            {
                string jiage = reader[i].Pro_ShopPrice.ToString();
                // A logged-in member gets the price returned by PelneLor_hyzk for the member id
                // and the shop price. Both values go through Convert.ToInt32 on their string form,
                // so each must read as an integer or the call throws.
                if (System.Web.HttpContext.Current.Session["MemberID"] != null)
                {
                    jiage = PelneLor_hyzk(
                       System.Convert.ToInt32
                       (System.Web.HttpContext.Current.Session["MemberID"].ToString()),
                       System.Convert.ToInt32(reader[i].Pro_ShopPrice.ToString())
                       );
                }

                // Holds the compare-page link, built next to the detail link in the same step.
                string UrlbiJiao = "";

                // Called once per product, before SiteModel, DummyList and WhetherfilePath are
                // read below.
                SystemicParameter.SystemicParameters();
                // SiteModel "1" gives query-string links such as ProductContent.aspx?ID=42 and
                // compare.aspx?ID=42. Any other value gives ProductContent_42.html and
                // compare_42.html.
                if (SystemicParameter.SiteModel == "1")
                {
                    StrUrl = "ProductContent.aspx?ID=" + reader[i].Pro_ID;
                    UrlbiJiao = "compare.aspx?ID=" + reader[i].Pro_ID;
                }
                else
                {
                    StrUrl = "ProductContent_" + reader[i].Pro_ID + ".html";
                    UrlbiJiao = "compare_" + reader[i].Pro_ID + ".html";
                }
                // ShowMode "Rows" writes a fixed block with id banner13 that always carries the
                // buy, collect and compare links. Any other value uses the class names from the
                // XML and shows those links only when goumai is "true".
                if (StrShowMode == "Rows")
                {
                    strContent.Append("<div id='banner13'>");
                    // ImgWidth and ImgHeight from the XML set the img attributes and are also
                    // passed to the client DrawImage call when the image loads.
                    strContent.Append(" <ul class='one'><a href=\"" + StrUrl + "\"><img src=\"" + reader[i].Pro_SmallImages + "\" width=\"" + StrCollW + "\" height=\"" + StrCollX + "\" border='0'  onload=\"javascript:DrawImage(this," + StrCollW + "," + StrCollX + ");\"/></a></ul>");

                    // The name is cut by SetLen to ProNameLen, while the content below always uses
                    // a fixed length of 20.
                    strContent.Append("<ul class='two'><p style='font:bold 16px; '><a href=\"" + StrUrl + "\">" + PelneLor.Common.WebPublic.SetLen(reader[i].Pro_Name, Showproname) + "</a></p><span style='color:#FF0000;font:bold 16px;'>数码相机</span></ul>");

                    strContent.Append("<ul class='three'><a href=\"" + StrUrl + "\">" + PelneLor.Common.WebPublic.SetLen(reader[i].Pro_Content, 20) + "</a></ul>");

                    strContent.Append("<ul class='four'><p class='four_1'>[$[$商城价$]格$]：<span style='color:" + Strjiage + "; font-size:16px; font-weight:bold;'>￥" + jiage + "</span></p></ul>");

                    // In the Rows layout, image paths keep the literal [$DummyList$][$WebSkins$]
                    // tokens. The other layout builds the same paths from SystemicParameter
                    // values.
                    strContent.Append("<ul class='five'><li class='banner13_1'><img src='[$DummyList$][$WebSkins$]/images/bottomWheelbarrow.gif'><span style=' text-decoration:underline; font-weight:bold;color:#666666'><a href=\"ShoppingCart.aspx?addItem=" + reader[i].Pro_ID + "\">[$购买$]</a></span></li>");
                    strContent.Append("<li class='banner13_1'><img src='[$DummyList$][$WebSkins$]/images/sC.gif'><span style='text-decoration:underline; font-weight:bold; color:#666666'><a href=\"Collection.aspx?ID=" + reader[i].Pro_ID + "\">[$收藏$]</a></span></li>");
                    strContent.Append("<li class='banner13_1'><img src='[$DummyList$][$WebSkins$]/images/compare.gif'><span style='text-decoration:underline; font-weight:bold; color:#666666'><a href=\"" + UrlbiJiao + "\">[$比较$]</a></span></li>");

                    strContent.Append("</ul></div>");
                }
                else
                {
                    strContent.Append("<ul class=\"" + StrUL + "\">");
                    // In this layout every link and image path is prefixed with
                    // SystemicParameter.DummyList.
                    strContent.Append(" <li class='" + StrLi1 + "'><a href=\"" + SystemicParameter.DummyList + StrUrl + "\"><img src=\"" + reader[i].Pro_SmallImages + "\" width=\"" + StrCollW + "\" height=\"" + StrCollX + "\" border='0' onload=\"javascript:DrawImage(this," + StrCollW + "," + StrCollX + ");\"/></a></li>");
                    strContent.Append("<li class='" + StrLi2 + "'><a href=\"" + SystemicParameter.DummyList + StrUrl + "\">" + PelneLor.Common.WebPublic.SetLen(reader[i].Pro_Name, Showproname) + "</a></li>");
                    strContent.Append("<li><span style='color:" + Strjiage + "'>[$商城售价$]：<span style='font-weight:bold;'>￥" + jiage + "</span></span></li>");
                    if (Strgoumai == "true")
                    {
                        // The three action links share one li element, separated by a tab and a
                        // space, and styled by StrLi3.
                        strContent.Append("<li class='" + StrLi3 + "'><img src='" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/bottomWheelbarrow.gif'><span style='text-decoration:underline;color:#666666'><a href=\"" + SystemicParameter.DummyList + "ShoppingCart.aspx?addItem=" + reader[i].Pro_ID + "\">[$购买$]</a></span>\t");
                        strContent.Append("<img src='" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/sC.gif'><span style='text-decoration:underline;  color:#666666'><a href=\"" + SystemicParameter.DummyList + "Collection.aspx?ID=" + reader[i].Pro_ID + "\">[$收藏$]</a></span>");
                        strContent.Append(" <img src='" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/compare.gif'><span style='text-decoration:underline; color:#666666'><a href=\"" + SystemicParameter.DummyList + UrlbiJiao + "\">[$比较$]</a></span>");
                        strContent.Append("</li>");
                    }
                    strContent.Append("</ul>");
                }

            }
            if (Node == "ProductList")
            {
                strContent.Append("</div>");
            }
            // The footer pager adds a Go link and a Goto text box, prefilled with the clamped page
            // index.
            if (StrFicon == "true")
            {
                strContent.Append("<ul class=\"brand-rg2\">");
                strContent.Append("<li class=\"brand-rg2-2\">[$共有记录$]" + RecordCount + "[$条$]  [$当前是第$]" + PageIndex + "[$页$]  [$共有$]" + PageCount + "[$页$]  <a href=\"javascript:Up(" + PageIndex + ")\">[$上一页$]</a>  <a href=\"javascript:Down(" + PageIndex + ")\">[$下一页$]</a>  <a href=\"javascript:Go()\">[$跳至$]</a> <input type=\"text\" id=\"Goto\" name=\"Goto\" style=\"width:20px; height:12px\" value=\"" + PageIndex + "\"></input></li>");
                strContent.Append("</ul>");
            }
            return strContent.ToString();
        }
        #endregion

        #region
        /// <summary>
        /// 搜索
        /// </summary>
        public static string ProductList2(string Node, string OrderFiled, int PageIndex, string ClassID, string ProKeyword, string idd)
        {
            // Called once here and again for every product inside the loop below.
            SystemicParameter.SystemicParameters();
            PelneLor.BLL.Websitepz bllgz = new Websitepz();
            List<WebsitePz> listgz = bllgz.GetId(1);

            int RecordCount = 0;//商品的数量 
            int PageCount = 0; //总页数

            string StrCollX = null;
            string StrCollW = null;
            string StrUrl = null;
            string StrCondition = null;
            string StrFicon = null;

            string StrUL = null;
            string StrLi = null;
            string StrLi1 = null;
            string StrLi2 = null;
            string StrLi3 = null;
            // In this method StrLi1 to StrLi5 are filled from StyleNameUL1 to StyleNameUL5, and
            // each names the class of one ul in a product block. StrUL becomes the block's div id.
            string StrLi4 = null;
            string StrLi5 = null;

            int Showproname = 0;
            int Showconname = 0;

            int Showrows = 0;
            int Showcolumns = 0;
            int PageSize;

            XPathDocument doc = new XPathDocument(HttpContext.Current.Server.MapPath("~/XML/Product.xml"));
            XPathNavigator nav = doc.CreateNavigator();
            XPathNodeIterator iter = nav.Select("/Product/Info[@genre='" + Node + "']");
            while (iter.MoveNext())
            {
                XPathNodeIterator chillter = iter.Current.SelectDescendants(XPathNodeType.Element, false);

                while (chillter.MoveNext())
                {
                    switch (chillter.Current.Name)
                    {
                        case "ImgHeight":
                            StrCollX = chillter.Current.Value;
                            break;
                        case "ImgWidth":
                            StrCollW = chillter.Current.Value;
                            break;
                        case "ProNameLen":
                            Showproname = System.Convert.ToInt32(chillter.Current.Value);
                            break;
                        case "ContentLen":
                            Showconname = System.Convert.ToInt32(chillter.Current.Value);
                            break;
                        case "ShowRows":
                            Showrows = System.Convert.ToInt32(chillter.Current.Value);
                            break;
                        case "ShowColumns":
                            Showcolumns = System.Convert.ToInt32(chillter.Current.Value);
                            break;
                        case "Pagination":
                            StrFicon = chillter.Current.Value;
                            break;
                        case "Condition":
                            StrCondition = chillter.Current.Value;
                            break;
                        case "Url":
                            StrUrl = chillter.Current.Value;
                            break;
                        case "StyleNameUL":
                            StrUL = chillter.Current.Value;
                            break;

                        case "StyleNameUL1":
                            StrLi1 = chillter.Current.Value;
                            break;
                        case "StyleNameUL2":
                            StrLi2 = chillter.Current.Value;
                            break;
                        case "StyleNameUL3":
                            StrLi3 = chillter.Current.Value;
                            break;
                        case "StyleNameUL4":
                            StrLi4 = chillter.Current.Value;
                            break;
                        case "StyleNameUL5":
                            StrLi5 = chillter.Current.Value;
                            break;
                        case "StyleNameLi":
                            StrLi = chillter.Current.Value;
                            break;

                    }

                }
            }

            // Same rows-times-columns page size as the category listing. A missing ShowRows or
            // ShowColumns yields 0.
            PageSize = System.Convert.ToInt32(Showrows) * System.Convert.ToInt32(Showcolumns);

            StringBuilder strContent = new StringBuilder();
            PelneLor.BLL.Product bll = new PelneLor.BLL.Product();
            string Top = " *";

            // Unlike the category listing, the base filter has no Pro_Audit condition.
            string str = " 1=1  and Substring(Pro_Designation,1,1)=1 ";



            // Single quotes in the keyword are doubled inside the LIKE literal. For example, Tom's
            // becomes like '%Tom''s%'. A null keyword passes this check and becomes empty through
            // ??, giving like '%%'.
            if (ProKeyword != string.Empty)
            {
                str += " and Pro_Name like '%" + (ProKeyword ?? string.Empty).Replace("'", "''") + "%'";
            }
            // idd and ClassID each add their own IN clause. When both are set, a product must fall
            // in both lists.
            if (idd != string.Empty && idd != "0")
            {
                str += " and Pro_CID in (" + PelneLor_Common.CodStr(idd) + ")";
            }
            if (ClassID != string.Empty && ClassID != "0")
            {
                str += " and Pro_CID in (" + PelneLor_Common.CodStr(ClassID) + ")";
            }
            if (!string.IsNullOrEmpty(PelneLor_Common.ProvinceStr("Pro_Area")))
            {
                str += " and " + PelneLor_Common.ProvinceStr("Pro_Area");
            }

            string sOrder = OrderFiled;
            List<Model.Product> reader = bll.GetListByColumn(Top, sOrder, str, PageIndex, PageSize, out RecordCount, out PageCount);
            // As in the category listing, the clamp changes only the displayed index, and an empty
            // result shows page 1.
            if (PageIndex >= PageCount)
            { PageIndex = PageCount; }
            if (PageIndex <= 0)
            { PageIndex = 1; }

            // The header pager is always written here; no setting turns it off.
            strContent.Append("<ul class=\"brand-rg2\"> ");
            strContent.Append("<li class=\"brand-rg2-1\">[$以下$] <span style=\"color:#FF6600\">" + RecordCount + "</span> [$条结果$]，[$显示方式$] [$图文版$]</li>");
            strContent.Append("<li class=\"brand-rg2-2\">[$共有记录$]" + RecordCount + "[$条$]  [$当前是第$]" + PageIndex + "[$页$]  [$共有$]" + PageCount + "[$页$]  <a href=\"javascript:Up(" + PageIndex + ")\">[$上一页$]</a>  <a href=\"javascript:Down(" + PageIndex + ")\">[$下一页$]</a></li>");
            strContent.Append("</ul>");


            // Column headings are written once, before any product block.
            strContent.Append("<div class='title'>");
            strContent.Append("<ul>");
            strContent.Append("<li class='one'>[$商品图片$]</li>");
            strContent.Append("<li class='two'>[$商品名称$]</li>");
            strContent.Append("<li class='three'>[$商品简介$]</li>");
            strContent.Append("<li class='four'>[$商品价格$]</li>");
            strContent.Append("</ul></div>");



            // An empty page shows a plain message in place of the product blocks and the footer
            // pager.
            if (reader.Count > 0)
            {
                foreach (PelneLor.Model.Product n in reader)
                {

                    string jiage = n.Pro_ShopPrice.ToString();
                    if (System.Web.HttpContext.Current.Session["MemberID"] != null)
                    {
                        // For a logged-in member, the displayed price is whatever PelneLor_hyzk
                        // returns for the member id and the product's Pro_ID.
                        jiage = PelneLor_hyzk(
                           System.Convert.ToInt32
                           (System.Web.HttpContext.Current.Session["MemberID"].ToString()),
                           System.Convert.ToInt32(n.Pro_ID)
                           );
                    }

                    string UrlbiJiao = "";

                    SystemicParameter.SystemicParameters();
                    if (SystemicParameter.SiteModel == "1")
                    {
                        StrUrl = "ProductContent.aspx?ID=" + n.Pro_ID;
                        UrlbiJiao = "compare.aspx?ID=" + n.Pro_ID;
                    }
                    else
                    {
                        StrUrl = "ProductContent_" + n.Pro_ID + ".html";
                        UrlbiJiao = "compare_" + n.Pro_ID + ".html";
                    }


                    // StrUL is reused as the id of every product block on the page.
                    strContent.Append(" <div id='" + StrUL + "'>");
                    strContent.Append("<ul class='" + StrLi1 + "'><a href=\"" + SystemicParameter.DummyList + StrUrl + "\"><img border='0' src=\"" + SystemicParameter.DummyList + n.Pro_SmallImages + "\" style=\"cursor:hand;\" width=\"" + StrCollW + "\" height=\"" + StrCollX + "\" onload=\"javascript:DrawImage(this," + StrCollW + "," + StrCollX + ");\"></a></ul>");
                    strContent.Append("<ul class='" + StrLi2 + "'><a href=\"" + SystemicParameter.DummyList + StrUrl + "\">" + PelneLor.Common.WebPublic.SetLen(n.Pro_Name.ToString(), Showproname) + "</a> </ul>");
                    string content = "";
                    // An empty or null description gives empty content. Above 100 characters it
                    // goes through SetLen with 200, and at 100 or fewer it is shown whole. For
                    // example, a 150-character text is passed to SetLen(text, 200).
                    if (n.Pro_Description != null && n.Pro_Description != string.Empty)
                    {
                        if (n.Pro_Description.Length > 100)
                        {
                            content = PelneLor.Common.WebPublic.SetLen(n.Pro_Description.ToString(), 200);
                        }
                        else
                        {
                            content = n.Pro_Description.ToString();
                        }

                    }

                    strContent.Append("<ul class='" + StrLi3 + "'><a href=\"" + SystemicParameter.DummyList + StrUrl + "\">" + content + "</a></ul>");
                    strContent.Append("<ul class='" + StrLi4 + "'><p class='four_1'><span style='color:#FF0000; font-size:16px; font-weight:bold;'>￥" + jiage + "</span></p></ul>");
                    strContent.Append("<ul class='" + StrLi5 + "'>");
                    strContent.Append(" <li class='banner13_1'><img src='" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/bottomWheelbarrow.gif'><span style=' text-decoration:underline; font-weight:bold;color:#666666'><a href=\"" + SystemicParameter.DummyList + "ShoppingCart.aspx?addItem=" + n.Pro_ID + "\">[$购买$]</a></span></li>");
                    strContent.Append("\t<li class='banner13_1'><img src='" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/sC.gif'><span style='text-decoration:underline; font-weight:bold; color:#666666'><a href=\"" + SystemicParameter.DummyList + "Collection.aspx?ID=" + n.Pro_ID + "\">[$收藏$]</a></span></li>");
                    strContent.Append("<li class='banner13_1'><img src='" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/compare.gif'><span style='text-decoration:underline; font-weight:bold; color:#666666'><a href=\"" + SystemicParameter.DummyList + UrlbiJiao + "\">[$比较$]</a></span></li>");
                    strContent.Append("</ul>");
                    strContent.Append(" </div>");
                }
                // The footer pager with the Go box is written only when at least one product was
                // returned.
                strContent.Append("<ul class=\"brand-rg2\">");
                strContent.Append("<li class=\"brand-rg2-2\">[$共有记录$]" + RecordCount + "[$条$]  [$当前是第$]" + PageIndex + "[$页$] [$共有$]" + PageCount + "[$页$]  <a href=\"javascript:Up(" + PageIndex + ")\">[$上一页$]</a>  <a href=\"javascript:Down(" + PageIndex + ")\">[$下一页$]</a> <a href=\"javascript:Go()\">[$跳至$]</a> <input type=\"text\" id=\"Goto\" name=\"Goto\" style=\"width:20px; height:12px\" value=\"" + PageIndex + "\"></input></li>");
                strContent.Append("</ul>");
            }
            else
            {
                strContent.Append("<ul class=\"brand-rg2\">");
                // This message is literal text rather than a [$...$] token.
                strContent.Append("<li class=\"brand-rg2-2\">您没有找到信息.</li>");
                strContent.Append("</ul>");
            }
            return strContent.ToString();
        }



        #endregion



    }
}
