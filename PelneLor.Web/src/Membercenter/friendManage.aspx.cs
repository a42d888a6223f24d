/*
 * Renders the signed-in member's friend groups as an HTML table, ten rows per page, and lets
 * client script delete a group through AjaxPro. Page_Load registers the class for AjaxPro, builds
 * the table with ManagesInfo and writes it into the template in place of its {$ManagesInfo$}
 * placeholder. Both ManagesInfo and GiftDel depend on session values set elsewhere: MemberName for
 * listing and MemberID for deleting.
 */
using System;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.TemplateAction;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelneLor.Model;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web;

namespace PelneLor.Web.Membercenter
{
    /// <summary>
    /// friendManage 好友管理
    /// </summary>
    public class friendManage : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registering the type lets page script call the AjaxMethod members below, such as
            // GiftDel from the Mdelete links.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(friendManage));
            Response.Write(TemplateDo.GetAnalysisContent(7, 25).Replace("{$ManagesInfo$}", ManagesInfo()));
        }
        /// <summary>获取列表</summary>
        /// <returns></returns>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string ManagesInfo()
        {
            string hdd = Request.QueryString["hdd"];
            StringBuilder sb = new StringBuilder();
            sb.Append("<table id='tablist' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE' class='table90' >");
            sb.Append("<tr class='TrTitle' height='25'>");
            sb.Append("<td>添加时间</td> ");
            sb.Append("<td>成员组名</td>");
            sb.Append("<td>成员数量</td>");
            sb.Append("<td>操作</td>");
            sb.Append("</tr>");
            // The session must already hold MemberName; only groups whose UserName matches it are
            // listed.
            string name = Session["MemberName"].ToString();
            PelneLor.BLL.HailFellowGroup bll = new PelneLor.BLL.HailFellowGroup();
            List<PelneLor.Model.HailFellowGroup> lst = bll.GetListByColumna("UserName",name);
            int i = 1;
            int m = 1;
            // Ceiling gives whole pages, so 23 groups make 3 pages, and an empty list makes 0.
            int sumPageIndex = Convert.ToInt32(System.Math.Ceiling(lst.Count / 10.0).ToString());//总页数
            int pageIndex = 1;//默认索引
            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                // A non-numeric page value makes int.Parse throw.
                pageIndex = int.Parse(HttpContext.Current.Request["page"]);
            }
            // Any page outside 1..sumPageIndex falls back to 1; with an empty list every request
            // ends up on page 1 of 0.
            if (pageIndex > sumPageIndex || pageIndex <= 0)
            {
                pageIndex = 1;
            }
            // i is the 1-based first row and m the last. For page 3 of 23 groups, i = 21 and m =
            // 30, clamped to 23.
            i = (pageIndex - 1) * 10 + 1;
            if (pageIndex == 1) i = 1;
            m = 10 * pageIndex;
            if (m > lst.Count)
            {
                m = lst.Count;
            }
            // The loop runs over zero-based j from i - 1 to m - 1, so page 3 of 23 covers indices
            // 20..22, and an empty list adds no rows.
            for (int j = i - 1; j < m; j++)
            {

                sb.Append("<tr class='Tr' align='center' height='25' onmouseover='overColor(this)' onmouseout='outColor(this)'>");
                sb.Append("<td>" + Convert.ToDateTime(lst[j].CreateDate.ToString()) + "</td>");
                sb.Append("<td>" + HttpUtility.HtmlEncode(lst[j].GroupName) + "</td>");
                sb.Append("<td>" + lst[j].MemberId.ToString() + "</td>");
                sb.Append("<td> <a href= \"Addfriend.aspx?bid=" + lst[j].GroupName + "\"> 修改</a> <a href='#' onclick='Mdelete(\"" + lst[j].GroupName + "\")'> 删除</a><a href= \"friendlist.aspx?Pro_ID=" + lst[j].GroupName + "\"> 列出成员名单</a> </td>");
                sb.Append("</tr>");
            }
            sb.Append("<tr> ");
            sb.Append("<td colspan='7'> 总共有 <font color=red>" + sumPageIndex + "</font> 页,当前为第 <font color=red>" + pageIndex + "</font> 页 ");
            // On page 1 the first and previous labels are plain text rather than links.
            if (pageIndex < 2)
            {
                sb.Append("&nbsp;首 页&nbsp;&nbsp;&nbsp;上一页&nbsp;&nbsp;&nbsp;");
            }
            else
            {
                // Each paging link carries the incoming TypeId, URL-encoded, so it survives moving
                // between pages.
                sb.Append("&nbsp;<a href='friendManage.aspx?page=1&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>首 页</a>&nbsp;&nbsp;&nbsp;<a href='friendManage.aspx?page=" + (pageIndex - 1) + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>上一页</a>&nbsp;&nbsp;&nbsp;");
            }
            // Next and last stay unlinked on the final page, and also when there are 0 pages
            // because 0 - 1 is below 1.
            if (sumPageIndex - pageIndex < 1)
            {
                sb.Append("下一页&nbsp;&nbsp;&nbsp;尾 页");
            }
            else
            {
                sb.Append("<a href='friendManage.aspx?page=" + (pageIndex + 1) + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>下一页</a>&nbsp;&nbsp;&nbsp;<a href='friendManage.aspx?page=" + sumPageIndex + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>尾 页</a>");
            }

            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("</table>");
            return sb.ToString();
        }
        //好友删除
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string GiftDel(string sid)
        {
            PelneLor.BLL.HailFellowGroup bll = new PelneLor.BLL.HailFellowGroup();
            PelneLor.Model.HailFellowGroup model = new PelneLor.Model.HailFellowGroup();

            PelneLor.BLL.Friend bll2 = new PelneLor.BLL.Friend();
            PelneLor.Model.Friend model2 = new PelneLor.Model.Friend();
            // Among groups with this GroupName, the one whose MemberId equals the session MemberID
            // is chosen, and its ID is taken.
            int ids = Convert.ToInt32((bll.GetListByColumn("GroupName", sid).Find(g => g.MemberId == Convert.ToInt32(Session["MemberID"])).ID.ToString()));
            model.ID = ids;
            // The group is removed by ID, then the same ID goes to Friend's Delectz through
            // GrouuID. The ID is read first, so it is still known after the group is gone.
            bll.Delect(model);

            model2.GrouuID = ids;
            bll2.Delectz(model2);
            
            return string.Empty;
        }
    }
}
