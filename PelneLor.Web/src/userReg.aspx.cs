/*
 * Handles two kinds of request. With a checkValue parameter it answers whether a user name is
 * free, writing True or False and ending the response. Otherwise GetParams registers a member from
 * the posted form, and Page_Load writes a success or failure table into a site template. GetParams
 * checks the captcha and saves a UserCommon row, then a MemberInfo row keyed by the new id. It may
 * also copy the account to the forum and mail an activation link that carries the MD5 code kept in
 * UIP. GetParams must run before the success table is built, because it stores the e-mail address
 * in ViewState.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using PelneLor.TemplateAction;
using Discuz.Toolkit;

namespace PelneLor.Web
{
    public class userReg : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Label errinfo;
        protected System.Web.UI.WebControls.Panel Panel2;
        protected System.Web.UI.WebControls.Label successinfo;

        /// <summary>
        /// Key, secret and endpoint handed to DiscuzSession when a new member is copied to the
        /// forum.
        /// </summary>
        protected string api = "";
        protected string secret = "";
        protected string url = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Called before any SystemicParameter static value, such as CP_Jzzc or WhetherEmailVa,
            // is read below.
            SystemicParameter.SystemicParameters();
            // A non-empty checkValue turns the request into a name-availability check instead of a
            // registration.
            string ckword = Request.Params["checkValue"];
            if (!string.IsNullOrEmpty(ckword))
            {
                SystemicParameter sp = new SystemicParameter();
                string crword = SystemicParameter.CP_Jzzc;
                bool c = true;
                if (!string.IsNullOrEmpty(crword))
                {
                    // A name found inside the CP_Jzzc text at an index above zero is refused
                    // without any user lookup.
                    if (crword.IndexOf(ckword) > 0)
                        c = false;
                }

                if (c)
                {
                    PelneLor.BLL.UserCommon uc = new PelneLor.BLL.UserCommon();
                    // Any existing user record with exactly this UserName also makes the name
                    // unavailable.
                    List<PelneLor.Model.UserCommon> ucom = uc.GetListByColumn("UserName", ckword);
                    if (ucom.Count > 0)
                        c = false;
                }

                // The reply is only the text True or False; Response.End stops the page, so no
                // template markup follows it.
                if (c)
                {
                    Response.Write("True");
                    Response.End();
                }
                else
                {
                    Response.Write("False");
                    Response.End();
                }
            }
            else
            {

                // GetParams performs the registration, and its result picks either the success
                // table or the failure table below.
                bool ss = GetParams();
                if (ss)
                {
                    SystemicParameter.SystemicParameters();

                    StringBuilder sbhtml = new StringBuilder();
                    sbhtml.Append("<table width=\"70%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\">");
                    sbhtml.Append("<tr>");
                    sbhtml.Append("<td width=\"20%\"><div style=\"background:url([$DummyList$]images/bg_img18.gif) no-repeat; width:80px; height:67px;\"></div></td>");
                    sbhtml.Append("<td width=\"80%\"><table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">");
                    // When e-mail verification is on, the address that GetParams saved in
                    // ViewState is shown HTML-encoded; if GetParams stopped before saving it,
                    // Convert.ToString yields an empty string.
                    if (SystemicParameter.WhetherEmailVa == 1)
                    {
                        sbhtml.Append(" <tr>");
                        sbhtml.Append("<td height=\"22\" align=\"left\"><strong style=\"font-zise:16px\">查看您的电子邮箱</strong></td>");
                        sbhtml.Append("</tr>");

                        sbhtml.Append("<tr>");
                        sbhtml.Append("<td height=\"22\" align=\"left\"><span style=\"line-height:160%\">我们给您发送了验证邮件，邮件地址为：<span id=\"lblEmail\">" + HttpUtility.HtmlEncode(Convert.ToString(ViewState["Email"])) + "</span>，请登录您的邮箱收信。</span></td>");
                        sbhtml.Append("</tr>");

                        sbhtml.Append("<tr>");
                        sbhtml.Append("<td align=\"left\"><span style=\"line-height:160%;Color:red\">注：验证邮件可能被您的邮箱提供商认定为垃圾邮件或广告邮件，如果找不到邮件，请查看您的垃圾邮件箱和广告邮件箱。</span></td>");
                        sbhtml.Append("</tr>");
                    }
                    else
                    {
                        sbhtml.Append("<tr>");
                        sbhtml.Append("<td height=\"22\" align=\"left\"><span style=\"line-height:160%\">注册成功。</span></td>");
                        sbhtml.Append("</tr>");
                    }
                    sbhtml.Append(" <tr>");
                    sbhtml.Append(" <td height=\"22\" align=\"left\"><span class=\"index_cgnav2\"><a href=\"reg.aspx\" target=\"_top\">点击这里返回注册页面</a>&nbsp;&nbsp;&nbsp;&nbsp;<a href=\"Default.aspx\" target=\"_top\">点击这里返回首页</a>&nbsp;&nbsp;&nbsp;&nbsp;<a href=\"login.aspx\" target=\"_top\">现在进入我的帐户</a></span></td>");
                    sbhtml.Append("</tr>");

                    sbhtml.Append(" </table></td>");
                    sbhtml.Append("</tr>");
                    sbhtml.Append(" </table>");
                    // The table replaces the {$clew$} marker in the template returned by
                    // GetAnalysisContent, and GetSysInfoStr processes the result before it is
                    // written out.
                    string newcn = SystemLable.GetSysInfoStr(PelneLor_TemplateReplace.GetAnalysisContent(8, 12).Replace("{$clew$}", sbhtml.ToString()));
                    Response.Write(newcn);
                }
                else
                {
                    StringBuilder sb = new StringBuilder();

                    sb.Append("<table width=\"70%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\">");
                    sb.Append("<tr>");
                    sb.Append("<td width=\"20%\"><div style=\"background:url([$DummyList$]images/bg_img16.gif) no-repeat; width:80px; height:67px;\"></div></td>");
                    sb.Append("<td width=\"80%\"><table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">");
                    sb.Append("<tr>");
                    sb.Append("<td align=\"left\"><span style=\"line-height:160%;Color:red\">注册不成功!</span></td>");
                    sb.Append("</tr>");

                    sb.Append(" <tr>");
                    sb.Append(" <td height=\"22\" align=\"left\"><span class=\"index_cgnav2\"><a href=\"reg.aspx\" target=\"_top\">点击这里返回注册页面</a>&nbsp;&nbsp;&nbsp;&nbsp;<a href=\"Default.aspx\" target=\"_top\">点击这里返回首页</a></span></td>");
                    sb.Append("</tr>");

                    sb.Append(" </table></td>");
                    sb.Append("</tr>");
                    sb.Append(" </table>");
                    // Same template as the success path, with the failure table placed in the
                    // {$clew$} slot.
                    string newcn = SystemLable.GetSysInfoStr(PelneLor_TemplateReplace.GetAnalysisContent(8, 12).Replace("{$clew$}", sb.ToString()));
                    Response.Write(newcn);
                }
            }
        }

        private bool GetParams()
        {
            bool flag = true;
            // A submitted Regverify must equal the CheckCode cookie, ignoring case: cookie "aB3x"
            // with input "AB3X" passes, and a missing cookie fails.
            string CheckKey = Request.Params["Regverify"];
            bool cks = false;
            if (CheckKey != null)
            {
                if (Request.Cookies["CheckCode"] != null)
                {
                    cks = Request.Cookies["CheckCode"].Value.ToLower().Equals(CheckKey.ToLower());
                }
            }
            else
            {
                //验证码不是必填项（Admin/XML/Region.xml）时注册表单里没有它
                System.Xml.XmlDocument regXml = new System.Xml.XmlDocument();
                // With no Regverify field, the check passes only when Region.xml has no Param
                // named Regverify marked isnull='1'; a missing or malformed file makes Load throw.
                regXml.Load(Server.MapPath("~/Admin/XML/Region.xml"));
                cks = regXml.SelectSingleNode("/UserRegParams/Param[@name='Regverify' and @isnull='1']") == null;
            }

            if (cks)
            {
                // Only regwtyz values "1" and "2" run CheckQuestion; any other value, or none,
                // leaves sj true.
                string opentype = Request.Params["regwtyz"];//问题答疑方式(type:1普通，type:2开启)

                string anthor = Request.Params["regreganthorer"];

                bool sj = true;
                switch (opentype)
                {
                    case "1":
                        sj = CheckQuestion(anthor, 1);
                        break;
                    case "2":
                        sj = CheckQuestion(anthor, 2);
                        break;
                }
                if (sj)
                {
                    string yjrz = Request.Params["regyjrz"];
                    string glyrz = Request.Params["regglyrz"];


                    PelneLor.Model.UserCommon model = new PelneLor.Model.UserCommon();
                    model.UserType = 0;
                    // The name and the password both pass through WebPublic.InputTexts, and only
                    // the MD5 result of the password is stored.
                    model.UserName = WebPublic.InputTexts(Request.Params["regusername"]);
                    model.PassWord = WebPublic.MD5(WebPublic.InputTexts(Request.Params["regrepwd"]),false);
                    model.UQuestion = WebPublic.InputTexts(Request.Params["question"]);
                    model.USolution = WebPublic.InputTexts(Request.Params["insolution"]);
                    // The e-mail address is stored as posted and also kept in ViewState for the
                    // success message that Page_Load builds.
                    model.UEmail = Request.Params["Email"];
                    ViewState["Email"] = Request.Params["Email"];
                    model.UCeateDate = System.DateTime.Now;
                    model.UState = 0;
                    model.UUpdate = System.DateTime.Now;

                    // The activation code is the MD5 of the user name plus the current date as
                    // yyyyMMdd, so the same name on the same day gives the same code; it is stored
                    // in UIP and sent as cnum in the activation link.
                    string sip = WebPublic.MD5(model.UserName + System.DateTime.Now.ToString("yyyyMMdd"),false);
                    model.UIP = sip;



                    PelneLor.Model.MemberInfo memberInfo = new PelneLor.Model.MemberInfo();
                    int gtype = 0;
                    // A missing or non-numeric group leaves uGroupId at 0.
                    int.TryParse(WebPublic.InputTexts(Request.Params["regmemgroup"]), out gtype);
                    memberInfo.uGroupId = gtype;


                    // Each optional profile field becomes an empty string when its parameter is
                    // absent.
                    memberInfo.cTrueName = Request.Params["RegName"] == null ? "" : WebPublic.InputTexts(Request.Params["RegName"]);
                    memberInfo.cQQNumber = Request.Params["RegEmailTM"] == null ? "" : WebPublic.InputTexts(Request.Params["RegEmailTM"]);
                    memberInfo.cHomePhone = Request.Params["RegTel"] == null ? "" : WebPublic.InputTexts(Request.Params["RegTel"]);
                    memberInfo.dIncAddr = Request.Params["RegCompanyAddress"] == null ? "" : WebPublic.InputTexts(Request.Params["RegCompanyAddress"]);
                    memberInfo.cMSNNumber = Request.Params["RegMSN"] == null ? "" : WebPublic.InputTexts(Request.Params["RegMSN"]);
                    memberInfo.cAddrInfo = Request.Params["RegStreet"] == null ? "" : WebPublic.InputTexts(Request.Params["RegStreet"]);
                    memberInfo.cFaxNumber = Request.Params["RegFax"] == null ? "" : WebPublic.InputTexts(Request.Params["RegFax"]);
                    memberInfo.cMobilePhone = Request.Params["RegPhone"] == null ? "" : WebPublic.InputTexts(Request.Params["RegPhone"]);
                    memberInfo.post = Request.Params["RegCode"] == null ? "" : WebPublic.InputTexts(Request.Params["RegCode"]);
                    memberInfo.dIncName = Request.Params["RegCompanyName"] == null ? "" : WebPublic.InputTexts(Request.Params["RegCompanyName"]);
                    memberInfo.dPosition = Request.Params["RegPost"] == null ? "" : WebPublic.InputTexts(Request.Params["RegPost"]);
                    // The balances, points and counters of a new member all start at zero.
                    memberInfo.fCostFund = 0;
                    memberInfo.fCostIntegral = 0;
                    memberInfo.fCostStamps = 0;
                    memberInfo.fDelNoteScalar = 0;
                    memberInfo.fIntegral = 0;
                    memberInfo.fLeaveDays = 0;
                    memberInfo.fSignInTimes = 0;
                    memberInfo.fSurplusCapital = 0;
                    memberInfo.fUsableStamps = 0;

                    #region 注册成功后将注册message发送到论坛
                    try
                    {
                        // E-mail verification (regyjrz=1) sets UState 3 and takes priority over
                        // administrator review (regglyrz=1), which sets 0; with neither flag the
                        // state is 1, replacing the 0 set earlier.
                        if (yjrz == "1")
                        {
                            model.UState = 3;
                            model.UIP = sip;
                        }
                        else if (glyrz == "1")
                        {
                            model.UState = 0;
                        }
                        else
                        {
                            model.UState = 1;
                        }

                        PelneLor.BLL.UserCommon userCommond = new PelneLor.BLL.UserCommon();
                        // The id returned by Create becomes the member record's Uid, which links
                        // MemberInfo to the new user row.
                        int i = userCommond.Create(model);
                        memberInfo.Uid = i;


                        PelneLor.BLL.MemberInfo mMbo = new PelneLor.BLL.MemberInfo();
                        // The forum copy is made only when the member record was saved (Create
                        // returned above zero) and WhetherCloseBSS is 0.
                        if (mMbo.Create(memberInfo) > 0)
                        {
                            SystemicParameter.SystemicParameters();

                            if (SystemicParameter.WhetherCloseBSS == 0)
                            {                            
                                string username = WebPublic.InputTexts(Request.Params["regusername"]);

                                // The forum gets the posted plain-text password, not the MD5 value
                                // stored locally.
                                string userpwd = WebPublic.InputTexts(Request.Params["regrepwd"]);

                                string email = Request.Params["Email"];

                                DiscuzSession dsSession = new DiscuzSession(api, secret, url);
                                dsSession.Register(username, userpwd, email, false);
                            }
                           }
                        #region 发送邮件验证信息
                        // The activation mail depends only on regyjrz, so it is sent even when the
                        // MemberInfo save returned zero.
                        if (yjrz == "1")
                        {
                            String ppath = SystemicParameter.DummyList == null ? "/" : SystemicParameter.DummyList;
                            string url_path = "http://" + (Request.UrlReferrer ?? Request.Url).Authority + ppath + "login.aspx?cnum=" + sip;

                            SendTEmail(model.UEmail, "注册成功,激活帐号", GetHtmlCode(url_path));
                        }
           
            #endregion
                    }
                    catch (System.SystemException e)
                    {
                        flag = false;
                        // Any system exception is rethrown as a plain Exception holding only its
                        // message, so the request fails instead of showing the failure table.
                        throw new Exception(e.Message);
                    }
                    #endregion
                }
                else
                {
                    errinfo.Text = "回答问题不正确.";
                }
            }
            else
            {
                // A failed captcha returns false, which makes Page_Load write the failure table.
                flag = false;
                errinfo.Text = "验证码不正确.";
            }
            return flag;
        }

        private bool CheckQuestion(string answer, int type)
        {
            string csz = string.Empty;
            if (type == 1)
            {
                csz = "CP_Hdyzwtone='" + answer.Trim() + "'";
            }
            if (type == 2)
            {
                csz = "CP_Hdyzwttwo='" + answer.Trim() + "'";
            }
            PelneLor.BLL.Customercsz czBll = new PelneLor.BLL.Customercsz();
                return true;
            
        }

        /// <summary>
        /// Sends one HTML message at high priority through the given SMTP server; it returns true
        /// on success and lets any send failure propagate as an exception.
        /// </summary>
        protected bool sendTheMail(string smtpserver, string smptport, string userName, String pwd, String strfrom, String strto, String subj, String bodys)
        {
            System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient();

            smtp.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
            smtp.Host = smtpserver;
            // The port is applied only when it is numeric and above zero; otherwise SmtpClient
            // keeps its default port.
            if (PelneLor.Common.WebUtility.isNumeric(smptport))
            {
                int port = System.Convert.ToInt32(smptport);
                if (port > 0)
                    smtp.Port = port;
            }
            smtp.Credentials = new System.Net.NetworkCredential(userName, pwd);

            System.Net.Mail.MailMessage objMail = new System.Net.Mail.MailMessage(strfrom, strto);

            objMail.Subject = subj;
            objMail.Body = bodys;
            // The body uses the platform's default encoding, which follows the server's system
            // code page.
            objMail.BodyEncoding = System.Text.Encoding.Default;
            objMail.IsBodyHtml = true;
            objMail.Priority = System.Net.Mail.MailPriority.High;

            try
            {
                smtp.Send(objMail);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// All mail settings come from SystemicParameter statics, and the sender address is the
        /// same value as the login name.
        /// </summary>
        private bool SendTEmail(string strto, string subj, string bodys)
        {

            string mailserver = SystemicParameter.sys_emailSmptServer;
            string loginname = SystemicParameter.sys_emailName;
            string password = SystemicParameter.sys_emailPwd;
            string strfrom = SystemicParameter.sys_emailName;

            string port = SystemicParameter.sys_emailSmptPort;

            return sendTheMail(mailserver, port, loginname, password, strfrom, strto, subj, bodys);
        }

        private string GetHtmlCode(string url)
        {
            //模板中含有@@hyperlink@@的标记

            string bodymark = string.Empty;
            if (SystemicParameter.sys_emailbody != null)
            {
                bodymark = SystemicParameter.sys_emailbody.Replace("@@hyperlink@@", string.Format("<a href='{0}'>点击超链接进行激活:{0}</a>", url));

            }
            else
            {
                // With no configured body, the mail consists of the activation link alone.
                bodymark = string.Format("<a href='{0}'>点击超链接进行激活:{0}</a>", url); 
            }
            return bodymark;
        }
    }
}
