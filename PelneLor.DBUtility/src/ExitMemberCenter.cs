/*
 * Guards member-centre pages by reading the MemberID session value and redirecting away when it is
 * missing or empty. Exit and ExitDynamic differ only in the page they redirect to.
 */
using System.Web;

namespace PelneLor.DBUtility
{
    /// <summary>
    /// 会员中心页面的登录检查：未登录（Session["MemberID"]为空）时离开会员中心。
    /// </summary>
    public class ExitMemberCenter
    {
        /// <summary>
        /// 未登录时转到登录页
        /// </summary>
        public static void Exit()
        {
            // Passing true ends the response, so page code after this call does not run.
            if (!IsLogin())
                HttpContext.Current.Response.Redirect(VirtualPathUtility.ToAbsolute("~/login.aspx"), true);
        }

        /// <summary>
        /// 会员中心动态页（Membercenter/Dynamic/）使用：未登录时转到会员中心首页
        /// </summary>
        public static void ExitDynamic()
        {
            if (!IsLogin())
                HttpContext.Current.Response.Redirect(VirtualPathUtility.ToAbsolute("~/Membercenter/index.aspx"), true);
        }

        private static bool IsLogin()
        {
            object memberID = HttpContext.Current.Session["MemberID"];
            // Any non-empty value counts as logged in, whatever it holds.
            return memberID != null && memberID.ToString() != string.Empty;
        }
    }
}
