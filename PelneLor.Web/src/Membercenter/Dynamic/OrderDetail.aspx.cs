/*
 * Renders the logged-in member's point-coupon history as a paged HTML table and writes it into a
 * page template. Page_Load loads template content, calls ManagesInfo and replaces the {$InfoList$}
 * placeholder with its output before writing the result to the response. ManagesInfo reads every
 * matching note record for the session's MemberID and picks a ten-row slice chosen by the page
 * query value. It then appends first, previous, next and last links that point back to this page.
 * Each row links to OrderDetaillook.aspx with the record's user ID and note ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using PelneLor.Common;
using PelneLor.Model;
using PelneLor.BLL;

namespace PelneLor.Web.Membercenter.Dynamic
{
    /// <summary>
    /// OrderDetail 的摘要说明
    /// </summary>
    public partial class OrderDetail : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(OrderDetail));
            // The table HTML is built before the replacement, so ManagesInfo runs on every
            // request, postbacks included.
            Response.Write(PelneLor.TemplateAction.TemplateDo.GetAnalysisContent(7, 16).Replace("{$InfoList$}", ManagesInfo()));
           
        }

        /// <summary>
        /// 输出列表
        /// </summary>
        /// <returns></returns>
        protected string ManagesInfo()
        {
            StringBuilder sb = new StringBuilder();
                sb.Append("<table id='tablist' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE' class='table90' >");
                sb.Append("<tr bgcolor='#ffffff'><td height='26' colspan='9' bgcolor='#EEEEEE' class='MYJD_right_02_solid2'>点券明细</td></tr>");
                sb.Append("<tr class='TrTitle' height='25'>");
                sb.Append("<td>交易时间</td> ");
                sb.Append("<td>增加点券数</td>");
                sb.Append("<td>减少点券数</td>");
                sb.Append("<td>操作员</td>");
                sb.Append("<td>备注/说明</td>");
                sb.Append("<td>操作</td>");
                sb.Append("</tr>");
                BLL.UserInfoNote Info = new BLL.UserInfoNote();
                // Only notes of NoteType 0 that belong to the member stored in the session are
                // listed.
                string Order = "UserID=" + HttpContext.Current.Session["MemberID"].ToString()+ " and NoteType = 0";
                List<PelneLor.Model.UserInfoNote> PC = Info.GetList(Order);
                //根据用户视图获取相关数据
                int starCount = 1;
                int endCount = 1;
                // Pages hold ten rows each, so the count is rounded up: 23 records give
                // Math.Ceiling(2.3) = 3 pages, and 0 records give 0 pages.
                int Page_Count = Convert.ToInt32(Math.Ceiling((PC.Count / 10.00)).ToString());
                int Page_Ord = 1;
                if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
                {
                    Page_Ord = int.Parse(HttpContext.Current.Request["page"]);
                }
                // An out-of-range or non-positive page falls back to page 1. With 0 records this
                // also forces page 1, because 1 > 0.
                if (Page_Ord > Page_Count || Page_Ord <= 0)
                {
                    Page_Ord = 1;
                }
                starCount = (Page_Ord - 1) * 10 + 1;
                if (Page_Ord == 1) starCount = 1;
                // For page 3 of 23 records, starCount is 21 and endCount is 30. endCount is then
                // clamped to 23, so the loop below reads indexes 20 to 22.
                endCount = 10 * Page_Ord;
                if (endCount > PC.Count)
                {
                    endCount = PC.Count;
                }                
                // starCount is 1-based, hence the minus one. With no records endCount is clamped
                // to 0 and no rows are written.
                for (int i = starCount - 1; i < endCount; i++)
                {

                    sb.Append("<tr class='Tr' align='center' height='25' onmouseover='overColor(this)' onmouseout='outColor(this)'>");
                    sb.Append("<td>" + Convert.ToDateTime(PC[i].NoteDate.ToString()) + "</td>");
                    // A BuckleOrAdd of 0 fills the increase column and 1 fills the decrease
                    // column. Any other value leaves both cells empty.
                    sb.Append("<td>" + (PC[i].BuckleOrAdd.ToString() == "0" ? PC[i].TicketCount.ToString() : string.Empty) + "</td>");
                    sb.Append("<td>" + (PC[i].BuckleOrAdd.ToString() == "1" ? PC[i].TicketCount.ToString() : string.Empty) + "</td>");
                    sb.Append("<td>" + PC[i].NoteName + "</td>");
                    sb.Append("<td>" + PC[i].Causation + "</td>");
                    sb.Append("<td>"
                                   + " <a href= \"OrderDetaillook.aspx?Pro_ID=" + PC[i].UserID + "&Pro_IDi=" + PC[i].ID + "\"> 查看</a> </td>");
                    sb.Append("</tr>");
                }
                sb.Append("<tr> ");
                sb.Append("<td colspan='7'> 总共有 <font color=red>" + Page_Count + "</font> 页,当前为第 <font color=red>" + Page_Ord + "</font> 页 ");
                // On page 1, first and previous are shown as plain text instead of links.
                if (Page_Ord < 2)
                {
                    sb.Append("&nbsp;首 页&nbsp;&nbsp;&nbsp;上一页&nbsp;&nbsp;&nbsp;");
                }
                else
                {
                    // TypeId from the current request is URL-encoded and carried along in every
                    // paging link.
                    sb.Append("&nbsp;<a href='OrderDetail.aspx?page=1&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>首 页</a>&nbsp;&nbsp;&nbsp;<a href='OrderDetail.aspx?page=" + (Page_Ord - 1) + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>上一页</a>&nbsp;&nbsp;&nbsp;");
                }
                // On the last page, and when there are 0 pages, next and last are plain text.
                if (Page_Count - Page_Ord < 1)
                {
                    sb.Append("下一页&nbsp;&nbsp;&nbsp;尾 页");
                }
                else
                {
                    sb.Append("<a href='OrderDetail.aspx?page=" + (Page_Ord + 1) + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>下一页</a>&nbsp;&nbsp;&nbsp;<a href='OrderDetail.aspx?page=" + (Page_Count) + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>尾 页</a>");
                }
                sb.Append("</td>");
                sb.Append("</tr>");
            return sb.ToString();
        }
    }
}
