/*
 * Builds HTML fragments for a product storefront: a filtered, paged product list, a side-by-side
 * comparison table, a category-ID list, and a product photo strip split into panels.
 * ProductCommunal2 reads display settings from the Info entry in ~/XML/Product.xml whose genre
 * matches Node. It then turns the keyword, category and site arguments into a SQL WHERE clause and
 * renders one page of products. PelneLor_proComapre takes its product IDs from the "spdp" session
 * value, and ProPhoto takes its product ID from the request's "ID" query string. Every method
 * calls or reads SystemicParameter statics, such as DummyList as a URL prefix, so
 * SystemicParameter.SystemicParameters() is called before those values are used.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.XPath;
using PelneLor.BLL;
using System.Collections.Generic;
using System.Text;
using PelneLor.Common;

namespace PelneLor.TemplateAction
{
    public partial class PelneLor_Product
    {


        /// <summary>
        /// 本地模式
        /// </summary>
        public static string ProductCommunal2(string Node, string OrderFiled,int PageIndex, string ClassID, string ProKeyword, string idd)
        {
            // Loads the SystemicParameter statics first, because WhetherSites, SiteModel,
            // DummyList and WhetherfilePath are all read further down.
            SystemicParameter.SystemicParameters();
            int Count = 0;
            int pageCount = 0;
            string imgHeight = "";
            string imgWidth = "";
            string imgUrl = "";
            string Pagination = "";
            string Condition = "";
            string strStyleNameUL = "";
            string strStyleNameLi = "";
            string strStyleNameli1 = "";
            string strStyleNameli2 = "";
            string strStyleNameli3 = "";
            string goumai = "";
            string jageyanse = "";
            string ShowMode = "";
            int ProName_LenMax = 0;
            int Content_LenMax = 0;
            int ShowRows = 0;
            int ShowColumns = 0;
            //取得XML文件中的数据
            XPathDocument xpathdoc = new XPathDocument(HttpContext.Current.Server.MapPath("~/XML/Product.xml"));
            XPathNavigator nav = xpathdoc.CreateNavigator();
            // Node is placed inside the XPath predicate, so only Info elements whose genre
            // attribute equals Node are visited; if several match, values from later ones
            // overwrite earlier ones.
            string s = "/Product/Info[@genre='" + Node + "']";
            XPathNodeIterator nodess = nav.Select(s);
            // ParentPath gives the site-area prefix used in the pro_area filter below; when it is
            // null, path stays "" and that filter still runs with an empty prefix.
            Substation substationpath = new Substation();
            string path = "";
            if (substationpath.ParentPath != null)
            {
                path = substationpath.ParentPath;
            }
            while (nodess.MoveNext())
            {
                // Passing false excludes the Info node itself, so only child and deeper elements
                // are matched by name; unknown names are ignored and the numeric settings throw
                // FormatException if their text is not an integer.
                XPathNodeIterator itsub = nodess.Current.SelectDescendants(XPathNodeType.Element, false);
                while (itsub.MoveNext())
                {
                    switch (itsub.Current.Name)
                    {
                        case "ImgHeight":
                            imgHeight = itsub.Current.Value;
                            break;
                        case "ImgWidth":
                            imgWidth = itsub.Current.Value;
                            break;
                        case "ProNameLen":
                            ProName_LenMax = Convert.ToInt32(itsub.Current.Value);
                            break;
                        case "ContentLen":
                            Content_LenMax = Convert.ToInt32(itsub.Current.Value);
                            break;
                        case "ShowRows":
                            ShowRows = Convert.ToInt32(itsub.Current.Value);
                            break;
                        case "ShowColumns":
                            ShowColumns = Convert.ToInt32(itsub.Current.Value);
                            break;
                        case "ShowMode":
                            ShowMode = itsub.Current.Value;
                            break;
                        case "Pagination":
                            Pagination = itsub.Current.Value;
                            break;
                        case "Condition":
                            Condition = itsub.Current.Value;
                            break;
                        case "Url":
                            // This value is only a starting point, because imgUrl is overwritten
                            // for every product in the render loop.
                            imgUrl = itsub.Current.Value;
                            break;
                        case "StyleNameUL":
                            strStyleNameUL = itsub.Current.Value;
                            break;
                        case "StyleNameLi":
                            strStyleNameLi = itsub.Current.Value;
                            break;
                        case "StyleNameli1":
                            strStyleNameli1 = itsub.Current.Value;
                            break;
                        case "StyleNameli2":
                            strStyleNameli2 = itsub.Current.Value;
                            break;
                        case "StyleNameli3":
                            strStyleNameli3 = itsub.Current.Value;
                            break;
                        case "goumai":
                            goumai = itsub.Current.Value;
                            break;
                        case "jageyanse":
                            jageyanse = itsub.Current.Value;
                            break;
                    }
                }
            }
            // Sets the page size: ShowRows 3 and ShowColumns 4 give 12 products per page, and a
            // missing setting leaves it 0.
            pageCount = Convert.ToInt32(ShowRows) * Convert.ToInt32(ShowColumns);

            StringBuilder strb = new StringBuilder();
            Product bllProduct = new Product();
            // Selects all columns, and the base clause keeps only rows whose first Pro_Designation
            // character is 1.
            string order_fields = " *";
            string wherestr = " 1=1 and Substring(Pro_Designation,1,1)=1 ";
            //如果关键字不为空
            if (ProKeyword != string.Empty)
            {
                // Single quotes in the keyword are doubled so the text stays inside the quoted
                // LIKE pattern; a null keyword passes the != check and is treated as empty, giving
                // '%%'.
                wherestr += " and Pro_Name like '%" + (ProKeyword ?? string.Empty).Replace("'", "''") + "%'";
            }
            //如果当前商品类别存在
            int iddValue;
            // The ID is only appended after int.TryParse succeeds, so non-numeric input adds no
            // category condition.
            if (idd != string.Empty && idd != "0" && int.TryParse(idd, out iddValue))
            {
                wherestr += " and Pro_CID = " + iddValue;
            }
            //根据商品类别过滤
            int classValue;
            if (ClassID != string.Empty && ClassID != "0" && int.TryParse(ClassID, out classValue))
            {
                PelneLor.BLL.Pro_Categories bllProCategories = new PelneLor.BLL.Pro_Categories();
                // Only direct children of the category are looked up, matched through
                // ProC_FatherID, not the whole subtree.
                string mfw = " ProC_FatherID = '" + classValue + "' ";
                List<PelneLor.Model.Pro_Categories> mol = bllProCategories.GetList(mfw);
                if (mol.Count != 0)
                {
                    string strType = "";
                    foreach (PelneLor.Model.Pro_Categories model in mol)
                    {
                        // Each child becomes one OR term; for children 8 and 9 this builds "
                        // Pro_CID=8 or  Pro_CID=9".
                        string reType = " Pro_CID=" + model.ProC_ID + "";
                        if (strType == "")
                        {
                            strType = reType;
                        }
                        else
                        {
                            strType = strType + " or " + reType;
                        }
                    }
                    // The parentheses keep the OR list from escaping the earlier AND terms; when
                    // children exist, the parent category's own products are not included.
                    wherestr = wherestr + " and (" + strType + ")";
                }
                else
                {
                    // A category with no children filters on its own ID instead.
                    wherestr = wherestr + " and Pro_CID=" + classValue;
                }
            }
            // The area filter applies only in multi-site mode, and it is skipped for the root path
            // "0,". For "0,1" the match is exact; any other path matches by prefix, so "0,3," also
            // matches "0,3,7".
            if (SystemicParameter.WhetherSites == 1)
            {
                if (path != "0,")
                {
                    if (path != null)
                    {
                        if (path == "0,1")
                        {
                            wherestr = wherestr + " and pro_area = '" + path + "'";
                        }
                        else
                        {
                            wherestr = wherestr + " and pro_area like '" + path + "%'";
                        }
                    }
                }
            }
            string  orderfield = OrderFiled;
            // pageCount is passed in as the page size and is overwritten by the out value as the
            // total number of pages, so from here on it means the page total.
            List<PelneLor.Model.Product> list = bllProduct.GetListByColumn(order_fields, orderfield, wherestr, PageIndex, pageCount, out Count, out pageCount);
            // Clamps the requested page to the last page and then to at least 1; with zero pages
            // the first check gives 0 and the second lifts it to 1.
            if (PageIndex >= pageCount)
                PageIndex = pageCount;
            if (PageIndex <= 0)
                PageIndex = 1;
            // The pager header is rendered only when the XML setting is exactly "true"; the
            // bracketed [$...$] tokens are written into the markup as they stand.
            if (Pagination == "true")
            {
                strb.Append("<ul class=\"brand-rg2\"> ");
                strb.Append("<li class=\"brand-rg2-1\">[$以下$] <span style=\"color:#FF6600\">" + Count + "</span> [$条结果$]，[$显示方式$] [$图片版$]</li>");
                strb.Append("<li class=\"brand-rg2-2\">[$共有记录$]" + Count + "[$条$]  [$当前是第$]" + PageIndex + "[$页$]  [$共有$]" + pageCount + "[$页$] <a href=\"javascript:Up(" + PageIndex + ")\">[$上一页$]</a>  <a href=\"javascript:Down(" + PageIndex + ")\">[$下一页$]</a>  </li>");

                strb.Append("</ul>");
            }
            // Only the "ProductList" node wraps its items in the list1 div, and it is closed after
            // the loop.
            if (Node == "ProductList")
            {
                strb.Append("<div class='list1'>");
            }
            for (int i = 0; i < list.Count; i++)
            {
                string strSVL = list[i].Pro_ShopPrice.ToString();
                // A logged-in member sees the price from PelneLor_hyzk instead of the plain shop
                // price; a non-numeric MemberID throws here.
                if (HttpContext.Current.Session["MemberID"] != null)
                {
                    strSVL = PelneLor_hyzk(Convert.ToInt32(HttpContext.Current.Session["MemberID"].ToString()), Convert.ToInt32(list[i].Pro_ID));
                }

                string UrlCompare = "";
                //当前系统模式，1、动态模式；2、伪静态模式 
                PelneLor.Common.SystemicParameter.SystemicParameters();
                if (PelneLor.Common.SystemicParameter.SiteModel == "1")
                {
                    imgUrl = "ProductContent.aspx?ID=" + list[i].Pro_ID;
                    UrlCompare = "compare.aspx?ID=" + list[i].Pro_ID;
                }
                else
                {
                    imgUrl = "ProductContent_" + list[i].Pro_ID + ".html";
                    UrlCompare = "compare_" + list[i].Pro_ID + ".html";
                }
                // The "Rows" layout uses fixed banner13 classes and always shows buy, favourite
                // and compare links; the buy link goes to the product page.
                if (ShowMode == "Rows")
                {

                    strb.Append("<div id='banner13'>");
                    // The image gets the XML width and height, and it also passes them to a
                    // client-side DrawImage call on load.
                    strb.Append(" <ul class='one'><a href=\"" + SystemicParameter.DummyList + "" + imgUrl + "\"><img src=\"" + SystemicParameter.DummyList + "" + list[i].Pro_SmallImages + "\" width=\"" + imgWidth + "\" height=\"" + imgHeight + "\" border='0'  onload=\"javascript:DrawImage(this," + imgWidth + "," + imgHeight + ");\"/></a></ul>");
                    strb.Append("<ul class='two'><p style='font:bold 16px; '><a href=\"" + SystemicParameter.DummyList + "" + imgUrl + "\">" + WebPublic.SetLen(list[i].Pro_Name, ProName_LenMax) + "</a></p><span style='color:#FF0000;font:bold 16px;'>数码相机</span></ul>");

                    strb.Append("<ul class='three'><a href=\"" + SystemicParameter.DummyList + "" + imgUrl + "\">" + WebPublic.SetLen(list[i].Pro_Content, 20) + "</a></ul>");
                    strb.Append("<ul class='four'><p class='four_1'>[$[$商城价$]格$]：" + "<span style='color:" + jageyanse + "; font-size:16px; font-weight:bold;'>￥" + strSVL + "</span></p></ul>");
                    strb.Append("<ul class='five'><li class='banner13_1'><img src='" + SystemicParameter.DummyList + "" + SystemicParameter.WhetherfilePath + "/images/bottomWheelbarrow.gif'><span style=' text-decoration:underline; font-weight:bold;color:#666666'><a href=\"" + SystemicParameter.DummyList + "" + imgUrl + "\">[$购买$]</a></span></li>");
                    strb.Append("<li class='banner13_1'><img src='" + SystemicParameter.DummyList + "" + SystemicParameter.WhetherfilePath + "/images/sC.gif'><span style='text-decoration:underline; font-weight:bold; color:#666666'><a href=\"" + SystemicParameter.DummyList + "Collection.aspx?ID=" + list[i].Pro_ID + "\">[$收藏$]</a></span></li>");
                    strb.Append("<li class='banner13_1'><img src='" + SystemicParameter.DummyList + "" + SystemicParameter.WhetherfilePath + "/images/compare.gif'><span style='text-decoration:underline; font-weight:bold; color:#666666'><a href=\"" + SystemicParameter.DummyList + "" + UrlCompare + "\">[$比较$]</a></span></li>");

                    strb.Append("</ul></div>");
                }
                else
                {
                    // Any other ShowMode uses the class names from the XML settings.
                    strb.Append("<ul class=\"" + strStyleNameUL + "\">");
                    strb.Append(" <li class='" + strStyleNameli1 + "'><a href=\"" + SystemicParameter.DummyList + "" + imgUrl + "\"><img src=\"" + SystemicParameter.DummyList + "" + list[i].Pro_SmallImages + "\" width=\"" + imgWidth + "\" height=\"" + imgHeight + "\" border='0' onload=\"javascript:DrawImage(this," + imgWidth + "," + imgHeight + ");\"/></a></li>");
                    strb.Append("<li class='" + strStyleNameli2 + "'><a href=\"" + SystemicParameter.DummyList + "" + imgUrl + "\">" + WebPublic.SetLen(list[i].Pro_Name, ProName_LenMax) + "</a></li>");
                    strb.Append("<li><span style='color:" + jageyanse + "'>[$商城售价$]：<span style='font-weight:bold;'>￥" + strSVL + "</span></span></li>");
                    // The buy, favourite and compare links appear only when goumai is "true"; here
                    // the buy link adds the item to ShoppingCart.aspx.
                    if (goumai == "true")
                    {
                        strb.Append("<li class='" + strStyleNameli3 + "'><img src='" + SystemicParameter.DummyList + "" + SystemicParameter.WhetherfilePath + "/images/bottomWheelbarrow.gif'><span style='text-decoration:underline;color:#666666'><a href=\"" + SystemicParameter.DummyList + "" + "ShoppingCart.aspx?addItem=" + list[i].Pro_ID + "\">[$购买$]</a></span>\t");
                        strb.Append("<img src='" + SystemicParameter.DummyList + "" + SystemicParameter.WhetherfilePath + "/images/sC.gif'><span style='text-decoration:underline;  color:#666666'><a href=\"" + SystemicParameter.DummyList + "Collection.aspx?ID=" + list[i].Pro_ID + "\">[$收藏$]</a></span>");
                        strb.Append(" <img src='" + SystemicParameter.DummyList + "" + SystemicParameter.WhetherfilePath + "/images/compare.gif'><span style='text-decoration:underline; color:#666666'><a href=\"" + SystemicParameter.DummyList + "" + UrlCompare + "\">[$比较$]</a></span>");

                        strb.Append("</li>");
                    }
                    strb.Append("</ul>");
                }
            }
            if (Node == "ProductList")
            {
                strb.Append("</div>");
            }
            // The footer pager repeats the counts and adds a Goto input that is prefilled with the
            // clamped page index.
            if (Pagination == "true")
            {
                strb.Append("<ul class=\"brand-rg2\">");
                strb.Append("<li class=\"brand-rg2-2\">[$共有记录$]" + Count + "[$条$]  [$当前是第$]" + PageIndex + "[$页$]  [$共有$]" + pageCount + "[$页$]  <a href=\"javascript:Up(" + PageIndex + ")\">[$上一页$]</a>  <a href=\"javascript:Down(" + PageIndex + ")\">[$下一页$]</a>  <a href=\"javascript:Go()\">[$跳至$]</a> <input type=\"text\" id=\"Goto\" name=\"Goto\" style=\"width:20px; height:12px\" value=\"" + PageIndex + "\"></input></li>");
                strb.Append("</ul>");
            }
            return strb.ToString();
        }
        
        /// <summary>
        /// 对商品进行对比
        /// </summary>
        public static string PelneLor_proComapre(int showBrand, int showIntro, int showWeight)
        {
            StringBuilder strComapre = new StringBuilder();
            try
            {
                // A missing "spdp" session value throws here and is caught below, so the method
                // returns an empty string.
                string strIds = System.Web.HttpContext.Current.Session["spdp"].ToString();
                string[] strArray = strIds.Split(',');
                //获取对比商品的数量
                int proCount = strArray.Length;
                //每件商品的宽度
                int tdWidth = 175;
                //按照每行两个商品计算
                if (proCount == 2)
                {
                    tdWidth = 445;
                }
                //每行三个商品
                else if (proCount == 3)
                {
                    tdWidth = 295;
                }
                //每行四个商品
                else if (proCount == 4)
                {
                    tdWidth = 222;
                }
                else
                {
                    tdWidth = 175;
                }
                List<string> idList = new List<string>();
                foreach (string id in strArray)
                {
                    // Every ID goes through int conversion, so a non-numeric entry throws and ends
                    // rendering before the query is built.
                    idList.Add(Convert.ToInt32(id).ToString());
                }
                // Rows come back in whatever order the query returns, which need not match the
                // order in the session.
                string sql = "select Pro_ID,Brand_ID,Pro_Name,Pro_MOdel,Pro_NO,Pro_KeyWord,Pro_Description,Pro_ShopPrice,Pro_MarketPrice,Pro_RatingDiscount,Pro_VirtualCurrencies,Pro_Integral,Pro_SmallImages,Pro_Content,Pro_MetaKeywords,Pro_MetaDescription,Pro_MetaTitle,Pro_Weight,Pro_WeightUnit,Pro_Stock,Pro_AuditCount,Pro_Audit,Pro_State,Pro_Designation,Pro_RelatingProID,Pro_RelatingArtID,Pro_CreateTime,Pro_onClicks,Pro_SaleNum,Pro_AutoUp,Pro_AutoDown,Pro_IsAuto,ProU_ID,Pro_SaleType,Pro_IntegralPrice from PelneLor_Product where Pro_ID in (" + string.Join(",", idList.ToArray()) + ")";
                // ds.Tables[0] below holds the result of this single SELECT.
                DataSet ds = PelneLor.SQLServerDAL.SqlHelper.ExecuteDataSet(PelneLor.SQLServerDAL.Configuration.ConnectionString, CommandType.Text, sql);
                //取到数据表
                DataTable table = ds.Tables[0];
                //表格的开始
                strComapre.Append("<table class=\"compareTable\" cellpadding=\"0\"  border='0' cellspacing=\"1\">\n");
                //第一行
                strComapre.Append("<tr>\n");
                //对比商品
                strComapre.Append("<td colspan=\"" + (proCount + 1) + "\" class=\"compareLeadTD\">\n");
                strComapre.Append("<div>商品对比&nbsp;&nbsp;&nbsp;&nbsp;<a href=\"#\" onclick=\"javascript:history.back(-1)\">点击此处返回</a></div>");
                strComapre.Append("</td>\n");
                strComapre.Append("</tr>\n");
                //基本信息
                strComapre.Append("<tr>\n");
                strComapre.Append("<td colspan=\"" + (proCount + 1) + "\" class=\"compareLeadBasicInfo\">\n"); ;
                strComapre.Append("<div>基本信息</div>");
                strComapre.Append("</td>\n");
                strComapre.Append("</tr>\n");
                //商品图片
                strComapre.Append("<tr>\n");
                strComapre.Append("<td class=\"compareImgLeadTD\">");
                strComapre.Append("<div>[$商品图片$]：</div>");
                strComapre.Append("</td>\n");
                // Each attribute row is a label cell followed by one cell per returned row; every
                // row loop uses the same tdWidth.
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    strComapre.Append("<td width=\"" + tdWidth + "\" class=\"compareImgContentTD\">\n");
                    strComapre.Append("<div><a href=\"" + SystemicParameter.DummyList + "ProductContent.aspx?ID=" + table.Rows[i]["Pro_ID"] + "\" target=\"_blank\">  <img src='" + SystemicParameter.DummyList + "" + table.Rows[i]["Pro_SmallImages"] + "' border='0'  alt=\"" + table.Rows[i]["Pro_Name"] + "\" ></a></div>\n");
                    strComapre.Append("</td>\n");
                }
                strComapre.Append("</tr>\n");
                //商品名称
                strComapre.Append("<tr>\n");
                strComapre.Append("<td class=\"compareNameLeadTD\">");
                strComapre.Append("<div>[$商品名称$]：</div>");
                strComapre.Append("</td>\n");
                for (int j = 0; j < table.Rows.Count; j++)
                {
                    strComapre.Append("<td width=\"" + tdWidth + "\" class=\"compareNameContentTD\">\n");
                    strComapre.Append("<div><a href=\"" + SystemicParameter.DummyList + "" + "ProductContent.aspx?ID=" + table.Rows[j]["Pro_ID"] + "\"  target=\"_blank\">" + table.Rows[j]["Pro_Name"] + "</a></div>\n");
                    strComapre.Append("</td>\n");
                }
                strComapre.Append("</tr>\n");
                //商品价格
                strComapre.Append("<tr>\n");
                strComapre.Append("<td class=\"comparePriceLeadTD\">\n");
                strComapre.Append("<div>[$商品价格$]：</div>\n");
                strComapre.Append("</td>");
                for (int k = 0; k < table.Rows.Count; k++)
                {
                    strComapre.Append("<td width=\"" + tdWidth + "\" class=\"comparePriceContentTD\">");
                    // The market and shop prices are written from the raw column values with no
                    // formatting.
                    strComapre.Append("<div class=\"compareMarketPriceContentTD\">市场价：￥" + table.Rows[k]["Pro_MarketPrice"] + "</div>\n");
                    strComapre.Append("<div class=\"compareShopPriceContentTD\">[$商城价$]：￥" + table.Rows[k]["Pro_ShopPrice"] + "</div>\n");
                    strComapre.Append("</td>");
                }
                strComapre.Append("</tr>\n");
                //其他
                strComapre.Append("<tr>\n");
                strComapre.Append("<td colspan=\"" + (proCount + 1) + "\" class=\"compareLeadOtherInfo\">\n"); ;
                strComapre.Append("<div>其他信息</div>");
                strComapre.Append("</td>\n");
                strComapre.Append("</tr>\n");
                //简介
                strComapre.Append("<tr>\n");
                strComapre.Append("<td class=\"compareIntroLeadTD\">\n");
                strComapre.Append("<div>[$商品简介$]：</div>\n");
                strComapre.Append("</td>");
                for (int c = 0; c < table.Rows.Count; c++)
                {
                    strComapre.Append("<td  width=\"" + tdWidth + "\" class=\"compareIntroContentTD\">");
                    // Pro_Description is inserted into the cell as it stands.
                    strComapre.Append("<div>" + table.Rows[c]["Pro_Description"] + "</div>\n");
                    strComapre.Append("</td>");
                }
                strComapre.Append("</tr>\n");
                strComapre.Append("</table>");
            }
            catch
            {
            }
            // Because the catch is empty, an exception part-way through returns whatever markup
            // was built until then, which may leave the table unclosed.
            return strComapre.ToString();
        }



        /// <summary>
        /// 获取顶级栏目ID
        /// </summary>
        public static string CodStr(string CID)
        {

            // The result always starts with the given ID; descendants are appended after it.
            string codStr = CID;

            PelneLor.BLL.Pro_Categories bllCategories = new PelneLor.BLL.Pro_Categories();
            string whereStr = CID;
            // CID must be numeric, or Convert.ToInt32 throws; an unknown ID returns CID unchanged.
            List<PelneLor.Model.Pro_Categories> models = bllCategories.GetId(Convert.ToInt32(whereStr));
            if (models.Count > 0)
            {
                // Forms this category's own full path. For ID 7 with ParentPath "0,2", this gives
                // "0,2,7".
                whereStr = models[0].ProC_ParentPath + "," + models[0].ProC_ID.ToString();
                // Matches categories whose path equals "0,2,7" (direct children) or begins with
                // "0,2,7," (deeper levels), so the whole subtree is returned.
                models = bllCategories.GetList("(ProC_ParentPath = '" + whereStr + "' or ProC_ParentPath like '" + whereStr + ",%')");
                foreach (PelneLor.Model.Pro_Categories model in models)
                {
                    // Appends each descendant, giving a list such as "7,12,15" that can go
                    // straight into an IN clause.
                    codStr = codStr + "," + model.ProC_ID;
                }
            }
            return codStr;
        }

        /// <summary>
        /// 商品相册
        /// </summary>
        public static string ProPhoto(string widths, string heights, int ShowCount)
        {

            // DummyList and the other parameters must be loaded before the image URLs are built.
            SystemicParameter.SystemicParameters();
            StringBuilder strphoto = new StringBuilder();
            int pageCurrent = 0;
            int pageCount = 0;

            // The product ID comes from the request's query string; a missing or non-numeric value
            // makes Convert.ToInt32 throw or yield 0.
            string BannerID = HttpContext.Current.Request.QueryString["ID"];

            PelneLor.BLL.PelneLor_ProGallery bllProGallery = new PelneLor.BLL.PelneLor_ProGallery();
            // Only the first page of up to 20 gallery rows is read; the two out values are not
            // used after this call.
            DataTable picres = bllProGallery.GetListByColumn("*", "Pro_ID=" + Convert.ToInt32(BannerID) + "", 1, 20, out pageCurrent, out pageCount);

            PelneLor.BLL.Product bll = new PelneLor.BLL.Product();
            List<PelneLor.Model.Product> model = bll.GetId(Convert.ToInt32(BannerID));
            strphoto.Append("<div id=\"Show1\">");
            // j counts gallery images in the current panel, k is the number of the next panel to
            // open, xh numbers every image, and flag records that the product's main picture took
            // a slot in the first panel.
            int j = 0;
            int k = 2;
            int xh = 0;
            bool flag = false;
            // When the product exists, its main picture is image 0 of the first panel.
            if (model.Count > 0)
            { strphoto.Append("<img src=\"" + SystemicParameter.DummyList + "" + model[0].Pro_MarkPic + "\" name=\"" + xh + "||" + SystemicParameter.DummyList + "" + model[0].Pro_MarkPic + "\" width='" + widths + "' height='" + heights + "'/>&nbsp;"); flag = true; xh = xh + 1;

            }
            for (int i = 0; i < picres.Rows.Count; i++)
            {
                // The name attribute carries "index||url", for example "1||" followed by the image
                // path.
                strphoto.Append("<img src=\"" + SystemicParameter.DummyList + "" + picres.Rows[i]["ProG_ImageAddress"] + "\" name=\"" + xh + "||" + SystemicParameter.DummyList + "" + picres.Rows[i]["ProG_ImageAddress"] + "\" width='" + widths + "' height='" + heights + "'/>&nbsp;");
                j = j + 1;
                xh = xh + 1;
                if (flag)
                {
                    // While the main picture is in the first panel, that panel holds only
                    // ShowCount-1 gallery images. With ShowCount 4, the third gallery image gives
                    // j=3 and 3%3==0, which opens panel Show2.
                    int sy = ShowCount - 1;
                    if (j % sy == 0)
                    {
                        strphoto.Append("</div><div id=\"Show" + k + "\" style='display:none'>");
                        k = k + 1;


                        flag = false;
                        // After the split, j is moved up by one so later panels break every
                        // ShowCount images: j runs 5 to 8 and the panel closes at 8.
                        j = j + 1;


                    }
                }
                else
                {
                    // Without a main picture, a new hidden panel opens after every ShowCount
                    // gallery images.
                    if (j % ShowCount == 0)
                    {
                        strphoto.Append("</div><div id=\"Show" + k + "\" style='display:none'>");
                        k = k + 1;


                    }
                }

            }
            // The hidden tCounts field holds k-1, the number of panels opened, and the last div is
            // closed after it.
            strphoto.Append("<input name=\"tCounts\" id=\"tCounts\" type=\"hidden\" value=\"" + (k - 1) + "\" /></div>");
            return strphoto.ToString();
        }

    }
}
