/*
 * Stores and reads the current request's AdminInfo in session state under one fixed key. Get never
 * returns null, so PowerPass can check an empty AdminInfo when nobody is logged in.
 */
using System.Web;

namespace PowerTree
{
    /// <summary>
    /// 登录管理员的会话存取
    /// </summary>
    public static class AdministrorManager
    {
        private const string SessionKey = "PowerTree_AdminInfo";

        /// <summary>
        /// 取当前登录的管理员；未登录时为空的 AdminInfo（AdminName 为 null，没有任何权限）
        /// </summary>
        public static AdminInfo Get()
        {
            // The as-cast gives null both for a missing key and for a value of another type, and
            // either case falls back to a new AdminInfo that is not written back to the session.
            AdminInfo admin = HttpContext.Current.Session[SessionKey] as AdminInfo;
            return admin ?? new AdminInfo();
        }

        /// <summary>
        /// 保存登录的管理员；传入 null 即退出登录
        /// </summary>
        public static void Set(AdminInfo admin)
        {
            HttpContext context = HttpContext.Current;
            if (admin == null)
            {
                context.Session.Remove(SessionKey);
            }
            else
            {
                context.Session[SessionKey] = admin;
            }
        }
    }
}
