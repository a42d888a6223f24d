/*
 * Builds the paged post list of one circle as an HTML string. xxlist loads every GarrenixRelease
 * whose GarrenixID equals the qz_ID request value and writes a header row plus up to ten rows for
 * the requested page. It then adds a pager row with counts and first/previous/next/last links that
 * carry qz_ID along. Page_Load does nothing, so the string is produced only when xxlist is called.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;
using Shop.Web.UI;
using System.Text;
using PelneLor.TemplateAction;
using PelneLor.BLL;
using PelneLor.Model;

namespace PelneLor.Web.Garrenix
{
    public partial class Garrenixxx1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {


           

        }

        public string xxlist()
        {

           PelneLor.BLL.GarrenixRelease TRbLL = new PelneLor.BLL.GarrenixRelease();  
             StringBuilder sb = new StringBuilder();


            sb.Append("<table width=\"100%\" border=\"0\" cellspacing=\"1\" cellpadding=\"1\">");
            sb.Append("<tr class='sTitle'>");
            sb.Append("<td>帖子名称</td> ");
            sb.Append("<td>作者</td> ");
            sb.Append("<td>发贴时间</td>");
            sb.Append("<td>点击数</td>");

            sb.Append("</tr>");


            // Request["qz_ID"].ToString() needs qz_ID to be present in the request.
            List<Model.GarrenixRelease> tmrlist = TRbLL.GetListByColumn("GarrenixID", Request["qz_ID"].ToString());

            int pagecount = Convert.ToInt32(Math.Ceiling(tmrlist.Count / 10.0).ToString());

            int begin = 1;
            int end = 1;

            int currentindex = 1;


            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
                currentindex = int.Parse(HttpContext.Current.Request["page"]);


            // Pages out of range or below 1 become 1. Example: with 15 posts, page=2 gives
            // pagecount 2, begin 11 and end 20, clipped to 15, so rows at indices 10 to 14 are
            // written.
            if (currentindex > pagecount || currentindex <= 0)
                currentindex = 1;



            begin = (currentindex - 1) * 10 + 1;
            if (currentindex == 1) begin = 1;

            end = 10 * (currentindex);


            if (end > tmrlist.Count)
            {
                end = tmrlist.Count;
            }



            for (int i = (begin - 1); i < end; i++)//显示10条记录
            {


                sb.Append("<tr height='22px'>");
                // Headline and Member are HTML-encoded; ID, Sctime and Number are written as they
                // format.
                sb.Append("<td><a href='Circlecard.aspx?qz_ID=" + tmrlist[i].ID  + "'> " + HttpUtility.HtmlEncode(tmrlist[i].Headline)  + "</a></td>");
               
                sb.Append("<td>" + HttpUtility.HtmlEncode(tmrlist[i].Member)  + "</td>");
                sb.Append("<td>" + tmrlist[i].Sctime + "</td>"); 
                sb.Append("<td>" + tmrlist[i].Number + "</td>");
                sb.Append("</tr>");

            }


            sb.Append("<tr> ");

            sb.Append("<td colspan='20'> 总共有 <font color=red>" + pagecount + "</font> 页,当前为第 <font color=red>" + currentindex + "</font> 页 ");

            // On page 1, first and previous are plain text. Next and last become plain text when
            // no later page exists, including pagecount 0, where currentindex is 1.
            if (currentindex < 2)
            {
                sb.Append("&nbsp;首 页&nbsp;&nbsp;&nbsp;上一页&nbsp;&nbsp;&nbsp;");

            }
            else
            {

                sb.Append("&nbsp;<a href='?page=1&qz_ID=" + EncodeQueryValue(HttpContext.Current.Request["qz_ID"]) + "'>首 页</a>&nbsp;&nbsp;&nbsp;<a href='?page=" + (currentindex - 1) +"&qz_ID="+ EncodeQueryValue(HttpContext.Current.Request["qz_ID"]) + "'>上一页</a>&nbsp;&nbsp;&nbsp;");
            }
            if (pagecount - currentindex < 1)
            {
                sb.Append("下一页&nbsp;&nbsp;&nbsp;尾 页");
            }
            else
            {
                sb.Append("<a href='?page=" + (currentindex + 1) + "&qz_ID=" + EncodeQueryValue(HttpContext.Current.Request["qz_ID"]) + "'>下一页</a>&nbsp;&nbsp;&nbsp;<a href='?page=" + pagecount + "&qz_ID=" + EncodeQueryValue(HttpContext.Current.Request["qz_ID"]) + "'>尾 页</a>");

            }
            sb.Append("</td>");

            sb.Append("</tr>");


            sb.Append("</table>");

            return sb.ToString();




        }

        /// <summary>
        /// UrlEncode makes the value fit a query string, and HtmlEncode then makes it fit inside
        /// the single-quoted href attribute; null becomes an empty string.
        /// </summary>
        private static string EncodeQueryValue(string value)
        {
            return HttpUtility.HtmlEncode(HttpUtility.UrlEncode(value ?? string.Empty));
        }

        
    }
}
