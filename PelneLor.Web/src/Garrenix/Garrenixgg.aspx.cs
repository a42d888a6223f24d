/*
 * Builds the announcement page for the record whose ID is in the qz_ID query value. Page_Load
 * loads a page template and swaps its {$InfoList$} placeholder for the HTML that add() returns,
 * which is the record's Announce text, HTML-encoded, inside a textarea.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Web.UI.HtmlControls;

namespace PelneLor.Web.Garrenix
{
   public partial class Garrenixgg : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
            Response.Write(PelneLor.TemplateAction.TemplateDo.GetAnalysisContent(7,33).Replace("{$InfoList$}",add()));
        }
        protected string add()
        {
            PelneLor.BLL.GarrenixEstablish garrenix;
            garrenix = new PelneLor.BLL.GarrenixEstablish();
            // A qz_ID value and at least one matching row are expected, because list[0] is read
            // without a count check.
            List<PelneLor.Model.GarrenixEstablish> list = garrenix.GetListByColumn("ID",HttpContext.Current.Request["qz_ID"].ToString());
            StringBuilder strb = new StringBuilder();
            strb.Append("<tr><td><textarea rows=''cols='50' id='txtgg' dir='ltr'>"+ HttpUtility.HtmlEncode(list[0].Announce) +"</textarea></td></tr>");

            return strb.ToString();

        }
    }
}
