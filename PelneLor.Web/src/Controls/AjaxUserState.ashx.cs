/*
 * Answers an AJAX request with the current user's login state as plain text.
 */
using System.Web;
using System.Web.Services;

namespace PelneLor.Web.Controls
{
    /// <summary>
    /// 未经处理的，验证当前用户是否登录
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class AjaxUserState : IHttpHandler, System.Web.SessionState.IReadOnlySessionState
    {

        /// <summary>
        /// Writes the string returned by UserState.userState with nothing added.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            UserState user = new UserState();
            context.Response.Write(user.userState());
        }

        /// <summary>
        /// Returning false makes ASP.NET use a new handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
