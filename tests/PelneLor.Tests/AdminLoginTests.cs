using System;
using System.Collections.Generic;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// An administrator signs in at Admin/Default.aspx (name, password, check code), works in the
    /// back-office shell Admin/index.aspx, changes the own password and signs out.
    /// </summary>
    public class AdminLoginTests
    {
        [Fact]
        public void SeededAdministratorSignsInOpensTheShellAndSignsOut()
        {
            // a wrong password or check code is refused
            SiteClient site = new SiteClient();
            site.SignInAdmin("admin", "wrong-password");
            Assert.EndsWith("/Admin/Default.aspx", site.Url.AbsolutePath);
            Assert.Contains("登录失败", site.Html);
            site.Get("Admin/Default.aspx");
            site.PostBack(new Dictionary<string, string>
            {
                { "userloginname", "admin" }, { "userloginpwd", "admin888" }, { "txtCheckCode", "WRONG" },
                { "login.x", "1" }, { "login.y", "1" }
            });
            Assert.Contains("验证码错误", site.Html);

            site.SignInAdmin("admin", "admin888");
            Assert.EndsWith("/Admin/index.aspx", site.Url.AbsolutePath);
            // the shell's menus come from the database: shortcut entries and information channels
            Assert.Contains("href='ModifyPass.aspx' target='rightframe'", site.Html);
            Assert.Contains("新闻资讯", site.Html);

            site.Get("Admin/Exit.aspx");
            site.Get("Admin/index.aspx");
            Assert.EndsWith("/Admin/Default.aspx", site.Url.AbsolutePath);
        }

        [Fact]
        public void AdministratorChangesOwnPasswordOnlyWithTheOldOne()
        {
            // an administrator of its own, so that the seeded one keeps its password for the other tests
            string name = "pw" + DateTime.Now.Ticks;
            AdminSettingsTests.CreateAdministrator(name, "");
            SiteClient site = new SiteClient();
            site.SignInAdmin(name, "a");
            Assert.EndsWith("/Admin/index.aspx", site.Url.AbsolutePath);

            ChangePassword(site, "not-the-old-one", "b");
            Assert.Contains("错误的参数", site.Html);
            ChangePassword(site, "a", "b");
            Assert.Contains("修改密码成功", site.Html);

            Assert.EndsWith("/Admin/Default.aspx", PageAfterSignIn(name, "a"));
            Assert.EndsWith("/Admin/index.aspx", PageAfterSignIn(name, "b"));
        }

        private static string PageAfterSignIn(string name, string password)
        {
            SiteClient site = new SiteClient();
            site.SignInAdmin(name, password);
            return site.Url.AbsolutePath;
        }

        private static void ChangePassword(SiteClient site, string oldPassword, string newPassword)
        {
            const string p = "ctl00$ContentPlaceHolderMain$";
            site.Get("Admin/ModifyPass.aspx");
            site.PostBack(new Dictionary<string, string>
            {
                { p + "tboldPass", oldPassword }, { p + "tbNewsPass", newPassword }, { p + "tbRepass", newPassword },
                { p + "Button1", "修改密码" }
            });
        }

        /// <summary>The shared result pages show the message they are sent with (the error page HTML-encoded) and the way on.</summary>
        [Fact]
        public void ResultPagesShowTheirMessage()
        {
            SiteClient site = new SiteClient();
            Assert.Contains("<div>库存&amp;不足</div>", site.Get("Admin/Succeed/Error.aspx?Key=" + Uri.EscapeDataString("库存&不足")));
            string page = site.Get("Admin/Product/Succeed.aspx?Key=" + Uri.EscapeDataString("商品添加成功") + "&Url=Product_List.aspx");
            Assert.Contains("商品添加成功", page);
            Assert.Contains("href=\"Product_List.aspx\"", page);
        }
    }
}
