/*
 * Builds the HTML for a product search results page from the current request's query values. It
 * reads the filter, sort, paging and display options, turns them into a SQL SELECT and a matching
 * COUNT query, runs both, and renders a form with sort and display links, a summary line, one
 * block per product and a pager. While the filters are read, the url string collects them as query
 * parameters, so every link it generates keeps the same search. It needs HttpContext.Current to be
 * present. It also calls PelneLor_ChangeOrderStyle to get each link's CSS class and
 * PelneLor_SearchResultPager to get the pager markup.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelneLor.IDAL;

namespace PelneLor.SQLServerDAL
{
    public partial class Product : DbBase, IProduct
    {
        /// <summary>
        /// 搜索结果输出
        /// </summary>
        /// <returns></returns>
        public string PelneLor_SearchProResulter(int letterShowNum, int picLetterShowNum, int picListShowNum, int userPriceListShow, int introShow, int introShowNum, int titleNum, int classShow, int brandShow, int stateShow, string area)
        {
            // Each filter that is present adds a "&name=value" pair here, so the string can be
            // appended after other parameters in a link. For example, classID=12 and brandID=3
            // give "&classID=12&brandID=3".
            string url = "";
            // "0" means no category filter, and the check before the category clause compares
            // against this exact string.
            string classID = "0";
            #region 构造查询条件
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["classID"]))
            {
                classID = HttpContext.Current.Request["classID"];
                url += "&classID=" + HttpContext.Current.Server.UrlEncode(classID);
            }
            int brandID = 0;
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["brandID"]))
            {
                // Convert.ToInt32 throws a FormatException on non-numeric text. The value is
                // written back into url from the parsed int rather than from the raw request text.
                brandID = System.Convert.ToInt32(HttpContext.Current.Request["brandID"]);
                url += "&brandID=" + System.Convert.ToString(brandID);
            }
            string key = "";
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["txtProKeyword"]))
            {
                key = HttpContext.Current.Request["txtProKeyword"];
                url += "&txtProKeyword=" + HttpContext.Current.Server.UrlEncode(key);
            }
            // The flag filters default to "0", and any non-empty value other than "0" turns the
            // matching SQL condition on below.
            string chbSearchIntro = "0";
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["chbSearchIntro"]))
            {
                chbSearchIntro = HttpContext.Current.Request["chbSearchIntro"];
                url += "&chbSearchIntro=" + HttpContext.Current.Server.UrlEncode(chbSearchIntro);
            }
            string chbHot = "0";
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["chbHotSeal"]))
            {
                chbHot = HttpContext.Current.Request["chbHotSeal"];
                url += "&chbHotSeal=" + HttpContext.Current.Server.UrlEncode(chbHot);
            }
            string chbSpecial = "0";
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["chbSpeacial"]))
            {
                chbSpecial = HttpContext.Current.Request["chbSpeacial"];
                url += "&chbSpeacial=" + HttpContext.Current.Server.UrlEncode(chbSpecial);
            }
            string chbCommend = "0";
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["chbCommend"]))
            {
                chbCommend = HttpContext.Current.Request["chbCommend"];
                url += "&chbCommend=" + HttpContext.Current.Server.UrlEncode(chbCommend);
            }

            string chbActive = "0";
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["chbActive"]))
            {
                chbActive = HttpContext.Current.Request["chbActive"];
                url += "&chbActive=" + HttpContext.Current.Server.UrlEncode(chbActive);
            }

            string chbNew = "0";
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["chbNewPro"]))
            {
                chbNew = HttpContext.Current.Request["chbNewPro"];
                url += "&chbNewPro=" + HttpContext.Current.Server.UrlEncode(chbNew);
            }


            double minPrice = 0;
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["txtMinPrice"]))
            {
                minPrice = System.Convert.ToDouble(HttpContext.Current.Request["txtMinPrice"]);
                url += "&txtMinPrice=" + System.Convert.ToString(minPrice);
            }
            double maxPrice = 0;
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["txtMaxPrice"]))
            {
                maxPrice = System.Convert.ToDouble(HttpContext.Current.Request["txtMaxPrice"]);
                url += "&txtMaxPrice=" + System.Convert.ToString(maxPrice);
            }
            // The exact text of this column list is searched for later and replaced to derive the
            // count query, so any change here affects both queries.
            string fields = " Pro_ID,Pro_PValues,Pro_CID,Brand_ID,Pro_Name,Pro_MOdel,Pro_NO,Pro_KeyWord,Pro_Description,Pro_ShopPrice,Pro_MarketPrice,Pro_RatingDiscount,Pro_VirtualCurrencies,Pro_Integral,Pro_SmallImages,Pro_Content,Pro_MetaKeywords,Pro_MetaDescription,Pro_MetaTitle,Pro_Weight,Pro_WeightUnit,Pro_Stock,Pro_AuditCount,Pro_Audit,Pro_State,Pro_Designation,Pro_RelatingProID,Pro_RelatingArtID,Pro_CreateTime,Pro_onClicks,Pro_SaleNum,Pro_AutoUp,Pro_AutoDown,Pro_IsAuto,ProU_ID,Pro_SaleType,Pro_IntegralPrice";
            // A product is listed when it is in auto mode and the current server time lies between
            // Pro_AutoUp and Pro_AutoDown, or when it is in manual mode with Pro_Audit=1.
            string strWhere = "select " + fields + " from PelneLor_Product where ((Pro_IsAuto=1 and getdate() between Pro_AutoUp and Pro_AutoDown) or (Pro_IsAuto=0 and Pro_Audit=1)) ";
            if (classID != "0")
            {
                // Matches products directly in the class, or in any category whose comma-wrapped
                // ProC_ParentPath contains ",classID,". For example, the path "1,5,12" becomes
                // ",1,5,12,", which matches classID 5 but not classID 2, because ",2," does not
                // occur in it.
                strWhere += " and (Pro_CID='" + classID.Replace("'", "''") + "' or Pro_CID in (select Pro_CID from PelneLor_ProCategories where  ','+ProC_ParentPath+',' like '%," + classID.Replace("'", "''") + ",%'))";
            }
            if (brandID != 0)
            {
                strWhere += " and Brand_ID=" + brandID;
            }
            if (key != "")
            {
                // The keyword is matched as a substring of either Pro_KeyWord or Pro_Name, with
                // single quotes doubled inside the literal.
                strWhere += " and (Pro_KeyWord like '%" + key.Replace("'", "''") + "%' or Pro_Name like '%" + key.Replace("'", "''") + "%')";
            }
            if (chbSearchIntro != "0")
            {
                strWhere += " or Pro_Description like '%" + key.Replace("'", "''") + "%'";
            }
            if (chbHot != "0")
            {
                // Each flag tests one character of Pro_State: positions 1, 3, 5, 7 and 9, since
                // SQL Substring counts from 1. A product whose first Pro_State character is '1'
                // passes the chbHot filter.
                strWhere += " and Substring(Pro_State,1,1)='1'";
            }
            if (chbSpecial != "0")
            {
                strWhere += " and Substring(Pro_State,3,1)='1'";
            }
            if (chbCommend != "0")
            {
                strWhere += " and Substring(Pro_State,5,1)='1'";
            }
            if (chbActive != "0")
            {
                strWhere += " and Substring(Pro_State,7,1)='1'";
            }
            if (chbNew != "0")
            {
                strWhere += " and Substring(Pro_State,9,1)='1'";
            }
            if (minPrice != 0)
            {
                // Both bounds are strict, so with minPrice 10 a product priced exactly 10 is
                // excluded, and the same holds for maxPrice.
                strWhere += " and Pro_ShopPrice>" + minPrice;
            }
            if (maxPrice != 0)
            {
                strWhere += " and Pro_ShopPrice<" + maxPrice;
            }

            // A null area becomes "", which turns the test into LIKE '%' and so matches any
            // non-null Pro_Area. Products with Pro_PutoutTypeId=0 pass whatever the area is.
            strWhere += string.Format(" and (Pro_Area like '{0}%' or Pro_PutoutTypeId=0) ", (area ?? "").Replace("'", "''"));
            // The count query must be taken here, before ORDER BY is appended, because the order
            // clause would not be valid next to count(Pro_ID).
            string queryRecordCountSql = strWhere.Replace(fields, "count(Pro_ID)");
            #endregion
            // startPage is a zero-based row offset, not a page number, because it is passed as the
            // startRecord argument to SqlDataAdapter.Fill.
            int startPage = 0;
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["startPage"]))
            {
                startPage = System.Convert.ToInt32(HttpContext.Current.Request["startPage"]);
            }
            string orderMode = "hit";
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["orderMode"]))
            {
                // orderMode is URL-encoded before the switch and is echoed into the links as it
                // stands; any value the switch does not know falls to the click-count order.
                orderMode = HttpContext.Current.Server.UrlEncode(HttpContext.Current.Request["orderMode"]);
            }
            string orderType = "asc";
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["orderType"]))
            {
                orderType = HttpContext.Current.Server.UrlEncode(HttpContext.Current.Request["orderType"]);
            }
            // Both the default branch and the empty-value branch order by Pro_onClicks, so every
            // request ends up with an ORDER BY clause.
            string orderModeName = "点击次数";
            if (!string.IsNullOrEmpty(orderMode))
            {
                switch (orderMode)
                {
                    case "hit":
                        strWhere += " order by Pro_onClicks";
                        orderModeName = "点击次数";
                        break;
                    case "saleNum":
                        strWhere += " order by Pro_SaleNum";
                        orderModeName = "销售数量";
                        break;
                    case "upTime":
                        strWhere += " order by Pro_AutoUp";
                        orderModeName = "上架时间";
                        break;
                    case "price":
                        strWhere += " order by Pro_Shopprice";
                        orderModeName = "商品价格";
                        break;
                    case "name":
                        strWhere += " order by Pro_Name";
                        orderModeName = "商品名称";
                        break;
                    default:
                        strWhere += " order by Pro_onClicks";
                        orderModeName = "点击次数";
                        break;
                }
            }
            else
            {
                strWhere += " order by Pro_onClicks";
                orderModeName = "点击次数";
            }
            // Any orderType other than exactly "asc" is labelled and sorted as descending, for
            // example "ASC" or "x".
            string orderTypeName = "降序";

            if (orderType == "asc")
            {
                orderTypeName = "升序";
            }

            // The direction applies only to the single ORDER BY column chosen above.
            strWhere = strWhere + " " + (orderType == "asc" ? "asc" : "desc");
            int RecordCount = 0;
            // The count covers every matching row, not only those on this page, and feeds both the
            // summary text and the pager.
            RecordCount = System.Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, queryRecordCountSql));
            DataSet ds = new DataSet();
            // The connection is never opened here; SqlDataAdapter.Fill opens a closed connection
            // itself and closes it again when it finishes.
            SqlConnection PageConnection = new SqlConnection(Configuration.ConnectionString);
            // This Fill overload runs the whole ordered query, skips startPage rows and keeps at
            // most pageSize rows in "searchResultTable".
            SqlDataAdapter pageSda = new SqlDataAdapter(strWhere, PageConnection);
            // The display mode picks the page size. Any value other than "letter" or "picList"
            // fills with picLetterShowNum.
            string displayMode = "picLetter";
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["displayMode"]))
            {
                displayMode = HttpContext.Current.Server.UrlEncode(HttpContext.Current.Request["displayMode"]);
            }
            string displayModeName = "图文版";
            #region 按搜索结果显示
            if (displayMode == "letter")
            {
                displayModeName = "文字版";
                int pageSize = letterShowNum;
                pageSda.Fill(ds, startPage, pageSize, "searchResultTable");
            }
            else if (displayMode == "picList")
            {
                displayModeName = "图片版";
                int pageSize = picListShowNum;
                pageSda.Fill(ds, startPage, pageSize, "searchResultTable");
            }
            else
            {
                displayModeName = "图文版";
                int pageSize = picLetterShowNum;
                pageSda.Fill(ds, startPage, pageSize, "searchResultTable");
            }
            #endregion
            // num counts rendered products starting at 1. After the loop, num == 1 means no rows,
            // and in picList mode it drives the row break after every fifth item.
            int num = 1;
            StringBuilder strTB = new StringBuilder();
            // The form posts to compare.aspx, and each product's checkbox named chkProID carries
            // its Pro_ID.
            strTB.Append("<form name=\"searchResultForm\" method=\"post\" action=\"compare.aspx\">");
            strTB.Append("<table class=\"searResultTableClass\">\n");
            strTB.Append("<tr>\n");
            strTB.Append("<td class=\"searchResultLeadTD\">\n");
            strTB.Append("<table class=\"leadTableClass\">\n");
            strTB.Append("<tr>\n");
            strTB.Append("<td class=\"orderModeTD\">\n排序方式：");
            // Each sort link keeps the current orderType, startPage, displayMode and filters, and
            // changes only orderMode.
            strTB.Append("<a href=\"?orderMode=hit&orderType=" + orderType + "&startPage=" + startPage + "&displayMode=" + displayMode + url + "\" title=\"按点击次数排序\" class=\"" + PelneLor_ChangeOrderStyle(orderMode, "hit") + "\">点击次数</a>|\n");
            strTB.Append("<a href=\"?orderMode=saleNum&orderType=" + orderType + "&startPage=" + startPage + "&displayMode=" + displayMode + url + "\" title=\"按销售数量排序\" class=\"" + PelneLor_ChangeOrderStyle(orderMode, "saleNum") + "\">销售数量</a>|\n");
            strTB.Append("<a href=\"?orderMode=upTime&orderType=" + orderType + "&startPage=" + startPage + "&displayMode=" + displayMode + url + "\" title=\"按上架时间排序\" class=\"" + PelneLor_ChangeOrderStyle(orderMode, "upTime") + "\">上架时间</a>|\n");
            strTB.Append("<a href=\"?orderMode=price&orderType=" + orderType + "&startPage=" + startPage + "&displayMode=" + displayMode + url + "\" title=\"按商品价格排序\" class=\"" + PelneLor_ChangeOrderStyle(orderMode, "price") + "\">商品价格</a>|\n");
            strTB.Append("<a href=\"?orderMode=name&orderType=" + orderType + "&startPage=" + startPage + "&displayMode=" + displayMode + url + "\" title=\"按商品名称排序\" class=\"" + PelneLor_ChangeOrderStyle(orderMode, "name") + "\">商品名称</a>\n");
            strTB.Append("<script  type=\"text/javascript\">\n");
            strTB.Append("function goByOrder(orderType)\n");
            strTB.Append("{\n");
            // goByOrder reloads the page with the chosen direction and the current offset, sort
            // column, display mode and filters.
            strTB.Append("window.location.href=\"?orderType=\"+orderType+\"&startPage=" + startPage + "&orderMode=" + orderMode + "&displayMode=" + displayMode + url + "\";\n");
            strTB.Append("}\n");
            strTB.Append("</script>\n");
            strTB.Append("<select name=\"orderType\" class=\"orderTypeStyle\"  onchange=\"goByOrder(this.options[this.options.selectedIndex].value);\">\n");
            // The selected option follows the same rule as the SQL: "asc" selects ascending, and
            // anything else selects descending.
            if (orderType == "asc")
            {
                strTB.Append("<option value=\"desc\">降序</option>\n");
                strTB.Append("<option value=\"asc\" selected=\"selected\">升序</option>\n");
            }
            else
            {
                strTB.Append("<option value=\"desc\" selected=\"selected\">降序</option>\n");
                strTB.Append("<option value=\"asc\">升序</option>\n");
            }
            strTB.Append("</select>\n");
            strTB.Append("</td>\n");
            strTB.Append("<td class=\"showModeTD\">显示方式：");
            // The display links keep the sort, offset and filters and change only displayMode.
            strTB.Append("<a href=\"?displayMode=letter&orderType=" + orderType + "&startPage=" + startPage + "&orderMode=" + orderMode + url + "\" title=\"文字版显示\" class=\"" + PelneLor_ChangeOrderStyle(displayMode, "letter") + "\">文字版</a>|\n");
            strTB.Append("<a href=\"?displayMode=picLetter&orderType=" + orderType + "&startPage=" + startPage + "&orderMode=" + orderMode + url + "\" title=\"图文版显示\" class=\"" + PelneLor_ChangeOrderStyle(displayMode, "picLetter") + "\">图文版</a>|\n");
            strTB.Append("<a href=\"?displayMode=picList&orderType=" + orderType + "&startPage=" + startPage + "&orderMode=" + orderMode + url + "\" title=\"图片版显示\" class=\"" + PelneLor_ChangeOrderStyle(displayMode, "picList") + "\">图片版</a>\n");
            strTB.Append("</td>\n");
            strTB.Append("</tr>\n");
            strTB.Append("<tr>\n");
            // RecordCount is the total number of matches, while Rows.Count is the number shown on
            // this page, at most the page size.
            strTB.Append("<td colspan=\"2\" class=\"leadTD\">\n共有<span class=\"leadSearchResultCountStyle\">" + RecordCount + "</span>条记录，本页显示<span class=\"leadResultCount\">" + ds.Tables["searchResultTable"].Rows.Count + "</span>条，按<span class=\"selected\">" + orderModeName + "</span>,<span class=\"selected\">" + orderTypeName + "</span>排列，显示方式为<span class=\"selected\">" + displayModeName + "</span>\n</td>\n");
            strTB.Append("</tr>\n");
            strTB.Append("</table>\n");
            strTB.Append("</td>\n");
            strTB.Append("</tr>\n");
            strTB.Append("<tr>\n");
            strTB.Append("<td class=\"searchResultComtentTD\"  cellpadding=\"0\" cellspacing=\"0\">\n");
            #region 判断是否选中了比较的商品
            strTB.Append("\t<script language=\"javascript\" type=\"text/javascript\">\n");
            // CheckCompare counts the checked checkboxes in searchResultForm and returns true only
            // for 2 to 5 selections, showing an alert otherwise.
            strTB.Append("function CheckCompare()\n");
            strTB.Append("{\n");
            strTB.Append("var selected = 0;\n");
            strTB.Append(" for(var i=0;i<document.searchResultForm.elements.length;i++)\n");
            strTB.Append(" {\n");
            strTB.Append("  var item = document.searchResultForm.elements[i];\n");
            strTB.Append(" if(item.type == 'checkbox')\n");
            strTB.Append("{\n");
            strTB.Append("    if(item.checked)\n");
            strTB.Append(" {\n");
            strTB.Append("     selected++;\n");
            strTB.Append(" }\n");
            strTB.Append("  }\n");
            strTB.Append(" }\n");
            strTB.Append(" if(selected < 2)\n");
            strTB.Append(" {\n");
            strTB.Append("     alert(\"至少选择两个商品进行对比\");\n");
            strTB.Append("     return false;\n");
            strTB.Append(" }\n");
            strTB.Append(" else if(selected > 5)\n");
            strTB.Append(" {\n");
            strTB.Append("     alert(\"至多选择五个商品进行对比\");\n");
            strTB.Append("      return false;\n");
            strTB.Append(" }\n");
            strTB.Append("  else\n");
            strTB.Append("  {\n");
            strTB.Append("     return true;\n");
            strTB.Append(" }\n");
            strTB.Append(" }\n");
            strTB.Append("</script>\n");
            #endregion
            strTB.Append("<table class=\"searchResultComtentTable\"  cellpadding=\"0\" cellspacing=\"0\">\n<tr>\n");
            // Every row is rendered in one of three layouts, chosen by displayMode.
            foreach (DataRow dr in ds.Tables["searchResultTable"].Rows)
            {
                if (displayMode == "letter")
                {
                    strTB.Append("<td class=\"letterTableCompareTD\">");
                    // The letter layout writes its cells, then closes the row and opens a new one,
                    // so each product takes its own rows.
                    strTB.Append("<input type=\"checkbox\" name=\"chkProID\" value=\"" + dr["Pro_ID"].ToString() + "\" />");
                    strTB.Append("</td>");
                    strTB.Append("<td class=\"letterTableInfo\">\n");
                    strTB.Append("<span class=\"letterTableInfoProName\">商品名称：</span><a href=\"ProductContent.aspx?ID=" + dr["Pro_ID"] + "\"  target=\"_blank\"><span class=\"letterPro_Name\"><span class=\"letterTableProName\">" + dr["Pro_Name"].ToString() + "</span></a>\n");
                    strTB.Append("<br />\n");
                    strTB.Append("<span class=\"letterTableInfoMarketPrice\">市场价：</span>￥<span class=\"marketpriceStyle\">" + Convert.ToString(dr["Pro_MarketPrice"]) + "元</span><br /><span class=\"letterPrice\">商城价：</span>￥<span class=\"letterPriceStyle\">" + Convert.ToString(dr["Pro_ShopPrice"]) + "元</span><br />\n");
                    // Newlines in the description become <br /> so that line breaks still show in
                    // HTML.
                    strTB.Append("<span class=\"letterProIntro\">商品简介：</span><div class=\"letterProIntroduce\">" + dr["Pro_Description"].ToString().Replace("\n", "<br />") + "</div>\n");
                    strTB.Append("</td>\n");
                    strTB.Append("</tr>\n<tr>\n");
                    strTB.Append("<td colspan=\"2\" class=\"letterTableCommand\">\n");
                    strTB.Append("<a href=\"ShoppingCart.aspx?addItem=" + dr["Pro_ID"] + "\"  title=\"加入购物车\" target=\"_blank\">购买</a>\n");
                    strTB.Append("<a href=\"ProductContent.aspx?ID=" + dr["Pro_ID"] + "\"  title=\"查看详细\" target=\"_blank\">查看详细</a>\n");
                    strTB.Append("</td>\n");
                    strTB.Append("</tr>\n<tr>\n");
                }
                else if (displayMode == "picLetter")
                {
                    #region 图文版同时显示图片
                    // Like the letter layout, this block ends by closing its row and opening a new
                    // one, which the closing markup after the loop finishes.
                    strTB.Append("<td class=\"picLetterTableCompareTD\">");
                    strTB.Append("<input type=\"checkbox\"  name=\"chkProID\" value=\"" + dr["Pro_ID"].ToString() + "\" />");
                    strTB.Append("</td>");
                    strTB.Append("<td class=\"picLetterTableImg\">\n");
                    strTB.Append("<a href=\"ProductContent.aspx?ID=" + dr["Pro_ID"] + "\"  target=\"_blank\">\n");
                    strTB.Append("<img src=\"" + dr["Pro_SmallImages"].ToString() + "\" alt=\"" + dr["Pro_Name"].ToString() + "\" width=\"120\"></a>\n");
                    strTB.Append("</td>\n");
                    strTB.Append("<td class=\"picLetterTableInfo\">\n");
                    strTB.Append("<div class='plti_title'>" + dr["Pro_Name"].ToString() + "<img src='[$WebUrl$][$WebSkins$]/images/pro_img05.jpg' alt='对比' class='sys_contrast'/></div>");
                    strTB.Append("<div class='plti_name'>通用名称：<a href=\"ProductContent.aspx?ID=" + dr["Pro_ID"] + "\"  target=\"_blank\"><span class=\"Pro_Name\">" + dr["Pro_Name"].ToString() + "</span></a>\n</div>");
                    strTB.Append("<div class='plti_standard'>规格：20g/d</div>");
                    strTB.Append("<div class='plti_unit'>单位：个</div>");
                    strTB.Append("<div class='plti_producer'>生产企业：某某生物科技集团</div>");
                    strTB.Append("<div class='plti_delivery'>配送药房：示范健康连锁店</div>");
                    strTB.Append("</td>\n");
                    strTB.Append("<td class=\"picLetterTableCommand\">");
                    strTB.Append("<a href=''><img src='[$WebUrl$][$WebSkins$]/images/pro_img06.jpg' alt='购买' class='sys_buy'></a>");
                    strTB.Append("<a href=\"ShoppingCart.aspx?addItem=" + dr["Pro_ID"] + "\"  title=\"收藏\" target=\"_blank\"><img  src=\"[$WebUrl$][$WebSkins$]/images/pro_img07.jpg\" alt=\"收藏\" class='sys_shopcat'></a>\n");
                    strTB.Append("<a href=\"ProductContent.aspx?ID=" + dr["Pro_ID"] + "\"  title=\"加入购物车\" target=\"_blank\"><img src=\"[$WebUrl$][$WebSkins$]/images/pro_img08.jpg\" alt=\"加入购物车\" class='sys_info'></a>\n");
                    strTB.Append("</td>");
                    strTB.Append("</tr>\n<tr>\n");
                    strTB.Append("<td colspan=\"3\" class=\"picLetterTableCommand\">\n");
                    strTB.Append("</td>\n");
                    strTB.Append("</tr>\n<tr>\n");
                    #endregion
                }
                else
                {
                    // The picList layout nests a small table per product inside one cell, so
                    // several products share a single outer row.
                    strTB.Append("<td align=\"center\">\n");
                    strTB.Append("<table class=\"picListTable\">\n");
                    strTB.Append("<tr><td align=\"center\" >\n");
                    strTB.Append("<a href=\"ProductContent.aspx?ID=" + Convert.ToString(dr["Pro_ID"]) + "\">\n");
                    strTB.Append("<img class=\"PicTableImg\" src=\"" + dr["Pro_SmallImages"].ToString() + "\" alt=\"" + dr["Pro_Name"].ToString() + "\"></a>\n");
                    strTB.Append("</td>\n</tr>\n");
                    strTB.Append("<tr><td class=\"picProTitleTD\" align=\"center\">\n");
                    strTB.Append("<a href=\"ProductContent.aspx?ID=" + dr["Pro_ID"] + "\"  title=\"" + dr["Pro_Name"] + "\"  target=\"_blank\"><span  class=\"picProTitle\">" + dr["Pro_Name"].ToString() + "</span></a>\n");
                    strTB.Append("</td>\n</tr>\n");
                    strTB.Append("<tr><td class=\"marketPriceTD\">\n");
                    strTB.Append("<span class=\"picListmarketprice\">市场价：</span><span class=\"marketpriceStyle\">" + dr["Pro_MarketPrice"].ToString() + "元</span>\n");
                    strTB.Append("</td>\n</tr>\n");
                    strTB.Append("<tr><td align=\"center\">\n");
                    strTB.Append("<span class=\"picListshopPrice\">商城价：</span><span class=\"shopPriceStyle\">" + Convert.ToString(dr["Pro_shopPrice"]) + "元</span>\n");
                    strTB.Append("</td>\n</tr>\n");
                    strTB.Append("<tr>\n<td class=\"picListCommandTD\" align=\"center\">\n");
                    strTB.Append("<input type=\"checkbox\" name=\"chkProID\" value=\"" + dr["Pro_ID"].ToString() + "\" />");
                    strTB.Append("<a href=ShoppingCart.aspx?addItem=" + dr["Pro_ID"] + " title=\"放入购物车\" target=\"_blank\"><img src=\"[$WebUrl$]/[$WebSkins$]/images/smallBuy.gif\"></a>\n");
                    strTB.Append("<a href=ProductContent.aspx?ID=" + dr["Pro_ID"] + " title=\"查看详细\" target=\"_blank\"><img  src=\"[$WebUrl$]/[$WebSkins$]/images/smallDetail.gif\"></a>\n");
                    strTB.Append("</td>\n</tr>\n");
                    strTB.Append("</table>\n</td>\n");
                    // After every fifth product the outer row is closed and a new one opened. For
                    // example, 12 products break after the 5th and 10th, which leaves 2 cells in
                    // the last row.
                    if (num % 5 == 0)
                        strTB.Append("</tr>\n<tr>\n");
                }
                num++;
            }
            // Closes the row left open by the last product, or the first row when there were no
            // results.
            strTB.Append("</tr>\n</table>\n");
            // num still being 1 means no product was rendered, so a "no results" message with a
            // history-back link is shown and the pager is skipped.
            if (num == 1)
            {
                strTB.Append("<br /><span class=\"noneOfResult\">无相关商品！</span>&nbsp;&nbsp;<span class=\"noneOfResultReturn\"><a href='#' onclick='javascript:history.back(-1)'>点击此处返回</a></span><br />");
            }
            strTB.Append("</td>\n");
            strTB.Append("</tr>\n");
            strTB.Append("<tr>\n");
            strTB.Append("<td class=\"searchResultPagerTD\">\n");
            // This adjusts only the offset passed to the pager, because the rows have already been
            // fetched. With RecordCount 30, letterShowNum 10 and startPage 40, it becomes 19; with
            // startPage 5, 5 - 10 < 0 resets it to 0.
            if (startPage > RecordCount - 1)
            {
                startPage = RecordCount - letterShowNum - 1;
            }
            if ((startPage - letterShowNum) < 0)
            {
                startPage = 0;
            }
            // The pager receives the page size of the current display mode, along with the sort,
            // display and filter parameters, so its links keep the search.
            if (num != 1)
            {
                if (displayMode == "letter")
                {
                    strTB.Append(PelneLor_SearchResultPager(startPage, RecordCount, letterShowNum, orderMode, displayMode, url, orderType));
                }
                else if (displayMode == "picLetter")
                {
                    strTB.Append(PelneLor_SearchResultPager(startPage, RecordCount, picLetterShowNum, orderMode, displayMode, url, orderType));
                }
                else
                {
                    strTB.Append(PelneLor_SearchResultPager(startPage, RecordCount, picListShowNum, orderMode, displayMode, url, orderType));
                }
            }
            // The DataSet is no longer needed after the last read, and Fill has already released
            // the connection.
            ds.Clear();
            ds.Dispose();
            strTB.Append("</td>\n");
            strTB.Append("</tr>\n");
            strTB.Append("</table>");
            strTB.Append("</form>");
            // The caller receives the whole form as one HTML string.
            return strTB.ToString();
        }
    }
}
