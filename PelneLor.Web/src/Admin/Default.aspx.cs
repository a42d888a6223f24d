/*
 * The admin login page. On the image button it compares the CheckCode cookie with the typed code,
 * ignoring case. It hashes the typed password as MD5 hex, finds the admin by name, and stops for
 * frozen or expired accounts. It then compares the stored hash, builds a PowerTree AdminInfo from
 * the admin's roles, stores it with AdministrorManager.Set and writes a login log. It redirects to
 * index.aspx only after all of that succeeds; any other outcome leaves the admin on this page.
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
using PelneLor.DBUtility;
using PelneLor.Common;
using PowerTree;
using System.Collections.Generic;

namespace PelneLor.Web.Admin
{
    public class Default : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm Form1;
        protected Label msg;
        protected TextBox userloginname;
        protected TextBox userloginpwd;
        protected TextBox txtCheckCode;
        protected ImageButton login;

        private PelneLor.BLL.Roles_Permissions rpBll = new PelneLor.BLL.Roles_Permissions();
        /// <summary>
        /// Reused by login_Click for two queries: first the role type rows, then the detailed rows.
        /// </summary>
        private List<PelneLor.Model.Roles_Permissions> rpList = null;

        protected void Page_Load(object sender, EventArgs e) { }
        protected void login_Click(object sender, ImageClickEventArgs e)
        {
            bool isTrue = false;
            try
            {
                // The typed code is checked against this cookie, so a missing cookie is reported
                // as cookies being disabled and login stops.
                if (Request.Cookies["CheckCode"] == null)
                {
                    msg.Text = "您的浏览器设置已被禁用 Cookies，您必须设置浏览器允许使用 Cookies 选项后才能使用本系统。";
                    msg.Visible = true;
                    return;
                }

                // The comparison ignores case, so "aB3d" typed against a cookie of "AB3D" passes.
                if (string.Compare(Request.Cookies["CheckCode"].Value, txtCheckCode.Text, true) != 0)
                {
                    msg.Text = "温馨提示：验证码错误，请输入正确的验证码。";
                    msg.Visible = true;
                }
                else
                {
                    WebPublic doc = new WebPublic();

                    string UserName = doc.InputText(userloginname.Text);
                    // When the hash call returns, its result is a 32-character hex string, so the
                    // emptiness test below effectively decides on the user name alone.
                    string LogPws = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(doc.InputText(userloginpwd.Text), "MD5");

                    if (!string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(LogPws))
                    {
                        PelneLor.BLL.LoginLog LogBll = new PelneLor.BLL.LoginLog();
                        PelneLor.Model.LoginLog LogMod = new PelneLor.Model.LoginLog();
                        PelneLor.BLL.Administrators adBll = new PelneLor.BLL.Administrators();
                        List<PelneLor.Model.Administrators> adList = adBll.GetListByColumn("Admin_Name", UserName);

                        LogMod.LoginIP = Request.UserHostAddress;
                        LogMod.UserName = UserName;
                        // The log record never carries the password.
                        LogMod.Password = string.Empty;
                        LogMod.HostComputerName = Request.UserHostName;
                        // Only the first admin row with this name is used.
                        if (adList.Count > 0)
                        {
                            // Admin_State 1 counts as frozen. Frozen accounts, and those whose
                            // Admin_ManageEndTime is before now, stop here before the password is
                            // compared and without a log record.
                            if (Convert.ToInt32(adList[0].Admin_State) == 1)
                            {
                                msg.Text = "温馨提示：您输入的账户以被冻结！";
                                return;
                            }
                            if (adList[0].Admin_ManageEndTime < DateTime.Now)
                            {
                                msg.Text = "温馨提示：你的帐户已经过期！";
                                return;
                            }

                            // The stored value is compared with the MD5 hex string as an exact,
                            // case-sensitive string match.
                            if (adList[0].Admin_PassWord.ToString() == LogPws)
                            {
                                try
                                {
                                    //数据库验证成功后执行
                                    PowerTree.AdminInfo ai = new AdminInfo();
                                    // Admin_Power 0 grants "all,ipower" without reading roles. Any
                                    // other value builds rights from Admin_Role, with outer commas
                                    // trimmed, so ",3,5," becomes "3,5" inside the in(...) filter.
                                    if (adList[0].Admin_Power == 0)
                                    {
                                        ai.AdminPowerType = "all,ipower";
                                    }
                                    else
                                    {
                                        string rStr = "";
                                        if (!string.IsNullOrEmpty(adList[0].Admin_Role))
                                        {
                                            rStr = adList[0].Admin_Role.Trim(',');
                                        }

                                        if (!string.IsNullOrEmpty(rStr))
                                        {
                                            //取类型分布
                                            rpList = rpBll.GetList(string.Format("roleid in({0})", rStr), 1);
                                            if (rpList != null && rpList.Count > 0)
                                            {
                                                Type PTList = typeof(PowerTree.PowerPanel.PowerType);
                                                string PowerTypeStr = "";
                                                for (int i = 0; i < rpList.Count; i++)
                                                {
                                                    // Each row's OperateCode is turned into its
                                                    // PowerType enum name and joined with commas. For
                                                    // example, rows with the codes of view and Edit give
                                                    // "view,Edit" once the trailing comma is trimmed.
                                                    PowerTypeStr += System.Enum.GetName(PTList, rpList[i].OperateCode) + ",";

                                                }
                                                PowerTypeStr = PowerTypeStr.Trim(',');
                                                ai.AdminPowerType = PowerTypeStr;
                                            }

                                            //取详细分布
                                            rpList = null;
                                            // The second query passes 0 instead of 1 and supplies
                                            // the detailed rows that PowerPass.PowerList turns
                                            // into AdminPowerList.
                                            rpList = rpBll.GetList(string.Format("roleid in({0})", rStr), 0);
                                            if (rpList != null && rpList.Count > 0)
                                            {
                                                PowerPass PP = new PowerPass();
                                                ai.AdminPowerList = PP.PowerList(rpList);
                                            }

                                            // If neither query produced anything, the admin falls
                                            // back to the "look" type, the same as an admin with
                                            // no role IDs at all.
                                            if ((ai.AdminPowerList == null) && string.IsNullOrEmpty(ai.AdminPowerType))
                            
                                            {
                                                ai.AdminPowerType = "look";
                                            }
                                        }
                                        else
                                        {
                                            ai.AdminPowerType = "look";
                                        }
                                    }

                                    ai.AdminID = adList[0].Admin_ID;
                                    ai.AdminName = adList[0].Admin_Name;

                                    // If anything in this block throws, the empty catch leaves
                                    // isTrue false, so no redirect follows.
                                    AdministrorManager.Set(ai);

                                    LogMod.OperateNote = "登陆成功";

                                    LogBll.Create(LogMod);
                                    isTrue = true;
                                }
                                catch
                                {
                                    
                                }
                            }
                            else
                            {
                                msg.Text = "温馨提示：对不起！登录失败，请重新登录！";
                                msg.Visible = true;
                            }
                        }
                        else
                        {
                            // An unknown user name is logged as a failure and the form is cleared.
                            // A wrong password for a known name only shows the message above, with
                            // no log record.
                            try
                            {
                                LogMod.OperateNote = "登陆失败";
                                LogBll.Create(LogMod);
                                isTrue = false;
                            }
                            catch
                            {
                            }
                            userloginname.Text = "";
                            userloginpwd.Text = "";
                            txtCheckCode.Text = "";
                            msg.Text = "温馨提示：对不起！登录失败，请重新登录！";
                            msg.Visible = true;

                        }
                    }
                    else
                    {
                        msg.Text = "温馨提示：请重新输入完整的信息后登录！";
                        msg.Visible = true;
                    }
                }
            }
            catch
            {
                msg.Text = "温馨提示：对不起！登录失败，请重新登录！";
                msg.Visible = true;
            }
            // The redirect sits outside the try, so the ThreadAbortException raised when it ends
            // the response is not caught and reported as a failed login.
            if (isTrue) Response.Redirect("index.aspx", true);
        }
    }
}
