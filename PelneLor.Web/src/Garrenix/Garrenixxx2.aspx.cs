/*
 * Lists the GarrenixEstablish records whose GarrenixID equals the qz_ID request value, ten per
 * page, sorted by Number descending. Each record becomes a numbered row with a link that calls a
 * client-side list function with the record's ID. Page_Load does nothing, and xxlist returns the
 * finished table HTML as a string.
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
//ˮ

namespace PelneLor.Web.Garrenix
{
    public class Garrenixxx2 : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// ǰ̨б
        /// </summary>
        /// <returns></returns>
        public string xxlist()
        {
            PelneLor.BLL.GarrenixEstablish Bll = new PelneLor.BLL.GarrenixEstablish();
            // qz_ID is required: when it is absent, the indexer gives null and ToString throws.
            string qz_id = Request["qz_ID"].ToString();
            int qzId;
            // TryParse leaves qzId at 0 for a non-integer value, so "abc" filters on GarrenixID =
            // 0. Only the parsed integer reaches the SQL text.
            int.TryParse(qz_id, out qzId);
            // The fragment carries its own WHERE and ORDER BY, and is handed to GetListpx as a
            // single string.
            string sqlwhere = " where GarrenixID = " + qzId + "  ORDER BY Number desc ";
            List<PelneLor.Model.GarrenixEstablish> GetListall = Bll.GetListpx(sqlwhere);
            System.Text.StringBuilder Str = new System.Text.StringBuilder();
            Str.Append("<table width=\"100%\" border=\"0\" cellspacing=\"1\" cellpadding=\"1\">");
            Str.Append("<tr class='sTitle'>");
            Str.Append("<td> </td> ");
            Str.Append("<td>圈子名称</td> ");
            Str.Append("</tr>");
            // Paging uses the same rule as the other lists: ceil(count / 10) pages, with page 1
            // used for any value out of range.
            int totlePage = Convert.ToInt32(Math.Ceiling(GetListall.Count / 10.0).ToString());
            int startIndex = 1;
            int endIndex = 1;
            int pageIndex = 1;

            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                pageIndex = int.Parse(HttpContext.Current.Request["page"]);
            }

            if (pageIndex > totlePage || pageIndex <= 0)
            {
                pageIndex = 1;
            }

            startIndex = (pageIndex - 1) * 10 + 1;
            if (pageIndex == 1) startIndex = 1;
            endIndex = 10 * pageIndex;
            if (endIndex > GetListall.Count)
            {
                endIndex = GetListall.Count;
            }
            // i counts rows within the current page, so numbering restarts on each page. Page 2
            // shows 1 to 10, not 11 to 20.
            int i = 0;
            for (int m = startIndex - 1; m < endIndex; m++)
            {
                i++;
                Str.Append("<tr>");
                Str.Append("<td> <a href='#' onclick='list(" + GetListall[m].ID + ")'> " + i + "  " + HttpUtility.HtmlEncode(GetListall[m].Garrenixname) + "</a> </td>");
                Str.Append("</tr>");
            }

            //˷ҳ
            Str.Append("</table>");
            return Str.ToString();
        }
    }
}
