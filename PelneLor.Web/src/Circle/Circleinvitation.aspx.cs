/*
 * Renders a paged HTML list of the signed-in member's circle posts and provides two AjaxPro
 * methods that delete them. Page_Load registers the class for AjaxPro and writes a template with
 * its {$InfoList$} placeholder replaced by the markup that xxlist builds. xxlist builds a filter
 * from the optional qz_ID parameter and the MemberName session value, loads the matching posts,
 * and shows ten per page according to the page parameter. GiftDel and dels check through IsAuthor
 * that the session member wrote each post before calling Delect. dels also lowers the sticksnumber
 * count of the GarrenixEstablish row whose ID is asdh.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using PelneLor.Common;
using System.Data.OleDb;
using PelneLor.DBUtility;
using AjaxPro;

namespace PelneLor.Web.Circle
{
    /// <summary>
    /// 圈子帖子管理
    /// </summary>
    public partial class Circleinvitation : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registering the type lets client script call the AjaxMethod members GiftDel and dels
            // on this page.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Circleinvitation));
            // The content from GetAnalysisContent(7, 33) has its {$InfoList$} placeholder replaced
            // by the list markup, and the result is written straight into the response.
            Response.Write(PelneLor.TemplateAction.TemplateDo.GetAnalysisContent(7, 33).
                Replace("{$InfoList$}", xxlist()));
        }
        /// <summary>
        /// 输出列表
        /// </summary>
        /// <returns></returns>
        public string xxlist()
        {
            // An empty value means no circle filter, so the list then covers every post by the
            // member.
            string QZ_ID = "";//圈子ID
            if (Request["qz_ID"] != null)
            {
                QZ_ID  = Request["qz_ID"].ToString();
            }

            PelneLor.BLL.GarrenixRelease tr = new PelneLor.BLL.GarrenixRelease();
            string str = "";
            if (QZ_ID != "")
            {
                // The circle ID passes through Convert.ToInt32, so a non-numeric qz_ID throws
                // instead of reaching the filter. The member name has its single quotes doubled so
                // it stays inside the quoted literal. Session["MemberName"] must be set, or
                // ToString throws.
                str = "GarrenixID = " + Convert.ToInt32(QZ_ID) + " and  Member =  '" + Session["MemberName"].ToString().Replace("'", "''") + "'";
            }
            else
            {
                str = "Member =  '" + Session["MemberName"].ToString().Replace("'", "''") + "'";
            }
            // The filter string goes to GetListtj as the condition, and the whole matching list is
            // loaded before paging.
            List<PelneLor.Model.GarrenixRelease> tr_list = tr.GetListtj(str);
            StringBuilder sb = new StringBuilder();
            sb.Append(" <form name='form'>");
            if (QZ_ID != "")
            {
                // The hidden nameid1 field carries the circle ID to the page's client script.
                sb.Append(string.Format(@"<td><input type=""hidden""  name=""name1"" id=""nameid1"" value=""{0}""/></td><td><span id=""ConsigneeAddress"" class=""fontRed""></span></td>", Request["qz_ID"].ToString()) ?? "");
            }
            else
            {
                sb.Append(string.Format(@"<td><input type=""hidden""  name=""name1"" id=""nameid1"" value=""{0}""/></td><td><span id=""ConsigneeAddress"" class=""fontRed""></span></td>", "") ?? "");
            }
           
           

            sb.Append(@"<table id=""tablist"" border=""0"" bordercolor=""#EEEEEE"" bgcolor=""#d1d1d1""  cellpadding=""2"" cellspacing=""1"" width=""100%"" align=""center"" style=""border:
            solid 1px #BEBEBE"" class=""table90"" >");


            sb.Append(@"<tr bgcolor=""#ffffff""><td height=""26"" colspan=""9"" bgcolor=""#EEEEEE"" class=""MYJD_right_02_solid2"">圈子帖子管理</td></tr>");
            sb.Append(@"<tr class=""TrTitle"" height=""25"">");
            sb.Append("<td>选择</td> ");
            sb.Append("<td>帖子名称</td> ");
            sb.Append("<td>作者</td> ");
            sb.Append("<td>发贴时间</td>");
            sb.Append("<td>点击数</td>");
            sb.Append("<td>操作</td>");
            sb.Append("</tr>");
            //分页
            int count = Convert.ToInt32(Math.Ceiling(tr_list.Count / 10.0).ToString());
            // count comes from the line above: 23 posts give Math.Ceiling(2.3), which is 3 pages.
            // With no posts, count is 0.
            int i = 1, j = 1, pageNum = 1;
            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                // int.Parse throws on a non-numeric page value.
                pageNum = int.Parse(HttpContext.Current.Request["page"]);
            }
            // A page beyond the last one, or zero or negative, falls back to 1. When count is 0,
            // every page number is reset to 1 this way.
            if (pageNum > count || pageNum <= 0)
            {
                pageNum = 1;
            }
            // For example, page 3 gives i = 21 and j = 30. With 23 posts, j is clamped to 23, and
            // the loop then shows zero-based items 20 to 22.
            i = (pageNum - 1) * 10 + 1;
            if (pageNum == 1)
                i = 1;
            j = 10 * pageNum;
            if (j > tr_list.Count)
            {
                j = tr_list.Count;
            }
            // k is zero-based while i is one-based, hence the start at i - 1.
            for (int k = i - 1; k < j; k++)
            {
                sb.Append(@"<tr class=""Tr"" align=""center"" height=""25"" onmouseover=""overColor(this)"" onmouseout=""outColor(this)"">");
                sb.Append(@"<td><input id=""chkItem"" name=""chkItem"" type=""checkbox"" value=""" + tr_list[k].ID + @""" /></td>");
                // The headline and member text are HTML-encoded before output. The ID is numeric
                // and goes into the link as is.
                sb.Append("<td><a href='MemberInfo.aspx?tz_ID=" + tr_list[k].ID + "'> " + HttpUtility.HtmlEncode(tr_list[k].Headline) + "</a></td>");
                sb.Append("<td>" + HttpUtility.HtmlEncode(tr_list[k].Member) + "</td>");
                sb.Append("<td>" + tr_list[k].Sctime + "</td>");
                sb.Append("<td>" + tr_list[k].Number + "</td>");
                sb.Append(@"<td> <input id=""Button99"" style=""background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;"" type=""button"" value=""删除"" onclick=""hydele(" + tr_list[k].ID + @")""/></td>");
                sb.Append("</tr>");
            }
            //分页
            sb.Append("<tr> ");
            // With no posts this line reads 0 pages with current page 1.
            sb.Append("<td colspan='20'> 总共有 <font color=red>" + count + "</font> 页,当前为第 <font color=red>" + pageNum + "</font> 页 ");
            // On the first page, the first-page and previous-page labels are plain text rather
            // than links.
            if (pageNum < 2)
            {
                sb.Append("&nbsp;首 页&nbsp;&nbsp;&nbsp;上一页&nbsp;&nbsp;&nbsp;");
            }
            else
            {
                // The links point to MessageList.aspx and carry the request's TypeId, URL-encoded.
                sb.Append("&nbsp;<a href='MessageList.aspx?page=1&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) +
                    "'>首 页</a>&nbsp;&nbsp;&nbsp;<a href='MessageList.aspx?page=" + (pageNum - 1).ToString()
                    + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>上一页</a>&nbsp;&nbsp;&nbsp;");
            }
            // This is true on the last page and also when count is 0, so next and last are then
            // plain text.
            if (count - pageNum < 1)
            {
                sb.Append("下一页&nbsp;&nbsp;&nbsp;尾 页");
            }
            else
            {
                sb.Append("<a href='MessageList.aspx?page=" + (pageNum + 1).ToString() + "&TypeId=" +
                    HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>下一页</a>&nbsp;&nbsp;&nbsp;<a href='MessageList.aspx?page="
                    + count.ToString() + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>尾 页</a>");
            }
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("</table>");
            // The select-all checkbox and the batch-delete button call the client functions
            // SelectAll and plsc.
            sb.Append(@"<td><td colspan=""7""><input id=""chkall"" onclick=""SelectAll(chkall)"" type=""checkbox"" value =""100""/>全选/取消<input id=""Button1"" style=""background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;"" type=""button"" value=""删除所有选择"" onclick=""plsc()""/> </td>");
            sb.Append(" </form>");
            return sb.ToString();
        }
        /// <summary>
        /// 删除主题
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [AjaxMethod(HttpSessionStateRequirement.Read)]
        public string GiftDel(int id)
        {
            // The method returns an empty string whether or not the post was deleted, so the
            // caller gets no result.
            if (!IsAuthor(id)) return string.Empty;
            PelneLor.BLL.GarrenixRelease bll = new PelneLor.BLL.GarrenixRelease();
            bll.Delect(id);
            return string.Empty;
        }
        /// <summary>
        /// 批量删除主题 
        /// </summary>
        /// <param name="plid"></param>
        /// <param name="asdh"></param>
        /// <returns></returns>
        [AjaxMethod(HttpSessionStateRequirement.Read)]
        public string dels(string plid,string asdh)
        {
            PelneLor.BLL.GarrenixRelease bll = new PelneLor.BLL.GarrenixRelease();
            PelneLor.Model.GarrenixRelease model = new PelneLor.Model.GarrenixRelease();
            // plid is space-separated, and the loops stop at Length - 1, so a trailing space is
            // expected. For example, "12 15 " splits into "12", "15" and "", and only 12 and 15
            // are processed.
            string[] plids = plid.Split(' ');
            for (int i = 0; i < plids.Length - 1; i++)
            {
                // A single post not written by the member aborts the call before anything is
                // deleted. A non-numeric ID throws.
                if (!IsAuthor(Convert.ToInt32(plids[i]))) return string.Empty;
            }
            if (plids.Length == 1)
            {
                string[] join = plid.Split(' ');
                for (int i = 0; i < join.Length - 1; i++)
                {
                    bll.Delect(Convert.ToInt32(join[i].ToString()));
                }
            }
            for (int i = 0; i < plids.Length - 1; i++)
			{
                bll.Delect(Convert.ToInt32(plids[i].ToString()));
			}

            PelneLor.BLL.GarrenixEstablish TE = new PelneLor.BLL.GarrenixEstablish(); 
            // The row whose ID column equals asdh is looked up. TElist[0] needs at least one
            // match, or indexing throws.
            List<PelneLor.Model.GarrenixEstablish> TElist = TE.GetListByColumn("ID",asdh);

            // The new count is the stored count minus the number of deleted IDs, for example 40 -
            // 2 = 38.
            int QZtzsl=Convert.ToInt32(TElist[0].sticksnumber)-(plids.Length-1);
            TE.Amend(Convert.ToInt32(asdh), "sticksnumber", QZtzsl);
            return string.Empty;
        }
        /// <summary>
        /// 帖子是否为登录会员所发
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private bool IsAuthor(int id)
        {
            // The method returns false when no member is signed in. Otherwise it compares the
            // Member value of the post fetched by GetId with the session name as an exact string
            // match.
            object name = Session["MemberName"];
            return name != null && new PelneLor.BLL.GarrenixRelease().GetId(id).Member == name.ToString();
        }
    }
}
