/*
 * Member login page whose server methods are called from client script through AjaxPro. Page_Load
 * writes the login template and queues a startup call to Xsxs. Login and Loginp both read the
 * first settings row. Login checks the verification code unless the setting turns that check off,
 * then checks the account state and stores MemberID and MemberName in the session. Loginp reports
 * whether registration is open. The returned strings are codes for the client, and an empty string
 * means success.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
using System.Collections.Generic;
using PelneLor.TemplateAction;

namespace PelneLor.Web.Membercenter
{
    public partial class CustomerLand : System.Web.UI.Page
    {

        /// <summary>
        /// Returned when the typed code does not match the session value.
        /// </summary>
        string stryz = "yzcw";
        /// <summary>
        /// Returned when no account matches; replaced by a state message when the account is
        /// pending or frozen.
        /// </summary>
        string strcw = "cw";

        /// <summary>
        /// 登录
        /// </summary>

        protected void Page_Load(object sender, EventArgs e)
        {
            // Makes Login and Loginp callable from client script.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(CustomerLand));
            Response.Write(TemplateDo.GetAnalysisContent(9, 10));
            string script = "<script language='javascript'>Xsxs();</script>";
            if (!IsClientScriptBlockRegistered("buttonclick"))
            {
                // Registered under one key, so the Xsxs call is added at most once per page.
                RegisterStartupScript("buttonclick", script);
            }
        }
        //登陆
        /// <summary>
        /// 验证登录
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="Password"></param>
        /// <param name="yzm"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.ReadWrite)]
        public string Login(string UserName, string Password, string yzm)
        {
            WebPublic web = new WebPublic();
            PelneLor.BLL.UserCommon userbll = new PelneLor.BLL.UserCommon();
            PelneLor.BLL.Customercsz mesb = new PelneLor.BLL.Customercsz();
            List<PelneLor.Model.Customercsz> mesL = mesb.GetAll();
            // When CP_Hyduyz is "1" the code check is skipped; any other value requires yzm to
            // equal Session["Cookies"].
            if (mesL[0].CP_Hyduyz.ToString() == "1")
            {
                // The user name goes through InputText before the lookup; the password is passed
                // unchanged.
                PelneLor.Model.UserCommon md = userbll.UserLogin(web.InputText(UserName), Password);

                if (md != null)
                {
                    // UState 1 signs the member in, 0 means awaiting approval, and any other value
                    // means frozen.
                    if (md.UState==1)
                    {
                        //验证通过

                        Session["MemberID"] = md.UID;
                        Session["MemberName"] = md.UserName;
                        return string.Empty;
                    }
                    else if (md.UState == 0)
                    {
                        strcw = "等待管理员审核!";
                    }
                    else
                    {
                        strcw = "用户帐号已经被冻结!";
                    }



                }
                return strcw;
            }
            else
            {
                // Session["Cookies"] must be set before this call, or ToString throws.
                if (Session["Cookies"].ToString() == yzm)
                {

                    PelneLor.Model.UserCommon md = userbll.UserLogin(web.InputText(UserName), Password);
                    if (md != null)
                    {
                        if (md.UState==1)
                        {
                            Session["MemberID"] = md.UID;
                            Session["MemberName"] = md.UserName;
                            return string.Empty;
                        }
                        else if (md.UState == 0)
                        {
                            strcw = "等待管理员审核!";
                        }
                        else
                        {
                            strcw = "用户帐号已经被冻结!";
                        }
                    }
                }
                else
                {
                    return stryz;
                }
                return strcw;
            }


        }
        //是否开启注册控制
        [AjaxPro.AjaxMethod]
        public string Loginp(string UserName)
        {
            PelneLor.BLL.Customercsz mesb = new PelneLor.BLL.Customercsz();
            List<PelneLor.Model.Customercsz> mesL = mesb.GetAll();

            // mesL[0] needs at least one settings row. The result is "dj" when CP_Kqzc is "0",
            // otherwise "df" when CP_Hyduyz is "0", and empty when neither matches.
            if (mesL[0].CP_Kqzc.ToString() == "0")
            {
                return "dj";
            }
            else
            {
                if (mesL[0].CP_Hyduyz.ToString() == "0")
                {
                    return "df";
                }
                else
                    return string.Empty;
            }
        }
    }
}
