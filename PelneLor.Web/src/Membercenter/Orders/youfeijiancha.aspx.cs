/*
 * Answers a postage-check password test with plain-text True or False, comparing the query's
 * pwdstr to the PostageCheckPwd app setting.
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

namespace PelneLor.Web.Membercenter.Orders
{
    /// <summary>
    /// 邮费检查
    /// </summary>
    public partial class youfeijiancha : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first load is answered; postbacks, and requests with pwdstr missing or
            // empty, write nothing.
            if (!this.Page.IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request.QueryString["pwdstr"]))
                {
                    string pwdstr = Request.QueryString["pwdstr"].Trim().ToString();
                    // The match is ordinal and case-sensitive, and a missing setting compares as
                    // null, giving False.
                    if (pwdstr.Equals(System.Configuration.ConfigurationManager.AppSettings["PostageCheckPwd"]))
                    {
                        Response.Write("True");//当验正通过返回true否则返回false
                    }
                    else { Response.Write("False"); }
                }
            }
        }
    }
}
