/*
 * Builds a one-row HTML table of links from GarrenixEstablish records, ten records per page. It
 * writes that table into the {$ExInfo$} placeholder of template section 3 under
 * FunctionActionXml.Garrenix. ExInfo reads the "page" request value, falls back to page 1 when the
 * value is out of range, and emits only that page's slice of the list. Each link calls a
 * client-side list function with the record's ID.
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
    public class Garrenix1 : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The whole response is the template text with the literal {$ExInfo$} token swapped
            // out, so the template must contain that exact token.
            Response.Write(PelneLor_TemplateReplace.GetAnalysisContent(FunctionActionXml.Garrenix, 3).Replace("{$ExInfo$}", ExInfo()));
        }

        public string ExInfo()
        {
            PelneLor.BLL.GarrenixEstablish Bll = new PelneLor.BLL.GarrenixEstablish();
            System.Text.StringBuilder Str = new System.Text.StringBuilder();
            Str.Append("<table width=\"100%\" border=\"0\" cellspacing=\"1\" cellpadding=\"1\">");
            string sqlwhere = " ORDER BY Number desc ";
            List<PelneLor.Model.GarrenixEstablish> GetListall = Bll.GetListpx(sqlwhere);
            int startIndex = 1;
            int endIndex = 1;
            // The page count rounds up. For example, 25 records give 2.5, which becomes 3 pages,
            // and zero records give 0 pages.
            int totlePage = Convert.ToInt32(Math.Ceiling(GetListall.Count / 10.0).ToString());
            int pageIndex = 1;

            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                pageIndex = int.Parse(HttpContext.Current.Request["page"]);
            }

            // With zero records, totlePage is 0, so every request becomes page 1. endIndex is then
            // clamped to 0 and the loop adds no cells.
            if (pageIndex > totlePage || pageIndex <= 0)
            {
                pageIndex = 1;
            }
            // Example: page 3 of 25 records gives startIndex 21 and endIndex 30, which is clamped
            // to 25, so the loop reads list indices 20 to 24.
            startIndex = (pageIndex - 1) * 10 + 1;
            if (pageIndex == 1) startIndex = 1;
            endIndex = 10 * pageIndex;
            if (endIndex > GetListall.Count)
            {
                endIndex = GetListall.Count;
            }
            for (int m = startIndex - 1; m < endIndex; m++)
            {
                // The name is HTML-encoded, while the ID is inserted as it is into the onclick
                // call.
                Str.Append("<td> <a href='#' onclick='list(" + GetListall[m].ID + ")'> " + HttpUtility.HtmlEncode(GetListall[m].Garrenixname) + "</a> </td>");
            }
            Str.Append("</table>");

            return Str.ToString();
        }
    }
}
