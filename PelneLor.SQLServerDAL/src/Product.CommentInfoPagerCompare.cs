/*
 * Builds ready-to-insert HTML fragments for storefront pages: a comment's replies, one audited
 * comment, user avatars, a search-result pager, a category showcase and a product comparison
 * table. Most methods read their inputs from the current HTTP request, convert them to integers
 * and splice those into SQL, then loop over the DataSet rows appending markup to a StringBuilder.
 * Comment text and user names are HTML-encoded before output, while counters, product names,
 * prices and image paths are written as stored. PelneLor_userHeadImg is shared by both comment
 * renderers to choose an avatar path.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
using PelneLor.IDAL;
using PelneLor.DBUtility;
namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 前台产品操作
    /// </summary>
    public partial class Product : DbBase,IProduct
    {
        #region 接口实现

        /// <summary>
        /// 前台产品评论信息
        /// </summary>
        /// <returns></returns>
        public string PelneLor_feedbackList()
        {
            // CmtID comes from the query string. Convert.ToInt32 turns a missing value into 0 and
            // throws FormatException for non-numeric text, so only an integer reaches the SQL
            // below.
            string CmtID = System.Web.HttpContext.Current.Request.QueryString["CmtID"];
            // Selects the replies whose Cmt_CommentedID equals that id, newest first; no
            // audit-state condition is applied here.
            string sql = "select Cmt_ID,Cmt_Type,Cmt_UserName,Cmt_IsRegUser,Cmt_Email,Cmt_ContentUserQQ,Cmt_ContentUserMSN,Cmt_Score,Cmt_Content,Cmt_Tag,Cmt_ContentList,Cmt_ContentTime,Cmt_Revert,Cmt_CommentedID,Cmt_RevertName,Cmt_RevertTime,Cmt_StandNum,Cmt_OpposeNum,Cmt_flower,Cmt_egg,Cmt_AuditingState,Cmt_IP,Cmt_Title,Cmt_Response from PelneLor_comment where Cmt_CommentedID=" + Convert.ToInt32(CmtID) + " order by Cmt_ID desc";
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql);
            // With no rows, the fixed notice text is returned instead of a table.
            if (ds.Tables[0].Rows.Count > 0)
            {
                    System.Text.StringBuilder returnStr = new System.Text.StringBuilder();
                    returnStr.Append("<table class=\"commentListTableClass\">\n");
                    returnStr.Append("<tr>\n");
                    returnStr.Append("<td class=\"commentListComtentTD\">\n");
                    returnStr.Append("<table class=\"commentListComtentTable\">\n<tr>\n");
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        returnStr.Append("<tr>");
                        // The avatar path and the user name are HTML-encoded before going into
                        // attributes, so quotes in a name are emitted as entities.
                        returnStr.Append("<td class=\"backUserHeadTd\"><img class=\"backUserHeadImg\" src=\"" + System.Web.HttpUtility.HtmlEncode(this.PelneLor_userHeadImg(Convert.ToInt32(dr["Cmt_IsRegUser"]), Convert.ToString(dr["Cmt_UserName"]))) + "\" alt=\"" + System.Web.HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_UserName"])) + "\" ></img>");
                        returnStr.Append("</td>");
                        returnStr.Append("<td class=\"commentMainTable\">");
                        returnStr.Append("<table class=\"commentInfoTable\">");
                        returnStr.Append("<tr>");
                        returnStr.Append("<td class=\"commentInfoBookTD\">");
                        // Encoding happens before the newline replacement, so the inserted <br />
                        // tags stay as markup while anything typed in the comment shows as text.
                        returnStr.Append(System.Web.HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_Content"])).Replace("\n", "<br />"));
                        returnStr.Append("</td>");
                        returnStr.Append("</tr>");
                        returnStr.Append("<tr>");
                        returnStr.Append("<td class=\"commentOperateTD\">");
                        // Each button's id joins the action name with Cmt_ID (for example
                        // "stand42"), and its click passes the id and current count to
                        // operateComment, which the hosting page must provide.
                        returnStr.Append("<div class=\"commentStand\" id=\"stand" + dr["Cmt_ID"] + "\" onClick=\"operateComment('stand'," + dr["Cmt_ID"] + "," + dr["Cmt_StandNum"] + ")\">支持[" + dr["Cmt_StandNum"] + "]</div>");
                        returnStr.Append("<div class=\"commentOppose\" id=\"oppose" + dr["Cmt_ID"] + "\" onClick=\"operateComment('oppose'," + dr["Cmt_ID"] + "," + dr["Cmt_OpposeNum"] + ")\">反对[" + dr["Cmt_OpposeNum"] + "]</div>");
                        returnStr.Append("<div class=\"commentFlower\" id=\"flower" + dr["Cmt_ID"] + "\" onClick=\"operateComment('flower'," + dr["Cmt_ID"] + "," + dr["Cmt_flower"] + ")\"><img src=\"images/flower.gif\" alt=\"鲜花\" />鲜花[" + dr["Cmt_flower"] + "]</div>");
                        // Cmt_ContentTime is rendered using the default string form of the stored
                        // value.
                        returnStr.Append("<span class=\"commentTime\">[" + dr["Cmt_ContentTime"] + "]</span>");
                        returnStr.Append("</td>");
                        returnStr.Append("</tr>");
                        returnStr.Append("</table>");
                        returnStr.Append("</td>");
                        returnStr.Append("</tr>");
                    }
                    returnStr.Append("</table>");
                    returnStr.Append("</td></tr></table>\n");
                    returnStr.Append("</table>");
                    return returnStr.ToString();
            }
            else
            {
                return "<div class=\"noneOfComment\">暂无回应或者回应信息已经被删除！</div>";
            }
        }

               
        /// <summary>
        /// 获得商品所属评论信息
        /// </summary>
        /// <returns></returns>
        public string PelneLor_proCommentInfo()
        {
            // int.Parse throws on a missing or non-numeric ID or cmtID, so the method fails before
            // any query unless both are integers.
            int proID = int.Parse(System.Web.HttpContext.Current.Request.QueryString["ID"]);
            int cmtID = int.Parse(System.Web.HttpContext.Current.Request.QueryString["cmtID"]);

            string field = "Cmt_ID,Cmt_Type,Cmt_UserName,Cmt_IsRegUser,Cmt_Email,Cmt_ContentUserQQ,Cmt_ContentUserMSN,Cmt_Score,Cmt_Content,Cmt_Tag,Cmt_ContentList,Cmt_ContentTime,Cmt_Revert,Cmt_CommentedID,Cmt_RevertName,Cmt_RevertTime,Cmt_StandNum,Cmt_OpposeNum,Cmt_flower,Cmt_egg,Cmt_AuditingState,Cmt_IP,Cmt_Title,Cmt_Response, 1 PersistStatus";
            // Only an audited comment (Cmt_AuditingState=1) with that exact Cmt_ID is fetched, so
            // at most one row is expected.
            string mainSql = "select " + field + " from PelneLor_Comment where Cmt_AuditingState=1 and Cmt_ID=" + cmtID + "";

            DataSet ds = new DataSet();
            SqlConnection conn = new SqlConnection(Configuration.ConnectionString);
            SqlDataAdapter mycommand = new SqlDataAdapter(mainSql, conn);
            // SqlDataAdapter.Fill opens the closed connection for the fill and closes it again
            // afterwards.
            mycommand.Fill(ds, "proCommentTable");
            int j = 0;
            System.Text.StringBuilder returnStr = new System.Text.StringBuilder();
            returnStr.Append("<table class=\"commentListComtentTable\">\n<tr>\n");
            string[] proTagArr=null;
            if (ds.Tables[0].Rows.Count > 0)
            {
                // The table is looked up by the name given to Fill; it is the same table as
                // Tables[0] checked above.
                DataRow dr = ds.Tables["proCommentTable"].Rows[0];
                returnStr.Append("<tr>");
                returnStr.Append("<td class=\"commentUserHeadTd\"><img class=\"commentUserHeadImg\" src=\"" + System.Web.HttpUtility.HtmlEncode(this.PelneLor_userHeadImg(Convert.ToInt32(dr["Cmt_IsRegUser"]), Convert.ToString(dr["Cmt_UserName"]))) + "\" alt=\"" + System.Web.HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_UserName"])) + "\" ></img>");
                returnStr.Append("</td>");
                returnStr.Append("<td class=\"commentMainTable\">");
                returnStr.Append("<table class=\"commentInfoTable\">");
                returnStr.Append("<tr>");
                returnStr.Append("<td class=\"commentInfoTitleTD\">");
                // The title links to back.aspx with the commented item's id and this comment's id,
                // the same two query values this method reads.
                returnStr.Append("<a href=\"back.aspx?ID=" + dr["Cmt_commentedID"] + "&cmtID=" + dr["Cmt_ID"] + "\">" + System.Web.HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_Title"])) + "</a>");
                returnStr.Append("</td>");
                returnStr.Append("</tr>");

                returnStr.Append("<tr>");
                returnStr.Append("<td class=\"commentInfoBookTD\">");
                returnStr.Append(System.Web.HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_Content"])).Replace("\n", "<br />"));
                returnStr.Append("</td>");
                returnStr.Append("</tr>");
                returnStr.Append("<tr>");
                returnStr.Append("<td class=\"commentInfoContentTD\">");
                returnStr.Append("定制的评论数据");
                returnStr.Append("</td>");
                returnStr.Append("</tr>");
                returnStr.Append("<tr>");
                returnStr.Append("<td  align=\"left\" class=\"commentInfoTagTD\">商品标签：");
                // Cmt_Tag is split as a comma-separated list. A NULL or empty value still yields
                // one empty tag link, because Split always returns at least one element.
                proTagArr = Convert.ToString(dr["Cmt_Tag"]).Split(',');
                foreach (string proTag in proTagArr)
                {
                    // Each tag is URL-encoded for the tagPro.aspx link and HTML-encoded for the
                    // visible text.
                    returnStr.Append("<span class=\"commentInfoTagSpan\" align=\"left\"><a href=\"tagPro.aspx?tag=" + System.Web.HttpContext.Current.Server.UrlEncode(proTag) + "\" target=\"_blank\">" + System.Web.HttpUtility.HtmlEncode(proTag) + "</a></span>");
                }
                returnStr.Append("</td>");
                returnStr.Append("</tr>");
                returnStr.Append("<tr>");
                returnStr.Append("<td class=\"commentOperateTD\">");
                returnStr.Append("<div class=\"commentStand\" id=\"stand" + dr["Cmt_ID"] + "\" onClick=\"operateComment('stand'," + dr["Cmt_ID"] + "," + dr["Cmt_StandNum"] + ")\">支持[" + dr["Cmt_StandNum"] + "]</div>");
                returnStr.Append("<div class=\"commentOppose\" id=\"oppose" + dr["Cmt_ID"] + "\" onClick=\"operateComment('oppose'," + dr["Cmt_ID"] + "," + dr["Cmt_OpposeNum"] + ")\">反对[" + dr["Cmt_OpposeNum"] + "]</div>");
                returnStr.Append("<div class=\"commentFlower\" id=\"flower" + dr["Cmt_ID"] + "\" onClick=\"operateComment('flower'," + dr["Cmt_ID"] + "," + dr["Cmt_flower"] + ")\"><img src=\"images/flower.gif\" alt=\"鲜花\" />鲜花[" + dr["Cmt_flower"] + "]</div>");
                returnStr.Append("<span class=\"commentTime\">[" + dr["Cmt_ContentTime"] + "]</span>");
                returnStr.Append("</td>");
                returnStr.Append("</tr>");
                returnStr.Append("</table>");
                returnStr.Append("</td>");
                returnStr.Append("</tr>");

                j++;

                returnStr.Append("</table>");
                
            }
            else
            { }

            // Without a matching row, only the opening table and row markup is returned.
            return returnStr.ToString();

            
        }

        /// <summary>
        /// 用户头像设置
        /// </summary>
        /// <param name="isReg">游客还是会员</param>
        /// <param name="userName">用户用户名</param>
        /// <returns></returns>
        public string PelneLor_userHeadImg(int isReg, string userName)
        {
            // A visitor (isReg 0) always gets the default visitor image, with no database call.
            if (isReg == 0)
            {
                return "YXUploadFile/YXMemberManage/vistor.gif";
            }
            else
            {
                try
                {
                    // Finds the member's photo through their UID. If no user matches,
                    // ExecuteScalar yields null, Convert.ToString gives "", and the result is just
                    // the folder path "YXUploadFile/YXMemberManage/".
                    string getUserPhotoSql = "select uPhotoAddr from PelneLor_MemberInfo where UID=(select UID from PelneLor_UserCommon where UserName=@UserName)";
                    string strPhotoName=Convert.ToString(SqlHelper.ExecuteScalar(Configuration.ConnectionString,CommandType.Text,getUserPhotoSql,new SqlParameter("@UserName", (object)userName ?? DBNull.Value)));
                    return "YXUploadFile/YXMemberManage/" + strPhotoName;
                }
                catch
                {
                    // Any database error, such as the subquery finding more than one UID for the
                    // name, falls back to the visitor image.
                    return "YXUploadFile/YXMemberManage/vistor.gif";
                }
            }
        }

        /// <summary>
        /// 搜索结果分页
        /// </summary> 
        /// <returns></returns>
        public string PelneLor_SearchResultPager(int startPage, int searchResultCount, int perNum, string orderMode, string dispalyMode, string url,string orderType)
        {
            // startPage is a record offset, not a page number. Pages are counted by rounding up:
            // 23 results at 10 per page leave 23 % 10 = 3, so 23 / 10 + 1 = 3 pages, while 20
            // results give exactly 2. A perNum of 0 would divide by zero.
            int pageTotalNum = 0;
            if (searchResultCount % perNum == 0)
            {
                pageTotalNum = searchResultCount / perNum;
            }
            else
            {
                pageTotalNum = searchResultCount / perNum + 1;
            }
            // The current page number is derived from the offset: offset 10 at 10 per page gives
            // (10 + 10) / 10 = 2.
            int index = (startPage + perNum) / perNum;
            // An offset exactly one page short of the total is forced to the last page. With 23
            // results, 10 per page and offset 13, the formula gives 2, but index becomes 3.
            if ((searchResultCount - perNum) == startPage)
            {
                index = pageTotalNum;
            }
            System.Text.StringBuilder returnStr = new System.Text.StringBuilder();
            //跳转函数
            returnStr.Append("<script  type=\"text/javascript\">");
            returnStr.Append("function goToPage(pageIndex)");
            returnStr.Append("{");
            // The script carries order type, order mode and display mode, then appends url
            // unchanged, so url must already start with "&" when it holds more parameters.
            returnStr.Append("window.location.href=\"?startPage=\"+pageIndex+\"&orderType=" + orderType + "&orderMode=" + orderMode + "&displayMode=" + dispalyMode + url + "\";");
            returnStr.Append("}");
            returnStr.Append("</script>\n");
            returnStr.Append("");
            returnStr.Append("<table class=\"searchResultPager\">");
            returnStr.Append("<tr>");
            returnStr.Append("<td>");
            returnStr.Append("共有<span class=\"searchResultCountStyle\">" + searchResultCount + "</span>条记录&nbsp;&nbsp;总计<span class=\"searchResultCountPageCount\">" + pageTotalNum + "</span>页&nbsp;&nbsp;当前是第<span class=\"searchResultCountPageIndex\">" + index + "</span>页");
            returnStr.Append("</td>");
            returnStr.Append("<td>");
            // The first-page link, always to offset 0, appears only when there are results.
            if (searchResultCount > 0)
            {

                returnStr.Append("&nbsp;&nbsp;<a href=\"?startPage=0" + "&orderType=" + orderType + "&orderMode=" + orderMode + "&displayMode=" + dispalyMode + url + "\" title=\"查看第一页\">第一页</a>&nbsp;&nbsp;");
            }
            else
            {
                returnStr.Append("&nbsp;&nbsp;首页&nbsp;&nbsp;");
            }
            // A previous link appears only when stepping back one page keeps the offset at 0 or
            // above.
            if ((startPage - perNum) >= 0)
            {

                returnStr.Append("<a href=\"?startPage=" + (startPage - perNum) + "&orderType=" + orderType + "&orderMode=" + orderMode + "&displayMode=" + dispalyMode + url + "\"  title=\"查看上一页\">上一页</a>&nbsp;&nbsp;");
            }
            else
            {
                returnStr.Append("上一页" + "&nbsp;&nbsp;");
            }
            // Next and last links appear only while a record exists past the current page. With 23
            // results, 10 per page and offset 10, the test 20 <= 22 holds, and the last link
            // points to offset 10 * (3 - 1) = 20.
            if ((startPage + perNum) <= (searchResultCount - 1))
            {

                returnStr.Append("<a href=\"?startPage=" + (startPage + perNum) + "&orderType=" + orderType + "&orderMode=" + orderMode + "&displayMode=" + dispalyMode + url + "\" title=\"查看下一页\">下一页</a>&nbsp;&nbsp;");
                returnStr.Append("<a href=\"?startPage=" + (perNum * (pageTotalNum - 1)) + "&orderType=" + orderType + "&orderMode=" + orderMode + "&displayMode=" + dispalyMode + url + "\" title=\"查看最后一页\">最后一页</a>&nbsp;&nbsp;");
            }
            else
            {
                returnStr.Append("下一页" + "&nbsp;&nbsp;");
            }
            returnStr.Append("</td>");
            returnStr.Append("<td>");
            returnStr.Append("跳转到<select name=\"startPage\" onchange=\"goToPage(this.options[this.options.selectedIndex].value);\">");
            // Adds one option per page, whose value is that page's first offset (page 1 gives 0,
            // page 3 gives 20 at 10 per page). With zero results, pageTotalNum is 0 and the list
            // is empty.
            for (int j = 1; j <= pageTotalNum; j++)
            {
                returnStr.Append("<option ");
                if (j == index)
                {
                    returnStr.Append("selected=\"selected\" ");
                }
                returnStr.Append("value=\"" + (perNum * j - perNum) + "\">第" + j + "页</option>");
            }
            returnStr.Append("</select>\n");
            returnStr.Append("</td>");
            returnStr.Append("</tr></table>");
            return returnStr.ToString();
        }
        /// <summary>
        /// 改变排序页面model
        /// </summary>
        /// <param name="used"></param>
        /// <param name="use"></param>
        /// <returns></returns>
        public string PelneLor_ChangeOrderStyle(string used, string use)
        {
            string returnStr = "";
            // Returns "selected" only when the two strings are equal by value; any other pair,
            // including null against non-null, gets the other string.
            if (used == use)
            {
                returnStr = "selected";
            }
            else
            {
                returnStr = "selecte";
            }
            return returnStr;
        }

        /// <summary>
        /// 首页，一级分类 排序显示 
        /// </summary>
        /// <returns></returns>
        public string PelneLor_firstClassProShow(int firstClassNum, int letterProNum, string order)
        {
            System.Text.StringBuilder outStr = new System.Text.StringBuilder();
            try
            {
                // A missing classID becomes 0 through Convert.ToInt32, while a non-numeric one
                // throws and lands in the catch below.
                int fatherClassID = Convert.ToInt32(System.Web.HttpContext.Current.Request.QueryString["classID"]);
                string sql = "";
                // A firstClassNum of 0 means no TOP limit; any other value caps how many child
                // categories are shown, so 4 gives "select top 4 ...".
                if (firstClassNum == 0)
                {
                    sql = "select ProC_ID,ProC_Name,ProC_ParentPath from PelneLor_ProCategories where ProC_FatherID=" + fatherClassID + "";
                }
                else
                {
                    sql = "select top " + firstClassNum + " ProC_ID,ProC_Name,ProC_ParentPath from PelneLor_ProCategories where ProC_FatherID=" + fatherClassID + "";
                }

                DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    //通过二级分类获得无限极分类路径//循环所有二级分类
                    DataTable dt = ds.Tables[0];
                    string tempSql = "";
                    outStr.Append("<ul class=\"index-list-mid2\">");
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        #region 循环二级分类

                        // Alternating rows use different outer class names: even indexes (0, 2,
                        // ...) get index-list-mid2-1 and odd ones get index-list-mid2-2.
                        if (i % 2 != 0)
                        {
                            outStr.Append("<ul class=\"index-list-mid2-2\">\n");
                            // The [$WebUrl$] and [$WebSkins$] tokens are written into the image
                            // path literally.
                            outStr.Append("<ul class=\"index-list-mid2-11\"><li><img src=\"[$WebUrl$]/[$WebSkins$]/images/index_popli.jpg\">&nbsp;" + Convert.ToString(dt.Rows[i]["ProC_Name"]) + "</li></ul>\n");
                        }
                        else
                        {
                            outStr.Append("<ul class=\"index-list-mid2-1\">\n");
                            outStr.Append("<ul class=\"index-list-mid2-11\"><li><img src=\"[$WebUrl$]/[$WebSkins$]/images/index_popli.jpg\">&nbsp;" + Convert.ToString(dt.Rows[i]["ProC_Name"]) + "</li></ul>\n");
                        }
                        // Gathers products from every category whose comma-wrapped parent path
                        // matches a pattern built from this category's path. Each product must be
                        // inside its automatic listing window or be manually audited, and must
                        // have characters 3 and 11 of Pro_State equal to '1'. letterProNum caps
                        // the count.
                        tempSql = "select top " + letterProNum + " Pro_ID,Pro_Name,Pro_SmallImages,Pro_ShopPrice from PelneLor_Product where Pro_CID in (select ProC_ID from PelneLor_ProCategories where ','+Proc_ParentPath+',' like ',%" + dt.Rows[i]["ProC_ParentPath"] + "%,') and ((Pro_IsAuto=1 and getdate() between Pro_AutoUp and Pro_AutoDown) or (Pro_IsAuto=0 and Pro_Audit=1)) and Substring(Pro_State,3,1)='1' and Substring(Pro_State,11,1)='1' order by";
                        // The sort column comes from order, and unknown values fall back to click
                        // count. No direction is given, so sorting is ascending.
                        switch (order)
                        {
                            case "hit":
                                tempSql += " Pro_onClicks";
                                break;
                            case "saleNum":
                                tempSql += " Pro_SaleNum";
                                break;
                            case "upTime":
                                tempSql += " Pro_AutoUp";
                                break;
                            case "price":
                                tempSql += " Pro_Shopprice";
                                break;
                            case "name":
                                tempSql += " Pro_Name";
                                break;
                            default:
                                tempSql += " Pro_onClicks";
                                break;
                        }
                        DataSet dsPro = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, tempSql);
                        if (dsPro.Tables[0].Rows.Count > 0)
                        {
                            DataTable dtPro = dsPro.Tables[0];
                            for (int j = 0; j < dtPro.Rows.Count; j++)
                            {
                                #region 循环商品
                                // The first product gets a picture-and-price block and opens the
                                // list that the remaining products join as text links; the </ul>
                                // after the loop closes that list.
                                if (j < 1)
                                {
                                    outStr.Append("<ul class=\"index-list-mid2-12\">\n");
                                    outStr.Append("<li class=\"index-list-cpu\"><a href=\"ProductContent.aspx?ID=" + dtPro.Rows[j]["Pro_ID"] + "\"><img src=\"" + dtPro.Rows[j]["Pro_SmallImages"] + "\" alt=\"" + dtPro.Rows[j]["Pro_Name"] + "\"></a></li>\n");
                                    outStr.Append("<li class=\"index-list-cpu1\"><a href=\"ProductContent.aspx?ID=" + dtPro.Rows[j]["Pro_ID"] + "\"><span style=\"font-weight:700; font-size:13px\">" + dtPro.Rows[j]["Pro_Name"] + "</span></a>\n");
                                    outStr.Append("<span style=\" color:#FF6600\">￥" + dtPro.Rows[j]["Pro_ShopPrice"] + "</span></li>\n");
                                    outStr.Append("</ul>\n");
                                    outStr.Append("<ul class=\"index-list-mid2-13\">\n");
                                }
                                else
                                {
                                    outStr.Append("<li>·<a href=\"ProductContent.aspx?ID=" + dtPro.Rows[j]["Pro_ID"] + "\">" + dtPro.Rows[j]["Pro_Name"] + "</a>&nbsp;&nbsp;<span style=\"color:#FF6600 \">￥" + dtPro.Rows[j]["Pro_ShopPrice"] + "</span></li>\n");
                                }
                                #endregion
                            }
                            outStr.Append("</ul>");
                        }
                        else
                        {
                            // A category with no qualifying products gets a notice instead of a
                            // list.
                            outStr.Append("<div class=\"secondClassNonePro\">该分类下暂无商品信息</div>");
                        }

                        outStr.Append("</ul>");
                        #endregion
                    }
                    outStr.Append("</ul>");
                }
                else
                {
                    // With no child categories, a single placeholder block is returned at once.
                    outStr.Append("<ul class=\"index-list-mid2\">");
                    outStr.Append("<ul class=\"index-list-mid2-1\">\n");
                    outStr.Append("<ul class=\"index-list-mid2-11\"><li>该分类下暂无商品信息</li></ul>\n");
                    outStr.Append("</ul>");

                    outStr.Append("</ul>");
                    return outStr.ToString();
                }
                return outStr.ToString();
            }
            catch (Exception ex)
            {
                // Any exception is written to the trace listeners, and the caller gets the short
                // error text instead of partial markup.
                System.Diagnostics.Trace.TraceError(ex.ToString());
                return "错误!";
            }
        }

        /// <summary>
        /// 商品对比
        /// </summary>
        /// <returns></returns>
        public string PelneLor_proComapre(int showBrand, int showIntro, int showWeight)
        {
            // The Request indexer searches the query string, form, cookies and server variables in
            // turn, so checkboxes sharing this name arrive comma-joined from a post. A missing or
            // empty value returns an empty string.
            string proIDList = System.Web.HttpContext.Current.Request["chkProID"];
            if (string.IsNullOrEmpty(proIDList))
            {
                return string.Empty;
            }
            string[] proIDArr = proIDList.Split(',');
            int columnNum = proIDArr.Length;
            int proTDWidth = 175;
            // Column width depends on how many ids were requested: 2 gives 445, 3 gives 295, 4
            // gives 222, and any other count gives 175.
            if (columnNum == 2)
            {
                proTDWidth = 445;
            }
            else if (columnNum == 3)
            {
                proTDWidth = 295;
            }
            else if (columnNum == 4)
            {
                proTDWidth = 222;
            }
            string[] safeIDArr = new string[proIDArr.Length];
            for (int k = 0; k < proIDArr.Length; k++)
            {
                // Each id is converted to an int and back, so a non-numeric entry throws
                // FormatException here and only digits reach the IN list; "5, 07" becomes "5,7".
                safeIDArr[k] = Convert.ToInt32(proIDArr[k].Trim()).ToString();
            }
            // There is no ORDER BY, so columns appear in database order rather than the order the
            // ids were given.
            string sql = "select Pro_ID,Brand_ID,Pro_Name,Pro_MOdel,Pro_NO,Pro_KeyWord,Pro_Description,Pro_ShopPrice,Pro_MarketPrice,Pro_RatingDiscount,Pro_VirtualCurrencies,Pro_Integral,Pro_SmallImages,Pro_Content,Pro_MetaKeywords,Pro_MetaDescription,Pro_MetaTitle,Pro_Weight,Pro_WeightUnit,Pro_Stock,Pro_AuditCount,Pro_Audit,Pro_State,Pro_Designation,Pro_RelatingProID,Pro_RelatingArtID,Pro_CreateTime,Pro_onClicks,Pro_SaleNum,Pro_AutoUp,Pro_AutoDown,Pro_IsAuto,ProU_ID,Pro_SaleType,Pro_IntegralPrice from PelneLor_Product where Pro_ID in (" + string.Join(",", safeIDArr) + ")";
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql);
            DataTable dt = ds.Tables[0];
            System.Text.StringBuilder returnStr = new System.Text.StringBuilder();
            returnStr.Append("<table class=\"compareTable\" cellpadding=\"0\" cellspacing=\"1\">\n");
            returnStr.Append("<tr>\n");
            // The colspan counts the requested ids plus the label column, while the data cells
            // below are written once per returned row.
            returnStr.Append("<td colspan=\"" + (columnNum + 1) + "\" class=\"compareLeadTD\">\n");
            returnStr.Append("<div>商品对比&nbsp;&nbsp;&nbsp;&nbsp;<a href=\"#\" onclick=\"javascript:history.back(-1)\">点击此处返回</a></div>");
            returnStr.Append("</td>\n");
            returnStr.Append("</tr>\n");

            returnStr.Append("<tr>\n");
            returnStr.Append("<td colspan=\"" + (columnNum + 1) + "\" class=\"compareLeadBasicInfo\">\n");
            returnStr.Append("<div>基本信息</div>");
            returnStr.Append("</td>\n");
            returnStr.Append("</tr>\n");

            returnStr.Append("<tr>\n");
            returnStr.Append("<td class=\"compareImgLeadTD\">");
            returnStr.Append("<div>商品图片：</div>");
            returnStr.Append("</td>\n");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                returnStr.Append("<td width=\"" + proTDWidth + "\" class=\"compareImgContentTD\">\n");
                returnStr.Append("<div><a href=\"ProductContent.aspx?ID=" + dt.Rows[i]["Pro_ID"] + "\" target=\"_blank\"><img src=\"" + dt.Rows[i]["Pro_SmallImages"] + "\" alt=\"" + dt.Rows[i]["Pro_Name"] + "\"></a></div>\n");
                returnStr.Append("</td>\n");
            }
            returnStr.Append("</tr>\n");

            returnStr.Append("<tr>\n");
            returnStr.Append("<td class=\"compareNameLeadTD\">");
            returnStr.Append("<div>商品名称：</div>");
            returnStr.Append("</td>\n");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                returnStr.Append("<td width=\"" + proTDWidth + "\" class=\"compareNameContentTD\">\n");
                returnStr.Append("<div><a href=\"ProductContent.aspx?ID=" + dt.Rows[i]["Pro_ID"] + "\"  target=\"_blank\">" + dt.Rows[i]["Pro_Name"] + "</a></div>\n");
                returnStr.Append("</td>\n");
            }
            returnStr.Append("</tr>\n");

            returnStr.Append("<tr>\n");
            returnStr.Append("<td class=\"comparePriceLeadTD\">\n");
            returnStr.Append("<div>商品价格：</div>\n");
            returnStr.Append("</td>");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                returnStr.Append("<td width=\"" + proTDWidth + "\" class=\"comparePriceContentTD\">");
                // Both prices are written in the default string form of the stored values, each
                // prefixed with the currency sign.
                returnStr.Append("<div class=\"compareMarketPriceContentTD\">市场价：￥" + dt.Rows[i]["Pro_MarketPrice"] + "</div>\n");
                returnStr.Append("<div class=\"compareShopPriceContentTD\">商城价：￥" + dt.Rows[i]["Pro_ShopPrice"] + "</div>\n");
                returnStr.Append("</td>");
            }
            returnStr.Append("</tr>\n");

            returnStr.Append("<tr>\n");
            returnStr.Append("<td colspan=\"" + (columnNum + 1) + "\" class=\"compareLeadOtherInfo\">\n");
            returnStr.Append("<div>其他信息</div>");
            returnStr.Append("</td>\n");
            returnStr.Append("</tr>\n");

            returnStr.Append("<tr>\n");
            returnStr.Append("<td class=\"compareIntroLeadTD\">\n");
            returnStr.Append("<div>商品简介：</div>\n");
            returnStr.Append("</td>");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                returnStr.Append("<td  width=\"" + proTDWidth + "\" class=\"compareIntroContentTD\">");
                returnStr.Append("<div>" + dt.Rows[i]["Pro_Description"] + "</div>\n");
                returnStr.Append("</td>");
            }
            returnStr.Append("</tr>\n");


            returnStr.Append("</table>");
            return returnStr.ToString();
        }
        #endregion
    }
}
