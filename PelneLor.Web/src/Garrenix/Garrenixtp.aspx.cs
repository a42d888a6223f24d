/*
 * Renders one page of recommended Garrenix records as HTML fragments, ten records per page. The
 * rows come back sorted by Number descending. The page query value chooses which slice is shown,
 * and each record gets a picture, a name and a 20-unit summary produced by SetLenEnd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;

namespace PelneLor.Web.Garrenix
{
    public partial class Garrenixtp : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            

        }
        public string xxlist()
        {
            StringBuilder strb = new StringBuilder();
            PelneLor.BLL.GarrenixEstablish garrenix;
             garrenix=new  PelneLor.BLL.GarrenixEstablish();
            PelneLor.Common.WebPublic comP = new PelneLor.Common.WebPublic();
            strb.Append("<table width=\"100%\" border=\"0\" cellspacing=\"1\" cellpadding=\"1\">");
            // The raw SQL clause filters on Recommend=1 and sorts by Number, highest first.
            string _strwhere = " where Recommend=1 ORDER BY Number desc ";
            List<PelneLor.Model.GarrenixEstablish> list = garrenix.GetListpx(_strwhere);
            int _i = 1;
            int _j = 1;
            // allcount is the number of ten-record pages, so 23 rows give ceil(2.3) = 3.
            int allcount = Convert.ToInt32(Math.Ceiling(list.Count / 10.0).ToString());
            int PageIndex = 1;
            if ((HttpContext.Current.Request["page"] != null) && (HttpContext.Current.Request["page"] != ""))
            {
                // int.Parse throws if page is not a number. Only missing or empty values fall back
                // to page 1.
                PageIndex = int.Parse(HttpContext.Current.Request["page"]);
            }
            // Out-of-range pages reset to 1. With no rows, allcount is 0, so every page resets and
            // the loop below writes nothing.
            if (PageIndex > allcount || PageIndex <= 0)
            {
                PageIndex = 1;
            }
            _i = (PageIndex - 1) * 10 + 1; if (PageIndex == 1) _i = 1;
            // The end index is capped at the row count. With 23 rows and page 3, _i is 21 and _j
            // is 30, capped to 23, so the loop runs i = 20..22 and shows three records.
            _j = 10 * PageIndex; if (_j > list.Count) { _j = list.Count; }

            for (int i = _i - 1; i < _j; i++)
            {
                strb.Append("<dl id='item'>");
                strb.Append("<dt class='item_img'>");
                // The picture path is added to the SystemicParameter.DummyList prefix and
                // attribute-encoded.
                strb.Append("<td><img src=\"" + PelneLor.Common.SystemicParameter.DummyList + HttpUtility.HtmlAttributeEncode(list[i].Picture)+ "\"></td>");
                strb.Append("</dt>");
                strb.Append("<dd class='item_item'>");
                strb.Append("<dl>");
                strb.Append("<dt>" + HttpUtility.HtmlEncode(list[i].Garrenixname) + "</dt>");
                strb.Append("<dd>" + HttpUtility.HtmlEncode(comP.SetLenEnd(list[i].Briefintroduction.ToString(), 20)) + "</dd>");
             
                strb.Append("</dl></dd></dl>");
            }
            strb.Append("</table>");
            return strb.ToString();
        
        
        }


    }
}
