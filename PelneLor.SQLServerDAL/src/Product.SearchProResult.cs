/*
 * Builds the HTML for a product search results page from the current HTTP request, so
 * HttpContext.Current must be set when it runs. It reads the search conditions from request
 * values, turns them into a parameterised SELECT over PelneLor_Product and a matching count query,
 * and records each condition in a query-string fragment so that sort, display and paging links
 * repeat the same search. The count runs first through SqlHelper. A SqlDataAdapter then fills one
 * page of rows, with the offset taken from the request and the page size from the chosen display
 * mode. Rows are rendered as text, picture-with-text or a picture grid inside a form that posts
 * checked product IDs to compare.aspx, followed by a pager from PelneLor_SearchResultPager.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.DBUtility;
using System.Configuration;
using System.Web;
using System.Text;

namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:Product
	/// </summary>
	public partial class Product:DbBase,PelneLor.IDAL.IProduct
	{
        /// <summary>
        /// 商品的搜索结果
        /// </summary>
        /// <param name="letterShowNum">文字版显示数量</param>
        /// <param name="picLetterShowNum">图文版显示数量</param>
        /// <param name="picListShowNum">图片版显示数量</param>
        /// <param name="userPriceListShow">是否显示会员价格表</param>
        /// <param name="introShow">是否搜索简介</param>
        /// <param name="introShowNum">简介搜索数量</param>
        /// <param name="titleNum">商品标题字数</param>
        /// <param name="classShow">1是2否做类别搜索</param>
        /// <param name="brandShow">是否做品牌搜索</param>
        /// <param name="stateShow">是否做属性搜索</param>
        /// <param name="area">地区限制</param>
        /// <returns></returns>
        public string PelneLor_searchProResult(int letterShowNum, int picLetterShowNum, int picListShowNum, int userPriceListShow, int introShow, int introShowNum, int titleNum,
                                 int classShow, int brandShow, int stateShow, string area)
        {
            #region 将搜索条件重定向时所需的请求参数保存下来
            // Collects "&name=value" pairs for every search condition present in the request. The
            // fragment is appended to each sort, display and pager link so that following a link
            // re-runs the same search.
            string reqestString = "";
            string classID = "0";      //搜索商品时所选择的类别ID(Request)
            #region 从上一页面接受参数，将搜索条件等装入变量和将请求字符串保存到requestString中
            // Only non-empty values count as a condition; a missing or empty classID leaves "0",
            // which later means no category filter.
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["classID"]))
            {
                classID = HttpContext.Current.Request["classID"];
                reqestString += "&classID=" + HttpContext.Current.Server.UrlEncode(classID);
            }

            int brandID = 0;      //搜索商品时所选择的品牌ID
            // Convert.ToInt32 throws FormatException on non-numeric text. The link value is
            // rebuilt from the parsed int, so "007" is written back as "7".
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["brandID"]))
            {
                brandID = Convert.ToInt32(HttpContext.Current.Request["brandID"]);
                reqestString += "&brandID=" + Convert.ToString(brandID);
            }

            // The keyword is URL-encoded for links but reaches SQL only through the @Keyword
            // parameter.
            string proKeyword = "";      //搜索商品时输入的关键字
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["txtProKeyword"]))
            {
                proKeyword = HttpContext.Current.Request["txtProKeyword"];
                reqestString += "&txtProKeyword=" + HttpContext.Current.Server.UrlEncode(proKeyword);
            }

            // Each checkbox flag defaults to "0"; any other non-empty value, not just "1",
            // switches its filter on.
            string chbSearchIntro = "0";      //是否搜索简介
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["chbSearchIntro"]))
            {
                chbSearchIntro = HttpContext.Current.Request["chbSearchIntro"];
                reqestString += "&chbSearchIntro=" + HttpContext.Current.Server.UrlEncode(chbSearchIntro);
            }

            string chbHotSeal = "0";      //是否搜索热卖品
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["chbHotSeal"]))
            {
                chbHotSeal = HttpContext.Current.Request["chbHotSeal"];
                reqestString += "&chbHotSeal=" + HttpContext.Current.Server.UrlEncode(chbHotSeal);
            }

            string chbSpeacial = "0";      //是否搜索特价商品
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["chbSpeacial"]))
            {
                chbSpeacial = HttpContext.Current.Request["chbSpeacial"];
                reqestString += "&chbSpeacial=" + HttpContext.Current.Server.UrlEncode(chbSpeacial);
            }

            string chbCommend = "0";      //是否搜索推荐商品
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["chbCommend"]))
            {
                chbCommend = HttpContext.Current.Request["chbCommend"];
                reqestString += "&chbCommend=" + HttpContext.Current.Server.UrlEncode(chbCommend);
            }

            string chbActive = "0";      //是否搜索优惠
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["chbActive"]))
            {
                chbActive = HttpContext.Current.Request["chbActive"];
                reqestString += "&chbActive=" + HttpContext.Current.Server.UrlEncode(chbActive);
            }

            string chbNewPro = "0";      //是否搜索新品
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["chbNewPro"]))
            {
                chbNewPro = HttpContext.Current.Request["chbNewPro"];
                reqestString += "&chbNewPro=" + HttpContext.Current.Server.UrlEncode(chbNewPro);
            }

            double minPrice = 0;     //价格搜索的最小值
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["txtMinPrice"]))
            {
                minPrice = Convert.ToDouble(HttpContext.Current.Request["txtMinPrice"]);
                reqestString += "&txtMinPrice=" + Convert.ToString(minPrice);
            }

            // As with the minimum, 0 means no upper bound, so a maximum of exactly 0 cannot be
            // requested.
            double maxPice = 0;       //价格搜索的最大值
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["txtMaxPrice"]))
            {
                maxPice = Convert.ToDouble(HttpContext.Current.Request["txtMaxPrice"]);
                reqestString += "&txtMaxPrice=" + Convert.ToString(maxPice);
            }

            // The tag is matched exactly against PelneLor_Tag later, not with LIKE.
            string resultTag = "";   //按TAG搜索
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["tag"]))
            {
                resultTag = Convert.ToString(HttpContext.Current.Request["tag"]);
                reqestString += "&tag=" + Convert.ToString(HttpContext.Current.Server.UrlEncode(resultTag));
            }
            #endregion

            #region Select搜索结果的SQL语句
            // This column list is also the search key for the count query. countSQL replaces this
            // exact text, so the string must appear only once in resultSQL and stay unchanged
            // between the two uses.
            string prefix = " Pro_ID,Pro_PValues,Pro_CID,Brand_ID,Pro_Name,Pro_MOdel,Pro_NO,Pro_KeyWord,Pro_Description,Pro_ShopPrice,Pro_MarketPrice,Pro_RatingDiscount,Pro_VirtualCurrencies,Pro_Integral,Pro_SmallImages,Pro_Content,Pro_MetaKeywords,Pro_MetaDescription,Pro_MetaTitle,Pro_Weight,Pro_WeightUnit,Pro_Stock,Pro_AuditCount,Pro_Audit,Pro_State,Pro_Designation,Pro_RelatingProID,Pro_RelatingArtID,Pro_CreateTime,Pro_onClicks,Pro_SaleNum,Pro_AutoUp,Pro_AutoDown,Pro_IsAuto,ProU_ID,Pro_SaleType,Pro_IntegralPrice";
            // Base visibility rule: auto-listed products count only while the current time lies
            // between Pro_AutoUp and Pro_AutoDown; manually listed products must have Pro_Audit=1.
            string resultSQL = "select " + prefix + " from PelneLor_Product where ((Pro_IsAuto=1 and getdate() between Pro_AutoUp and Pro_AutoDown) or (Pro_IsAuto=0 and Pro_Audit=1)) ";
            if (classID != "0")
            {
                // Matches the category itself or any category whose comma-separated parent path
                // contains it. Commas are wrapped around both sides so that class 4 matches
                // ",1,4,9," but not ",14,". For example, path "1,4,9" becomes ",1,4,9," and
                // matches '%,4,%'.
                resultSQL += " and (Pro_CID=@ClassID or Pro_CID in (select ProC_ID from PelneLor_ProCategories where  ','+ProC_ParentPath+',' like '%,'+@ClassID+',%'))";
            }
            if (brandID != 0)
            {
                // brandID is already an int here, so only digits (and a possible minus sign) are
                // concatenated into the SQL.
                resultSQL += " and Brand_ID=" + brandID;
            }
            if (proKeyword != "")
            {
                // The keyword can appear anywhere in either Pro_KeyWord or Pro_Name.
                resultSQL += " and (Pro_KeyWord like '%'+@Keyword+'%' or Pro_Name like '%'+@Keyword+'%')";
            }
            if (chbSearchIntro != "0")
            {
                // Adds a description match on the same @Keyword, joined with OR rather than AND.
                // It is added even when proKeyword is empty, in which case the pattern is '%%'.
                resultSQL += " or Pro_Description like '%'+@Keyword+'%'";
            }
            if (chbHotSeal != "0")
            {
                // Pro_State is read as single characters at positions 1, 3, 5, 7 and 9 (SQL
                // Substring is 1-based). Each enabled flag requires a '1' at its position: hot
                // sale 1, recommended 3, special 5, promotion 7, new 9.
                resultSQL += " and Substring(Pro_State,1,1)='1'";
            }
            if (chbCommend != "0")
            {
                resultSQL += " and Substring(Pro_State,3,1)='1'";
            }
            if (chbSpeacial != "0")
            {
                resultSQL += " and Substring(Pro_State,5,1)='1'";
            }
            if (chbActive != "0")
            {
                resultSQL += " and Substring(Pro_State,7,1)='1'";
            }
            if (chbNewPro != "0")
            {
                resultSQL += " and Substring(Pro_State,9,1)='1'";
            }
            // Both price bounds are strict. With min 10 and max 50, products priced exactly 10 or
            // 50 are excluded. The doubles are concatenated using their current-culture string
            // form.
            if (minPrice != 0)
            {
                resultSQL += " and Pro_ShopPrice>" + minPrice;
            }
            if (maxPice != 0)
            {
                resultSQL += " and Pro_ShopPrice<" + maxPice;
            }
            // Limits results to products that have at least one tag row whose content equals @Tag.
            if (resultTag != "")
            {
                resultSQL += " and Pro_ID in (select Pro_ID from PelneLor_Tag where Tag_Content=@Tag)";
            }
            // The area filter is always applied. A null area becomes "", making the pattern '%',
            // which matches any non-null Pro_Area. Products with Pro_PutoutTypeId=0 pass whatever
            // the area is.
            resultSQL += " and (Pro_Area like @Area+'%' or Pro_PutoutTypeId=0) ";
            // All four parameters are supplied whether or not their clauses were added, so the
            // same array serves both queries.
            SqlParameter[] parms = new SqlParameter[] {
                new SqlParameter("@ClassID", classID),
                new SqlParameter("@Keyword", proKeyword),
                new SqlParameter("@Tag", resultTag),
                new SqlParameter("@Area", area ?? "")
            };
            #endregion

            #region Count搜索结果的SQL语句
            // Built before the ORDER BY is appended, so the count shares every filter but has no
            // ordering. Ordering by a column outside the aggregate would be rejected alongside
            // count().
            string countSQL = resultSQL.Replace(prefix, "count(Pro_ID)");
            #endregion
            #endregion
            #region 对搜索结果的查找方式和排序方式进行处理
            // Despite its name, this value is a zero-based record offset, not a page number: it is
            // passed as startRecord to Fill. For example, startPage=20 with a page size of 10
            // shows rows 20–29.
            int currentPage = 0;       //DataGrid的当前页
            #region 得到当前要显示的页面
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["startPage"]))
            {
                currentPage = Convert.ToInt32(HttpContext.Current.Request["startPage"]);
            }
            #endregion
            #region 对查询结果按当前选择的方式进行排序
            // The raw request values are kept only for display and links. SQL ordering is chosen
            // from fixed strings below, so neither value is concatenated into the query.
            string resultMode = "hit";     //当前的排序依据
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["orderMode"]))
            {
                resultMode = HttpContext.Current.Request["orderMode"];
            }
            string orderType = "asc";      //排序方式
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["orderType"]))
            {
                orderType = HttpContext.Current.Request["orderType"];
            }
            // URL-encoded copies are used in every generated link and in the JavaScript redirect.
            string resultModeParam = HttpContext.Current.Server.UrlEncode(resultMode);
            string orderTypeParam = HttpContext.Current.Server.UrlEncode(orderType);

            // Human-readable sort name shown in the summary row. The switch below overwrites it,
            // so this initial value is never shown as-is.
            string modeName = "点击次数";        //用于最终显示

            #region 按不同的查找方式进行数据的排序处理
            // resultMode always has a value here, because an empty request value leaves the "hit"
            // default, so the else branch is not reached by request input.
            if (!string.IsNullOrEmpty(resultMode))
            {
                switch (resultMode)
                {
                    case "hit":
                        resultSQL += " order by Pro_onClicks";
                        modeName = "点击次数";

                        break;
                    case "saleNum":
                        resultSQL += " order by Pro_SaleNum";
                        modeName = "销售数量";

                        break;
                    case "upTime":
                        resultSQL += " order by Pro_AutoUp";
                        modeName = "上架时间";

                        break;
                    case "price":
                        resultSQL += " order by Pro_Shopprice";
                        modeName = "商品价格";

                        break;
                    case "name":
                        resultSQL += " order by Pro_Name";
                        modeName = "商品名称";

                        break;
                    // Any unrecognised orderMode falls back to click count, so only the five known
                    // names change the ordering.
                    default:
                        resultSQL += " order by Pro_onClicks";
                        modeName = "点击次数";
                        break;
                }
            }
            else          //使用默认的排序方式
            {
                resultSQL += " order by Pro_onClicks";
                modeName = "点击次数";
            }
            #endregion
            string modeType = "降序";           //用于最终显示
            if (orderType == "asc")
            {
                modeType = "升序";
            }
            // Only the exact text "asc" gives ascending order; anything else, including "ASC",
            // sorts descending. The summary label above uses the same test, so the two agree.
            resultSQL += " " + (orderType == "asc" ? "asc" : "desc");
            #endregion
            #endregion
            #region 取搜索结果
            int totalResult = 0;       //总记录数
            // The total comes from the count query, independent of the page window, and is shown
            // as the overall record count and passed to the pager.
            totalResult = Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, countSQL, parms));
            DataSet searchResultDS = new DataSet();
            // Fill opens and closes the connection itself when it is closed, so no explicit Open
            // is needed.
            SqlConnection connection = new SqlConnection(Configuration.ConnectionString);
            SqlDataAdapter myAdapter = new SqlDataAdapter(resultSQL, connection);
            // Clones are added because a SqlParameter can belong to only one
            // SqlParameterCollection at a time, and the originals were already handed to the count
            // command.
            foreach (SqlParameter parm in parms)
            {
                myAdapter.SelectCommand.Parameters.Add((SqlParameter)((ICloneable)parm).Clone());
            }
            #region 根据用户选择的方式填充数据集
            // The display mode picks both the markup branch and the page size. "letter" and
            // "picList" are recognised; anything else, including a missing value, uses
            // picture-with-text and picLetterShowNum.
            string displayModeType = "图文版";        //当前的查看方式，文字/图文/图片（用于最后显示）
            string displayMode = "picLetter";
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["displayMode"]))
            {
                displayMode = HttpContext.Current.Request["displayMode"];
            }
            string displayModeParam = HttpContext.Current.Server.UrlEncode(displayMode);

            if (displayMode == "letter")
            {
                displayModeType = "文字版";
                int _PageSize = letterShowNum;
                // Fill with startRecord and maxRecords reads past the first currentPage rows of
                // the ordered result and keeps at most _PageSize rows in "searchResultTable".
                myAdapter.Fill(searchResultDS, currentPage, _PageSize, "searchResultTable");
            }
            else if (displayMode == "picList")
            {
                displayModeType = "图片版";
                int _PageSize = picListShowNum;
                myAdapter.Fill(searchResultDS, currentPage, _PageSize, "searchResultTable");
            }
            else
            {
                displayModeType = "图文版";
                int _PageSize = picLetterShowNum;
                myAdapter.Fill(searchResultDS, currentPage, _PageSize, "searchResultTable");
            }
            #endregion
            #endregion
            #region 显示查询结果
            // Starts at 1 and is incremented once per rendered row, so after the loop it equals
            // the row count plus one. A value of 1 therefore means no rows were found.
            int resultCount = 1;
            StringBuilder Html = new StringBuilder();
            // The form posts every checked chkProID checkbox to compare.aspx. Both image buttons
            // below submit it after CheckCompare approves.
            Html.Append("<form name=\"searchResultForm\" method=\"post\" action=\"compare.aspx\">");
            Html.Append("<table class=\"searResultTableClass\">\n");
            #region 最前面的一行：排序方式、显示方式、共有多少记录等
            Html.Append("<tr>\n");
            Html.Append("<td class=\"searchResultLeadTD\">\n");
            Html.Append("<table class=\"leadTableClass\">\n");
            Html.Append("<tr>\n");
            Html.Append("<td class=\"orderModeTD\">\n排序方式：");
            // Each sort link keeps the current order type, offset, display mode and search
            // conditions, changing only orderMode. PelneLor_ChangeOrderStyle receives the active
            // mode and the link's own mode, and its result becomes the link's CSS class.
            Html.Append("<a href=\"?orderMode=hit&orderType=" + orderTypeParam + "&startPage=" + currentPage + "&displayMode=" + displayModeParam + reqestString + "\" title=\"按点击次数排序\" class=\"" + PelneLor_ChangeOrderStyle(resultMode, "hit") + "\">点击次数</a>|\n");
            Html.Append("<a href=\"?orderMode=saleNum&orderType=" + orderTypeParam + "&startPage=" + currentPage + "&displayMode=" + displayModeParam + reqestString + "\" title=\"按销售数量排序\" class=\"" + PelneLor_ChangeOrderStyle(resultMode, "saleNum") + "\">销售数量</a>|\n");
            Html.Append("<a href=\"?orderMode=upTime&orderType=" + orderTypeParam + "&startPage=" + currentPage + "&displayMode=" + displayModeParam + reqestString + "\" title=\"按上架时间排序\" class=\"" + PelneLor_ChangeOrderStyle(resultMode, "upTime") + "\">上架时间</a>|\n");
            Html.Append("<a href=\"?orderMode=price&orderType=" + orderTypeParam + "&startPage=" + currentPage + "&displayMode=" + displayModeParam + reqestString + "\" title=\"按商品价格排序\" class=\"" + PelneLor_ChangeOrderStyle(resultMode, "price") + "\">商品价格</a>|\n");
            Html.Append("<a href=\"?orderMode=name&orderType=" + orderTypeParam + "&startPage=" + currentPage + "&displayMode=" + displayModeParam + reqestString + "\" title=\"按商品名称排序\" class=\"" + PelneLor_ChangeOrderStyle(resultMode, "name") + "\">商品名称</a>\n");
            Html.Append("<script  type=\"text/javascript\">\n");
            Html.Append("function goByOrder(orderType)\n");
            Html.Append("{\n");
            // The dropdown calls this function with the chosen order type. It reloads the page
            // with every other setting carried over from the current request.
            Html.Append("window.location.href=\"?orderType=\"+orderType+\"&startPage=" + currentPage + "&orderMode=" + resultModeParam + "&displayMode=" + displayModeParam + reqestString + "\";\n");
            Html.Append("}\n");
            Html.Append("</script>\n");
            Html.Append("<select name=\"orderType\" class=\"orderTypeStyle\"  onchange=\"goByOrder(this.options[this.options.selectedIndex].value);\">\n");
            // Marks the current direction as selected; any value other than "asc" selects "降序",
            // matching how the SQL was ordered.
            if (orderType == "asc")
            {
                Html.Append("<option value=\"desc\">降序</option>\n");
                Html.Append("<option value=\"asc\" selected=\"selected\">升序</option>\n");
            }
            else
            {
                Html.Append("<option value=\"desc\" selected=\"selected\">降序</option>\n");
                Html.Append("<option value=\"asc\">升序</option>\n");
            }
            Html.Append("</select>\n");
            Html.Append("</td>\n");
            Html.Append("<td class=\"showModeTD\">显示方式：");
            // Display-mode links change only displayMode and keep the same offset, so switching
            // modes can change the page size while leaving the start record as it was.
            Html.Append("<a href=\"?displayMode=letter&orderType=" + orderTypeParam + "&startPage=" + currentPage + "&orderMode=" + resultModeParam + reqestString + "\" title=\"文字版显示\" class=\"" + PelneLor_ChangeOrderStyle(displayMode, "letter") + "\">文字版</a>|\n");
            Html.Append("<a href=\"?displayMode=picLetter&orderType=" + orderTypeParam + "&startPage=" + currentPage + "&orderMode=" + resultModeParam + reqestString + "\" title=\"图文版显示\" class=\"" + PelneLor_ChangeOrderStyle( displayMode, "picLetter") + "\">图文版</a>|\n");
            Html.Append("<a href=\"?displayMode=picList&orderType=" + orderTypeParam + "&startPage=" + currentPage + "&orderMode=" + resultModeParam + reqestString + "\" title=\"图片版显示\" class=\"" + PelneLor_ChangeOrderStyle( displayMode, "picList") + "\">图片版</a>\n");
            Html.Append("</td>\n");
            Html.Append("</tr>\n");
            Html.Append("<tr>\n");
            // Shows the total from the count query next to the number of rows actually filled for
            // this page.
            Html.Append("<td colspan=\"2\" class=\"leadTD\">\n共有<span class=\"leadSearchResultCountStyle\">" + totalResult + "</span>条记录，本页显示<span class=\"leadResultCount\">" + searchResultDS.Tables["searchResultTable"].Rows.Count + "</span>条，按<span class=\"selected\">" + modeName + "</span>,<span class=\"selected\">" + modeType + "</span>排列，显示方式为<span class=\"selected\">" + displayModeType + "</span>\n</td>\n");
            Html.Append("</tr>\n");
            Html.Append("</table>\n");
            Html.Append("</td>\n");
            Html.Append("</tr>\n");
            #endregion
            #region 搜索结果显示 
            Html.Append("<tr>\n");
            Html.Append("<td class=\"searchReaultCompareTopTd\">\n");
            // An image input submits the form; returning false from CheckCompare cancels the
            // submission. The [$WebUrl$][$WebSkins$] tokens are emitted literally and are not
            // replaced in this method.
            Html.Append("<input type=\"image\" src=\"[$WebUrl$][$WebSkins$]/images/compare.gif\" onclick=\"return CheckCompare();\" />\n");
            Html.Append("</td>\n");
            Html.Append("</tr>\n");
            Html.Append("<tr>\n");
            Html.Append("<td class=\"searchResultComtentTD\">\n");

            #region 添加对比验证
            // Counts the checked checkboxes in searchResultForm and allows submission only when
            // between 2 and 5 products are selected, with an alert otherwise.
            Html.Append("\t<script language=\"javascript\" type=\"text/javascript\">\n");
            Html.Append("function CheckCompare()\n");
            Html.Append("{\n");
            Html.Append("var selected = 0;\n");
            Html.Append(" for(var i=0;i<document.searchResultForm.elements.length;i++)\n");
            Html.Append(" {\n");
            Html.Append("  var item = document.searchResultForm.elements[i];\n");
            Html.Append(" if(item.type == 'checkbox')\n");
            Html.Append("{\n");
            Html.Append("    if(item.checked)\n");
            Html.Append(" {\n");
            Html.Append("     selected++;\n");
            Html.Append(" }\n");
            Html.Append("  }\n");
            Html.Append(" }\n");
            Html.Append(" if(selected < 2)\n");
            Html.Append(" {\n");
            Html.Append("     alert(\"至少选择两个商品进行对比\");\n");
            Html.Append("     return false;\n");
            Html.Append(" }\n");
            Html.Append(" else if(selected > 5)\n");
            Html.Append(" {\n");
            Html.Append("     alert(\"至多选择五个商品进行对比\");\n");
            Html.Append("      return false;\n");
            Html.Append(" }\n");
            Html.Append("  else\n");
            Html.Append("  {\n");
            Html.Append("     return true;\n");
            Html.Append(" }\n");
            Html.Append(" }\n");
            Html.Append("</script>\n");

            #endregion



            // Opens the results table with an open row. Each branch below ends by reopening a row,
            // and the final "</tr>" after the loop closes whichever row is left open.
            Html.Append("<table class=\"searchResultComtentTable\">\n<tr>\n");
            foreach (DataRow row in searchResultDS.Tables["searchResultTable"].Rows)
            {
                #region 文字版显示
                // Text mode emits two rows per product, an information row and a buy/detail row,
                // and then opens the next row.
                if (displayMode == "letter")
                {
                    Html.Append("<td class=\"letterTableCompareTD\">");
                    Html.Append("<input type=\"checkbox\" name=\"chkProID\" value=\"" + row["Pro_ID"].ToString() + "\" />");
                    Html.Append("</td>");
                    Html.Append("<td class=\"letterTableInfo\">\n");
                    Html.Append("<span class=\"letterTableInfoProName\">商品名称：</span><a href=\"ProductContent.aspx?ID=" + row["Pro_ID"].ToString() + "\"  target=\"_blank\"><span class=\"letterPro_Name\"><span class=\"letterTableProName\">" + row["Pro_Name"].ToString() + "</span></a>\n");
                    Html.Append("<br />\n");
                    Html.Append("<span class=\"letterTableInfoMarketPrice\">市场价：</span>￥<span class=\"marketpriceStyle\">" + Convert.ToString(row["Pro_MarketPrice"]) + "元</span><br /><span class=\"letterPrice\">商城价：</span>￥<span class=\"letterPriceStyle\">" + Convert.ToString(row["Pro_ShopPrice"]) + "元</span><br />\n");
                    // Newlines in the description become <br /> so multi-line descriptions keep
                    // their line breaks in HTML.
                    Html.Append("<span class=\"letterProIntro\">商品简介：</span><div class=\"letterProIntroduce\">" + row["Pro_Description"].ToString().Replace("\n", "<br />") + "</div>\n");
                    Html.Append("</td>\n");
                    Html.Append("</tr>\n<tr>\n");
                    Html.Append("<td colspan=\"2\" class=\"letterTableCommand\">\n");
                    Html.Append("<a href=\"ShoppingCart.aspx?addItem=" + row["Pro_ID"].ToString() + "\"  title=\"加入购物车\" target=\"_blank\">购买</a>\n");
                    Html.Append("<a href=\"ProductContent.aspx?ID=" + row["Pro_ID"].ToString() + "\"  title=\"查看详细\" target=\"_blank\">查看详细</a>\n");
                    Html.Append("</td>\n");
                    Html.Append("</tr>\n<tr>\n");
                }
                #endregion
                #region 图文版显示
                else if (displayMode == "picLetter")
                {
                    // Picture-with-text mode uses three cells per product (checkbox, image,
                    // details), so its command row spans three columns.
                    Html.Append("<td class=\"picLetterTableCompareTD\">");
                    Html.Append("<input type=\"checkbox\"  name=\"chkProID\" value=\"" + row["Pro_ID"].ToString() + "\" />");
                    Html.Append("</td>");
                    Html.Append("<td class=\"picLetterTableImg\">\n");
                    Html.Append("<a href=\"ProductContent.aspx?ID=" + row["Pro_ID"].ToString() + "\"  target=\"_blank\">\n");
                    Html.Append("<img src=\"" + row["Pro_SmallImages"].ToString() + "\" alt=\"" + row["Pro_Name"].ToString() + "\" width=\"120\"></a>\n");
                    Html.Append("</td>\n");
                    Html.Append("<td class=\"picLetterTableInfo\">\n");
                    Html.Append("<span class=\"picLetterTableInfoProName\">商品名称：</span><a href=\"ProductContent.aspx?ID=" + row["Pro_ID"].ToString() + "\"  target=\"_blank\"><span class=\"Pro_Name\">" + row["Pro_Name"].ToString() + "</span></a>\n");
                    Html.Append("<br />\n");
                    Html.Append("<span class=\"picLetterTableInfoMarketPrice\">市场价：</span>￥<span class=\"marketpriceStyle\">" + Convert.ToString(row["Pro_MarketPrice"]) + "元</span><br /><span class=\"price\">商城价：</span>￥<span class=\"priceStyle\">" + Convert.ToString(row["Pro_ShopPrice"]) + "元</span><br />\n");
                    Html.Append("<span class=\"proIntro\">商品简介：</span><div class=\"picLetterProIntroduce\">" + row["Pro_Description"].ToString().Replace("\n", "<br />") + "</div>\n");
                    Html.Append("</td>\n");
                    Html.Append("</tr>\n<tr>\n");
                    Html.Append("<td colspan=\"3\" class=\"picLetterTableCommand\">\n");
                    Html.Append("<a href=\"ShoppingCart.aspx?addItem=" + row["Pro_ID"].ToString() + "\"  title=\"加入购物车\" target=\"_blank\"><img  src=\"[$WebUrl$]/[$WebSkins$]/images/buy.gif\" alt=\"加入购物车\"></a>\n");
                    Html.Append("<a href=\"ProductContent.aspx?ID=" + row["Pro_ID"].ToString() + "\"  title=\"查看详细\" target=\"_blank\"><img src=\"[$WebUrl$]/[$WebSkins$]/images/showDetail.gif\" alt=\"查看详细\"></a>\n");
                    Html.Append("</td>\n");
                    Html.Append("</tr>\n<tr>\n");
                }
                #endregion
                #region 图片版显示
                else
                {
                    // Picture-grid mode puts each product in its own cell with a nested table,
                    // placing several products side by side in one row.
                    Html.Append("<td align=\"center\">\n");
                    #region 表格的小边框
                    Html.Append("<table class=\"picListTable\">\n");
                    Html.Append("<tr><td align=\"center\" >\n");
                    Html.Append("<a href=\"ProductContent.aspx?ID=" + Convert.ToString(row["Pro_ID"]) + "\">\n");
                    Html.Append("<img class=\"PicTableImg\" src=\"" + row["Pro_SmallImages"].ToString() + "\" alt=\"" + row["Pro_Name"].ToString() + "\"></a>\n");
                    Html.Append("</td>\n</tr>\n");
                    Html.Append("<tr><td class=\"picProTitleTD\" align=\"center\">\n");
                    Html.Append("<a href=\"ProductContent.aspx?ID=" + row["Pro_ID"].ToString() + "\"  title=\"" + row["Pro_Name"].ToString() + "\"  target=\"_blank\"><span  class=\"picProTitle\">" + row["Pro_Name"].ToString() + "</span></a>\n");
                    Html.Append("</td>\n</tr>\n");
                    Html.Append("<tr><td class=\"marketPriceTD\">\n");
                    Html.Append("<span class=\"picListmarketprice\">市场价：</span><span class=\"marketpriceStyle\">" + row["Pro_MarketPrice"].ToString() + "元</span>\n");
                    Html.Append("</td>\n</tr>\n");
                    Html.Append("<tr><td align=\"center\">\n");
                    Html.Append("<span class=\"picListshopPrice\">商城价：</span><span class=\"shopPriceStyle\">" + Convert.ToString(row["Pro_ShopPrice"]) + "元</span>\n");
                    Html.Append("</td>\n</tr>\n");
                    Html.Append("<tr>\n<td class=\"picListCommandTD\" align=\"center\">\n");
                    Html.Append("<input type=\"checkbox\" name=\"chkProID\" value=\"" + row["Pro_ID"].ToString() + "\" />");
                    Html.Append("<a href=ShoppingCart.aspx?addItem=" + row["Pro_ID"].ToString() + " title=\"放入购物车\" target=\"_blank\"><img src=\"[$WebUrl$]/[$WebSkins$]/images/smallBuy.gif\"></a>\n");
                    Html.Append("<a href=ProductContent.aspx?ID=" + row["Pro_ID"].ToString() + " title=\"查看详细\" target=\"_blank\"><img  src=\"[$WebUrl$]/[$WebSkins$]/images/smallDetail.gif\"></a>\n");
                    Html.Append("</td>\n</tr>\n");
                    Html.Append("</table>\n</td>\n");
                    #endregion
                    // Starts a new row after every fifth product, giving a five-column grid. For
                    // example, products 1–5 fill the first row, and after product 5 (resultCount
                    // 5) a new row opens for product 6.
                    if (resultCount % 5 == 0) { Html.Append("</tr>\n<tr>\n"); }

                }
                #endregion
                resultCount++;
            }
            Html.Append("</tr>\n</table>\n");
            // No rows were rendered, so a not-found message with a history-back link takes the
            // place of results.
            if (resultCount == 1)
            {
                Html.Append("<br /><span class=\"noneOfResult\">无相关商品！</span>&nbsp;&nbsp;<span class=\"noneOfResultReturn\"><a href='#' onclick='javascript:history.back(-1)'>点击此处返回</a></span><br />");
            }
            Html.Append("</td>\n");
            Html.Append("</tr>\n");
            #endregion
            #region 每一个结果显示完成后显示的排序方式、显示方式、对比条按钮
            Html.Append("<tr>\n");
            Html.Append("<td class=\"searchReaultCompareTopTd\">\n");
            Html.Append("<input type=\"image\" src=\"[$WebUrl$][$WebSkins$]/images/compare.gif\" onclick=\"return CheckCompare();\" />\n");
            Html.Append("</td>\n");
            Html.Append("</tr>\n");
            #endregion
            #region 分页
            Html.Append("<tr>\n");
            Html.Append("<td class=\"searchResultPagerTD\">\n");
            // Adjusts the offset before the pager is built. For example, with 30 results and
            // letterShowNum 10, an offset of 40 becomes 30−10−1=19. The next check resets any
            // offset below letterShowNum, such as 5, to 0. Both checks use letterShowNum whatever
            // the display mode.
            if (currentPage > (totalResult - 1))
            {
                currentPage = totalResult - letterShowNum - 1;  //避免超出记录数后出现空白页
            }
            if (currentPage - letterShowNum < 0)
            {
                currentPage = 0;
            }
            // The pager is built only when this page showed rows. It receives the offset, the
            // total, the page size of the current mode and the encoded link parameters, so its
            // links repeat the same search.
            if (resultCount != 1)
            {
                if (displayMode == "letter")
                {
                    Html.Append(PelneLor_SearchResultPager(currentPage, totalResult, letterShowNum, resultModeParam, displayModeParam, reqestString, orderTypeParam));
                }
                else if (displayMode == "picLetter")
                {
                    Html.Append(PelneLor_SearchResultPager(currentPage, totalResult, picLetterShowNum, resultModeParam, displayModeParam, reqestString, orderTypeParam));
                }
                else
                {
                    Html.Append(PelneLor_SearchResultPager(currentPage, totalResult, picListShowNum, resultModeParam, displayModeParam, reqestString, orderTypeParam));
                }
            }

            #endregion
            // The DataSet is released only after all rows have been turned into HTML, because the
            // loop above reads from it.
            searchResultDS.Clear();
            searchResultDS.Dispose();
            Html.Append("</td>\n");
            Html.Append("</tr>\n");
            Html.Append("</table>");
            Html.Append("</form>");
            #endregion
            // Returns the complete form as one HTML string for the caller to insert into the page.
            return Html.ToString();
        }
	}
}
