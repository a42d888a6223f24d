/*
 * Shows one stored message to the signed-in member as an HTML table inside a page template.
 * Page_Load sends visitors with no member ID in session to the login page and loads the message
 * named by the "xxid" query value. It sends the member back to the message list unless they own
 * the message or sent it. It then keeps the ID in session, passes the message to Amendred with
 * NM_Read set to 1, and writes the template with look()'s markup in place of its list placeholder.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using System.Text;
using System.Data.SqlClient;
using PelneLor.Common;
using PelneLor.Model;
using PelneLor.TemplateAction;
using System.Collections.Generic;

namespace PelneLor.Web.Membercenter
{
    public class MessageLook : System.Web.UI.Page
    {
        protected HtmlForm form1;

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["MemberID"] == null || string.IsNullOrEmpty(Session["MemberID"].ToString()))
            {
                // Response.Redirect with one argument ends the response, so nothing below runs for
                // visitors without a session.
                Response.Redirect("../login.aspx");
            }
            PelneLor.BLL.Shortnews gi = new PelneLor.BLL.Shortnews();
            PelneLor.Model.Shortnews news = new PelneLor.Model.Shortnews();
            // A missing xxid makes ToString throw, and a non-numeric one makes Convert.ToInt32
            // throw.
            news.NM_ID = Convert.ToInt32(Request.QueryString["xxid"].ToString());
            List<PelneLor.Model.Shortnews> own = gi.GetId(news.NM_ID);
            // Access holds if the session's ID matches the owner ID or the session's name matches
            // the sender name; an empty result also redirects.
            if (own.Count == 0 || (own[0].NM_MemberID != Convert.ToInt32(Session["MemberID"]) && own[0].NM_Addresser != Convert.ToString(Session["MemberName"])))
            {
                Response.Redirect("MessageList.aspx?TypeId=1");
            }
            Session["idxd"] = Request.QueryString["xxid"].ToString();

            news.NM_Read = 1;
            gi.Amendred(news);

            //Ajax注册
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Dynamic.OrderDetail));

            Response.Write(TemplateDo.GetAnalysisContent(7, 30).Replace("{$InfoList$}", look()));
        }
        #endregion


        #region 留言
        /// <summary>
        /// 留言
        /// </summary>
        /// <returns>Boolean是否</returns>
        protected string look()
        {
            PelneLor.BLL.Shortnews gi = new PelneLor.BLL.Shortnews();

            // The Request indexer searches query string, form and cookies, and the code relies on
            // Page_Load having already found a non-empty list.
            List<PelneLor.Model.Shortnews> listif = gi.GetId(Convert.ToInt32(Request["xxid"].ToString()));
            StringBuilder str = new StringBuilder();
            str.Append("<table width='100%' border='0'>");
            str.Append(string.Format("<tr><td width='100'>发件人：</td><td>" + HttpUtility.HtmlEncode(listif[0].NM_Addresser) + "</td></tr>"));
            str.Append(string.Format("<tr><td width='100'>发送时间：</td><td>" + listif[0].NM_SendoutTime.ToString() + "</td></tr>"));
            str.Append(string.Format("<tr><td width='100'>发送主题：</td><td>" + HttpUtility.HtmlEncode(listif[0].NM_Headline.ToString()) + "</td></tr>"));
            str.Append(string.Format("<tr><td width='100'>消息内容：</td><td>" + HttpUtility.HtmlEncode(listif[0].NM_Text) + "</td></tr>"));
            str.Append(string.Format("<tr><td width='100'>消息内容：</td><td>" + HttpUtility.HtmlEncode(listif[0].NM_Headline.ToString()) + "</td></tr>"));

            // The hidden czname field carries the message ID for the client functions that the
            // buttons call.
            str.Append(string.Format(@"<td><input type='hidden'  name='name' id='czname' value='{0}'/></td>", listif[0].NM_ID.ToString()));




            str.Append(string.Format(@"<tr><td><input id='Button1' type='button' value='回复' onclick='hf()' /></td><td><input id='Button2' type='button' value='转发' onclick='zf()' /><input id='Button3' type='button' value='写短消息' onclick='xx()' /></td></tr>"));
            str.Append("</table>");
            return str.ToString();
        }
        #endregion
    }
}
