/*
 * Renders the comment details of a product into a page template. Page_Load parses the ID query
 * value into the static proID and loads template (3, 5) with {$ID$} replaced by the HTML-encoded
 * raw id. When commentInfo finds a comment record for that id, {$comment$} is replaced by the
 * table that bindCommentForm builds from the record's Cmt_ContentList. bindCommentForm pairs each
 * extension field returned for classID with the matching '|'-separated segment of that list and
 * prints the text after the segment's first comma as the field's value.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Model;

namespace PelneLor.Web
{
    public class proComment : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        /// <summary>
        /// Static fields are shared by every request in the application, not held per page
        /// instance.
        /// </summary>
        public static string Pro_Name;
        PelneLor.BLL.Pro_Brand pb = new PelneLor.BLL.Pro_Brand();
        /// <summary>
        /// Starts empty and is read by bindCommentForm to load the extension fields.
        /// </summary>
        public string classID = "";
        public static int proID;
        PelneLor.BLL.PelneLor_Comment BLLC = new PelneLor.BLL.PelneLor_Comment();
        #region 页面加载

        protected void Page_Load(object sender, EventArgs e)
        {


            StringBuilder strPro = new StringBuilder();
            // A missing or non-numeric ID leaves proID at 0.
            int.TryParse(Request.QueryString["ID"], out proID);
            strPro.Append(TemplateAction.TemplateDo.GetAnalysisContent(3, 5).Replace("{$ID$}", Server.HtmlEncode(Request.QueryString["ID"])));




            // commentInfo runs once for this check and again below; on a bad ID its catch shows an
            // alert and returns null, which skips the replacement.
            if (commentInfo() != null)
            {

                PelneLor.Model.PelneLor_Comment uii = commentInfo();
                // StringBuilder.Replace works in place; when no record is found, {$comment$} stays
                // in the output.
                strPro = strPro.Replace("{$comment$}", bindCommentForm(uii.Cmt_ContentList));
                
            }

            Response.Write(strPro);
        }

        #endregion

        #region 评价信息
        /// <summary>
        /// 评价信息
        /// </summary>
        /// <returns></returns>
        private PelneLor.Model.PelneLor_Comment commentInfo()
        {
            try
            {
                // Convert.ToInt32 turns a missing value into 0, so only a non-numeric ID or a
                // failing GetModel call reaches the catch.
                int cid = Convert.ToInt32(Request.QueryString["ID"]);
                return BLLC.GetModel(2, cid);
            }
            catch
            {
                alert.show("对不起，传入的参数错误！");
                return null;
            }
        }

        #endregion
        #region 绑定表单
        /// <summary>
        /// 绑定表单
        /// </summary>
        /// <returns></returns>
        public string bindCommentForm(string pID)
        {
            int id = Convert.ToInt32(Request.QueryString["ID"]);
            string rs = "";
            StringBuilder html = new StringBuilder();
            StringBuilder htmlSub = new StringBuilder();
            try
            {
                //加载扩展属性表
                PelneLor.BLL.PelneLor_CommentBook bCommentBook = new PelneLor.BLL.PelneLor_CommentBook();
                // The extension fields for classID decide which rows appear and in what order.
                System.Collections.Generic.List<PelneLor.Model.PelneLor_CommentBook> commentBook = bCommentBook.GetModelByClssID(classID);//得到扩展类型

                if (commentBook.Count > 0)
                {
                    try
                    {
                        html.Append("<table>");

                        // Example: "1,Red|2,Large" splits into "1,Red" and "2,Large"; the i-th
                        // field gets the i-th segment and shows the part after its first comma.
                        string[] ContentList = pID.Split('|');      //得到商品各个扩展属性
                        string[] contentINt = null;
                        int i = 0;

                        foreach (PelneLor.Model.PelneLor_CommentBook c in commentBook)
                        {

                            //防止按1,1格式，返回  0,0
                            try
                            {
                                // With more fields than segments, the index throws and "0,0" is
                                // used instead, so that field shows 0; a segment with no comma has
                                // no [1] element, which throws into the catch below.
                                contentINt = ContentList[i].Split(',');
                            }
                            catch
                            {
                                contentINt = "0,0".Split(',');
                            }



                            // Types 1 to 5 all render the same label and value row; any other type
                            // adds nothing but still takes up a segment.
                            switch (c.CF_Type)
                            {
                                case 1:
                                    {
                                        html.Append("<tr>");
                                        html.Append("<td align=\"right\">");
                                        html.Append(c.CF_Name + "：");
                                        html.Append("</td>");
                                        html.Append("<td align=\"left\">");
                                        html.Append(contentINt[1]);
                                        html.Append("</td>");
                                        html.Append("</tr>");
                                    }
                                    break;



                                case 2:
                                    {
                                        html.Append("<tr>");
                                        html.Append("<td align=\"right\">");
                                        html.Append(c.CF_Name + "：");
                                        html.Append("</td>");
                                        html.Append("<td align=\"left\">");
                                        html.Append(contentINt[1]);
                                        html.Append("</td>");
                                        html.Append("</tr>");
                                    }
                                    break;


                                case 3:
                                    {
                                        html.Append("<tr>");
                                        html.Append("<td align=\"right\">");
                                        html.Append(c.CF_Name + "：");
                                        html.Append("</td>");
                                        html.Append("<td align=\"left\">");
                                        html.Append(contentINt[1]);
                                        html.Append("</td>");
                                        html.Append("</tr>");
                                    }
                                    break;

                                case 4:
                                    {
                                        html.Append("<tr>");
                                        html.Append("<td align=\"right\">");
                                        html.Append(c.CF_Name + "：");
                                        html.Append("</td>");
                                        html.Append("<td align=\"left\">");
                                        html.Append(contentINt[1]);
                                        html.Append("</td>");
                                        html.Append("</tr>");
                                    }
                                    break;

                                case 5:
                                    {
                                        html.Append("<tr>");
                                        html.Append("<td align=\"right\">");
                                        html.Append(c.CF_Name + "：");
                                        html.Append("</td>");
                                        html.Append("<td align=\"left\">");
                                        html.Append(contentINt[1]);
                                        html.Append("</td>");
                                        html.Append("</tr>");
                                    }
                                    break;

                                default:
                                    { }
                                    break;
                            }

                            // i advances for every field, including skipped types, to keep fields
                            // and segments aligned.
                            i++;
                        }

                        html.Append("</table>");
                        rs = html.ToString() + htmlSub.ToString();

                    }
                    catch (Exception err)
                    {
                        // The error text is appended after any rows already built, without a
                        // closing table tag.
                        html.Append("查询扩展属性时出错，详细信息：" + err.ToString());
                        rs = html.ToString() + htmlSub.ToString();
                    }
                }
                else
                {
                    // Shown when no extension fields are returned for classID.
                    html.Append("该商品没有扩展属性");
                    rs = html.ToString() + htmlSub.ToString();
                }
            }
            catch (Exception err)
            {
                html.Append("程序错误，详细信息" + err.ToString());
                rs = html.ToString() + htmlSub.ToString();
            }

            // htmlSub is never filled, so html gives the same text as rs.
            return html.ToString();
        }
        #endregion

    }
}
