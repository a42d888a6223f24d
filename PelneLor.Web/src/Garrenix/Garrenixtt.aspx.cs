/*
 * Shows a single GarrenixRelease post, picked by qz_ID, inside the Garrenix template's {$ExInfo$}
 * placeholder. Each view also adds one to the post's Number column, and the heading and content
 * are HTML-encoded.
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
    public partial class Garrenixtt : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
            Response.Write(PelneLor.TemplateAction.PelneLor_TemplateReplace.GetAnalysisContent(PelneLor.TemplateAction.FunctionActionXml.Garrenix, 6).Replace("{$ExInfo$}", xxlist()));    
    
 }

        public string xxlist()
        {
            //已发帖子详细
            PelneLor.BLL.GarrenixRelease repurblish = new PelneLor.BLL.GarrenixRelease();
            List<PelneLor.Model.GarrenixRelease> list = repurblish.GetListByColumn("ID", Request["qz_ID"].ToString());
            // The increment uses the Number value read just above. The page therefore shows data
            // read before the update, and qz_ID must be numeric for Convert.ToInt32.
            repurblish.Amend(Convert.ToInt32(Request["qz_ID"].ToString()), "Number", Convert.ToInt32(list[0].Number) + 1);

            StringBuilder strb = new StringBuilder();


            strb.Append("<div id='pro-top'>");
            strb.Append("<ul class='pro-title'><li>" +"帖子标题："+ HttpUtility.HtmlEncode(list[0].Headline) + "</li></ul>");
            strb.Append("<ul class='pro-content '><li>" +"内容："+ HttpUtility.HtmlEncode(list[0].Contents) + "</li></ul>");

            strb.Append("</div>");


            return strb.ToString();

        }
        
        
    }
}
