/*
 * Shows the signed-in member's validity-period history as an HTML table, ten rows per page.
 * Page_Load writes template 7,16 with its {$InfoList$} placeholder replaced by the output of
 * ManagesInfo. ManagesInfo loads the member's UserInfoNote records of NoteType 2 and takes the
 * slice for the page named in the query string. It then adds first, previous, next and last links
 * that carry TypeId forward, URL-encoded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.TemplateAction;

namespace PelneLor.Web.Membercenter.Dynamic
{
    public partial class DateDetail : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(DateDetail));
            Response.Write(TemplateDo.GetAnalysisContent(7, 16).Replace("{$InfoList$}", ManagesInfo()));
        }
        /// <summary>
        /// 有效期明细
        /// </summary>
        protected string ManagesInfo()
        {

            StringBuilder strb = new StringBuilder();
            strb.Append("<table id='tablist' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE' class='table90' >");
            strb.Append("<tr bgcolor='#ffffff'><td height='26' colspan='9' bgcolor='#EEEEEE' class='MYJD_right_02_solid2'>有效期明细</td></tr>");
            strb.Append("<tr class='TrTitle' height='25'>");
            strb.Append("<td>交易时间</td> ");
            strb.Append("<td>增加日期（天）</td>");
            strb.Append("<td>减少日期（天）</td>");
            strb.Append("<td>操作员</td>");
            strb.Append("<td>备注/说明</td>");
            strb.Append("<td>操作</td>");
            strb.Append("</tr>");

            UserInfoNote task = new UserInfoNote();
            int memberId;
            // A missing MemberID session value throws here; a non-numeric one leaves memberId at
            // 0.
            int.TryParse(HttpContext.Current.Session["MemberID"].ToString(), out memberId);
            // memberId is an int, so only its digits go into the filter text.
            string whereStr = "UserID=" + memberId + " and NoteType = 2";
            List<PelneLor.Model.UserInfoNote> ds = task.GetList(whereStr);

            //声明几个必要的变量
            int rowBegin = 1;//开始行数
            int rowStop = 1;//结束行数
            // The page count rounds up: 23 records give 3 pages, and 0 records give 0 pages.
            int totalCount = Convert.ToInt32(Math.Ceiling((ds.Count / 10.0)).ToString());
            int currPage = 1;

            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                // int.Parse throws on a non-numeric page value.
                currPage = int.Parse(HttpContext.Current.Request["page"]);
            }

            // An out-of-range page falls back to 1, and so does any page when there are no
            // records.
            if (currPage > totalCount || currPage <= 0)
                currPage = 1;

            // Builds a 1-based row range for the page. Page 3 of 23 records gives rows 21 to 30;
            // rowStop is then cut to 23, so indexes 20 to 22 are shown. With no records rowStop is
            // 0 and the loop is skipped.
            rowBegin = (currPage - 1) * 10 + 1;
            if (currPage == 1)
                rowBegin = 1;
            rowStop = 10 * (currPage);
            if (rowStop > ds.Count)
                rowStop = ds.Count;

            for (int i = rowBegin - 1; i < rowStop; i++)
            {
                strb.Append("<tr class='Tr' align='center' height='25' onmouseover='overColor(this)' onmouseout='outColor(this)'>");
                strb.Append("<td>" + Convert.ToDateTime(ds[i].NoteDate.ToString()) + "</td>");
                // BuckleOrAdd "0" puts TicketCount in the increase column and "1" puts it in the
                // decrease column; any other value leaves both columns empty.
                strb.Append("<td>" + (ds[i].BuckleOrAdd.ToString() == "0" ? ds[i].TicketCount.ToString() : string.Empty) + "</td>");
                strb.Append("<td>" + (ds[i].BuckleOrAdd.ToString() == "1" ? ds[i].TicketCount.ToString() : string.Empty) + "</td>");
                strb.Append("<td>" + ds[i].NoteName + "</td>");
                strb.Append("<td>" + ds[i].Causation + "</td>");
                strb.Append("<td> <a href= \"DateDetaillook.aspx?Pro_ID=" + ds[i].UserID + "&Pro_IDi=" + ds[i].ID + "\"> 查看</a> </td>");
                strb.Append("</tr>");

            }
            strb.Append("<tr> ");
            strb.Append("<td colspan='7'> 总共有 <font color=red>" + totalCount + "</font> 页,当前为第 <font color=red>" + currPage + "</font> 页 ");
            // On page 1 the first and previous labels are plain text, not links.
            if (currPage < 2)
            {
                strb.Append("&nbsp;首 页&nbsp;&nbsp;&nbsp;上一页&nbsp;&nbsp;&nbsp;");
            }
            else
            {
                strb.Append("&nbsp;<a href='DateDetail.aspx?page=1&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>首 页</a>&nbsp;&nbsp;&nbsp;<a href='DateDetail.aspx?page=" + (currPage - 1) + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>上一页</a>&nbsp;&nbsp;&nbsp;");
            }

            // On the last page, or when there are no pages, the next and last labels are plain
            // text.
            if (totalCount - currPage < 1)
            {
                strb.Append("下一页&nbsp;&nbsp;&nbsp;尾 页");
            }
            else
            {

                strb.Append("<a href='DateDetail.aspx?page=" + (currPage + 1) + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>下一页</a>&nbsp;&nbsp;&nbsp;<a href='DateDetail.aspx?page=" + totalCount + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>尾 页</a>");
            }
            strb.Append("</td>");
            strb.Append("</tr>");
            return strb.ToString();
        }
    }
}
