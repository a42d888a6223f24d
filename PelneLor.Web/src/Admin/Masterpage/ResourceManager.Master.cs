/*
 * On each load, checks that the current administrator has a name. When the name is null or empty,
 * redirects to ../Default.aspx through the shared alert helper.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace PelneLor.Web.Admin.Masterpage
{
    public partial class Page : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //判断是否为空，后台用户名不为空时，管理员才能登录系统
            if (string.IsNullOrEmpty(PowerTree.AdministrorManager.Get().AdminName))
            {
                PelneLor.Common.alert.RedirectUrl("../Default.aspx");
            }
        }
    }
}
