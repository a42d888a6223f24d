/*
 * Renders the detail block of one circle into a page template. The template's {$ExInfo$}
 * placeholder is replaced with markup built from the GarrenixEstablish record whose ID equals the
 * qz_ID request value. That value is also kept in Session["qz"], so later requests in the same
 * session can read the current circle.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.TemplateAction;
using PelneLor.BLL;
using PelneLor.Common;
using System.Text;
namespace PelneLor.Web.Garrenix
{
    /// <summary>
    /// 圈子详细页面
    /// </summary>
    public partial class Garrenixxx : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Write(PelneLor_TemplateReplace.GetAnalysisContent(FunctionActionXml.Garrenix, 4).Replace("{$ExInfo$}", xxlist()));
        }
        public string xxlist()
        {
            StringBuilder sb = new StringBuilder();
            WebPublic wb = new WebPublic();
            PelneLor.BLL.GarrenixEstablish garrenixBLL = new PelneLor.BLL.GarrenixEstablish();
            // Request["qz_ID"].ToString() throws when the parameter is absent, and turnso[0] below
            // throws when no record matches. Neither case is caught here.
            Session["qz"] = Request["qz_ID"].ToString();
            List<PelneLor.Model.GarrenixEstablish> turnso = garrenixBLL.GetListByColumn("ID", Request["qz_ID"].ToString());
            sb.Append("<dl id='item'>");
            sb.Append("<dt class='item_img'>");
            sb.Append("<td><img src=\"" + PelneLor.Common.SystemicParameter.DummyList + turnso[0].Picture + "\"></td>");
            sb.Append("</dt>");
            sb.Append("<dd class='item_item'>");
            sb.Append("<dl>");
            sb.Append("<dt>圈主" + HttpUtility.HtmlEncode(turnso[0].Member) + "</<dt>>");
            sb.Append("<dt>创建人" + HttpUtility.HtmlEncode(turnso[0].Member) + "</<dt>>");
            // Number and sticksnumber are written as they are, without HTML encoding.
            sb.Append("<dd>成员：" + turnso[0].Number + "    发贴：" + turnso[0].sticksnumber + "</dd>");
            sb.Append("<dt>关键词" + HttpUtility.HtmlEncode(turnso[0].Garrenixnamegj) + "</<dt>>");
            // Briefintroduction is passed through WebPublic.SetLenEnd with a limit of 20 and then
            // HTML-encoded.
            sb.Append("<dd>圈子说明：" + HttpUtility.HtmlEncode(wb.SetLenEnd(turnso[0].Briefintroduction.ToString(), 20)) + "</td></dd>");
            sb.Append("</dl></dd></dl>");
            return sb.ToString();
        }
    }
}
