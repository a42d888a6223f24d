/*
 * Stores and reads single string values in named cookies on the current response and request.
 * setCookie URL-encodes the value twice, stores it under the subkey Value for 30 days and reports
 * failure as false. updateCookies writes the raw value to the response cookie, then calls
 * setCookie. getCookie applies one UrlDecode to the requested subkey.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;

/// <summary>
/// Cookies 的摘要说明
/// </summary>
namespace PelneLor
{
    /// <summary>
    /// Cookies 的摘要说明
    /// </summary>
    public class Cookies
    {
        /// <summary>
        /// 保存cookies的值
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool setCookie(string strName, string name)
        {

            try
            {
                // The value is encoded here and again by Server.UrlEncode below. For example, a
                // space becomes + and then %2b.
                string value = System.Web.HttpUtility.UrlEncode(name);
                HttpCookie cookie = new HttpCookie(strName);
                // Expiry is 30 days from the server's local time.
                cookie.Expires = DateTime.Now.AddDays(30);
                cookie.Values.Add("Value", HttpContext.Current.Server.UrlEncode(value));
                HttpContext.Current.Response.Cookies.Add(cookie);
                // ASP.NET hands a cookie added to the response to this request's cookies too (the page reads it on
                // the same request); Mono's System.Web does not, so it is set there as well.
                HttpContext.Current.Request.Cookies.Set(cookie);
                return true;

            }
            catch
            {
                //失败
                return false;
            }


        }

        /// <summary>
        /// 修改cookies的值
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool updateCookies(string strName, string name)
        {

            try
            {
                // Indexing Response.Cookies by name returns the response cookie of that name and
                // creates one if none exists. setCookie then builds a fresh encoded cookie under
                // the same name and returns its result.
                HttpContext.Current.Response.Cookies[strName]["Value"] = name;
               
                return setCookie(strName, name);

            }
            catch (Exception ex)
            {
                //失败
                throw ex;
            }
        }

        /// <summary>
        /// 读取cookies的值
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static string getCookie(string strName, string strValue)
        {
            // Returns null when the cookie is absent or the subkey cannot be read. For a missing
            // subkey, Values[strValue] is null and calling ToString on it throws, which the catch
            // turns into null.
            System.Web.HttpCookie cookie = System.Web.HttpContext.Current.Request.Cookies[strName];
            try
            {
                if (cookie != null)
                {

                    return System.Web.HttpUtility.UrlDecode(cookie.Values[strValue].ToString());
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }

        }
    }
}
