/*
 * Writes a member-centre template, fetched with GetAnalysisContent(7, 25), as the whole response.
 * Its {$ManagesInfo$} placeholder is replaced by an HTML table of the current member's friends in
 * the group whose name comes from the Pro_ID query value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PelneLor.TemplateAction;

namespace PelneLor.Web.Membercenter
{
    /// <summary>
    /// friendlist 好友组的成员名单（好友管理的“列出成员名单”，Pro_ID 为组名）
    /// </summary>
    public class friendlist : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Write(TemplateDo.GetAnalysisContent(7, 25).Replace("{$ManagesInfo$}", FriendList()));
        }

        /// <summary>当前会员在该组中的好友</summary>
        /// <returns></returns>
        public string FriendList()
        {
            // MemberName must be in session, or ToString throws NullReferenceException.
            string name = Session["MemberName"].ToString();
            PelneLor.BLL.Friend bll = new PelneLor.BLL.Friend();
            // Matches friends on two columns: GroupName equal to the Pro_ID query value, and
            // UserName equal to the session member.
            List<PelneLor.Model.Friend> lst = bll.GetListByColumnhy("GroupName", Request.QueryString["Pro_ID"], "UserName", name);
            StringBuilder sb = new StringBuilder();
            sb.Append("<table id='tablist' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE' class='table90' >");
            sb.Append("<tr class='TrTitle' height='25'>");
            sb.Append("<td>会员名称</td>");
            sb.Append("<td>电子邮件</td>");
            sb.Append("<td>QQ</td>");
            sb.Append("</tr>");
            // Adds one row per friend with name, email and QQ; an empty list leaves only the
            // header row.
            foreach (PelneLor.Model.Friend f in lst)
            {
                sb.Append("<tr class='Tr' align='center' height='25' onmouseover='overColor(this)' onmouseout='outColor(this)'>");
                sb.Append("<td>" + f.FriendName + "</td>");
                sb.Append("<td>" + f.uEMail + "</td>");
                sb.Append("<td>" + f.cQQNumber + "</td>");
                sb.Append("</tr>");
            }
            sb.Append("</table>");
            return sb.ToString();
        }
    }
}
