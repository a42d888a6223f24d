/*
 * Builds HTML fragments for site templates from the current HTTP request, the session and the
 * database. Appraise reads display settings for a named parameter group from ~/XML/Info.xml,
 * builds a WHERE clause for the PelneLor_Comment table, fetches one page through
 * DALProfile.DbHelper.ExecutePage and renders each comment as list items. PelneLor_leaveWord pages
 * guestbook entries five at a time and appends a pager whose links call client-side Up, Down and
 * Go functions. PelneLor_commentForm builds a comment form from per-category field definitions for
 * the product named by the request's ID value. MemberState reports login state from the MemberName
 * session entry. Every member reads HttpContext.Current, so each works only while a request is
 * being handled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.XPath;
using System.Text;
using System.Data;
using System.Data.SqlClient;//加载命名空间
using System.Data.SqlClient;
using System.Data;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;

namespace PelneLor.TemplateAction
{
    /// <summary>
    /// Info 的摘要说明
    /// </summary>
    public partial class Info
    {
        /// <summary>
        /// 文章评论
        /// </summary>
        /// <param name="Node">读取的xml节点名称</param>
        /// <param name="Proid">文章ID</param>
        /// <returns>筛选读取出来的评论（Title标题方式或者其他方式）</returns>
        public static string Appraise(string Node, string Proid, int PageIndex)
        {
            // The paging query fills pageCountSum and count2 through its out parameters. The
            // string settings below stay empty, and the lengths and PageSize stay 0, unless the
            // matching element appears in Info.xml.
            int pageCountSum = 0;//页数
            int count2 = 0;//记录数
            string ShowMode = "";//显示模式
            string Pagination = "";//是否显示分页
            string Condition = "";//查询条件
            string Url = "";//连接地址
            //评论标题截取长度
            int TitleLen = 0;
          
            //评论内容截取长度
            int ContentLen = 0;
            int PageSize = 0;
           
            // Info.xml is loaded from disk on every call. MapPath needs a live request context.
            XPathDocument doc = new XPathDocument(System.Web.HttpContext.Current.Server.MapPath("~/XML/Info.xml"));
            XPathNavigator nav = ((IXPathNavigable)doc).CreateNavigator();
            // Node goes straight into the XPath predicate and selects every parameter element
            // whose genre attribute equals it. If none match, every setting keeps its default.
            XPathNodeIterator xpt = nav.Select("/Info/parameter[@genre='" + Node + "']");
            // If several parameter elements share the same genre, they are read in document order,
            // and later values overwrite earlier ones.
            while (xpt.MoveNext())
            {
                // Passing false excludes the parameter element itself, so only nested elements are
                // visited. Elements whose names are not handled by the switch are ignored.
                XPathNodeIterator nod = xpt.Current.SelectDescendants(XPathNodeType.Element, false);
                while (nod.MoveNext())
                {                    
                    switch (nod.Current.Name)
                    {
                        case "TitleLen": //评论标题长度
                            // Convert.ToInt32 throws FormatException on empty or non-numeric text,
                            // and the exception propagates out of Appraise. The same applies to
                            // ContentLen and PageSize.
                            TitleLen = Convert.ToInt32(nod.Current.Value);
                             break;
                        case "ContentLen": //评论内容长度
                            ContentLen = Convert.ToInt32(nod.Current.Value);
                            break;
                        case "ShowMode": //按标题显示还是按内容显示
                            // Only the exact, case-sensitive value "Title" selects the link-list
                            // layout below. Any other value, including a missing element, gives
                            // the detailed layout.
                            ShowMode = nod.Current.Value;                          
                            break;
                        case "Pagination"://是否显示分页
                            Pagination = nod.Current.Value;                          
                            break;
                        case "PageSize":
                            // Passed unchanged to ExecutePage as the page size. It stays 0 when
                            // the element is absent.
                            PageSize = Convert.ToInt32(nod.Current.Value);
                             break;
                        case "Condition":
                            // Appended verbatim after " and " in the WHERE text, so it must be a
                            // complete boolean expression over PelneLor_Comment columns, for
                            // example Cmt_UserName='x'.
                            Condition = nod.Current.Value;//查询条件
                            break;
                        case "Url":
                            // Base address of each link in Title mode. The comment ID and the
                            // commented item's ID are added as the cmtID and ID query values.
                            Url = nod.Current.Value;
                            break;
                    }

                }                
            }
            StringBuilder strListString = new StringBuilder();
           
            DataTable dtComment;//数据集
            //查询数据库
            string strField = " * ";
            // The table text already carries "where 1=1". Each later filter can then be added the
            // same way with " and ...", whichever filters are present.
            string strTableName = " PelneLor_Comment  where 1=1 ";
            string strPrimaryKey = "Cmt_ID";
            // Orders by Cmt_ContentTime descending, so the newest comments come first.
            string strOrderby = "order by Cmt_ContentTime Desc";
            // Both tests check the same thing. An empty Condition adds no filter.
            if ((Condition != string.Empty) && (Condition != ""))
            {
                strTableName = strTableName + " and " + Condition + "";

            }
         
            // A null Proid also passes this check. TryParse leaves proID at 0 for null or text
            // such as "abc", so the filter becomes Cmt_CommentedID = 0 rather than being dropped.
            // Only string.Empty skips the filter.
            if (Proid != string.Empty)
            {
                int proID;
                int.TryParse(Proid, out proID);
                // Only the parsed integer, not the original text, is written into the WHERE
                // clause. For example, Proid "42" adds " and Cmt_CommentedID = 42".
                strTableName = strTableName + " and Cmt_CommentedID = " + proID + "";
            }
         

            // ExecutePage receives the field list, the table-plus-WHERE text, the key, the
            // ordering and the page position. It returns this page's rows as a DataTable and fills
            // count2 and pageCountSum through its out parameters.
            dtComment = DALProfile.DbHelper.ExecutePage(strField, strTableName, strPrimaryKey, strOrderby, PageIndex, PageSize, out count2, out pageCountSum);//查询数据     

            if (PageIndex >= pageCountSum)
            {
                PageIndex = pageCountSum;
            }
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }

            // One pass per returned row. The output holds only li items with no enclosing list
            // element, and an empty page yields an empty string.
            for (int i = 0; i < dtComment.Rows.Count; i++)
            {
                if (ShowMode == "Title")
                {//以标题方式显示
                    // Title mode emits one link per comment, pointing at Url with the row's Cmt_ID
                    // and Cmt_CommentedID. The displayed title is shortened by WebPublic.SetLen to
                    // TitleLen and then HTML-encoded.
                    strListString.Append("<li>·<a href=\"" + Url + "?cmtID="+ dtComment.Rows[i]["Cmt_ID"] +"&ID="+ dtComment.Rows[i]["Cmt_CommentedID"] +"\">" + HttpUtility.HtmlEncode(WebPublic.SetLen(dtComment.Rows[i]["Cmt_Title"].ToString(), TitleLen)) + "</a>ff</li>");
                }
                else
                {                   
                    // Detailed mode emits three items per comment: the highlighted title cut to
                    // TitleLen, the content cut to ContentLen, then the encoded user name with the
                    // raw Cmt_ContentTime value. Encoding happens after shortening, so the length
                    // limit applies to the plain text.
                    strListString.Append("<li>* <span style=\"color:#FF6600; font-size:14px; font-weight:700 \">" + HttpUtility.HtmlEncode(WebPublic.SetLen(dtComment.Rows[i]["Cmt_Title"].ToString(), TitleLen)) + "</span></li>");
                    strListString.Append("<li>" + HttpUtility.HtmlEncode(WebPublic.SetLen(dtComment.Rows[i]["Cmt_Content"].ToString(), ContentLen)) + "</li>");
                    strListString.Append("<li style=\"text-align:right \">" + HttpUtility.HtmlEncode(Convert.ToString(dtComment.Rows[i]["Cmt_UserName"])) + " 评论于:" + dtComment.Rows[i]["Cmt_ContentTime"] + "</li>");                 
                   
                }
            }
            return strListString.ToString();

        }

        /// <summary>
        /// 读取留言
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <returns></returns>
        public static string PelneLor_leaveWord( int PageIndex)
        {
            #region 公有设置

            // GetListByColumn fills both through its out parameters. count2 is the record count
            // and pageCountSum the page count, and both appear in the pager text.
            int pageCountSum = 0;//页数
            int count2 = 0;//记录数
             #endregion
            StringBuilder strListString = new StringBuilder();

          
          

            string strField = " * ";
            // Despite its name, this string is passed where the condition goes. It selects entries
            // with LW_IsAuditing=1.
            string strTableName = " LW_IsAuditing=1 ";
            PelneLor.BLL.PelneLor_LeaveWord leaveWord=new PelneLor.BLL.PelneLor_LeaveWord();

            // The page size is fixed at 5 here, whereas Appraise reads its page size from
            // Info.xml.
            List<PelneLor.Model.PelneLor_LeaveWord> list = leaveWord.GetListByColumn(strField, strTableName, PageIndex, 5, out count2, out pageCountSum);
         



            // Clamping after the fetch affects only the pager text, keeping the shown page within
            // 1..pageCountSum. For example, page 9 of 3 shows as 3. With no records (0 pages) the
            // value becomes 0 and the next check lifts it to 1, so this order of the two checks
            // matters.
            if (PageIndex >= pageCountSum)
            {
                PageIndex = pageCountSum;  
            }
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }
            // Each entry becomes its own ul block. Every user-entered field is HTML-encoded before
            // output.
            foreach (PelneLor.Model.PelneLor_LeaveWord wordList in list)
            {
                strListString.Append("<ul class=\"word-le0\">");
                strListString.Append("<ul>客户留言： " + HttpUtility.HtmlEncode(Convert.ToString(wordList.LW_UserName)) + " 于 <span style=\"color:#999999\">" + wordList.LW_Time + "</span> 的留言</ul>");
                strListString.Append("<ul>主　　题： <span class=\"leaveWordTitle\">" + HttpUtility.HtmlEncode(Convert.ToString(wordList.LW_Title)) + "</span></ul>");
              
                // Encoding runs before the newline replacement. Typed markup therefore shows as
                // text, while line breaks become real <br /> tags.
                strListString.Append("<ul>内    容：" + HttpUtility.HtmlEncode(Convert.ToString(wordList.LW_Content)).Replace("\n", "<br />") + " </ul>");
                strListString.Append("<ul id=\"word-le0-1\">Emial:" + HttpUtility.HtmlEncode(Convert.ToString(wordList.LW_Email)) + "  QQ: " + HttpUtility.HtmlEncode(Convert.ToString(wordList.LW_QQ)) + " </ul>");

                strListString.Append("</ul>");
            }


            // The pager is appended even when the list is empty. Up and Down receive the current
            // page number, and Go reads the Goto input prefilled with that number; the hosting
            // page must define these script functions.
            strListString.Append("<ul class=\"word-le3\">共有记录" + count2 + "条  当前是第" + PageIndex + "页  共有" + pageCountSum + "页  <a href=\"javascript:Up(" + PageIndex + ")\">上一页</a>  <a href=\"javascript:Down(" + PageIndex + ")\">下一页</a>  <a href=\"javascript:Go()\">跳至</a> <input type=\"text\" id=\"Goto\" name=\"Goto\" style=\"width:20px; height:12px\" value=\"" + PageIndex + "\"></input></ul>");

            return strListString.ToString();


        }
     

        /// <summary>
        /// 发表评论
        /// </summary>
        /// <returns></returns>
        public static string PelneLor_commentForm()
        {
            // Tr collects the visible form markup. hid collects one hidden hdparmName input per
            // rendered custom field, and is appended inside the form at the end so the post
            // carries the list of field IDs shown.
            StringBuilder Tr = new StringBuilder();
            StringBuilder hid = new StringBuilder();

            // The product ID is read through Request's combined lookup of the ID value. When it is
            // null or empty, the method returns an empty string.
            string strID = System.Web.HttpContext.Current.Request["ID"];//得到产品id
            if (!string.IsNullOrEmpty(strID))
            {
                // Any failure while loading the product or field definitions is caught by the
                // outer handler and turned into a short fixed message. This includes a non-numeric
                // ID, which makes Convert.ToInt32 throw.
                try
                {
                    PelneLor.BLL.Product productBLL = new PelneLor.BLL.Product();//实例实体类
                    PelneLor.Model.Product productModel = productBLL.GetIdModel(Convert.ToInt32(strID));//获取实体类
                    string strClssID = productModel.ProC_ID.ToString();//产品类别
                    string productName = productModel.Pro_Name;//产品名称
                    PelneLor.BLL.PelneLor_CommentBook PelneLor_CommentBookClass = new PelneLor.BLL.PelneLor_CommentBook();
                    // Field definitions are looked up by the product's category ID as a string.
                    // Products in the same category therefore get the same custom fields.
                    List<PelneLor.Model.PelneLor_CommentBook> listComment = PelneLor_CommentBookClass.GetModelByClssID(strClssID);
                    // With no field definitions, no form is produced at all, not even the fixed
                    // title and content rows, and the result is empty.
                    if (listComment.Count > 0)
                    {                       

                        try
                        {
                            // The form posts back to the current page with act=coment and the same
                            // ID in its query string.
                            Tr.Append("<form id=\"proComtent\" name=\"proComment\" action=\"?act=coment&ID=" + strID + "\"  method=\"post\">\n");

                            Tr.Append("<fieldset class=\"addComtent\"><legend><span class=\"addText\">发表评论</span></legend><table class=\"proComentTable\">");


                            foreach (PelneLor.Model.PelneLor_CommentBook c_w_type in listComment)
                            {
                                #region 评论属性
                                // sel is reset for each field. The first option of every list,
                                // radio group and checkbox group starts selected or checked, and
                                // sel is cleared after that option.
                                int sel = 1;//只能设置一个selected             
                                // CF_Type picks the control: 1 select list, 2 radio group, 3
                                // checkbox group, 4 single-line text, 5 textarea. Any other value
                                // renders nothing and adds no hidden entry.
                                switch (c_w_type.CF_Type)
                                {

                                    #region 下拉列表框文本
                                    case 1:
                                        //list
                                        Tr.Append("<tr>\n");
                                        Tr.Append("<td  class=\"ComentTd\" align=\"right\">");
                                        Tr.Append(c_w_type.CF_Name + "：");
                                        Tr.Append("</td>\n");
                                        Tr.Append("<td  class=\"proComentDdlTd\" align=\"left\">\n");
                                        // The select's name and id are both CF_ID, so the posted
                                        // value is keyed by the field's ID.
                                        Tr.Append("<select class=\"proComentDdl\"  name=\"" + c_w_type.CF_ID + "\" id=\"" + c_w_type.CF_ID + "\">\n");

                                        // CF_Value holds one option per line. A line in the form
                                        // text|value shows the text and posts the value, so
                                        // "Good|3" gives <option value="3">Good</option>. A line
                                        // without a bar is used for both, and only the first two
                                        // bar-separated parts are read.
                                        foreach (string strVal in c_w_type.CF_Value.Split('\n'))
                                        {
                                            string listVal = strVal;
                                            if (listVal.IndexOf("|") != -1)
                                            {

                                                string[] num = listVal.Split('|');

                                                Tr.Append("<option value=\"" + num[1] + "\"");
                                                if (sel == 1)
                                                {
                                                    Tr.Append(" selected=\"selected\" ");
                                                    sel = 0;
                                                }
                                                Tr.Append(">" + num[0] + "</option>\n");
                                            }
                                            else
                                            {
                                                Tr.Append("<option value=\"" + listVal + "\"");
                                                if (sel == 1)
                                                {
                                                    Tr.Append(" selected=\"selected\" ");
                                                    sel = 0;
                                                }
                                                Tr.Append(">" + listVal + "</option>\n");
                                            }
                                        }
                                        Tr.Append("</select>\n");
                                        Tr.Append("</td>\n");
                                        Tr.Append("</tr>\n");

                                        hid.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + c_w_type.CF_ID + "\" />\n");

                                        break;
                                    #endregion

                                    #region 单选按钮
                                    case 2:
                                        Tr.Append("<tr>\n");
                                        Tr.Append("<td class=\"ComentTd\" align=\"right\">");
                                        Tr.Append(c_w_type.CF_Name + "：");
                                        Tr.Append("</td>\n");
                                        Tr.Append("<td class=\"proComentRadioTd\"  align=\"left\">\n");

                                        // Uses the same text|value line format as the select list.
                                        // All radios share the name CF_ID, so only one value is
                                        // posted for the field.
                                        foreach (string strVal in c_w_type.CF_Value.Split('\n'))
                                        {
                                            string radioVal = strVal;

                                            if (radioVal.IndexOf("|") != -1)
                                            {

                                                string[] num = radioVal.Split('|');
                                                Tr.Append("<input class=\"proComentRadio\" type=\"radio\" name=\"" + c_w_type.CF_ID + "\" value=\"" + num[1] + "\"");
                                                if (sel == 1)
                                                {
                                                    Tr.Append(" checked=\"checked\" ");
                                                    sel = 0;
                                                }
                                                Tr.Append("/>" + num[0] + "\n");
                                            }
                                            else
                                            {
                                                Tr.Append("<input class=\"proComentRadio\" type=\"radio\" name=\"" + c_w_type.CF_ID + "\" value=\"" + radioVal + "\"");
                                                if (sel == 1)
                                                {
                                                    Tr.Append(" checked=\"checked\" ");
                                                    sel = 0;
                                                }
                                                Tr.Append("/>" + radioVal + "\n");
                                            }
                                        }
                                        Tr.Append("</td>\n");
                                        Tr.Append("</tr>\n");
                                        hid.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + c_w_type.CF_ID + "\" />\n");
                                        break;
                                    #endregion

                                    #region  多选按钮
                                    case 3:
                                        Tr.Append("<tr>\n");
                                        Tr.Append("<td class=\"ComentTd\" align=\"right\">");
                                        Tr.Append(c_w_type.CF_Name + "：");
                                        Tr.Append("</td>\n");
                                        Tr.Append("<td class=\"proComentMuTD\"  align=\"left\">\n");
                                        // Checkboxes share the name CF_ID, so every ticked box
                                        // posts its value under that one name. The first box
                                        // starts checked.
                                        foreach (string strVal in c_w_type.CF_Value.Split('\n'))
                                        {
                                            string MuVal = strVal;
                                            if (MuVal.IndexOf("|") != -1)
                                            {

                                                string[] num = MuVal.Split('|');

                                                Tr.Append("<input class=\"proComentMu\" type=\"checkbox\" name=\"" + c_w_type.CF_ID + "\" value=\"" + num[1] + "\"");
                                                if (sel == 1)
                                                {
                                                    Tr.Append(" checked=\"checked\" ");
                                                    sel = 0;
                                                }
                                                Tr.Append(" />" + num[0] + "\n");
                                            }
                                            else
                                            {
                                                Tr.Append("<input class=\"proComentMu\" type=\"checkbox\" name=\"" + c_w_type.CF_ID + "\" value=\"" + MuVal + "\"");
                                                if (sel == 1)
                                                {
                                                    Tr.Append(" checked=\"checked\" ");
                                                    sel = 0;
                                                }
                                                Tr.Append(" />" + MuVal + "\n");
                                            }

                                        }
                                        Tr.Append("</td>\n");
                                        Tr.Append("</tr>\n");

                                        hid.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + c_w_type.CF_ID + "\" />\n");
                                        break;
                                    #endregion

                                    #region 单行文本
                                    case 4://text
                                        Tr.Append("<tr>\n");
                                        Tr.Append("<td class=\"ComentTd\" align=\"right\">");
                                        Tr.Append(c_w_type.CF_Name + "：");
                                        Tr.Append("</td>\n");
                                        Tr.Append("<td  class=\"proComentTextTd\" align=\"left\">\n");

                                        // Text and textarea fields have no preset value. Only
                                        // their name ties the input to CF_ID.
                                        Tr.Append("<input class=\"proComentText\" type=\"text\" name=\"" + c_w_type.CF_ID + "\" />");
                                        Tr.Append("</td>\n");

                                        Tr.Append("</tr>\n");
                                        hid.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + c_w_type.CF_ID + "\" />\n");
                                        break;
                                    #endregion

                                    #region 多行文本
                                    case 5://多行文本框
                                        Tr.Append("<tr>\n");
                                        Tr.Append("<td class=\"ComentTd\"  align=\"right\">");
                                        Tr.Append(c_w_type.CF_Name + "：");
                                        Tr.Append("</td>\n");
                                        Tr.Append("<td class=\"proComentTaTd\" align=\"left\">\n");
                                        Tr.Append("<textarea class=\"proComentTa\"  name=\"" + c_w_type.CF_ID + "\"></textarea>\n");
                                        Tr.Append("</td>\n");
                                        Tr.Append("</tr>\n");

                                        hid.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + c_w_type.CF_ID + "\" />\n");
                                        break;
                                    #endregion
                                }
                                #endregion
                            }
                            #region 必须项
                            // The title, content and tag rows are always added after the custom
                            // fields, under the fixed names Title, comtent and tag.
                            Tr.Append("<tr>\n");
                            Tr.Append("<td class=\"proComentTitleTd\" align=\"right\">\n");
                            Tr.Append("评论标题：");
                            Tr.Append("</td>\n");
                            Tr.Append("<td align=\"left\">");
                            // The title is prefilled with a sentence quoting productName and
                            // cleared on focus. The attribute uses single quotes so that the
                            // double quotes around the name stay literal.
                            Tr.Append("<input type=\"text\" class=\"proComentTitle\" name=\"Title\"  value='对商品\"" + productName + "\"的评价' onfocus=\"this.value=''\" />");
                            Tr.Append("</td>\n");
                            Tr.Append("</tr>\n");

                            Tr.Append("<tr>\n");
                            Tr.Append("<td class=\"proComentContentTd\"  align=\"right\">");
                            Tr.Append("评论内容：");
                            Tr.Append("</td>\n");
                            Tr.Append("<td align=\"left\">");
                            Tr.Append("<textarea class=\"proComentContent\" name=\"comtent\" /></textarea>\n");
                            Tr.Append("</td>\n");
                            Tr.Append("</tr>\n");
                          
                            Tr.Append("<tr>\n");
                            Tr.Append("<td class=\"proComentTagTd\" align=\"right\">\n");
                            Tr.Append("商品标签：");
                            Tr.Append("</td>\n");
                            Tr.Append("<td align=\"left\">");
                            Tr.Append("<input type=\"text\" class=\"proComentTag\" name=\"tag\" />");
                            Tr.Append("</td>\n");
                            Tr.Append("</tr>\n");
                            //判断用户是否登录
                            string MemberName = Convert.ToString(System.Web.HttpContext.Current.Session["MemberName"]);
                            // Guests get user name and password inputs in the form, and the submit
                            // button label below changes to match.
                            if (string.IsNullOrEmpty(MemberName))
                            {
                                Tr.Append("<tr>\n");
                                Tr.Append("<td  colspan=\"2\"  class=\"proComentNameTd\" align=\"left\">\n");
                                Tr.Append("<span class=\"userName\">用户名：</span>");
                                Tr.Append("<input type=\"text\" class=\"proComentName\" name=\"userName\" /><br />\n");
                                Tr.Append("<span class=\"userPwd\">密&nbsp;&nbsp;码：</span>");
                                Tr.Append("<input  type=\"password\" class=\"proComentPwd\" name=\"userPwd\" />");
                                Tr.Append("<span class=\"loginLeft\"><a href=\"reg.aspx\" target=\"_blank\">现在注册？</a></span>");
                                Tr.Append("</td>\n");
                                Tr.Append("</tr>\n");
                            }
                            Tr.Append("<tr>\n");
                            Tr.Append("<td  colspan=\"2\" class=\"proComentNameTd\">\n");
                            // When ticked, the checkbox posts the value 1 under the name
                            // hiddenName.
                            Tr.Append("<span class=\"hiddenUserName\">匿名评论<input type=\"checkbox\" class=\"proContentHiddenName\" value=\"1\" name=\"hiddenName\" /></span><span class=\"hiddenNameRight\"></span>");
                            if (string.IsNullOrEmpty(MemberName))
                            {
                                Tr.Append("<input type=\"submit\" value=\"登录并评论\" class=\"addCommentSub\" />");
                            }
                            else
                            {
                                Tr.Append("<input type=\"submit\" value=\"提交评论\" class=\"addCommentSub\" />");
                            }
                            Tr.Append("</td>\n");
                            Tr.Append("</tr>\n");
                            Tr.Append("</table>\n");
                            // The hidden field list goes after the table but before the closing
                            // form tag, so it is submitted with the form.
                            Tr.Append(hid.ToString());
                            Tr.Append("</fieldset>\n");
                            Tr.Append("</form>\n");
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            // Markup built before the failure is kept. The message and the full
                            // ex.ToString() text are appended after it.
                            Tr.Append("查询扩展属性时出错，详细信息：" + ex.ToString());
                        }

                    }
                    else
                    {
                        

                    }
                }
                catch (Exception ex)
                {
                    // Failures in the product or field lookup yield only this fixed text, and the
                    // exception detail is not written out.
                    Tr.Append("程序错误");
                }
            }
            else
            {
                
            }
            // Empty when there is no ID or no field definitions.
            return Tr.ToString();

        }



        /// <summary>
        /// 会员状态
        /// </summary>
        /// <returns></returns>
        public static string MemberState()
        {
            string blog = "";
            // A non-null MemberName shows a greeting with the encoded name and a logout link.
            // Unlike PelneLor_commentForm, an empty string here still counts as logged in.
            if (System.Web.HttpContext.Current.Session["MemberName"] != null)
            {
                blog = "您好，欢迎<span style='color:red'>" + HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Session["MemberName"].ToString()) + "</span>&nbsp;&nbsp;【<a href='Membercenter/ExitMemberCenter.aspx'>退出管理</a>】。";
            }
            else
            {
                blog = "你还没有登陆，请 <a href=\"login.aspx\">登录</a> | <a href='Reg.aspx'>免费注册</a>";
            }

            return blog;
        }
    

    }
}
