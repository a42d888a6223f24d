/*
 * Builds an HTML table of circles ordered by Number from highest to lowest, ten per page, with the
 * page chosen by the "page" request value. Page_Load does nothing, so the table is produced only
 * when xxlist is called.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;
using System.Collections.Generic;

namespace PelneLor.Web.Garrenix
{
    public partial class Garrenixpx : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 显示信息列表
        /// </summary>
        /// <returns></returns>
        public string xxlist()
        {
            PelneLor.BLL.GarrenixEstablish bll = new PelneLor.BLL.GarrenixEstablish();
            // The clause starts with ORDER BY and has no filter, so every GarrenixEstablish row is
            // returned, sorted by Number in descending order.
            string where = " ORDER BY Number desc ";
            List<PelneLor.Model.GarrenixEstablish> resultList = bll.GetListpx(where);
            System.Text.StringBuilder strHTML = new System.Text.StringBuilder();

            //显示信息列表
            strHTML.Append("<table width=\"100%\" border=\"0\" cellspacing=\"1\" cellpadding=\"1\">");
            strHTML.Append("<tr class='sTitle'>");
            strHTML.Append("<td> </td> ");
            strHTML.Append("<td>圈子名称</td> ");
            strHTML.Append("</tr>");

            //分页
            int count = Convert.ToInt32(Math.Ceiling(resultList.Count / 10.0).ToString());
            int start = 1;
            int end = 1;
            int page = 1;
            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                page = int.Parse(HttpContext.Current.Request["page"]);
            }
            // A page above the count or below 1 falls back to 1; a non-integer value makes
            // int.Parse throw before this check.
            if (page > count || page <= 0)
            {
                page = 1;
            }

            // Page 2 of 15 circles gives start 11 and end 20 clamped to 15, so indexes 10 to 14
            // are shown.
            start = (page - 1) * 10 + 1;
            if (page == 1) start = 1;
            end = 10 * page;
            if (end > resultList.Count)
            {
                end = resultList.Count;
            }
            // The row number restarts at 1 on every page, so it shows the position within the page
            // rather than the overall rank.
            int j = 0;
            for (int i = start - 1; i < end; i++)
            {
                j = j + 1;
                strHTML.Append("<tr>");
                strHTML.Append("<td>" + j + "</td>");
                // The numeric ID goes unencoded into the list(...) click call, while the circle
                // name is HTML-encoded.
                strHTML.Append("<td> <a href='#' onclick='list(" + resultList[i].ID + ")'> " + HttpUtility.HtmlEncode(resultList[i].Garrenixname) + "</a> </td>");
                strHTML.Append("</tr>");
            }
            strHTML.Append("</table>");
            return strHTML.ToString();
        }
    }
}
