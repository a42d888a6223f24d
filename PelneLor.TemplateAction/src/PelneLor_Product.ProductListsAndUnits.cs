/*
 * Builds HTML fragments for product listings, reading product rows from SQL Server either through
 * SqlHelper with a query assembled as text or through BLL.Product.GetListByColumn. GetListByColumn
 * takes columns, a sort field, a WHERE fragment, a page index and a page size, and reports the
 * total row and page counts through out parameters. The two layout methods first read their
 * settings from the Info element of ~/XML/Product.xml whose genre attribute equals Node. They then
 * build the filter from that config, a category list and an area condition. Each product link
 * takes its form from SystemicParameter.SiteModel, read after SystemicParameters() is called. The
 * Unit lookups return a measurement unit's name by its id.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Text;
using PelneLor.BLL;

using PelneLor.Model;
using PelneLor.DBUtility;
using System.Data.SqlClient;

namespace PelneLor.TemplateAction
{
    public partial class PelneLor_Product
    {
        #region 带图片的产品最新上架
        /// <summary>
        /// 获取首页商品推荐
        /// </summary>
        /// <param name="showNum"></param>
        /// <param name="titleNum"></param>
        /// <param name="titleLogo"></param>
        /// <returns></returns>
        public static string  PelneLor_topCommandPro(int showNum, int titleNum, string titleLogo,string order)
        {
            // The WHERE clause keeps a product when it is auto-listed and now falls between
            // Pro_AutoUp and Pro_AutoDown, or when it is not auto-listed and Pro_Audit is 1; SQL
            // Substring is 1-based, so characters 3 and 11 of Pro_State must also be '1'. The text
            // ends with "order by" so that the switch below can append the sort column.
            string sqlstr = "select top " + showNum + " Pro_ID,Pro_Name,Pro_ShopPrice,Pro_ShopPrice from PelneLor_Product where ((Pro_IsAuto=1 and getdate() between Pro_AutoUp and Pro_AutoDown) or (Pro_IsAuto=0 and Pro_Audit=1)) and Substring(Pro_State,3,1)='1' and Substring(Pro_State,11,1)='1' order by";
            // Each case appends its column with a leading space to finish the ORDER BY; "hit",
            // "saleNum" and "upTime" sort descending, while "price" and "name" sort ascending.
            switch (order)
            {
                case "hit":
                    sqlstr += " Pro_onClicks desc";
                    break;
                case "saleNum":
                    sqlstr += " Pro_SaleNum desc";
                    break;
                case "upTime":
                    sqlstr += " Pro_AutoUp desc";
                    break;
                case "price":
                    sqlstr += " Pro_Shopprice";
                    break;
                case "name":
                    sqlstr += " Pro_Name";
                    break;
                // Any unrecognised order value, null included, falls back to click count
                // descending, the same sort as "hit".
                default:
                    //推荐产品显示
                    sqlstr += " Pro_onClicks desc";
                    break;
            }
            // The empty SqlParameter array is passed because showNum and the sort column are
            // already part of the SQL text.
            DataSet DataList = SqlHelper.ExecuteDataSet(PelneLor.SQLServerDAL.Configuration.ConnectionString, CommandType.Text, sqlstr, new SqlParameter[0]);
            // With no matching rows, the method returns a single placeholder list instead of an
            // empty string.
            if (DataList.Tables[0].Rows.Count > 0)
            {
                DataTable dt = DataList.Tables[0];
                StringBuilder sbuilder = new StringBuilder();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The ul classes alternate by row index, so with showNum 5 the rows 0, 2 and 4
                    // get pro-top1 and rows 1 and 3 get pro-top2.
                    if (i % 2 == 0)
                    {
                        sbuilder.Append("<ul class=\"pro-top1\">\n");
                    }
                    else
                        sbuilder.Append("<ul class=\"pro-top2\">\n");
                    string rl = "";
                    // SystemicParameters() is called on every row before SiteModel is read;
                    // SiteModel "1" gives the dynamic ProductContent.aspx?ID= link, and any other
                    // value gives a ProductContent_{id}.html file name.
                    PelneLor.Common.SystemicParameter.SystemicParameters();
                    if (PelneLor.Common.SystemicParameter.SiteModel == "1")
                    {
                        rl = "ProductContent.aspx?ID=" + dt.Rows[i]["Pro_ID"];

                    }
                    else
                    {
                        rl = "ProductContent_" + dt.Rows[i]["Pro_ID"] + ".html";
                    }
                    // The full product name goes into the title attribute, while the visible text
                    // is the name passed through SetLen with titleNum. titleLogo is inserted
                    // verbatim before the anchor.
                    sbuilder.Append("<li>" + titleLogo + "<a class=\"topCommandPro_a\" href=\"" + rl + "\" title=\"" + dt.Rows[i]["Pro_Name"] + "\">" + Common.WebPublic.SetLen(Convert.ToString(dt.Rows[i]["Pro_Name"]), titleNum) + "</a><span class=\"topCommandPro\">￥" + dt.Rows[i]["Pro_ShopPrice"] + "</span></li>\n");
                    // Every product is closed in its own ul, so the output is one ul per row and
                    // not one list holding all the rows.
                    sbuilder.Append("</ul>\n");
                }
                return sbuilder.ToString();
            }
            else
            {
                return "<ul class=\"pro-top1\"><li>暂无推荐商品</li></ul>";
            }
        }
        #endregion

        #region 静态产品列表显示
        /// <summary>
        /// 产品页面特定元素输出
        /// </summary>
        public static string ProductShowLeftPicAndrightCh(string Node, string ClassID)
        {
            PelneLor.Common.SystemicParameter.SystemicParameters();
            int TotalCount = 0;
            int TotalPage = 0;

            #region 特殊元素赋值
            string ImgHeight = "";//图片高度
            string ImgWidth = "";//图片宽度
            string Url = "";//链接地址
            string Condition = "";//查询条件
            string ShowMode = "";//显示方式【图文/仅文字】
            string ShowRows = "";//显示行数
            string ShowColumns = "";//显示列数
            string LeftStyleNameUL = "";
            string LeftStyleNameLi = "";
            string RightStyleNameUL = "";
            string RightStyleNameLi = "";
            string ArrangeMode = "";//排列方式【一行多个/一列多行】
            int ProNameLen = 0;//产品名称字符数
            int ContentLen = 0;//产品简介字符数
            int ImagesShowRows = 0;//产品图片行数
            int CharacterShowColumns = 0;//产品文字列数
            #endregion

            // The config file is opened and parsed again on every call; the path is resolved
            // against the current request, so this needs an HttpContext.
            XPathDocument xpdox = new XPathDocument(HttpContext.Current.Server.MapPath("~/XML/Product.xml"));
            XPathNavigator xpnvg = xpdox.CreateNavigator();
            // Node is placed inside the XPath string literal, so it selects every Info element
            // whose genre matches exactly; if none matches, all settings keep their empty or zero
            // defaults.
            XPathNodeIterator xpnt = xpnvg.Select("/Product/Info[@genre='" + Node + "']");

            while (xpnt.MoveNext())
            {
                // SelectDescendants with matchSelf false walks every element nested under the Info
                // node at any depth. If a name appears twice, or several Info nodes match, the
                // last value read wins.
                XPathNodeIterator childnt = xpnt.Current.SelectDescendants(XPathNodeType.Element, false);

                while (childnt.MoveNext())
                {
                    // Element names not listed here are ignored; the integer settings go through
                    // Convert.ToInt32, so a non-numeric value throws a FormatException.
                    switch (childnt.Current.Name)
                    {
                        case "ImgHeight":
                            ImgHeight = childnt.Current.Value;
                            break;
                        case "ImgWidth":
                            ImgWidth = childnt.Current.Value;
                            break;
                        case "ProNameLen":
                            ProNameLen = Convert.ToInt32(childnt.Current.Value);
                            break;
                        case "ContentLen":
                            ContentLen = Convert.ToInt32(childnt.Current.Value);
                            break;
                        case "ImagesShowRows":
                            ImagesShowRows = Convert.ToInt32(childnt.Current.Value);
                            break;
                        case "CharacterShowColumns":
                            CharacterShowColumns = Convert.ToInt32(childnt.Current.Value);
                            break;
                        case "ShowMode":
                            ShowMode = childnt.Current.Value;
                            break;
                        case "ShowRows":
                            ShowRows = childnt.Current.Value;
                            break;
                        case "ShowColumns":
                            ShowColumns = childnt.Current.Value;
                            break;
                        case "Condition":
                            Condition = childnt.Current.Value;
                            break;
                        case "Url":
                            Url = childnt.Current.Value;
                            break;
                        case "LeftStyleNameUL":
                            LeftStyleNameUL = childnt.Current.Value;
                            break;
                        case "LeftStyleNameLi":
                            LeftStyleNameLi = childnt.Current.Value;
                            break;
                        case "RightStyleNameUL":
                            RightStyleNameUL = childnt.Current.Value;
                            break;
                        case "RightStyleNameLi":
                            RightStyleNameLi = childnt.Current.Value;
                            break;
                        case "ArrangeMode":
                            ArrangeMode = childnt.Current.Value;
                            break;
                    }
                }
            }

            //声明行数
            int total = Convert.ToInt32(ShowRows) * Convert.ToInt32(ShowColumns);
            //用途：第几行产品为图文  声明
            int PushNmu = (Convert.ToInt32(ImagesShowRows) + Convert.ToInt32(CharacterShowColumns)) * total;
            // The layout is made of `total` blocks, and each block uses ImagesShowRows picture
            // items followed by one ul of CharacterShowColumns text items. PushNmu is therefore
            // the exact number of products that can be placed. For example, ShowRows 2 and
            // ShowColumns 1 give total 2, and 1 picture plus 4 text items gives PushNmu 10.
            StringBuilder strBuilder = new StringBuilder();

            PelneLor.BLL.Product bll = new PelneLor.BLL.Product();
            // All columns are selected and the list is sorted by Pro_ID, since this layout takes
            // no sort argument.
            string cols = " *";
            string sel1 = " 1=1 ";
            string field = "Pro_ID";
            // "1=1" lets each optional condition be appended with a leading "and" without checking
            // whether it is the first condition.
            if (Condition != string.Empty && Condition != "")
            {
                sel1 += " and " + Condition;
            }
            if (ClassID != string.Empty)
            {
                // CodStr turns ClassID into the comma-separated content of the IN list; an empty
                // ClassID skips the category filter.
                string cod = CodStr(ClassID);
                sel1 += " and Pro_CID in (" + cod + ")";
            }
            //用于区域类型判断，如果有人提交地区代码，就只显示相应的信息，如果没有就忽略
            if (!string.IsNullOrEmpty(PelneLor_Common.ProvinceStr("Pro_Area")))
            {
                // ProvinceStr is evaluated twice, once to test it and once to append it, so it
                // should return the same fragment both times.
                sel1 += " and " + PelneLor_Common.ProvinceStr("Pro_Area");
            }
            // Only the first page is requested, with PushNmu as its size, so this layout never
            // pages.
            int PageIndex = 1;
            List<PelneLor.Model.Product> listprod = bll.GetListByColumn(cols, field, sel1, PageIndex, PushNmu, out TotalCount, out TotalPage);
            if (PageIndex >= TotalPage) { PageIndex = TotalPage; }
            if (PageIndex <= 0) { PageIndex = 1; }


            int j = 0;
            // j is the running index into listprod across all blocks. In the example above, block
            // 0 uses product 0 as its picture and products 1 to 4 as text, and block 1 uses
            // product 5 and products 6 to 9.
            for (int k = 0; k < total; k++)
            {
                for (int i = 0; i < Convert.ToInt32(ImagesShowRows); i++)
                {
                    // When there are fewer products than PushNmu, j still advances past the end,
                    // so the missing slots are simply left out of the output.
                    if (j < listprod.Count)
                    {
                        PelneLor.Common.SystemicParameter.SystemicParameters();
                        if (PelneLor.Common.SystemicParameter.SiteModel == "1")
                        {
                            Url = "ProductContent.aspx?ID=" + listprod[j].Pro_ID;

                        }
                        else
                        {
                            Url = "ProductContent_" + listprod[j].Pro_ID + ".html";
                        }
                        // In "Rows" mode only the picture is emitted. For the
                        // ProudctLeftPicAndReightCh node the link sits directly inside the ul, and
                        // for other nodes it is wrapped in an li with LeftStyleNameLi.
                        if (ShowMode == "Rows")
                        {
                            if (Node == "ProudctLeftPicAndReightCh")
                            {
                                strBuilder.Append("<ul class=\"" + LeftStyleNameUL + "\"> <a href=\"" + Url + "\""
                                                  + "><img border='0' src=\"" + Common.SystemicParameter.DummyList + listprod[j].Pro_SmallImages + "\""
                                                  + " width=\"" + ImgWidth + "\""
                                                  + " height=\"" + ImgHeight + "\"  onload=\"javascript:DrawImage(this," + ImgWidth + "," + ImgHeight + ");\"/></a></ul>");
                            }
                            else
                            {
                                strBuilder.Append("<ul class=\"" + LeftStyleNameUL + "\">");
                                strBuilder.Append("<li class=\"" + LeftStyleNameLi + "\" ><a href=\"" + Url + "\""
                                                  + "><img border='0' src=\"" + Common.SystemicParameter.DummyList + listprod[j].Pro_SmallImages + "\""
                                                  + " width=\"" + ImgWidth + "\""
                                                  + " height=\"" + ImgHeight + "\"  onload=\"javascript:DrawImage(this," + ImgWidth + "," + ImgHeight + ");\"/></a></li>");
                                strBuilder.Append("</ul>");

                            }

                        }
                        else
                        {
                            // In any ShowMode other than "Rows", the picture li is followed by a
                            // second li holding the name passed through SetLen with ProNameLen and
                            // the shop price.
                            strBuilder.Append("<ul class=\"" + LeftStyleNameUL + "\">");
                            strBuilder.Append("<li class=\"" + LeftStyleNameLi + "\" ><a href=\"" + Url + "\""
                                              + "><img border='0' src=\"" + Common.SystemicParameter.DummyList + listprod[j].Pro_SmallImages + "\""
                                              + " width=\"" + ImgWidth + "\""
                                              + " height=\"" + ImgHeight + "\"  onload=\"javascript:DrawImage(this," + ImgWidth + "," + ImgHeight + ");\"/></a></li>");
                            // The [$...$] tokens are written into the HTML exactly as they appear.
                            strBuilder.Append("<li><a href=\"" + Url + "\">" + Common.WebPublic.SetLen(listprod[j].Pro_Name, ProNameLen) + "</a><br> [$商城价$]:<span style=\"color:#FF6600\">" + listprod[j].Pro_ShopPrice + "</span></li>");
                            strBuilder.Append("</ul>");
                        }
                    }
                    // j is incremented whether or not a product was written, so each block always
                    // consumes exactly ImagesShowRows positions.
                    j++;
                }

                // The right-hand ul is opened and closed for every block, even when no products
                // remain to fill it.
                strBuilder.Append("<ul class=\"" + RightStyleNameUL + "\">");
                for (int i = 0; i < Convert.ToInt32(CharacterShowColumns); i++)
                {
                    if (j < listprod.Count)
                    {
                        PelneLor.Common.SystemicParameter.SystemicParameters();
                        if (PelneLor.Common.SystemicParameter.SiteModel == "1")
                        {
                            Url = "ProductContent.aspx?ID=" + listprod[j].Pro_ID;

                        }
                        else
                        {
                            Url = "ProductContent_" + listprod[j].Pro_ID + ".html";
                        }



                        // The ProudctLeftPicAndReightCh node writes unstyled li items with the
                        // [$商城价$] label, while other nodes use RightStyleNameLi and a ￥ prefix.
                        if (Node == "ProudctLeftPicAndReightCh")
                        {
                            strBuilder.Append("<li><a href=\"" + Url + "\">" + Common.WebPublic.SetLen(listprod[j].Pro_Name, ProNameLen) + "</a>[$商城价$]:<span style=\"color:#FF6600\">" + listprod[j].Pro_ShopPrice + "</span></li>");
                        }
                        else
                        {
                            strBuilder.Append("<li class=\"" + RightStyleNameLi + "\"><a href=\"" + Url + "\">" + Common.WebPublic.SetLen(listprod[j].Pro_Name, ProNameLen) + "</a><span style=\"color:#FF6600\">￥" + listprod[j].Pro_ShopPrice + "</span></li>");
                        }
                    }
                    j++;
                }
                strBuilder.Append("</ul>");
            }
            return strBuilder.ToString();
        }
        #endregion

        #region 品牌详细页面（产品）
        /// <summary>
        /// 产品列表
        /// </summary>
        public static string ProductList(string Node, string OrderFiled, int PageIndex, string ClassID)
        {
            // This method renders one page of the product grid, with counts and pager links above
            // and below the rows; PageIndex is 1-based and is passed straight to GetListByColumn.
            int TotalCount = 0;
            int TotalPage = 0;

            #region 特殊元素赋值
            string ImgHeight = "";//图片高度
            string ImgWidth = "";//图片宽度
            string Pagination = "";//显示翻页
            string Url = "";//链接地址
            string Condition = "";//查询条件
            string StyleNameUL = "";
            string StyleNameUL1 = "";
            string StyleNameUL2 = "";
            string StyleNameUL3 = "";
            string StyleNameUL4 = "";
            string StyleNameUL5 = "";
            string StyleNameLi = "";
            int ShowRows = 0;//显示行数
            int ShowColumns = 0;//显示列数
            int ProNameLen = 0;//产品名称字符数
            int ContentLen = 0;//产品简介字符数
            #endregion

            // The config is read from the same file and in the same way as in
            // ProductShowLeftPicAndrightCh, but with its own set of element names; ShowRows and
            // ShowColumns are parsed as integers here.
            XPathDocument xpdox = new XPathDocument(HttpContext.Current.Server.MapPath("~/XML/Product.xml"));
            XPathNavigator xpnvg = xpdox.CreateNavigator();
            XPathNodeIterator xpnt = xpnvg.Select("/Product/Info[@genre='" + Node + "']");

            while (xpnt.MoveNext())
            {
                XPathNodeIterator childnt = xpnt.Current.SelectDescendants(XPathNodeType.Element, false);

                while (childnt.MoveNext())
                {
                    switch (childnt.Current.Name)
                    {
                        case "ImgHeight":
                            ImgHeight = childnt.Current.Value;
                            break;
                        case "ImgWidth":
                            ImgWidth = childnt.Current.Value;
                            break;
                        case "ProNameLen":
                            ProNameLen = Convert.ToInt32(childnt.Current.Value);
                            break;
                        case "ContentLen":
                            ContentLen = Convert.ToInt32(childnt.Current.Value);
                            break;
                        case "ShowRows":
                            ShowRows = Convert.ToInt32(childnt.Current.Value);
                            break;
                        case "ShowColumns":
                            ShowColumns = Convert.ToInt32(childnt.Current.Value);
                            break;
                        case "Pagination":
                            Pagination = childnt.Current.Value;
                            break;
                        case "Condition":
                            Condition = childnt.Current.Value;
                            break;
                        case "Url":
                            Url = childnt.Current.Value;
                            break;
                        case "StyleNameUL":
                            StyleNameUL = childnt.Current.Value;
                            break;
                        case "StyleNameUL1":
                            StyleNameUL1 = childnt.Current.Value;
                            break;
                        case "StyleNameUL2":
                            StyleNameUL2 = childnt.Current.Value;
                            break;
                        case "StyleNameUL3":
                            StyleNameUL3 = childnt.Current.Value;
                            break;
                        case "StyleNameUL4":
                            StyleNameUL4 = childnt.Current.Value;
                            break;
                        case "StyleNameUL5":
                            StyleNameUL5 = childnt.Current.Value;
                            break;
                        case "StyleNameLi":
                            StyleNameLi = childnt.Current.Value;
                            break;

                    }
                }
            }


            #region   总行数 声明
            // The page size is rows times columns, so ShowRows 4 and ShowColumns 3 fetch 12
            // products per page; missing values leave it at 0.
            int total = Convert.ToInt32(ShowRows) * Convert.ToInt32(ShowColumns);

            #endregion

            StringBuilder strBuilder = new StringBuilder();
            PelneLor.BLL.Product bll = new PelneLor.BLL.Product();

            string cols = " *";
            // Besides the optional filters, every listed product must have Pro_Audit 1 and a
            // Pro_Designation whose first character is 1.
            string sel1 = " 1=1  and Substring(Pro_Designation,1,1)=1 and Pro_Audit=1 ";
            string URl = "";
            if (Condition != string.Empty && Condition != "")
            {
                sel1 += " and " + Condition;
            }
            // Unlike ProductShowLeftPicAndrightCh, a ClassID of "0" also means no category filter.
            if (ClassID != string.Empty && ClassID != "0")
            {
                sel1 += " and Pro_CID in (" + PelneLor_Common.CodStr(ClassID) + ")";
            }
            //用于区域类型判断，如果有人提交地区代码，就只显示相应的信息，如果没有就忽略
            if (!string.IsNullOrEmpty(PelneLor_Common.ProvinceStr("Pro_Area")))
            {
                sel1 += " and " + PelneLor_Common.ProvinceStr("Pro_Area");
            }

            // OrderFiled is passed as GetListByColumn's sort argument without any checking.
            string sortMode = OrderFiled;

            //总数
            List<PelneLor.Model.Product> listOrder = bll.GetListByColumn(cols, sortMode, sel1, PageIndex, total, out TotalCount, out TotalPage); ;
            // The clamp runs after the fetch, so it changes only the page number shown in the
            // labels. For example, a request for page 5 with 3 total pages still fetches page 5
            // but shows "page 3". With TotalPage 0 the first clamp gives 0 and the second makes it
            // 1.
            if (PageIndex >= TotalPage) { PageIndex = TotalPage; }
            if (PageIndex <= 0) { PageIndex = 1; }

            strBuilder.Append("<ul class=\"brand-rg2\"> <input type='hidden' name='tyy' value=" + URl + "> ");
            #region  根据条件访问数据
            strBuilder.Append("<li class=\"brand-rg2-1\">[$以下$] <span style=\"color:#FF6600\">" + TotalCount + "</span> [$条结果$]，[$显示方式$] [$图文版$]</li>");
            // The Up and Down scripts both receive the current page number and must work out the
            // adjacent page themselves.
            strBuilder.Append("<li class=\"brand-rg2-2\">[$共有记录$]" + TotalCount + "[$条$]  [$当前是第$]" + PageIndex + "[$页$]  [$共有$]" + TotalPage + "[$页$]  <a href=\"javascript:Up(" + (PageIndex) + ")\">[$上一页$]</a>  <a href=\"javascript:Down(" + (PageIndex) + ")\">[$下一页$]</a></li>");
            strBuilder.Append("</ul>");
            #endregion

            #region ==========产品

            strBuilder.Append("<div class='title'>");
            strBuilder.Append("<ul>");
            strBuilder.Append("<li class='one'>[$商品图片$]</li>");
            strBuilder.Append("<li class='two'>[$商品名称$]</li>");
            strBuilder.Append("<li class='three'>[$商品简介$]</li>");
            strBuilder.Append("<li class='four'>[$商品价格$]</li>");
            strBuilder.Append("</ul></div>");
            string hyzkPrice;
            // When the page has no products, only the header row is written between the two pager
            // blocks.
            if (listOrder.Count != 0)
            {
                foreach (PelneLor.Model.Product dr in listOrder)
                {

                    // The shop price is the default; for a visitor with Session["MemberID"],
                    // PelneLor_hyzk returns the price string for that member and product, and it
                    // replaces the default.
                    hyzkPrice = dr.Pro_ShopPrice.ToString();
                    if (System.Web.HttpContext.Current.Session["MemberID"] != null)
                    {
                        hyzkPrice = PelneLor_hyzk(Convert.ToInt32(System.Web.HttpContext.Current.Session["MemberID"]), Convert.ToInt32(dr.Pro_ID));
                    }

                    PelneLor.Common.SystemicParameter.SystemicParameters();
                    if (PelneLor.Common.SystemicParameter.SiteModel == "1")
                    {
                        Url = "ProductContent.aspx?ID=" + dr.Pro_ID;

                    }
                    else
                    {
                        Url = "ProductContent_" + dr.Pro_ID + ".html";
                    }

                    // StyleNameUL is used as an element id, so the same id is repeated once for
                    // each product on the page.
                    strBuilder.Append(" <div id='" + StyleNameUL + "'>");
                    // The picture link prefixes DummyList to the product Url; the name link below
                    // uses the bare Url.
                    strBuilder.Append("<ul class='" + StyleNameUL1 + "'><a href=\"" + Common.SystemicParameter.DummyList + Url + "\""
                                     + "><img border='0' src=\"" + Common.SystemicParameter.DummyList + dr.Pro_SmallImages + "\""
                                     + "  width=\"" + ImgWidth + "\""
                                     + " height=\"" + ImgHeight + "\" style=\"cursor:hand;\"  onload=\"javascript:DrawImage(this," + ImgWidth + "," + ImgHeight + ");\"></a></ul>");


                    strBuilder.Append("<ul class='" + StyleNameUL2 + "'><a href=\"" + Url + "\">" + Common.WebPublic.SetLen(dr.Pro_Name.ToString(), ProNameLen) + "</a> </ul>");
                    // A non-empty description is shortened with SetLen to 200; a null or empty one
                    // is written as-is, which results in an empty anchor.
                    if (dr.Pro_Description != null && dr.Pro_Description != "")
                    {
                        strBuilder.Append("<ul class='" + StyleNameUL3 + "'><a href=\"" + Common.SystemicParameter.DummyList + Url + "\">" + Common.WebPublic.SetLen(dr.Pro_Description, 200) + "</a></ul>");
                    }
                    else
                    {
                        strBuilder.Append("<ul class='" + StyleNameUL3 + "'><a href=\"" + Common.SystemicParameter.DummyList + Url + "\">" + dr.Pro_Description + "</a></ul>");
                    }
                    strBuilder.Append("<ul class='" + StyleNameUL4 + "'><p class='four_1'><span style='color:#FF0000; font-size:16px; font-weight:bold;'>￥" + hyzkPrice + "</span></p></ul>");
                    strBuilder.Append("<ul class='" + StyleNameUL5 + "'>");
                    // The buy, favourite and compare links each pass the product id in the query
                    // string, and their icons are loaded from DummyList plus WhetherfilePath.
                    strBuilder.Append(" <li class='banner13_1'><img src='" + Common.SystemicParameter.DummyList + Common.SystemicParameter.WhetherfilePath + "/images/bottomWheelbarrow.gif'><span style=' text-decoration:underline; font-weight:bold;color:#666666'><a href=\"" + Common.SystemicParameter.DummyList + "ShoppingCart.aspx?addItem=" + dr.Pro_ID + "\">[$购买$]</a></span></li>");
                    strBuilder.Append("\t<li class='banner13_1'><img src='" + Common.SystemicParameter.DummyList + Common.SystemicParameter.WhetherfilePath + "/images/sC.gif'><span style='text-decoration:underline; font-weight:bold; color:#666666'><a href=\"" + Common.SystemicParameter.DummyList + "Collection.aspx?ID=" + dr.Pro_ID + "\">[$收藏$]</a></span></li>");
                    strBuilder.Append("<li class='banner13_1'><img src='" + Common.SystemicParameter.DummyList + Common.SystemicParameter.WhetherfilePath + "/images/compare.gif'><span style='text-decoration:underline; font-weight:bold; color:#666666'><a href=\"" + Common.SystemicParameter.DummyList + "compare.aspx?ID=" + dr.Pro_ID + "\">[$比较$]</a></span></li>");
                    strBuilder.Append("</ul>");
                    strBuilder.Append(" </div>");
                }
            }
            #endregion
            #region 总结
            strBuilder.Append("<ul class=\"brand-rg2\">");
            // The Go() script reads the page number from the Goto input, which starts out holding
            // the page number after clamping.
            strBuilder.Append("<li class=\"brand-rg2-2\">[$共有记录$]" + TotalCount + "[$条$]  [$当前是第$] " + PageIndex + "[$页$]   [$共有$]" + TotalPage + "[$页$]  <a href=\"javascript:Up(" + (PageIndex) + ")\">[$上一页$]</a>  <a href=\"javascript:Down(" + (PageIndex) + ")\">[$下一页$]</a> <a href=\"javascript:Go()\">[$跳至$]</a> <input type=\"text\" id=\"Goto\" name=\"Goto\" style=\"width:20px; height:12px\" value=\"" + PageIndex + "\"></input></li>");
            strBuilder.Append("</ul>");
            #endregion
            return strBuilder.ToString();

        }
        #endregion

        #region 通过计量单位的id取名称
        /// <summary>
        /// 通过计量单位的id取名称
        /// </summary>
        /// <param name="id">计量单位的id</param>
        /// <returns></returns>
        public static string Unit(int id)
        {
            // The result is the name of the first unit that GetId returns for this id, or an empty
            // string when the list is empty.
            string unit = "";
            PelneLor.BLL.Pro_Unit bll = new PelneLor.BLL.Pro_Unit();
            List<PelneLor.Model.Pro_Unit> list = bll.GetId(id);
            if (list.Count > 0)
            {
                unit = list[0].ProU_Name;
            }
            return unit;
        }
        /// <summary>
        /// This is the private version of Unit, with the same lookup and the same empty-string
        /// result when no unit is found.
        /// </summary>
        private static string Units(int id)
        {
            string unit = "";
            PelneLor.BLL.Pro_Unit bll = new PelneLor.BLL.Pro_Unit();
            List<PelneLor.Model.Pro_Unit> list = bll.GetId(id);
            if (list.Count > 0)
            {
                unit = list[0].ProU_Name;
            }
            return unit;
        }
        #endregion
    }
}
