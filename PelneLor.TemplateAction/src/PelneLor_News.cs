/*
 * Builds HTML fragments for article pages from article and channel-class data: a single article
 * with its view count raised, paged article lists, lists grouped by class, and class link menus.
 * The list methods all follow the same steps. They read layout and paging settings from the
 * parameter element in ~/XML/News.xml whose genre attribute matches Node, and use ShowRows times
 * ShowColumns as the page size. They then query through VelvilixArticle, clamp the page number for
 * display, and append markup to a StringBuilder. Where SystemicParameter values such as SiteModel
 * and DummyList are read, SystemicParameter.SystemicParameters() is called before them. Every
 * method returns the finished markup as a string and writes nothing to the response itself.
 */
using System;
using System.Text;
using System.Xml.XPath;
using System.Web;
using System.Data;
using PelneLor.Common;
using PelneLor.Model;
using PelneLor.BLL;
using System.Data.SqlClient;

namespace PelneLor.TemplateAction
{
    public class PelneLor_News
    {
        /// <summary>
        /// Renders one article in full. It looks the article up by id, and only when a record comes
        /// back with a nonzero articleID does it raise the stored hit count and build the title,
        /// meta line and body. When nothing is found it returns an empty string.
        /// </summary>
        public static string NewsMatter(string id)
        {
            VelvilixArticle nbll = new VelvilixArticle();
            Velvilix_Article model1 = nbll.GetSingleArticleInfo(id);
            StringBuilder strTemp = new StringBuilder();

            if (model1 != null && model1.articleID != 0)
            {
                // The stored count goes up by one, but the meta line below prints model1.hits as
                // it was read. For example, a stored 41 is written back as 42 while the page shows
                // 41.
                int hits = model1.hits + 1;
                nbll.Update(model1.articleID.ToString(), "hits", hits);
                // Only the exact lowercase tags "<p>" and "</p>" are removed. Paragraph tags that
                // carry attributes or use other casing stay in the body.
                string str = model1.content.Replace("<p>", "");
                str = str.Replace("</p>", "");
                strTemp.Append("<ul class=\"news-li1\"><li class=\"news-li1-1\">" + model1.title + "</li>");
                strTemp.Append("<li class=\"news-li4\">");
                // The author segment and its trailing separator are added only when author is
                // neither null nor empty, so the meta line then starts directly with the creation
                // time.
                if (model1.author != null && model1.author != string.Empty)
                {
                    strTemp.Append("作者：" + model1.author + " | ");
                }
                strTemp.Append("创建时间：" + model1.createTime + " | 阅读 " + model1.hits + " 次");
                // The source segment is left out when copyFrom is null, empty, or exactly the
                // literal "网站名称".
                if (model1.copyFrom != null && model1.copyFrom != string.Empty && model1.copyFrom != "网站名称")
                {
                    strTemp.Append(" | 来源：" + model1.copyFrom);
                }
                strTemp.Append("</li></ul>");
                strTemp.Append("<ul class=\"news-li3\">" + "<div style=\"width:700px\">" + str + "</div></ul>");
            }
            return strTemp.ToString();
        }

