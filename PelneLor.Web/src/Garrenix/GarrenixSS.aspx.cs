/*
 * Builds an HTML table of records matching an optional name or name-keyword search, ten rows per
 * page, and writes it into a page template. Page_Load fetches the template text and replaces its
 * {$ExInfolb$} placeholder with the output of xxlist. xxlist reads the gjz and lx request values
 * to form a filter string and loads the matching list. It then takes out the requested page and
 * appends first, previous, next and last links built from the page and TypeId request values.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Text;
using PelneLor.TemplateAction;

namespace PelneLor.Web.Garrenix
{
    public class Garrenixss : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The template is fetched by the Garrenix key and 5, and the table only appears if
            // that exact placeholder text is in it.
            Response.Write(TemplateDo.GetAnalysisContent(FunctionActionXml.Garrenix, 5).Replace("{$ExInfolb$}", xxlist()));
        }

        public string xxlist()
        {
            string gjz = "";//ؼ
            string lx = "";//
            // Both values are read only when both are present; otherwise both stay empty.
            if (Request["gjz"] != null && Request["lx"] != null)
            {
                // Single quotes are doubled so the term can sit inside the quoted LIKE pattern
                // below.
                gjz = Request["gjz"].ToString().Replace("'", "''");
                lx = Request["lx"].ToString();
            }
            PelneLor.BLL.GarrenixEstablish Bll = new PelneLor.BLL.GarrenixEstablish();
            string sqlwhere = "";
            //Ȧ
            if (lx == "0")
            {
                // An lx of "0" matches on Garrenixname and "1" on Garrenixnamegj; any other lx, or
                // none, leaves sqlwhere empty.
                sqlwhere = " Garrenixname like '%" + gjz + "%'";
            }
            //Ȧؼ
            if (lx == "1")
            {
                sqlwhere = " Garrenixnamegj like '%" + gjz + "%'";
            }
            
            List<PelneLor.Model.GarrenixEstablish> GetListall = Bll.GetListqz(sqlwhere);
            System.Text.StringBuilder Str = new System.Text.StringBuilder();
            Str.Append("<table width=\"100%\" border=\"0\" cellspacing=\"1\" cellpadding=\"1\">");
            Str.Append("<tr class='sTitle'>");
            Str.Append("<td>圈子图片</td> ");
            Str.Append("<td>圈子名称</td> ");
            Str.Append("<td>圈主</td>");
            Str.Append("<td>创建时间</td>");
            Str.Append("<td>成员数</td>");
            Str.Append("<td>主题数</td>");
            Str.Append("<td>圈子说明</td>");
            Str.Append("</tr>");
            // This is the ceiling of count over ten: 23 rows give 3 pages, and an empty list gives
            // 0.
            int totlePage = Convert.ToInt32(Math.Ceiling(GetListall.Count / 10.0).ToString());
            int startIndex = 1;
            int endIndex = 1;
            int pageIndex = 1;

            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                // A non-numeric page value makes int.Parse throw.
                pageIndex = int.Parse(HttpContext.Current.Request["page"]);
            }

            // Out-of-range pages fall back to 1. With 0 pages, page 1 is also out of range and is
            // reset to 1, so the footer reads 0 pages, current page 1.
            if (pageIndex > totlePage || pageIndex <= 0)
            {
                pageIndex = 1;
            }

            // Page 3 of 23 rows gives startIndex 21 and endIndex 30, which is capped to 23, so the
            // loop reads indexes 20 to 22.
            startIndex = (pageIndex - 1) * 10 + 1;
            if (pageIndex == 1) startIndex = 1;
            endIndex = 10 * pageIndex;
            if (endIndex > GetListall.Count)
            {
                // For an empty list endIndex becomes 0, so the loop below does not run.
                endIndex = GetListall.Count;
            }
            for (int i = startIndex - 1; i < endIndex; i++)
            {
                Str.Append("<tr height='22px'>");
                // The picture path is the DummyList prefix plus the stored value; only the name,
                // owner and description are HTML-encoded.
                Str.Append("<td><img src=\"" + PelneLor.Common.SystemicParameter.DummyList + GetListall[i].Picture + "\"></td>");
                Str.Append("<td><a href='Garrenixxx.aspx?qz_ID=" + GetListall[i].ID + "'> " + HttpUtility.HtmlEncode(GetListall[i].Garrenixname) + "</a></td>");
                Str.Append("<td>" + HttpUtility.HtmlEncode(GetListall[i].Member) + "</td>");
                Str.Append("<td>" + GetListall[i].Datetime + "</td>");
                Str.Append("<td>" + GetListall[i].Number + "</td>");
                Str.Append("<td>" + GetListall[i].sticksnumber + "</td>");
                Str.Append("<td>" + HttpUtility.HtmlEncode(GetListall[i].Briefintroduction) + "</td>");
                Str.Append("</tr>");
            }

            #region ҳ
            Str.Append("<tr> ");
            Str.Append("<td colspan='20'> 总共有 <font color=red>" + totlePage + "</font> 页,当前为第 <font color=red>" + pageIndex + "</font> 页 ");
            // On the first page, the first and previous labels are plain text instead of links.
            if (pageIndex < 2)
            {
                Str.Append("&nbsp;首 页&nbsp;&nbsp;&nbsp;上一页&nbsp;&nbsp;&nbsp;");
            }
            else
            {
                // TypeId is passed through URL-encoded; this method uses it nowhere else.
                Str.Append("&nbsp;<a href='MessageList.aspx?page=1&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>首 页</a>&nbsp;&nbsp;&nbsp;<a href='MessageList.aspx?page=" + (pageIndex - 1).ToString() + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>上一页</a>&nbsp;&nbsp;&nbsp;");
            }

            // When there is no later page, next and last are plain text. This includes the 0-page
            // case, where the difference is -1.
            if ((totlePage - pageIndex) < 1)
            {
                Str.Append("下一页&nbsp;&nbsp;&nbsp;尾 页");
            }
            else
            {
                Str.Append("<a href='MessageList.aspx?page=" + (pageIndex + 1).ToString() + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>下一页</a>&nbsp;&nbsp;&nbsp;<a href='MessageList.aspx?page=" + totlePage.ToString() + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>尾 页</a>");
            }
            Str.Append("</td>");
            Str.Append("</tr>");
            #endregion


            //˷ҳ
            Str.Append("</table>");
            return Str.ToString();
        }
    }
}
