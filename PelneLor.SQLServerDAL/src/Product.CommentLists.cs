/*
 * Builds HTML fragments that list audited product comments (Cmt_AuditingState=1, Cmt_Type=2) from
 * PelneLor_Comment. The two paged methods read a row offset from the current request, run a count
 * query made from the select text by string replacement, then fill a DataSet with one page. Each
 * row becomes nested table markup, and a pager from PelneLor_SearchResultPager is appended below.
 * PelneLor_Comment returns a fixed top-N list with no pager, in a full or a compact layout. User
 * name, title, content and tags are HTML-encoded, while IDs, counts and the time are written as
 * the database returns them.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using PelneLor.Common;
using System.Text;
namespace PelneLor.SQLServerDAL
{
    public partial class Product : DbBase, PelneLor.IDAL.IProduct
    {
        /// <summary>
        /// 获取商品详细页用户评论内容
        /// </summary>
        /// <param name="perPageNum">评论内容的数量</param>
        /// <returns></returns>
        public string PelneLor_proComment(int perPageNum)
        {
            // int.Parse throws when the ID query value is absent or not an integer, so callers
            // must always pass ID; the value also ends up in the SQL text, the reply links and the
            // pager links.
            int goodsID = int.Parse(HttpContext.Current.Request.QueryString["ID"]);
            int startPage = 0;
            // Request["startPage"] searches the query string, form, cookies and server variables
            // together. The value is a row offset, not a page number, because it becomes Fill's
            // startRecord; a non-numeric value makes Convert.ToInt32 throw.
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["startPage"]))
            {
                startPage = Convert.ToInt32(HttpContext.Current.Request["startPage"]);
            }
            // The column list is kept in its own variable so the count query below can swap it out
            // by exact text match. The constant column "1 PersistStatus" adds a PersistStatus
            // column set to 1 on every row.
            string sqlText = "Cmt_ID,Cmt_Type,Cmt_UserName,Cmt_IsRegUser,Cmt_Email,Cmt_ContentUserQQ,Cmt_ContentUserMSN,Cmt_Score,Cmt_Content,Cmt_Tag,Cmt_ContentList,Cmt_ContentTime,Cmt_Revert,Cmt_CommentedID,Cmt_RevertName,Cmt_RevertTime,Cmt_StandNum,Cmt_OpposeNum,Cmt_flower,Cmt_egg,Cmt_AuditingState,Cmt_IP,Cmt_Title,Cmt_Response, 1 PersistStatus";
            //SQL语句
            string searchText = "select " + sqlText + " from PelneLor_Comment where Cmt_AuditingState=1 and Cmt_Type=2 and Cmt_CommentedID=" + goodsID + "  ";
            // The count query reuses the same WHERE clause. ORDER BY is appended only afterwards,
            // because SQL Server rejects ordering by Cmt_ID in a query whose only output is an
            // aggregate.
            string countsql = searchText.Replace(sqlText, "count(Cmt_CommentedID)");
            searchText += " order by Cmt_ID desc";
            //查询总数量
            int comtentCount = Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, countsql));
            // The adapter opens and closes the closed connection itself during Fill, so no
            // explicit Open is needed here.
            DataSet ds = new DataSet();
            SqlConnection connUser = new SqlConnection(Configuration.ConnectionString);
            SqlDataAdapter comtentAda = new SqlDataAdapter(searchText, connUser);
            // Fill reads the ordered result, skips the first startPage rows and keeps at most
            // perPageNum of them. For example, startPage 20 and perPageNum 10 yield the 21st to
            // 30th newest comments; an offset past the end yields an empty table.
            comtentAda.Fill(ds, startPage, perPageNum, "proCommentTable");
            // rowIndex counts the rows actually rendered; it decides both the empty-result message
            // and whether the pager is shown.
            int rowIndex = 0;
            StringBuilder sb = new StringBuilder();
            //循环内容
            sb.Append("<table class=\"commentListTableClass\">\n");
            sb.Append("<tr>\n");
            sb.Append("<td class=\"commentListLeadTD\">\n");
            sb.Append("<span class=\"userComment\">用户评论</span>");
            sb.Append("</td>\n");
            sb.Append("</tr>\n");
            sb.Append("<tr>\n");
            sb.Append("<td class=\"commentListComtentTD\">\n");
            // The inner table opens with a bare <tr>, and every comment row below is appended
            // after it.
            sb.Append("<table class=\"commentListComtentTable\">\n<tr>\n");
            string[] sArray = null;
            foreach (DataRow dr in ds.Tables["proCommentTable"].Rows)
            {
                sb.Append("<tr  class=\"fullTR\">");
                // The avatar URL comes from PelneLor_userHeadImg, keyed on whether the commenter
                // is registered (Cmt_IsRegUser as an int) and on the user name.
                sb.Append("<td class=\"commentUserHeadTd\"><img class=\"commentUserHeadImg\" src=\"" + PelneLor_userHeadImg(Convert.ToInt32(dr["Cmt_IsRegUser"]), Convert.ToString(dr["Cmt_UserName"])) + "\" alt=\"" + HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_UserName"])) + "\" ></img>");
                sb.Append("</td>");
                sb.Append("<td class=\"commentMainTable\">");
                sb.Append("<table class=\"commentInfoTable\">");
                sb.Append("<tr>");
                sb.Append("<td class=\"commentInfoTitleTD\">");
                // The title links to the reply page with both the product ID and the comment ID,
                // so that page can locate the comment.
                sb.Append("<a href=\"back.aspx?ID=" + dr["Cmt_commentedID"] + "&cmtID=" + dr["Cmt_ID"] + "\">" + HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_Title"])) + "</a>");
                sb.Append("</td>");
                sb.Append("</tr>");
                sb.Append("<tr>");
                sb.Append("<td class=\"commentInfoBookTD\">");
                // The content is encoded first and only then are line breaks turned into <br />,
                // so the inserted tags are not escaped.
                sb.Append(HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_Content"])).Replace("\n", "<br />"));
                sb.Append("</td>");
                sb.Append("</tr>");
                sb.Append("<tr>");
                sb.Append("<td class=\"commentInfoContentTD\">");
                // The same fixed literal is written for every row; no column feeds this cell.
                sb.Append("定制的评论数据"); 
                sb.Append("</td>");
                sb.Append("</tr>");
                sb.Append("<tr>");
                sb.Append("<td  align=\"left\" class=\"commentInfoTagTD\">商品标签：");
                // Tags are split on commas, and each is URL-encoded for the link and HTML-encoded
                // for the text. "a,b" gives two links, while a null or empty Cmt_Tag becomes ""
                // and still yields one empty link.
                sArray = Convert.ToString(dr["Cmt_Tag"]).Split(','); foreach (string i in sArray)
                {
                    sb.Append("<span class=\"commentInfoTagSpan\" align=\"left\"><a href=\"tagPro.aspx?tag=" + HttpContext.Current.Server.UrlEncode(i) + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(i) + "</a></span>");
                }
                sb.Append("</td>");
                sb.Append("</tr>");
                sb.Append("<tr>");
                sb.Append("<td class=\"commentOperateTD\">");
                // Each operation div gets an ID made from the action name plus Cmt_ID, so it is
                // unique per comment. It passes the action, the comment ID and the current count
                // to the client-side operateComment.
                sb.Append("<div class=\"commentStand\" id=\"stand" + dr["Cmt_ID"] + "\" onClick=\"operateComment('stand'," + dr["Cmt_ID"] + "," + dr["Cmt_StandNum"] + ")\">支持[<span class=\"standCount\">" + dr["Cmt_StandNum"] + "</span>]</div>");
                sb.Append("<div class=\"commentOppose\" id=\"oppose" + dr["Cmt_ID"] + "\" onClick=\"operateComment('oppose'," + dr["Cmt_ID"] + "," + dr["Cmt_OpposeNum"] + ")\">反对[<span class=\"opposeCount\">" + dr["Cmt_OpposeNum"] + "</span>]</div>");
                // This method takes the product ID from goodsID, which matches Cmt_CommentedID for
                // every row because the WHERE clause filters on it.
                sb.Append("<div class=\"commentBack\" id=\"back" + dr["Cmt_ID"] + "\"><a href=\"back.aspx?cmtID=" + dr["Cmt_ID"] + "&ID=" + goodsID + "\"  target=\"_blank\">回应[<span class=\"backCount\">" + dr["Cmt_Response"] + "</span>]</a></div>");
                sb.Append("<div class=\"commentFlower\" id=\"flower" + dr["Cmt_ID"] + "\" onClick=\"operateComment('flower'," + dr["Cmt_ID"] + "," + dr["Cmt_flower"] + ")\"><img src=\"images/flower.gif\" alt=\"鲜花\" />鲜花[<span class=\"flowerCount\">" + dr["Cmt_flower"] + "</span>]</div>");
                sb.Append("<span class=\"commentTime\">[" + dr["Cmt_ContentTime"] + "]</span>");
                sb.Append("</td>");
                sb.Append("</tr>");
                sb.Append("</table>");
                sb.Append("</td>");
                sb.Append("</tr>");
                rowIndex++;
            }
            // When the page has no rows, a "no comments" notice with a history-back link takes the
            // place of the list.
            if (rowIndex == 0)
            {
                sb.Append("<br /><span class=\"noneOfcomment\">暂无相关评论或者评论信息已经被删除！</span>&nbsp;&nbsp;<span class=\"noneOfResultReturn\"><a href='#' onclick='javascript:history.back(-1)'>点击此处返回</a></span><br />");
            }
            // Closes the inner cell, the inner table and the content table, then opens the pager
            // row.
            sb.Append("</td></tr></table>\n");
            sb.Append("<tr>\n");
            sb.Append("<td class=\"commentListPagerTD\">\n");
            // The clamp adjusts only the offset handed to the pager, because Fill has already run.
            // With count 25, perPageNum 10 and startPage 30: 30 > 24 gives 25-10-1=14, and 14-10
            // is not negative, so it stays 14. Any offset below perPageNum, such as 5, becomes 0,
            // and a zero count drives it to -11 and then to 0.
            if (startPage > comtentCount-1)
            {
                startPage = comtentCount - perPageNum - 1;
            }
            if (startPage - perPageNum < 0)
            {
                startPage = 0;
            }
            // The pager is skipped only when exactly one row was rendered. With zero rows or two
            // or more it is appended, and the extra query string "&ID=" keeps pager links on the
            // same product.
            if (rowIndex != 1) 
            {
                sb.Append(PelneLor_SearchResultPager(startPage, comtentCount, perPageNum, "", "", "&ID=" + goodsID, "")); 
            }
            // The DataSet is cleared and disposed once every row has been copied into the
            // StringBuilder, so the returned string does not depend on it.
            ds.Clear();
            ds.Dispose();
            sb.Append("</td>\n");
            sb.Append("</tr>\n");
            sb.Append("</table>");
            return sb.ToString();
        }
        /// <summary>
        /// 获取商品详细页最新评论
        /// </summary>
        /// <param name="perPageNum">评论内容的数量</param>
        ///<param name="commentType">评论的类型</param>
        /// <returns></returns>
        public string PelneLor_proNewComment(int perPageNum, int commentType)
        {
            // Reads the row offset the same way as PelneLor_proComment, with the same throw on
            // non-numeric input.
            int startPage = 0;
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["startPage"]))
            {
                startPage = Convert.ToInt32(HttpContext.Current.Request["startPage"]);
            }
            // Same column text as the other methods, which the count replacement below relies on
            // matching exactly.
            string sqlText = "Cmt_ID,Cmt_Type,Cmt_UserName,Cmt_IsRegUser,Cmt_Email,Cmt_ContentUserQQ,Cmt_ContentUserMSN,Cmt_Score,Cmt_Content,Cmt_Tag,Cmt_ContentList,Cmt_ContentTime,Cmt_Revert,Cmt_CommentedID,Cmt_RevertName,Cmt_RevertTime,Cmt_StandNum,Cmt_OpposeNum,Cmt_flower,Cmt_egg,Cmt_AuditingState,Cmt_IP,Cmt_Title,Cmt_Response, 1 PersistStatus";
            //SQL语句
            string searchText = "";
            // 1 means newest, 2 most answered, and any other value most flowered. Types other than
            // 1 also cap the query with TOP startPage + perPageNum.
            if (commentType == 1)
            {
                // Type 1 has no TOP, so both the count and the paged Fill see every audited
                // comment across all products.
                searchText = "select " + sqlText + " from PelneLor_Comment where Cmt_AuditingState=1  and Cmt_Type=2";
            }
            else if (commentType == 2)
            {
                // TOP covers the rows up to the end of the requested page, so the paged Fill
                // below still sees the rows it needs for any startPage.
                searchText = "select top " + (startPage + perPageNum).ToString() + " " + sqlText + " from PelneLor_Comment where Cmt_AuditingState=1  and Cmt_Type=2";
            }
            else
            {
                // Any type other than 1 or 2 builds the same TOP query as type 2 and differs only
                // in its ORDER BY.
                searchText = "select top " + (startPage + perPageNum).ToString() + " " + sqlText + " from PelneLor_Comment where Cmt_AuditingState=1  and Cmt_Type=2";
            }

            // With TOP present the count becomes "select top N count(...)". An aggregate without
            // GROUP BY returns a single row, so TOP does not cap it, and the count is always the
            // total of audited comments.
            string countsql = searchText.Replace(sqlText, "count(Cmt_CommentedID)");
            // The sort key matches the type: Cmt_ID descending for newest, Cmt_Response descending
            // for most replies, and Cmt_flower descending otherwise.
            if (commentType == 1)
            {
                searchText += "  order by Cmt_ID desc";
            }
            else if (commentType == 2)
            {
                searchText += "  order by Cmt_Response desc";
            }
            else
            {
                searchText += "   order by Cmt_flower desc";
            }
            //查询总数量
            int comtentCount = Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, countsql));
            DataSet ds = new DataSet();
            SqlConnection connUser = new SqlConnection(Configuration.ConnectionString);
            SqlDataAdapter comtentAda = new SqlDataAdapter(searchText, connUser);
            // With TOP startPage+perPageNum, the skip leaves at most one page. For example,
            // startPage 20 and perPageNum 10 fetch the top 30 rows and keep rows 21 to 30.
            comtentAda.Fill(ds, startPage, perPageNum, "proCommentTable");
            int rowIndex = 0;
            StringBuilder sb = new StringBuilder();
            //循环内容
            sb.Append("<table class=\"commentListTableClass\">\n");
            sb.Append("<tr>\n");
            sb.Append("<td class=\"commentListComtentTD\">\n");
            // Unlike the product-page list, no "user comments" heading row is emitted before the
            // content table.
            sb.Append("<table class=\"commentListComtentTable\">\n<tr>\n");
            string[] sArray = null;
            foreach (DataRow dr in ds.Tables["proCommentTable"].Rows)
            {
                sb.Append("<tr  class=\"fullTR\">");
                sb.Append("<td class=\"commentUserHeadTd\"><img class=\"commentUserHeadImg\" src=\"" + PelneLor_userHeadImg(Convert.ToInt32(dr["Cmt_IsRegUser"]), Convert.ToString(dr["Cmt_UserName"])) + "\" alt=\"" + HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_UserName"])) + "\" ></img>");
                sb.Append("</td>");
                sb.Append("<td class=\"commentMainTable\">");
                sb.Append("<table class=\"commentInfoTable\">");
                sb.Append("<tr>");
                sb.Append("<td class=\"commentInfoTitleTD\">");
                sb.Append("<a href=\"back.aspx?ID=" + dr["Cmt_commentedID"] + "&cmtID=" + dr["Cmt_ID"] + "\">" + HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_Title"])) + "</a>");
                sb.Append("</td>");
                sb.Append("</tr>");
                sb.Append("<tr>");
                sb.Append("<td class=\"commentInfoBookTD\">");
                sb.Append(HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_Content"])).Replace("\n", "<br />"));
                sb.Append("</td>");
                sb.Append("</tr>");
                sb.Append("<tr>");
                sb.Append("<td class=\"commentInfoContentTD\">");
                sb.Append("定制的评论数据");
                sb.Append("</td>");
                sb.Append("</tr>");
                sb.Append("<tr>");
                sb.Append("<td  align=\"left\" class=\"commentInfoTagTD\">商品标签：");
                sArray = Convert.ToString(dr["Cmt_Tag"]).Split(','); foreach (string i in sArray)
                {
                    sb.Append("<span class=\"commentInfoTagSpan\" align=\"left\"><a href=\"tagPro.aspx?tag=" + HttpContext.Current.Server.UrlEncode(i) + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(i) + "</a></span>");
                }
                sb.Append("</td>");
                sb.Append("</tr>");
                sb.Append("<tr>");
                sb.Append("<td class=\"commentOperateTD\">");
                sb.Append("<div class=\"commentStand\" id=\"stand" + dr["Cmt_ID"] + "\" onClick=\"operateComment('stand'," + dr["Cmt_ID"] + "," + dr["Cmt_StandNum"] + ")\">支持[<span class=\"standCount\">" + dr["Cmt_StandNum"] + "</span>]</div>");
                sb.Append("<div class=\"commentOppose\" id=\"oppose" + dr["Cmt_ID"] + "\" onClick=\"operateComment('oppose'," + dr["Cmt_ID"] + "," + dr["Cmt_OpposeNum"] + ")\">反对[<span class=\"opposeCount\">" + dr["Cmt_OpposeNum"] + "</span>]</div>");
                // Rows here can belong to different products, so the reply link takes the product
                // ID from each row's Cmt_CommentedID.
                sb.Append("<div class=\"commentBack\" id=\"back" + dr["Cmt_ID"] + "\"><a href=\"back.aspx?cmtID=" + dr["Cmt_ID"] + "&ID=" + dr["Cmt_CommentedID"] + "\"  target=\"_blank\">回应[<span class=\"backCount\">" + dr["Cmt_Response"] + "</span>]</a></div>");
                sb.Append("<div class=\"commentFlower\" id=\"flower" + dr["Cmt_ID"] + "\" onClick=\"operateComment('flower'," + dr["Cmt_ID"] + "," + dr["Cmt_flower"] + ")\"><img src=\"images/flower.gif\" alt=\"鲜花\" />鲜花[<span class=\"flowerCount\">" + dr["Cmt_flower"] + "</span>]</div>");
                sb.Append("<span class=\"commentTime\">[" + dr["Cmt_ContentTime"] + "]</span>");
                sb.Append("</td>");
                sb.Append("</tr>");
                sb.Append("</table>");
                sb.Append("</td>");
                sb.Append("</tr>");
                rowIndex++;
            }
            if (rowIndex == 0)
            {
                sb.Append("<br /><span class=\"noneOfcomment\">暂无相关评论或者评论信息已经被删除！</span>&nbsp;&nbsp;<span class=\"noneOfResultReturn\"><a href='#' onclick='javascript:history.back(-1)'>点击此处返回</a></span><br />");
            }
            sb.Append("</td></tr></table>\n");
            sb.Append("<tr>\n");
            sb.Append("<td class=\"commentListPagerTD\">\n");
            // Same offset clamp as in PelneLor_proComment, applied to the total from the count
            // query.
            if (startPage > comtentCount - 1)
            {
                startPage = comtentCount - perPageNum - 1;
            }
            if (startPage - perPageNum < 0)
            {
                startPage = 0;
            }
            if (rowIndex != 1)
            {
                // No extra query string is passed, because this list is not tied to one product.
                sb.Append(PelneLor_SearchResultPager(startPage, comtentCount, perPageNum, "", "", "", ""));
            }
            ds.Clear();
            ds.Dispose();
            sb.Append("</td>\n");
            sb.Append("</tr>\n");
            sb.Append("</table>");
            return sb.ToString();
        }
        /// <summary>
        /// Returns at most showNum audited comments without paging or a count query. Type 1 orders
        /// by newest, 2 by most responses, 3 by most flowers, and any other value by most
        /// responses. Type 2 renders a compact layout, and every other type renders the full
        /// layout.
        /// </summary>
        public string PelneLor_Comment(int Type, int showNum)
        {
            string sqlText = "Cmt_ID,Cmt_Type,Cmt_UserName,Cmt_IsRegUser,Cmt_Email,Cmt_ContentUserQQ,Cmt_ContentUserMSN,Cmt_Score,Cmt_Content,Cmt_Tag,Cmt_ContentList,Cmt_ContentTime,Cmt_Revert,Cmt_CommentedID,Cmt_RevertName,Cmt_RevertTime,Cmt_StandNum,Cmt_OpposeNum,Cmt_flower,Cmt_egg,Cmt_AuditingState,Cmt_IP,Cmt_Title,Cmt_Response, 1 PersistStatus";
            //SQL语句
            string searchText = "";
            if (Type ==1)
            {
                searchText = "select top " + showNum + sqlText + " from PelneLor_Comment where Cmt_AuditingState=1 and Cmt_Type=2 order by Cmt_ID desc";
            }
            else if (Type == 2)
            {
                searchText = "select top " + showNum + sqlText + " from PelneLor_Comment where Cmt_AuditingState=1 and Cmt_Type=2 order by Cmt_Response desc";
            }
            else if (Type == 3)
            {
                searchText = "select top " + showNum + sqlText + " from PelneLor_Comment where Cmt_AuditingState=1 and Cmt_Type=2 order by Cmt_flower desc";
            }
            else 
            {
                searchText = "select top " + showNum + sqlText + " from PelneLor_Comment where Cmt_AuditingState=1 and Cmt_Type=2 order by Cmt_Response desc";
            }

            DataSet ds = new DataSet();
            SqlConnection connUser = new SqlConnection(Configuration.ConnectionString);
            SqlDataAdapter comtentAda = new SqlDataAdapter(searchText, connUser);
            // This plain Fill keeps every row the query returns, so showNum alone limits the list.
            comtentAda.Fill(ds, "proCommentTable");
            int rowIndex = 0;
            StringBuilder sb = new StringBuilder();
            // Only the full layout shows the empty-result notice; the compact layout returns an
            // empty table when there are no rows.
            if (Type != 2)
            {
                sb.Append("<table class=\"excellentTable\">\n");
                sb.Append("<tr>\n");
                sb.Append("<td class=\"commentListComtentTD\">\n");
                sb.Append("<table class=\"commentListComtentTable\">\n<tr>\n");
                // The rows are rendered with the same markup as the paged lists, including the
                // vote, reply and flower controls.
                if (ds.Tables["proCommentTable"].Rows.Count > 0)
                {
                    string[] sArray = null;
                    foreach (DataRow dr in ds.Tables["proCommentTable"].Rows)
                    {
                        sb.Append("<tr class=\"fullTR\">");
                        sb.Append("<td class=\"commentUserHeadTd\"><img class=\"commentUserHeadImg\" src=\"" + PelneLor_userHeadImg(Convert.ToInt32(dr["Cmt_IsRegUser"]), Convert.ToString(dr["Cmt_UserName"])) + "\" alt=\"" + HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_UserName"])) + "\" ></img>");
                        sb.Append("</td>");
                        sb.Append("<td class=\"commentMainTable\">");
                        sb.Append("<table class=\"commentInfoTable\">");
                        sb.Append("<tr>");
                        sb.Append("<td class=\"commentInfoTitleTD\">");
                        sb.Append("<a href=\"back.aspx?ID=" + dr["Cmt_commentedID"] + "&cmtID=" + dr["Cmt_ID"] + "\">" + HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_Title"])) + "</a>");
                        sb.Append("</td>");
                        sb.Append("</tr>");
                        sb.Append("<tr>");
                        sb.Append("<td class=\"commentInfoBookTD\">");
                        sb.Append(HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_Content"])).Replace("\n", "<br />"));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                        sb.Append("<tr>");
                        sb.Append("<td class=\"commentInfoContentTD\">");
                        sb.Append("定制的评论数据");
                        sb.Append("</td>");
                        sb.Append("</tr>");
                        sb.Append("<tr>");
                        sb.Append("<td  align=\"left\" class=\"commentInfoTagTD\">商品标签：");
                        sArray = Convert.ToString(dr["Cmt_Tag"]).Split(','); foreach (string i in sArray)
                        {
                            sb.Append("<span class=\"commentInfoTagSpan\" align=\"left\"><a href=\"tagPro.aspx?tag=" + HttpContext.Current.Server.UrlEncode(i) + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(i) + "</a></span>");
                        }
                        sb.Append("</td>");
                        sb.Append("</tr>");
                        sb.Append("<tr>");
                        sb.Append("<td class=\"commentOperateTD\">");
                        sb.Append("<div class=\"commentStand\" id=\"stand" + dr["Cmt_ID"] + "\" onClick=\"operateComment('stand'," + dr["Cmt_ID"] + "," + dr["Cmt_StandNum"] + ")\">支持[<span class=\"standCount\">" + dr["Cmt_StandNum"] + "</span>]</div>");
                        sb.Append("<div class=\"commentOppose\" id=\"oppose" + dr["Cmt_ID"] + "\" onClick=\"operateComment('oppose'," + dr["Cmt_ID"] + "," + dr["Cmt_OpposeNum"] + ")\">反对[<span class=\"opposeCount\">" + dr["Cmt_OpposeNum"] + "</span>]</div>");
                        sb.Append("<div class=\"commentBack\" id=\"back" + dr["Cmt_ID"] + "\"><a href=\"back.aspx?cmtID=" + dr["Cmt_ID"] + "&ID=" + dr["Cmt_CommentedID"] + "\"  target=\"_blank\">回应[<span class=\"backCount\">" + dr["Cmt_Response"] + "</span>]</a></div>");
                        sb.Append("<div class=\"commentFlower\" id=\"flower" + dr["Cmt_ID"] + "\" onClick=\"operateComment('flower'," + dr["Cmt_ID"] + "," + dr["Cmt_flower"] + ")\"><img src=\"images/flower.gif\" alt=\"鲜花\" />鲜花[<span class=\"flowerCount\">" + dr["Cmt_flower"] + "</span>]</div>");
                        sb.Append("<span class=\"commentTime\">[" + dr["Cmt_ContentTime"] + "]</span>");
                        sb.Append("</td>");
                        sb.Append("</tr>");
                        sb.Append("</table>");
                        sb.Append("</td>");
                        sb.Append("</tr>");
                        rowIndex++;
                    }
                }
                else 
                {
                    if (rowIndex == 0)
                    {
                        sb.Append("<br /><span class=\"noneOfcomment\">暂无相关评论或者评论信息已经被删除！</span>&nbsp;&nbsp;<span class=\"noneOfResultReturn\"><a href='#' onclick='javascript:history.back(-1)'>点击此处返回</a></span><br />");
                    }
                }
                // Closes the inner cell, the row and the inner table, then the outer table; no
                // pager row is emitted in this method.
                sb.Append("</td></tr></table>\n");
                sb.Append("</table>");
            }
            else 
            {
                // The compact layout has one row per comment with the avatar, the linked title and
                // the raw Cmt_ContentTime after a line break, and no content, tags or vote
                // controls.
                sb.Append("<table class=\"\">");
                foreach (DataRow dr in ds.Tables["proCommentTable"].Rows)
                {
                    sb.Append("<tr>");
                    sb.Append("<td class=\"excellentUserHeadTd\"><img class=\"excellentUserHeadImg\" src=\"" + PelneLor_userHeadImg(Convert.ToInt32(dr["Cmt_IsRegUser"]), Convert.ToString(dr["Cmt_UserName"])) + "\" alt=\"" + HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_UserName"])) + "\" ></img>");
                    sb.Append("</td>");
                    sb.Append("<td class=\"excellentInfoTitleTD\">");
                    sb.Append("<a href=\"back.aspx?ID=" + dr["Cmt_commentedID"] + "&cmtID=" + dr["Cmt_ID"] + "\">" + HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_Title"])) + "</a><br />");
                    sb.Append(dr["Cmt_ContentTime"]);
                    sb.Append("</td>");
                    sb.Append("</tr>");
                    rowIndex++;
                }
                sb.Append("</table>");
            }
            // The string holds only the table markup; the caller decides where it is placed on the
            // page.
            return sb.ToString();
        }
    }
}