        /// <summary>
        /// Node chooses the settings element, PageIndex is the requested page, and ClassID is an
        /// optional class filter passed as text.
        /// </summary>
        public static string NewsList(string Node, int PageIndex, string ClassID)
        {
            SystemicParameter.SystemicParameters();
            int RecordCount = 0;
            int PageCount = 0;

            string WhetherTime = "";
            string Url = "";
            string Pagination = "";
            string Condition = "";
            string StyleClassUL = "";
            string StyleClassLi = "";

            int ProNameLen = 0;
            int ShowRows = 0;
            int ShowColumns = 0;
            int OnceShowRows = 0;

            // The XML file is parsed again on every call. MapPath needs a current HttpContext, so
            // this only works inside a web request.
            XPathDocument doc = new XPathDocument(HttpContext.Current.Server.MapPath("~/XML/News.xml"));
            XPathNavigator nav = doc.CreateNavigator();

            XPathNodeIterator i;
            // Node is placed inside the XPath predicate as given. If no parameter element matches,
            // every setting keeps its default of zero or an empty string, which makes the page
            // size zero.
            XPathNodeIterator it = nav.Select("/News/parameter[@genre='" + Node + "']");
            Substation SB = new Substation();
            string Successor = SB.ParentPath;
            string SuccessorURL = "";
            if (Successor != null)
            {
                SuccessorURL = Successor;
            }


            while (it.MoveNext())
            {
                // SelectDescendants with false excludes the parameter element itself and returns
                // its element descendants at any depth. Names not listed in the switch are
                // ignored, and when several elements match, later values overwrite earlier ones.
                i = it.Current.SelectDescendants(XPathNodeType.Element, false);
                while (i.MoveNext())
                {
                    switch (i.Current.Name)
                    {
                        case "ProNameLen":
                            // Convert.ToInt32 throws FormatException if the element text is not a
                            // whole number.
                            ProNameLen = Convert.ToInt32(i.Current.Value);
                            break;
                        case "ShowRows":
                            ShowRows = Convert.ToInt32(i.Current.Value);
                            break;
                        case "ShowColumns":
                            ShowColumns = Convert.ToInt32(i.Current.Value);
                            break;
                        case "Pagination":
                            Pagination = i.Current.Value;
                            break;
                        case "Condition":
                            Condition = i.Current.Value;
                            break;
                        case "Url":
                            Url = i.Current.Value;
                            break;
                        case "StyleNameUL":
                            StyleClassUL = i.Current.Value;
                            break;
                        case "StyleNameLi":
                            StyleClassLi = i.Current.Value;
                            break;
                        case "WhetherTime":
                            WhetherTime = i.Current.Value;
                            break;
                    }
                }
            }
            // The page size is rows times columns. For example, ShowRows 5 and ShowColumns 2 fetch
            // 10 records per page.
            OnceShowRows = Convert.ToInt32(ShowRows) * Convert.ToInt32(ShowColumns);
            VelvilixArticle GetList = new VelvilixArticle();
            string sqlClassID = "";
            int classIdValue;
            // The class filter is added only when ClassID parses as an integer, and it is built
            // from the parsed value. For example, "7" becomes " and classID=7", while "abc" or an
            // empty string gives no class filter, so every article matching Condition is listed.
            if (!string.IsNullOrEmpty(ClassID) && int.TryParse(ClassID, out classIdValue))
            {
                sqlClassID = " and classID=" + classIdValue;
            }
            // The combined condition, the requested page and the page size go to GetListByColumn.
            // It returns that page's rows and reports the total record count and page count
            // through the out parameters.
            DataTable objds = GetList.GetListByColumn(Condition + sqlClassID, PageIndex, OnceShowRows, out RecordCount, out PageCount);
            // The clamping happens after the query, so it changes only the numbers shown in the
            // pager, not which rows were fetched. For example, a request for page 9 with PageCount
            // 4 shows 4. When PageCount is 0, the first check sets 0 and the second raises it to
            // 1.
            if (PageIndex >= PageCount)
                PageIndex = PageCount;
            if (PageIndex <= 0)
                PageIndex = 1;

            StringBuilder strTemp = new StringBuilder();
            strTemp.Append("<ul class=\"" + StyleClassUL + "\">");
            for (int i2 = 0; i2 < objds.Rows.Count; i2++)
            {
                // The check is case-sensitive, so only the exact text "True" adds the date item
                // after each link.
                if (WhetherTime == "True")
                {
                    // The link is the configured Url plus "?id=" and the articleID, and the title
                    // is shortened by WebPublic.SetLen to ProNameLen.
                    strTemp.Append("<li class=\"" + StyleClassLi + "\">·" + "<a href=\"" + Url + "?id=" + objds.Rows[i2]["articleID"] + "\" target=\"_blank\">" + WebPublic.SetLen(objds.Rows[i2]["title"], ProNameLen) + "</a></li>");
                    strTemp.Append("<li id=\"nn\">");
                    // updateTime is converted to a DateTime and printed as year-month-day with
                    // dashes.
                    strTemp.Append(Convert.ToDateTime(objds.Rows[i2]["updateTime"]).ToString("yyyy-MM-dd") + "");
                    strTemp.Append("</li>");
                }
                else
                {
                    strTemp.Append("<li class=\"" + StyleClassLi + "\">·" + "<a href=\"" + Url + "?id=" + objds.Rows[i2]["articleID"] + "\" target=\"_blank\">" + WebPublic.SetLen(objds.Rows[i2]["title"], ProNameLen) + "</a></li>");
                }

            }
            strTemp.Append("</ul>");
            // The pager appears only when Pagination is exactly "True". The hidden cId input
            // repeats ClassID, and the Up and Down links pass the clamped current page number.
            if (Pagination == "True")
            {
                strTemp.Append("<ul class=\"brand-rg2\"> ");
                strTemp.Append("<li class=\"brand-rg2-1\">以下 <input id='cId' type='hidden' name='cId' value='" + ClassID + "'><span style=\"color:#FF6600\">" + RecordCount + "</span> 条结果，显示方式是 列表</li>");
                strTemp.Append("<li class=\"brand-rg2-2\">共有记录" + RecordCount + "条  当前是第" + PageIndex + "页  共有" + PageCount + "页  <a href=\"javascript:Up(" + PageIndex + ")\">上一页</a>  <a href=\"javascript:Down(" + PageIndex + ")\">下一页</a>  </li>");
                strTemp.Append("</ul>");
            }

            return strTemp.ToString();
        }

