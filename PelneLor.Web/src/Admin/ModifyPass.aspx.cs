/*
 * Lets the logged-in administrator change their password. The old and new entries are MD5-hashed
 * through FormsAuthentication, and the old hash must equal the stored hash for the current
 * AdminID. Only then is the new hash written.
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
using PowerTree;
using Shop.Web.UI;

namespace PelneLor.Web.Admin
{
    public partial class ModifyPass : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            BasePage BaseCS = new BasePage();
            // Both entries are trimmed before hashing, so leading or trailing spaces never become
            // part of the password.
            string oldpass = FormsAuthentication.HashPasswordForStoringInConfigFile(tboldPass.Text.Trim(), "MD5");
            string newpass = FormsAuthentication.HashPasswordForStoringInConfigFile(tbNewsPass.Text.Trim(), "MD5");
            PelneLor.BLL.Administrators dataCA = new PelneLor.BLL.Administrators();

            System.Collections.Generic.List<PelneLor.Model.Administrators> administrators = dataCA.GetListByColumn("Admin_ID", AdministrorManager.Get().AdminID);
            // If no record matches the AdminID, nothing is written and no message is shown.
            if (administrators.Count > 0)
            {
                if (administrators[0].Admin_PassWord.ToString() == oldpass)
                {
                    dataCA.Amend(Convert.ToInt32(AdministrorManager.Get().AdminID), "Admin_PassWord", newpass);
                    BaseCS.PageRight("修改密码成功。", "ModifyPass.aspx",true);
                }
                else
                {
                    // A wrong old password sends the browser back without changing anything.
                    BaseCS.PageError("错误的参数", "javascript:history.back();",true);
                }            
            }
        }
}
}
