/*
 * Shows the member password-change page and changes the password over AJAX. Page_Load registers
 * the page with AjaxPro and writes the content that TemplateDo.GetAnalysisContent returns for its
 * fixed arguments. ModPass hashes the old and new passwords the same way, looks for the session
 * member's row that matches the old hash, and writes the new hash only when one is found.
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
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.DBUtility;

namespace PelneLor.Web.Membercenter
{
    public partial class PassModify : System.Web.UI.Page
    {
        /// <summary>
        /// Used only for InputText on the two passwords in ModPass.
        /// </summary>
        WebPublic str = new WebPublic();
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(PassModify));
            Response.Write(TemplateDo.GetAnalysisContent(7,15));
        }

        /// <summary>
        /// The Read session requirement makes Session["MemberID"] available inside this AJAX call.
        /// </summary>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string ModPass(string old,string News)
        { 
            // With no member in session, the empty string is returned and no message is shown.
            string result ="";
            if (Session["MemberID"] != null)
            {
                // Both values go through InputText and then the same MD5 hashing, so the stored
                // PassWord has to hold a hash made the same way for the lookup to match.
                string oldPwd = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(str.InputText(old), "MD5");
                string NewPwd = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(str.InputText(News), "MD5");
                UserCommon user = new UserCommon();//用户表
                MemberInfo member = new MemberInfo();
                // Matches a row only when both UID and PassWord equal the given values; no row
                // means the old password was wrong.
                List<PelneLor.Model.UserCommon> userCommonlist = user.GetListByColumns("UID",Session["MemberID"].ToString(),"PassWord",oldPwd);
                if (userCommonlist.Count > 0)
                {
                    user.Amend(Convert.ToInt32(Session["MemberID"].ToString()), "PassWord", NewPwd);
                    result = "修改成功,下次登陆请使用修改后的密码";
                }
                else
                {
                    result = "旧密码不正确,请重新输入";
                }
            }
            return result;
        }


    }
}