        /// <summary>
        /// Works like NewsList, but the class filter is a required integer that is always appended.
        /// Links always point to info.aspx, and the date item, when enabled, follows each link.
        /// </summary>
        public static string NewsList1(string Node, int PageIndex, int id)
        {
            SystemicParameter.SystemicParameters();
            int RecordCount = 0;
            int PageCount = 0;

            string WhetherTime = "";
            string Url = "";
            string Pagination = "";
            string Condition = "";
            string StyleClassUL = "";
            string StyleClassLi = "";

            int ProNameLen = 0;
            int ShowRows = 0;
            int ShowColumns = 0;
            int OnceShowRows = 0;

            XPathDocument doc = new XPathDocument(HttpContext.Current.Server.MapPath("~/XML/News.xml"));
            XPathNavigator nav = doc.CreateNavigator();

            XPathNodeIterator i;
            XPathNodeIterator it = nav.Select("/News/parameter[@genre='" + Node + "']");
            Substation SB = new Substation();
            string Successor = SB.ParentPath;
            string SuccessorURL = "";
            if (Successor != null)
            {
                SuccessorURL = Successor;
            }


            while (it.MoveNext())
            {
                i = it.Current.SelectDescendants(XPathNodeType.Element, false);
                while (i.MoveNext())
                {
                    switch (i.Current.Name)
                    {
                        case "ProNameLen":
                            ProNameLen = Convert.ToInt32(i.Current.Value);
                            break;
                        case "ShowRows":
                            ShowRows = Convert.ToInt32(i.Current.Value);
                            break;
                        case "ShowColumns":
                            ShowColumns = Convert.ToInt32(i.Current.Value);
                            break;
                        case "Pagination":
                            Pagination = i.Current.Value;
                            break;
                        case "Condition":
                            Condition = i.Current.Value;
                            break;
                        case "Url":
                            Url = i.Current.Value;
                            break;
                        case "StyleNameUL":
                            StyleClassUL = i.Current.Value;
                            break;
                        case "StyleNameLi":
                            StyleClassLi = i.Current.Value;
                            break;
                        case "WhetherTime":
                            WhetherTime = i.Current.Value;
                            break;
                    }
                }
            }

            // The class filter is appended without a check. For example, Condition "channelID=1"
            // with id 5 becomes " channelID=1 and classID = 5".
            Condition = " " + Condition + " and classID = " + id + "";
            OnceShowRows = Convert.ToInt32(ShowRows) * Convert.ToInt32(ShowColumns);
            VelvilixArticle GetList = new VelvilixArticle();

            DataTable objds = GetList.GetListByColumn(Condition, PageIndex, OnceShowRows, out RecordCount, out PageCount);
            // As in NewsList, this clamping affects only the displayed page number, and an empty
            // result shows page 1 of 0.
            if (PageIndex >= PageCount)
                PageIndex = PageCount;
            if (PageIndex <= 0)
                PageIndex = 1;

            StringBuilder strTemp = new StringBuilder();
            strTemp.Append("<ul class=\"" + StyleClassUL + "\">");
            for (int i2 = 0; i2 < objds.Rows.Count; i2++)
            {
                // The link target is the fixed relative page info.aspx, not the configured Url,
                // and the title is shortened to ProNameLen.
                strTemp.Append("<li class=\"" + StyleClassLi + "\">·<a href=\"info.aspx?id=" + objds.Rows[i2]["articleID"] + "\" target=\"_blank\">" + WebPublic.SetLen(objds.Rows[i2]["title"], ProNameLen) + "</a></li>");
                if (WhetherTime == "True")
                {
                    strTemp.Append("<li id=\"nn\">");
                    strTemp.Append(Convert.ToDateTime(objds.Rows[i2]["updateTime"]).ToString("yyyy-MM-dd") + "");
                    strTemp.Append("</li>");
                }
            }
            strTemp.Append("</ul>");

            if (Pagination == "True")
            {
                strTemp.Append("<ul class=\"brand-rg2\"> ");
                // The hidden NewsID input carries the class id so it is present in the page next
                // to the Up and Down links.
                strTemp.Append("<li class=\"brand-rg2-1\">以下<input name=\"NewsID\" id=\"NewsID\" type=\"hidden\" value=\"" + id + "\" /> <span style=\"color:#FF6600\">" + RecordCount + "</span> 条结果，显示方式是 列表</li>");
                strTemp.Append("<li class=\"brand-rg2-2\">共有记录" + RecordCount + "条  当前是第" + PageIndex + "页  共有" + PageCount + "页  <a href=\"javascript:Up(" + PageIndex + ")\">上一页</a>  <a href=\"javascript:Down(" + PageIndex + ")\">下一页</a>  </li>");
                strTemp.Append("</ul>");
            }
            return strTemp.ToString();
        }

