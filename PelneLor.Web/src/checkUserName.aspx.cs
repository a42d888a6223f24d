/*
 * Serves two kinds of registration request. When the Event query value is "Check", it writes
 * "true" if the filtered Name already exists as a UserName or appears in the '|'-separated CP_Jzzc
 * list of the first record from GetId(1); otherwise it writes "false", then ends the response. Any
 * other request builds a user from query values and the posted uUserPwd. It then either writes
 * "EixtUserName" for a taken name, or creates the user plus a MemberInfo row keyed by the new UID
 * and writes "success".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.BLL;
using System.Collections.Generic;

namespace PelneLor.Web
{
    public partial class checkUserName : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            PelneLor.BLL.MemberInfo bmi = new PelneLor.BLL.MemberInfo();
            PelneLor.Common.WebPublic temp = new PelneLor.Common.WebPublic();
            BLL.UserCommon du = new PelneLor.BLL.UserCommon();
            PelneLor.Model.UserCommon mu = new PelneLor.Model.UserCommon();
            PelneLor.BLL.Customercsz bcs = new PelneLor.BLL.Customercsz();
            List<PelneLor.Model.Customercsz> lcs = bcs.GetId(1);
            string Name = temp.InputText(Request.QueryString["Name"]);
            if (Request.QueryString["Event"].ToString() == "Check")
            {
                if (du.GetListByColumn("UserName", Name).Count > 0)
                {
                    Response.Write("true");
                    // Response.End stops the page here, so a match never falls through to the
                    // later writes.
                    Response.End();
                }
                if (lcs.Count > 0)
                {
                    if (!string.IsNullOrEmpty(lcs[0].CP_Jzzc))
                    {
                        string[] arra = lcs[0].CP_Jzzc.Split('|');
                        for (int i = 0; i < arra.Length; i++)
                        {
                            if (arra[i] == Name)
                            {
                                Response.Write("true");
                                Response.End();
                            }
                        }
                    }
                }
                Response.Write("false");
                Response.End();
            }
            mu.UserType = 0;
            mu.UserName = temp.InputText(Request.QueryString["uUserName"]);
            // Only the password comes from the form body, and it is hashed with MD5 through
            // FormsAuthentication before storing.
            mu.PassWord = FormsAuthentication.HashPasswordForStoringInConfigFile(temp.InputText(Request.Form["uUserPwd"]), "MD5");
            mu.UQuestion = temp.InputText(Request.QueryString["uQuestion"]);
            mu.USolution = temp.InputText(Request.QueryString["uAnswer"]);
            mu.UEmail = temp.InputText(Request.QueryString["uEMail"]);
            // With a settings record, CP_Glyrz "0" gives UState 0 and any other value gives 1;
            // without one, UState keeps the model's default.
            if (lcs.Count > 0)
            {
                if (lcs[0].CP_Glyrz.ToString() == "0")
                {
                    mu.UState = 0;
                }
                else
                {
                    mu.UState = 1;
                }
            }
            //判断用户是否已存在
            if (du.GetListByColumn("UserName", temp.InputText(Request.QueryString["uUserName"])).Count > 0)
            {
                Response.Write("EixtUserName");
                Response.End();
            }
            // After a successful insert the user is read again by name to get the UID for the
            // MemberInfo row; if that lookup is empty, nothing is written.
            if (du.Create(mu) > 0)
            {
                List<PelneLor.Model.UserCommon> umodel = du.GetListByColumn("UserName", temp.InputText(Request.QueryString["uUserName"]));
                if (umodel.Count > 0)
                {
                    bmi.Create(umodel[0].UID.ToString());
                    Response.Write("success");
                    Response.End();
                }
            }
        }
    }
}
