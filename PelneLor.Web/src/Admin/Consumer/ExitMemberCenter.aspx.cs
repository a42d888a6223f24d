/*
 * Logs a member out by removing the MemberID and MemberName session entries, then redirects to the
 * site's Default.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Shop.Web;
using PelneLor.BLL;

namespace PelneLor.Web.Admin.Consumer
{
    /// <summary>
    /// 会员退出（会员中心的“退出管理”，地址 Membercenter/ExitMemberCenter.aspx 和 .html）：结束会员的登录，回到首页
    /// </summary>
    public partial class ExitMemberCenter : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Session.Remove("MemberID");
            Session.Remove("MemberName");
            // Passing true ends the response right after the redirect.
            Response.Redirect("~/Default.aspx", true);
        }
    }
}