        /// <summary>
        /// Builds a two-level list. The first page of classes comes from GetClassListByColumn,
        /// sized ShowRows times ShowColumns. For each class it writes the class name, then a nested
        /// list of up to ten articles from that class's channel and class.
        /// </summary>
        public static string InfoList(string Node)
        {
            SystemicParameter.SystemicParameters();
            int RecordCount = 0;
            int PageCount = 0;

            string Url = "";
            string Condition = "";
            string StyleClassUL = "";
            string StyleClassLi = "";
            string StyleClassUL2 = "";

            int ProNameLen = 0;
            int ShowRows = 0;
            int ShowColumns = 0;
            int OnceShowRows = 0;

            XPathDocument doc = new XPathDocument(HttpContext.Current.Server.MapPath("~/XML/News.xml"));
            XPathNavigator nav = doc.CreateNavigator();

            XPathNodeIterator i;
            XPathNodeIterator it = nav.Select("/News/parameter[@genre='" + Node + "']");
            Substation SB = new Substation();
            string Successor = SB.ParentPath;
            string SuccessorURL = "";
            if (Successor != null)
            {
                SuccessorURL = Successor;
            }


            while (it.MoveNext())
            {
                i = it.Current.SelectDescendants(XPathNodeType.Element, false);
                while (i.MoveNext())
                {
                    switch (i.Current.Name)
                    {
                        case "ProNameLen":
                            ProNameLen = Convert.ToInt32(i.Current.Value);
                            break;
                        case "ShowRows":
                            ShowRows = Convert.ToInt32(i.Current.Value);
                            break;
                        case "ShowColumns":
                            ShowColumns = Convert.ToInt32(i.Current.Value);
                            break;
                        case "Condition":
                            Condition = i.Current.Value;
                            break;
                        case "Url":
                            Url = i.Current.Value;
                            break;
                        case "StyleNameUL":
                            StyleClassUL = i.Current.Value;
                            break;
                        case "StyleNameLi":
                            StyleClassLi = i.Current.Value;
                            break;
                        case "StyleNameUL2":

                            StyleClassUL2 = i.Current.Value;
                            break;
                    }
                }
            }

            OnceShowRows = Convert.ToInt32(ShowRows) * Convert.ToInt32(ShowColumns);
            VelvilixArticle GetList = new VelvilixArticle();
            // The class query always asks for page 1, so Node controls only how many classes
            // appear, not which page of them.
            DataTable objds = GetList.GetClassListByColumn(Condition, 1, OnceShowRows, out RecordCount, out PageCount);
            StringBuilder strTemp = new StringBuilder();
            strTemp.Append("<ul class=\"" + StyleClassUL + "\">");
            for (int i5 = 0; i5 < objds.Rows.Count; i5++)
            {
                // Class names are shortened with the same ProNameLen used for article titles.
                strTemp.Append("<li class=\"" + StyleClassLi + "\">" + "" + WebPublic.SetLen(objds.Rows[i5]["Class_Name"], ProNameLen) + "" + "</li>");
                //循环栏目下面的文章
                strTemp.Append("<ul class=\"" + StyleClassUL2 + "\">");
                // The article filter is taken from the class row itself. For example, Channel_ID 2
                // and Class_ID 7 give " channelID = 2 and classID=7", fetched as page 1 with 10
                // rows.
                DataTable objdss = GetList.GetListByColumn(" channelID = " + objds.Rows[i5]["Channel_ID"] + " and classID=" + objds.Rows[i5]["Class_ID"], 1, 10, out RecordCount, out PageCount);
                for (int i1 = 0; i1 < objdss.Rows.Count; i1++)
                {
                    // SiteModel and DummyList, which the lines below read, come from
                    // SystemicParameter after this call.
                    PelneLor.Common.SystemicParameter.SystemicParameters();
                    string lianjia = "";
                    // A SiteModel of "1" links to the dynamic page, for example info.aspx?ID=42.
                    // Any other value links to a static file such as info_42.html. In both cases
                    // DummyList and the configured Url are placed in front.
                    if (SystemicParameter.SiteModel == "1")
                    {
                        lianjia = "info.aspx?ID=" + objdss.Rows[i1]["articleID"];
                    }
                    else
                    {
                        lianjia = "info_" + objdss.Rows[i1]["articleID"] + ".html";
                    }
                    strTemp.Append("<li>");
                    strTemp.Append("<a href=\"" + SystemicParameter.DummyList + Url + lianjia + "\" target=\"_blank\">" + WebPublic.SetLen(objdss.Rows[i1]["title"], ProNameLen) + "</a>");
                    strTemp.Append("</li>");

                }
                strTemp.Append("</ul>");

            }
            strTemp.Append("</ul>");
            return strTemp.ToString();
        }

