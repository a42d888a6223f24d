/*
 * Renders one circle post into template 7, 33 in place of {$InfoList$}, after registering the page
 * for AjaxPro calls. xxlist looks the post up by the qz_ID request value and raises its stored
 * Number by one on every view. It then builds a form with the encoded title and content and a
 * reply button that calls the client function tjj.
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
using PelneLor.TemplateAction;
using System.Text;


namespace PelneLor.Web.Circle
{
    public class Circlecard : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Circlecard));
            Response.Write(TemplateDo.GetAnalysisContent(7, 33).Replace("{$InfoList$}", xxlist()));
        }
        public string xxlist()
        {
            PelneLor.BLL.GarrenixRelease yxs = new BLL.GarrenixRelease();
            // An unknown qz_ID gives an empty list, and yModel[0] then throws.
            List<PelneLor.Model.GarrenixRelease> yModel = yxs.GetListByColumn("ID", Request["qz_ID"].ToString());
            // The count is written as the fetched Number plus one, so 5 becomes 6; the markup
            // below uses the values read before this update.
            yxs.Amend( Convert.ToInt32(Request["qz_ID"].ToString()), "Number", Convert.ToInt32(yModel[0].Number) + 1);
            StringBuilder sb = new StringBuilder();
            sb.Append(" <form name='theForm'>");
            sb.Append("<table id='tablist' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE' class='table90' >");
            sb.Append("<tr class='TrTitle' height='25'><td height='26' colspan='9' bgcolor='#EEEEEE' >查看帖子</td></tr>");

            // The hidden nameid1 field carries the attribute-encoded post id for client script to
            // read.
            sb.Append(string.Format("<td><input type='hidden'  name='name' id='czname'/><input type='hidden'  name='name1' id='nameid1' value='{0}'/></td>", HttpUtility.HtmlAttributeEncode(Request["qz_ID"].ToString())) ?? "");

            sb.Append(string.Format("<tr><td><div align='center'>帖子标题：" + HttpUtility.HtmlEncode(yModel[0].Headline) + "</div></td></tr>") ?? "");
            sb.Append(string.Format("<tr><td><div align='center'><textarea rows='15'cols='80' id='txtgg' dir='ltr'>" + HttpUtility.HtmlEncode(yModel[0].Contents) + "</textarea></div></td></tr>") ?? "");
            sb.Append(string.Format("<tr><td><div align='center'><input id='Button1' type='button' value='回贴' onclick='return tjj()' /></div></td></tr>") ?? "");
            sb.Append("</table>");
            sb.Append("</form>");




            return sb.ToString();
        }


    }
}
