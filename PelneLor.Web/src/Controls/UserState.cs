/*
 * Produces the login-state HTML by passing PelneLor_Other.MemberState() through
 * SystemLable.GetSysInfoStr.
 */
using PelneLor.TemplateAction;

namespace PelneLor.Web.Controls
{
    /// <summary>
    /// 当前访客的登录状态：已登录的会员显示欢迎信息和退出链接，访客显示登录和注册链接（模板标签MemberStateInfo的内容）
    /// </summary>
    public class UserState
    {
        /// <summary>
        /// 登录状态的HTML
        /// </summary>
        public string userState()
        {
            return SystemLable.GetSysInfoStr(PelneLor_Other.MemberState());
        }
    }
}