        /// <summary>
        /// Writes one block per class of channel ChannlID, each with a heading and up to Rows
        /// article links. The same PageIndex applies to every class, so page 2 shows the second
        /// slice of each class.
        /// </summary>
        public static string ClassNewsList(int Rows, int ChannlID, int PageIndex)
        {
            int RecordCount = 0;
            int PageCount = 0;
            StringBuilder strTemp = new StringBuilder();
            VelvilixChannelClass instance = new VelvilixChannelClass();
            // The reader stays open while the loop runs further queries for each class row. It is
            // closed only after the last row has been rendered.
            SqlDataReader sqlReader = instance.SelectChannelClass(0, ChannlID);
            while (sqlReader.Read())
            {
                strTemp.Append("<div class=\"bodyna\">");
                strTemp.Append("<ul class=\"bodyn1\">");
                strTemp.Append("<li class=\"bodyn-1\">" + Convert.ToString(sqlReader["Class_Name"]) + "</li>");

                strTemp.Append("</ul>");
                strTemp.Append("<ul class=\"bodyn2\">");
                // Class_ID is converted to an integer before it goes into the filter. For example,
                // channel 3 and class 12 give "channelID=3 and classID = 12".
                string strWhere = "channelID=" + ChannlID + " and classID = " + Convert.ToInt32(sqlReader["Class_ID"]);
                int rows = Rows;
                VelvilixArticle yxArt = new VelvilixArticle();
                DataTable dt = yxArt.GetListByColumn(strWhere, PageIndex, rows, out RecordCount, out PageCount);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Titles are written unshortened, and every link points to info.aspx with the
                    // articleID.
                    strTemp.Append("<li class=\"\">·<a href=\"info.aspx?id=" + dt.Rows[i]["articleID"] + "\" target=\"_blank\">" + dt.Rows[i]["title"] + "</a></li>");
                }
                strTemp.Append("</ul>");
                strTemp.Append("</div>");


            }
            sqlReader.Close();
            return strTemp.ToString();
        }

