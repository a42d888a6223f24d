/*
 * Handles password recovery as three posted steps, chosen by the Option field. Each step answers
 * with a short plain body and ends the response, while a request without these fields renders the
 * page template. UserName returns the stored question, and Qu compares the posted answer in hd
 * with the stored solution, saving the user name in Session["PwdFindUser"] on a match. PW sets the
 * new password only when that session value equals parameter1, so Qu must succeed in the same
 * session first.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Collections.Generic;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using PelneLor.TemplateAction;

namespace PelneLor.Web.Membercenter
{
    public partial class PwdFind : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            #region

            // Both Option and parameter1 must be present and non-blank for any step to run.
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["parameter1"] != null && !Request.Form["parameter1"].Trim().Equals(""))
            {
                string option = Request.Form["Option"].Trim();
                string parameter1 = Request.Form["parameter1"].Trim();

                if (option == "UserName")
                {
                    opUserName(parameter1);
                }
                else if (option == "Qu")
                {
                    // hd, like PW below, is trimmed without a null check, so a post that lacks it
                    // throws.
                    string soltion = Request.Form["hd"].Trim();
                    opPs(parameter1, soltion);
                }
                else if (option == "PW")
                {
                    string pw = Request.Form["PW"].Trim();
                    UpPassWord(parameter1, pw);
                }
                // Response.End stops the page here, so only the step's short reply is sent and not
                // the template.
                Response.End();
            }
            #endregion
            else if (!IsPostBack)
            {
                Response.Write(PelneLor_TemplateReplace.GetAnalysisContent(FunctionActionXml.TemplateContent, 18));
            }
        }
        #region 判断用户名
        private void opUserName(string UserName)
        {
            PelneLor.BLL.UserCommon us = new PelneLor.BLL.UserCommon();
            List<PelneLor.Model.UserCommon> allus = us.GetListByColumn("UserName", UserName);
            if (allus.Count > 0)
            {
                // If several accounts share the name, only the first match is used.
                Response.Write(allus[0].UQuestion);
            }
            else
            {
                Response.Write(string.Empty);
            }
        }
        #endregion
        #region 密码找回问答
        private void opPs(string UserName, string solution)
        {
            PelneLor.BLL.UserCommon us = new PelneLor.BLL.UserCommon();
            List<PelneLor.Model.UserCommon> allus = us.GetListByColumn("UserName", UserName);
            if (allus.Count > 0)
            {
                if (allus[0].USolution != solution)
                {
                    // A wrong answer clears any earlier correct answer, so a later PW step does
                    // nothing.
                    Session.Remove("PwdFindUser");
                    Response.Write(string.Empty);
                }
                else
                {
                    Session["PwdFindUser"] = allus[0].UserName;
                    Response.Write("OK");
                }
            }
        }
        #endregion
        #region  帐户密码修改
        private void UpPassWord(string UserName, string PassWord)
        {
            string answeredUser = Session["PwdFindUser"] as string;
            // A session value saved for a different user name also blocks the change. The PW step
            // writes no reply in any case.
            if (answeredUser == null || answeredUser != UserName)
            {
                return;
            }
            PelneLor.BLL.UserCommon us = new PelneLor.BLL.UserCommon();
            List<PelneLor.Model.UserCommon> allus = us.GetListByColumn("UserName", UserName);
            // The new password goes through InputTexts and then MD5. The result is stored with
            // Amend in the PassWord column of the first matching UID.
            string txtPassword = WebPublic.MD5(WebPublic.InputTexts(PassWord), false);
            if (allus.Count > 0)
            {
                us.Amend(Convert.ToInt32(allus[0].UID), "PassWord", txtPassword);
                // Removing the key means one correct answer allows only one password change.
                Session.Remove("PwdFindUser");
                return;
            }
        }
        #endregion
    }
}
