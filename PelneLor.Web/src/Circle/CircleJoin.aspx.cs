/*
 * Renders a paged HTML list of circles. Page_Load loads a template through TemplateDo and writes
 * it to the response, with the table built by xxlist in place of the {$InfoList$} placeholder.
 * xxlist picks its rows by name search when a gjz parameter is present, or else by the session's
 * member name. It shows ten rows per page, chosen by the page parameter, and adds a footer with
 * first, previous, next and last links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelneLor.Model;
using PelneLor.BLL;
using PelneLor.TemplateAction;

namespace PelneLor.Web.Circle
{
    public class CircleJoin : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers this page type with AjaxPro so client script can call the page's Ajax
            // methods.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(CircleJoin));
            // The whole page body comes from the template, so xxlist must run before the Replace.
            Response.Write(TemplateDo.GetAnalysisContent(7, 33).Replace("{$InfoList$}", xxlist()));
        }
        public string xxlist()
        {
            PelneLor.BLL.GarrenixEstablish bll = new PelneLor.BLL.GarrenixEstablish();
            List<PelneLor.Model.GarrenixEstablish> dt;
            if (Request["gjz"] != null)
            {
                // Doubling single quotes keeps the search term inside the SQL string literal, and
                // the surrounding % signs make it a substring match on the circle name.
                string jz = Request["gjz"].ToString(); string strWhere2 = " Garrenixname like '%" + jz.Replace("'", "''") + "%'";
                dt = bll.GetListqz(strWhere2);
            }
            else
            {
                // Without a search term, only the circles whose Member column equals the current
                // session's MemberName are listed.
                string strWhere = " Member= '" + Session["MemberName"].ToString().Replace("'", "''") + "'";
                dt = bll.GetListqz(strWhere);
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("<table id='tablist' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE' class='table90' >");
            sb.Append("<tr bgcolor='#ffffff'><td height='26' colspan='9' bgcolor='#EEEEEE' class='MYJD_right_02_solid2'>圈子</td></tr>");
            sb.Append("<tr class='TrTitle' height='25'>");
            sb.Append("<td>圈子图片</td> ");
            sb.Append("<td>圈子名称</td> ");
            sb.Append("<td>圈主</td>");
            sb.Append("<td>创建时间</td>");
            sb.Append("<td>成员数</td>");
            sb.Append("<td>主题数</td>");
            sb.Append("<td>圈子说明</td>");
            sb.Append("</tr>");
            //分页
            int PageCount = Convert.ToInt32(Math.Ceiling(dt.Count / 10.0).ToString());//总页数
            // These defaults are replaced below once PageNow is known.
            int minRecord = 1;
            int maxRecord = 1;
            int PageNow = 1;
            if (System.Web.HttpContext.Current.Request["page"] != null && System.Web.HttpContext.Current.Request["page"] != "")
            {
                PageNow = int.Parse(System.Web.HttpContext.Current.Request["page"]);
            }
            // Any page past the last one, or zero or below, falls back to page 1. With an empty
            // list PageCount is 0, so PageNow is always reset to 1.
            if (PageNow > PageCount || PageNow <= 0)
                PageNow = 1;
            // The row range is one-based. For 23 rows on page 3, minRecord is 21 and maxRecord is
            // 30, which is clamped to 23 below.
            minRecord = (PageNow - 1) * 10 + 1; //首条记录
            if (PageNow == 1) minRecord = 1;
            maxRecord = 10 * PageNow;//尾条记录
            if (maxRecord > dt.Count)//超出范围
            {
                maxRecord = dt.Count;
            }
            // The loop index is zero-based, so in that example it reads dt[20] to dt[22]. An empty
            // list gives maxRecord 0, and no rows are drawn.
            for (int i = minRecord - 1; i < maxRecord; i++)
            {
                sb.Append("<tr class='Tr' align='center' height='25' onmouseover='overColor(this)' onmouseout='outColor(this)'>");
                sb.Append("<td><img src=\"" + PelneLor.Common.SystemicParameter.DummyList + dt[i].Picture + "\"></td>");
                // The circle name links to CircleJoinjr.aspx and passes the circle's ID as qz_ID.
                sb.Append("<td><a href='CircleJoinjr.aspx?qz_ID=" + dt[i].ID + "'> " + System.Web.HttpUtility.HtmlEncode(dt[i].Garrenixname) + "</a></td>");
                sb.Append("<td>" + System.Web.HttpUtility.HtmlEncode(dt[i].Member) + "</td>");
                sb.Append("<td>" + dt[i].Datetime + "</td>");
                sb.Append("<td>" + dt[i].Number + "</td>");
                sb.Append("<td>" + dt[i].sticksnumber + "</td>");
                sb.Append("<td>" + System.Web.HttpUtility.HtmlEncode(dt[i].Briefintroduction) + "</td>");

                sb.Append("</tr>");
            }


            sb.Append("<tr> ");
            sb.Append("<td colspan='20'> 总共有 <font color=red>" + PageCount + "</font> 页,当前为第 <font color=red>" + PageNow + "</font> 页 ");
            // On the first page, the first and previous labels are plain text rather than links.
            if (PageNow < 2)
            {
                sb.Append("&nbsp;首 页&nbsp;&nbsp;&nbsp;上一页&nbsp;&nbsp;&nbsp;");
            }
            else
            {
                // The pager links carry the TypeId parameter forward, URL-encoded.
                sb.Append("&nbsp;<a href='CircleJoin.aspx?page=1&TypeId=" + System.Web.HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request["TypeId"]) + "'>首 页</a>&nbsp;&nbsp;&nbsp;<a href='CircleJoin.aspx?page=" + (PageNow - 1).ToString() + "&TypeId=" + System.Web.HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request["TypeId"]) + "'>上一页</a>&nbsp;&nbsp;&nbsp;");
            }
            // When no page follows the current one, next and last stay plain text. This includes
            // an empty list, where 0 - 1 is below 1.
            if (PageCount - PageNow < 1)
            {
                sb.Append("下一页&nbsp;&nbsp;&nbsp;尾 页");
            }
            else
            {
                sb.Append("<a href='CircleJoin.aspx?page=" + (PageNow + 1).ToString() + "&TypeId=" + System.Web.HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request["TypeId"]) + "'>下一页</a>&nbsp;&nbsp;&nbsp;<a href='CircleJoin.aspx?page=" + (PageCount).ToString() + "&TypeId=" + System.Web.HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request["TypeId"]) + "'>尾 页</a>");
            }
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("</table>");
            return sb.ToString();
        }

    }
}
