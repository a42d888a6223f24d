/*
 * Serves the member registration page and its username check. A post carrying Option "Main" and a
 * non-empty UserName is an availability check: UserVa writes a message only when the name is
 * taken, and the response ends there. Any other request writes the registration template with its
 * {$RegOption$} placeholder replaced by form rows built by RegOption. Those rows come from
 * Region.xml, so the fields shown follow that file rather than the template.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Xml;
using PelneLor.TemplateAction;
using PelneLor.Common;

namespace PelneLor.Web
{
    public partial class Reg : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["UserName"] != null && !Request.Form["UserName"].Trim().Equals(""))
            {
                string Option = Request.Form["Option"].Trim();
                // Any other Option sent with a UserName ends the response with an empty body.
                if (Option==("Main"))
                {
                    string UserName = Request.Form["UserName"].Trim();
                    UserVa(UserName);
                }
                Response.End();
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(PelneLor_TemplateReplace.GetAnalysisContent(7, Convert.ToInt32(PelneLorEnums.SystemTag.会员注册)));
                sb.Replace("{$RegOption$}", RegOption());
                Response.Write(sb);
            }
        }

        protected static string RegOption()
        {
            StringBuilder sb = new StringBuilder();
            XmlDocument myxml = new XmlDocument();
            // With no resolver, the loader fetches no external DTDs or entities referenced by the
            // file.
            myxml.XmlResolver = null;
            myxml.Load(HttpContext.Current.Server.MapPath("~/Admin/XML/Region.xml"));
            // Every child of the UserRegParams root is read as an element: its name attribute
            // becomes the input name and id, and its inner text becomes the label.
            XmlNodeList regnodes = myxml.SelectSingleNode("/UserRegParams").ChildNodes;
            // This first pass emits only required fields (isnull "1"), so they always come before
            // optional ones whatever their order in the file. Each gets a red asterisk, an onBlur
            // call to a script function named "on" plus the field name, and a span named "sp" plus
            // the name for messages. For example, a field named Email calls onEmail() and reports
            // into spEmail.
            foreach (XmlNode itemNode in regnodes)
            {
                XmlElement items = itemNode as XmlElement;
                
                if (items.GetAttribute("isnull") == "1")
                {
                    if (items.GetAttribute("name") != "Regverify")
                    {
                        sb.Append("<tr>");
                        sb.Append("<td height=\"34\" align=\"right\" bgcolor=\"#F7F7F7\">" + items.InnerText + "：&nbsp;<span style=\"color:red\">*</span></td>");
                        sb.Append("<td align=\"left\" bgcolor=\"#FFFFFF\"><span style=\"margin-left:20px\">");
                        sb.Append("<input name=\"" + items.GetAttribute("name").ToString() + "\" id=\"" + items.GetAttribute("name").ToString() + "\" type=\"text\" class=\"hw\" onBlur=\"on" + items.GetAttribute("name").ToString() + "()\">");
                        sb.Append("</span><span id=\"sp" + items.GetAttribute("name").ToString() + "\" style=\"margin-left:20px;color:#666666\"></span></td>");
                        sb.Append("</tr>");
                    }
                    else
                    {
                        // The Regverify field becomes a short code box next to the image from
                        // admin/tools/checkcode.aspx. Clicking the image reloads it, and this row
                        // carries no asterisk.
                        sb.Append("<tr>");
                        sb.Append("<td height=\"34\" align=\"right\" bgcolor=\"#F7F7F7\">" + items.InnerText + "：</td>");
                        sb.Append("<td align=\"left\" bgcolor=\"#FFFFFF\"><span style=\"margin-left:20px\">");
                        sb.Append("<input name=\"" + items.GetAttribute("name").ToString() + "\" id=\"" + items.GetAttribute("name").ToString() + "\" type=\"text\" style=\"height: 20px;width: 50px;border: 1px solid #80B62E;\" onBlur=\"on" + items.GetAttribute("name").ToString() + "()\" >&nbsp;&nbsp;<img src=\"admin/tools/checkcode.aspx\" onclick=\"this.src='admin/tools/checkcode.aspx?id=XX'\" alt=\"点击刷新验证码\" id=\"vcodeimg\" style=\"cursor:pointer;\" />");
                        sb.Append("</span><span id=\"sp" + items.GetAttribute("name").ToString() + "\" style=\"margin-left:20px;color:#666666\"></span></td>");
                        sb.Append("</tr>");
                    }
                }
            }

            // The second pass adds optional fields (isnull "0") with no asterisk and no onBlur
            // handler. Regverify is skipped here, so it shows only when marked required, and
            // elements with any other isnull value never appear.
            foreach (XmlNode itemNode in regnodes)
            {
                XmlElement items = itemNode as XmlElement;

                if (items.GetAttribute("isnull") == "0")
                {
                    if (items.GetAttribute("name") != "Regverify")
                    {
                        sb.Append("<tr>");
                        sb.Append("<td height=\"34\" align=\"right\" bgcolor=\"#F7F7F7\">" + items.InnerText + "：</td>");
                        sb.Append("<td align=\"left\" bgcolor=\"#FFFFFF\"><span style=\"margin-left:20px\">");
                        sb.Append("<input name=\"" + items.GetAttribute("name").ToString() + "\" id=\"" + items.GetAttribute("name").ToString() + "\" type=\"text\" class=\"hw\">");
                        sb.Append("</span><span id=\"sp" + items.GetAttribute("name").ToString() + "\" style=\"margin-left:20px;color:#666666\"></span></td>");
                        sb.Append("</tr>");
                    }
                }
            }      

            return sb.ToString();
        }

        protected static void UserVa(string UserName)
        {
            string UserVa="";
            BLL.UserCommon pub =new BLL.UserCommon ();
            // The name passes through WebPublic.InputTexts before it is used as the lookup value
            // for the UserName column.
            string Use = WebPublic.InputTexts(UserName);
            List<PelneLor.Model.UserCommon> UList = pub.GetListByColumn("UserName", Use);
            if (UList.Count > 0)
            { UserVa = "您设置的用户名已存在，请另输入用户名！"; }
            // An empty body means no user with that name was found; otherwise the taken-name
            // message is returned.
            HttpContext.Current.Response.Write(UserVa);
        }

    }
}
