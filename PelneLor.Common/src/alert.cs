/*
 * Emits JavaScript alerts and redirects in two ways. The lowercase methods, ShowAndBack and
 * ResponseScript write a script block straight into the response at the point of the call. Show
 * and ShowAndRedirect instead register a startup script that runs once the page has loaded. Every
 * message and URL passes through JavaScriptStringEncode, so quotes and line breaks are escaped
 * inside the string literal.
 */
using System;
using System.Web;
using System.Web.UI;

namespace PelneLor.Common
{
    /// <summary>
    /// 向浏览器输出提示框和跳转脚本
    /// </summary>
    public class alert
    {
        #region 直接输出到响应

        /// <summary>
        /// 弹出提示框
        /// </summary>
        public static void show(string message)
        {
            // show and showOnly emit exactly the same script.
            Write("alert('" + Js(message) + "');");
        }

        /// <summary>
        /// 只弹出提示框，不做跳转
        /// </summary>
        public static void showOnly(string message)
        {
            Write("alert('" + Js(message) + "');");
        }

        /// <summary>
        /// 弹出提示框后转到指定地址
        /// </summary>
        public static void showAndGo(string message, string url)
        {
            Write("alert('" + Js(message) + "');location.href='" + Js(url) + "';");
        }

        /// <summary>
        /// 转到指定地址
        /// </summary>
        public static void GoHref(string url)
        {
            Write("location.href='" + Js(url) + "';");
        }

        /// <summary>
        /// 整个窗口（含框架）转到指定地址，并结束当前请求
        /// </summary>
        public static void RedirectUrl(string url)
        {
            Write("top.location.href='" + Js(url) + "';");
            // Response.End stops the request by throwing ThreadAbortException, so code after this
            // call does not run unless a surrounding catch intercepts it.
            HttpContext.Current.Response.End();
        }

        #endregion

        #region 注册到页面

        /// <summary>
        /// 页面加载后弹出提示框
        /// </summary>
        public static void Show(Page page, string message)
        {
            Register(page, "alert('" + Js(message) + "');");
        }

        /// <summary>
        /// 弹出提示框后转到指定地址
        /// </summary>
        public static void ShowAndRedirect(Page page, string message, string url)
        {
            Register(page, "alert('" + Js(message) + "');location.href='" + Js(url) + "';");
        }

        /// <summary>
        /// 弹出提示框后立即转到指定地址，页面其余代码不再执行
        /// </summary>
        public static void ShowAndRedirectgo(Page page, string message, string url)
        {
            // Unlike ShowAndRedirect, this writes directly and ends the response, so the rest of
            // the page never renders.
            showAndGo(message, url);
            page.Response.End();
        }

        /// <summary>
        /// 弹出提示框后返回上一页
        /// </summary>
        public static void ShowAndBack(Page page, string message)
        {
            // This writes straight to the response like show rather than registering a script with
            // the page.
            Write("alert('" + Js(message) + "');history.back();");
        }

        /// <summary>
        /// 直接在响应中输出提示框
        /// </summary>
        public static void ResponseScript(Page page, string message)
        {
            page.Response.Write("<script type=\"text/javascript\">alert('" + Js(message) + "');</script>");
        }

        #endregion

        private static string Js(string value)
        {
            // Null becomes an empty string, so show(null) emits alert('').
            return HttpUtility.JavaScriptStringEncode(value ?? string.Empty);
        }

        private static void Write(string script)
        {
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">" + script + "</script>");
        }

        private static void Register(Page page, string script)
        {
            // A new GUID key on every call means each registration is kept, so several messages on
            // one page all appear.
            page.ClientScript.RegisterStartupScript(page.GetType(), Guid.NewGuid().ToString(), script, true);
        }
    }
}
