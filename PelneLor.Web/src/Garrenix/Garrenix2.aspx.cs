/*
 * Renders a public page from template 7/34 and replaces its {$ExInfo1$} placeholder with an HTML
 * table holding one page of GarrenixEstablish names. ExInfo1 loads every record sorted by
 * sticksnumber descending, then slices out ten per page according to the page request value.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Shop.Web.UI;
using PelneLor.Model;
using PelneLor.BLL;
using System.Text;
using PelneLor.TemplateAction;


namespace PelneLor.Web.Garrenix
{
    public partial class Garrenix2 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
          
           
                Response.Write(TemplateDo.GetAnalysisContent(7, 34).Replace("{$ExInfo1$}", ExInfo1()));

         
            



        }


        public string ExInfo1()
        {

            PelneLor.BLL.GarrenixEstablish tebll=new PelneLor.BLL.GarrenixEstablish ();
           
            StringBuilder str = new StringBuilder();

            

            str.Append("<table width=\"100%\" border=\"0\" cellspacing=\"1\" cellpadding=\"1\">");
            
            // Passed to GetListpx as its only argument; it holds just an ORDER BY clause, with no
            // filter.
            string strWhere = " ORDER BY sticksnumber desc ";
            List<PelneLor.Model.GarrenixEstablish> listvb = tebll.GetListpx(strWhere);

            int begin = 1;
            int end = 1;
            // Example: 23 records give 3 pages, and page=3 yields begin 21 and end 30, clipped to
            // 23, so indices 20 to 22 are written. A page beyond the count or below 1 falls back
            // to 1. With no records, end becomes 0 and nothing is listed.
            int pagecount = Convert.ToInt32(Math.Ceiling(listvb.Count / 10.0).ToString());
            int currentindex = 1;

            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
                currentindex = int.Parse(HttpContext.Current.Request["page"]);


            if (currentindex > pagecount || currentindex <= 0)
                currentindex = 1;



            begin = (currentindex - 1) * 10 + 1;
            if (currentindex == 1) begin = 1;

            end = 10 * currentindex;


            if (end > listvb.Count)
            {
                end = listvb.Count;
            }

           
            for (int i = (begin - 1); i < end; i++)
            {


              
                // Names are HTML-encoded; the numeric ID goes into the onclick call as it is.
                str.Append("<td> <a href='#' onclick='list("+ listvb[i].ID +")'> " + HttpUtility.HtmlEncode(listvb[i].Garrenixname) + "</a> </td>");


            }
            


           

           




         

            str.Append("</table>");

            return str.ToString();

        }
    }
}