        /// <summary>
        /// 获取频道下的文章栏目链接
        /// </summary>
        /// <param name="Channel_ID">频道ID</param>
        public static string GetArticle(int Channel_ID)
        {
            // Each class row of the channel becomes a list item linking to
            // listss.aspx?id=Class_ID, joined by string concatenation. When the channel has no
            // classes, the result is an empty string.
            string WhereClass = "Channel_ID = " + Channel_ID;
            VelvilixArticle GetInfo = new VelvilixArticle();
            DataTable dt = GetInfo.GetClassArticle(WhereClass);
            string ArticleMenu = "";
            for(int i = 0; i < dt.Rows.Count; i++)
            {
                string ArticleMenu1 = "<li><a href=\"listss.aspx?id="+dt.Rows[i]["Class_ID"]+"\" target=\"_blank\">"+dt.Rows[i]["Class_Name"]+"</a></li>";
                ArticleMenu = ArticleMenu + ArticleMenu1;
            }
            return ArticleMenu;
        }


        /// <summary>
        /// Uses the same lookup and hit-count update as NewsMatter, but writes the content exactly
        /// as stored, without removing paragraph tags.
        /// </summary>
        public static string NewsContent(string id)
        {
            StringBuilder strTemp = new StringBuilder();
            VelvilixArticle nbll = new VelvilixArticle();
            Velvilix_Article model1 = nbll.GetSingleArticleInfo(id);
            if (model1 != null && model1.articleID != 0)
            {
                int hits = model1.hits + 1;
                nbll.Update(model1.articleID.ToString(), "hits", hits);
                // The image src keeps the literal [$DummyList$][$WebSkins$] tokens in the returned
                // text, because this method does not replace them.
                strTemp.Append("<ul class=\"help-rg2\"><img src=\"[$DummyList$][$WebSkins$]/images/mem_img5.jpg\"> " + model1.title + "</ul>");
                strTemp.Append("<ul class=\"help-rg3\">" + model1.content + "</ul>");
            }
            else
            {
                // This message is returned when the lookup yields no record or a record with
                // articleID 0, and in that case the hit count is not touched.
                strTemp.Append("<ul class=\"help-rg3\">暂未找到。</ul>");
            }
            return strTemp.ToString();
        }
    }
}
