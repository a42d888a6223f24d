/*
 * Renders, as an HTML table string, the products listed for one GarrenixEstablish record chosen by
 * the qz_ID request value. Each product id in the record's comma-separated Merchandise text
 * becomes one row.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.BLL;
using PelneLor.Model;
using System.Text;

namespace PelneLor.Web.Garrenix
{
    public partial class Garrenixsp : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public string xxlist()
        {

            PelneLor.BLL.GarrenixEstablish Garrenixsp = new PelneLor.BLL.GarrenixEstablish();

            List<PelneLor.Model.GarrenixEstablish> HuifuSqlk = Garrenixsp.GetListByColumn("ID", System.Web.HttpContext.Current.Request["qz_ID"].ToString());

            // A null Merchandise counts as empty, and empty entries are dropped. "12,,40" yields
            // rows for 12 and 40, and empty text yields only the header row.
            string[] SPaaray = (HuifuSqlk[0].Merchandise ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            int ccsd = SPaaray.Length;

            StringBuilder StrTable = new StringBuilder();


            StrTable.Append("<table width=\"100%\" border=\"0\" cellspacing=\"1\" cellpadding=\"1\">");

            StrTable.Append("<tr class='sTitle'>");
            StrTable.Append("<td>推荐商品</td> ");
            StrTable.Append("</tr>");

            for (int i = 0; i < ccsd; i++)
            {
                PelneLor.BLL.Product bll = new PelneLor.BLL.Product();
                // Runs one query per product id, and strs[0] assumes the product exists.
                List<PelneLor.Model.Product> strs = bll.GetId(Convert.ToInt32(SPaaray[i].ToString()));

                StrTable.Append("<tr>");
                // The product name is HTML-encoded, and the raw id is passed to the client-side
                // list function.
                StrTable.Append("<td> <a href='#' onclick='list(" + SPaaray[i].ToString() + ")'> " + HttpUtility.HtmlEncode(strs[0].Pro_Name) + "</a> </td>");
                StrTable.Append("</tr>");

            }
            StrTable.Append("</table>");
            return StrTable.ToString();


        }


    }
}
