/*
 * Renders the member login form by taking the body between the loop tags and swapping each login
 * placeholder for ready-made HTML. Output is produced only when the YX:Option parameter equals
 * "LoginForm"; any other option yields an empty string.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Web;
using PelneLor.BLL.Product;
using PelneLor.Common;
using PelneLor.Web;
using ChangeHope.DataBase;

namespace PelneLor.TemplateAction
{
    /// <summary>
    /// 会员登陆(memberlogin)
    /// </summary>
    public partial class LabelParse
    {
        #region 会员登陆(成功)(memberlogin)
        /// <summary>
        /// 会员登陆
        /// </summary>
        /// <returns></returns>
        public string MemberLogin()
        {
            string ReParam = Label_Inserted;//得到[YX:Loop]和[/YX:Loop]中的参数
            string getOption = GetParamValue("YX:Option");//显示登陆表单(LoginForm)
            StringBuilder sbReparam = new StringBuilder();
            SysParameter sysparam = new SysParameter();
            string result = ReParam;
            //登陆表单
            if (getOption.Equals("LoginForm"))
            {
                // Each Replace swaps every occurrence of its placeholder. Image paths are built
                // from the site's virtual path plus the template folder.
                if (result.IndexOf("[#login_image]") > -1)//图片
                {
                    result = result.Replace("[#login_image]", "<img src=\"" + sysparam.DummyPaht + sysparam.WebSiteTemplatePath + "/images/login_01.jpg\" alt=\"登陆\" />");
                }
                if (result.IndexOf("[#login_name]") > -1)//用户名
                {
                    result = result.Replace("[#login_name]", "<input type=\"text\" id=\"txtLoginName\" name=\"txtLoginName\" style=\"width:150px; height:20px\" onpropertychange=\"MaxLength(this, 20)\" /><span id=\"spanName\" style=\"color:Red\"></span>");
                }
                if (result.IndexOf("[#login_pass]") > -1)//密码
                {
                    result = result.Replace("[#login_pass]", "<input  type=\"password\" id=\"txtPassword\" name=\"txtPassword\" style=\"width:150px; height:20px\" onpropertychange=\"MaxLength(this, 20)\" /><span id=\"spanPass\" style=\"color:Red\"></span>");
                }
                if (result.IndexOf("[#login_validate]") > -1)//验证码
                {
                    // With validation on, a text box and a code image are written. Clicking the
                    // image reloads it with a random rdm query value, so the browser fetches a new
                    // code instead of a cached one.
                    if (sysparam.Isloginvalidate)
                    {
                        result = result.Replace("[#login_validate]", "<input type=\"text\" name=\"txtCode\" id=\"txtCode\" style=\" width:50px; height:20px\"/>&nbsp;&nbsp;<img alt=\"点击刷新验证码\" onclick=\"this.src='" + sysparam.DummyPaht + "admin/plugin/check_code.aspx?rdm='+Math.random();\" src=\"" + sysparam.DummyPaht + "admin/plugin/check_code.aspx\" class=\"pointer\"/>");
                    }
                    else
                    {
                        // When validation is off, a hidden txtCode input is still written, so the
                        // button script that reads txtCode.value finds an element either way.
                        result = result.Replace("[#login_validate]", "<input type=\"hidden\" name=\"txtCode\" id=\"txtCode\" style=\" width:50px;\"/>");
                    }
                }
                if (result.IndexOf("[#login_button]") > -1)//按钮
                {
                    // The button submits no form itself; its onclick passes the login name, the
                    // password and the upper-cased code to CheckLogin.
                    result = result.Replace("[#login_button]", "<input id=\"loginButton\" type=\"button\" onclick=\"javascript:CheckLogin(txtLoginName.value,txtPassword.value,(txtCode.value).toUpperCase())\" />");
                }
                if (result.IndexOf("[#login_enrol]") > -1)//注册
                {
                    // The registration link is built by Common.UrlStr for the registered page
                    // under membercenter/ and wraps the template's login_05 image.
                    string lnkUrl = Common.UrlStr("registered", "", "membercenter/");
                    result = result.Replace("[#login_enrol]", "<a href=\"" + lnkUrl + "\"><img src=\"" + sysparam.DummyPaht + sysparam.WebSiteTemplatePath + "/images/login_05.jpg\" alt=\"注册\" /></a>");
                }
                sbReparam.Append(result);
            }
            // Empty unless the option was LoginForm.
            return sbReparam.ToString();
        }
        #endregion
    }
}
