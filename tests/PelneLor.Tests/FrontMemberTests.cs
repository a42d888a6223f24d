/*
 * End-to-end tests drive the storefront through HTTP with SiteClient instances, one per browser
 * session. They also check the results directly through the BLL classes. Each test makes its
 * names, products or order ids unique by appending DateTime.Now.Ticks, so reruns against the same
 * database do not collide with earlier rows. Some tests need members whose sign-in works: those
 * register through QuickRegistration and then call SiteClient.Approve. Tests that change shared
 * site settings or seed rows undo them in finally blocks, so later tests see the default state.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// A visitor registers (registration form, quick, enterprise); a member signs in on the login
    /// page, signs out and recovers a forgotten password; a visitor fills the cart and checks out to an
    /// unpaid order; a visitor looks an order up.
    /// </summary>
    public class FrontMemberTests
    {
        #region registration
        [Fact]
        public void VisitorRegistersThroughTheRegistrationFormAndSignsIn()
        {
            // The tick suffix keeps the user name new on every run, so the "name free" and
            // "already exists" checks below depend only on this test's own steps.
            string name = "reg" + DateTime.Now.Ticks;
            SiteClient site = new SiteClient();
            site.Get("Reg.aspx");
            Assert.Contains("action=\"/userReg.aspx\"", site.Html);
            Assert.Contains("name=\"RegName\"", site.Html); // a field of Admin/XML/Region.xml
            Assert.Contains("Param[name=memgroup]", site.Html); // 注册后所属会员组 of Customercsz is read into regmemgroup
            Assert.Contains("Param[name=glyrz]", site.Html); // and 管理员认证 into regglyrz (1: 须管理员审核)
            Assert.Contains("userReg.aspx\", \"checkValue=", site.Html); // the name check that refuses the 禁止注册的用户名 of Customercsz
            Assert.Contains("Param[name=Email]", site.Html); // the e-mail check only when 检查邮箱是否已注册 gives the field ajaxurl
            Assert.Contains("Param[type=noreg]", site.Html); // 开启注册功能 暂停 offers no form
            // The name check answers the literal "False" for a name the site refuses to register.
            Assert.Equal("False", site.Post("userReg.aspx", SiteClient.Form("checkValue", "administrator"))); // seeded among them
            // An empty reply to the Main option means no member has this name yet.
            Assert.Equal("", site.Post("Reg.aspx", SiteClient.Form("Option", "Main", "UserName", name)));

            // Fetching the captcha image sets the CheckCode cookie that the registration post is
            // compared against.
            site.Get("Admin/tools/checkcode.aspx");
            Dictionary<string, string> form = SiteClient.Form("regusername", name, "regrepwd", "pw1", "question", "q", "insolution", "a",
                "RegName", "Reg Test", "Email", name + "@example.com", "regmemgroup", "1", "Regverify", "WRONG");
            // A wrong captcha is refused before anything is stored, which the next line confirms
            // because the name is still free.
            Assert.Contains("验证码不正确", site.Post("userReg.aspx", form));
            Assert.Equal("", site.Post("Reg.aspx", SiteClient.Form("Option", "Main", "UserName", name)));

            // The test reads the expected captcha from the CheckCode cookie set by the image
            // request above.
            form["Regverify"] = site.Cookie("CheckCode");
            Assert.Contains("注册成功", site.Post("userReg.aspx", form));
            Assert.Contains("已存在", site.Post("Reg.aspx", SiteClient.Form("Option", "Main", "UserName", name)));
            // After registration, the e-mail check reports the address as taken with "True".
            Assert.Equal("True", site.Post("Ajaxtest.aspx", SiteClient.Form("checkValue", name + "@example.com")));
            // The new member can sign in at once with the same password; "Suucced" is the reply
            // requestLogo gives on success.
            Assert.Equal("Suucced", site.Post("Membercenter/requestLogo.aspx", SiteClient.Form("Name", name, "passWrod", "pw1", "Option", "login")));

            // the member starts with a zero balance, to which the administrator awards funds on Cashaward.aspx (奖励资金)
            string m = "ctl00$ContentPlaceHolderMain$";
            // A separate admin client keeps the administrator's session apart from the member's
            // session.
            SiteClient admin = SiteClient.Admin();
            admin.Get("Admin/Consumer/Cashaward.aspx");
            // The RadioButton3 range with TextBox1 set to the member's name, and txtdj set to 7,
            // awards 7 to that one member.
            admin.PostBack(SiteClient.Form(m + "rbRange", "RadioButton3", m + "TextBox1", name, m + "txtdj", "7", m + "TextBox3", "bonus", m + "Button1", "奖励"));
            // A successful award redirects the admin to the member success page.
            Assert.EndsWith("/Admin/Succeed/SucceedMember.aspx", admin.Url.AbsolutePath);
            // The balance moves from zero to the awarded 7, read back by looking up the member's
            // UID from the user name.
            Assert.Equal(7m, new PelneLor.BLL.MemberInfo().GetListByColumn("UID", new PelneLor.BLL.UserCommon().GetListByColumn("UserName", name)[0].UID)[0].fSurplusCapital);
        }

        [Fact]
        public void QuickRegistrationTakesANameOnceAndEnterpriseDetailsMakeTheMemberAnEnterprise()
        {
            string name = "corp" + DateTime.Now.Ticks;
            SiteClient site = new SiteClient();
            // The same form is posted twice, so the second post tests the duplicate-name branch
            // with identical data.
            Dictionary<string, string> form = SiteClient.Form("userName", name, "rePwd", "pw1", "ques", "q", "uAnswer", "a", "uEmail", name + "@example.com");
            Assert.Contains("创建成功", site.Post("Shop/simpleReg.aspx", form));
            // The repeated name is refused, even though the first post also signed this client in.
            Assert.Contains("已经存在", site.Post("Shop/simpleReg.aspx", form));

            // the quick registration signed the member in; the enterprise form adds the company to that member
            Assert.Contains("会员注册成功", site.Post("Shop/shopReg.aspx", SiteClient.Form("UserType", "1", "enterpriseName", name + " Ltd",
                "enterpriseType", "0", "license_key", "L1", "liAuthority", "AIC", "identification_card", "ID1", "tax_num", "T1",
                "company_address", "No. 1 Road", "zip", "100000", "principal", "Boss", "phone_mobile", "010-1", "faxes", "010-2",
                "eMail", name + "@example.com", "web_addr", "http://example.com", "hid_addr", "")));
            // UserType 1 is what the enterprise form leaves on the member; it is read back through
            // the data layer rather than the page.
            PelneLor.Model.UserCommon user = new PelneLor.BLL.UserCommon().GetListByColumn("UserName", name)[0];
            Assert.Equal(1, user.UserType);
            Assert.Equal(name + " Ltd", new PelneLor.BLL.ComMembers().GetId(user.UID).ComName);

            // the company's details are saved again with a new name
            PelneLor.Model.ComMembers company = new PelneLor.BLL.ComMembers().GetId(user.UID);
            company.ComName = name + " Co";
            // Amend is expected to report one affected row, and the reread below shows the new
            // name was stored.
            Assert.Equal(1, new PelneLor.BLL.ComMembers().Amend(company));
            Assert.Equal(name + " Co", new PelneLor.BLL.ComMembers().GetId(user.UID).ComName);
        }
        #endregion

        #region login and password recovery
        [Fact]
        public void MemberSignsInOnTheLoginPageAndTheSiteKnowsIt()
        {
            string name = "land" + DateTime.Now.Ticks;
            SiteClient site = new SiteClient();
            // QuickRegistration answers "success" when the member is created.
            Assert.Equal("success", QuickRegistration(site, name, "pw1", "q", "a"));
            // Approval is done through the helper before any sign-in is attempted.
            SiteClient.Approve(name);
            site.Get("login.html");
            // The login page must load the AjaxPro proxy for CustomerLand, because the Login calls
            // below go through that endpoint.
            Assert.Contains("ajaxpro/PelneLor.Web.Membercenter.CustomerLand,PelneLor.Web.ashx", site.Html);
            Assert.Contains("Xsxs();", site.Html);

            // the page's script calls CustomerLand.Login with the password as upper-case MD5 hex
            Assert.Contains("login.html", site.Get("Controls/AjaxUserState.ashx"));
            // A wrong password yields the value "cw", and the correct one yields an empty value;
            // only the second signs this client's session in.
            Assert.Equal("{\"value\":\"cw\",\"error\":null}", site.Ajax(LoginPage, "Login", Login(name, "wrong")));
            Assert.Equal("{\"value\":\"\",\"error\":null}", site.Ajax(LoginPage, "Login", Login(name, "pw1")));
            // After the Ajax login, the same client's user state shows the member name, so the
            // login set session state.
            Assert.Contains(">" + name + "<", site.Get("Controls/AjaxUserState.ashx"));
        }

        [Fact]
        public void MemberSignsOutThroughTheWelcomeLinkAndIsAVisitorAgain()
        {
            SiteClient site = new SiteClient();
            // SignInMember both creates and signs in the member on this client.
            site.SignInMember("out" + DateTime.Now.Ticks, "pw1");
            // The exit link is taken from the welcome area of the home page instead of being
            // hard-coded, so its query string is kept as rendered.
            string exit = Regex.Match(site.Get("Default.aspx"), "href='/(Membercenter/ExitMemberCenter[^']*)'").Groups[1].Value;
            site.Get(exit);
            // Signing out ends on the home page, which again shows the login link.
            Assert.EndsWith("/Default.aspx", site.Url.AbsolutePath);
            Assert.Contains("login.html", site.Html);
            site.Get("Membercenter/index.aspx"); // the member centre (Session["MemberID"]) asks for a sign-in again
            Assert.EndsWith("/login.aspx", site.Url.AbsolutePath);
        }

        [Fact]
        public void ForgottenPasswordIsResetOnlyAfterTheRightAnswer()
        {
            string name = "pwd" + DateTime.Now.Ticks;
            SiteClient site = new SiteClient();
            QuickRegistration(site, name, "pw1", "colour", "blue");
            SiteClient.Approve(name);
            Assert.Contains("找回密码", site.Get("Membercenter/PwdFind.aspx"));
            // The UserName option answers with the member's stored question, "colour".
            Assert.Equal("colour", site.Post("Membercenter/PwdFind.aspx", SiteClient.Form("Option", "UserName", "parameter1", name)));
            // the data layer finds the member by question, answer and name as well
            Assert.Single(new PelneLor.BLL.UserCommon().Getwt("colour", "blue", name));

            // A reset is attempted before any answer is given, and it must not change the
            // password.
            site.Post("Membercenter/PwdFind.aspx", SiteClient.Form("Option", "PW", "parameter1", name, "PW", "pw2"));
            // A wrong answer gets an empty reply, and the reset that follows still has no effect.
            Assert.Equal("", site.Post("Membercenter/PwdFind.aspx", SiteClient.Form("Option", "Qu", "parameter1", name, "hd", "red")));
            site.Post("Membercenter/PwdFind.aspx", SiteClient.Form("Option", "PW", "parameter1", name, "PW", "pw2"));
            // SignIn uses a fresh client, so each attempt checks the stored password and not this
            // session.
            Assert.NotEqual("Suucced", SignIn(name, "pw2"));

            // Only after "OK" for the right answer does the reset to pw2 take effect; pw1 then
            // stops working.
            Assert.Equal("OK", site.Post("Membercenter/PwdFind.aspx", SiteClient.Form("Option", "Qu", "parameter1", name, "hd", "blue")));
            site.Post("Membercenter/PwdFind.aspx", SiteClient.Form("Option", "PW", "parameter1", name, "PW", "pw2"));
            Assert.Equal("Suucced", SignIn(name, "pw2"));
            Assert.NotEqual("Suucced", SignIn(name, "pw1"));
        }
        #endregion

        #region cart and checkout
        [Fact]
        public void VisitorFillsTheCartAndChecksOutToAnUnpaidOrder()
        {
            string cup = "cup" + DateTime.Now.Ticks, pot = "pot" + DateTime.Now.Ticks;
            // The cup weighs 500 g and the pot 1200 g; these weights feed the freight charge
            // checked later.
            int cupId = NewProduct(cup, 10.5m, 500), potId = NewProduct(pot, 30m, 1200);
            SiteClient site = new SiteClient(), other = new SiteClient();
            // The second client has its own session, and the check at the end confirms the order
            // does not empty this other cart.
            other.Get("ShoppingCartFirst.aspx?addItem=" + cupId); // another visitor's cart, which the order leaves alone
            // a product list's 购买 link (ShoppingCart.aspx?addItem=) puts the product in the cart
            site.Get("search.aspx?ProKeyword=" + cup + "&ID=0");
            // The cup is added once through the product list's 购买 link and once more on the next
            // line, so its quantity becomes 2.
            site.Get(Regex.Match(site.Html, "href=\"/(ShoppingCart.aspx\\?addItem=" + cupId + ")\">购买</a>").Groups[1].Value);
            site.Get("ShoppingCartFirst.aspx?addItem=" + cupId);
            site.Get("ShoppingCartFirst.aspx?addItem=" + potId);
            // Adding through ShoppingCartFirst redirects to the cart page, which lists both
            // products.
            Assert.EndsWith("/ShoppingCart.aspx", site.Url.AbsolutePath);
            Assert.Contains(cup, site.Html);
            Assert.Contains(pot, site.Html);
            // Setting the pot to 3 returns the cart markup with the quantity box now holding 3.
            Assert.Contains("value=\"3\" onBlur=\"UpdataShoppCart(this.value,'" + potId + "')\"",
                site.Post("ShoppingCartFirst.aspx", SiteClient.Form("Option", "updates", "proID", potId.ToString(), "count", "3")));
            // The subtotal is 2 × 10.50 + 3 × 30 = 111.00.
            Assert.Contains("111.00", site.Post("ShoppingCartFirst.aspx", SiteClient.Form("Option", "SubmitOrders"))); // 2 x 10.50 + 3 x 30

            // A visitor's order form shows no warning even though no saved address exists.
            Assert.DoesNotContain("警告", site.Get("Membercenter/submitOrder.aspx?MeId=0&MeTyId=0")); // a visitor has no address book
            foreach (string field in new[] { "invT", "comp", "inc", "incN", "incAddr", "incPhone", "incBank", "incBankNum" })
                Assert.Contains("name=\"" + field + "\"", site.Html); // the invoice fields getOrders reads (types 10 and 4)
            // The hidden OrderID and the id of the Alipay payment option are scraped from the
            // form, so the post below uses the values the page issued.
            string orderId = Regex.Match(site.Html, "name=\"OrderID\" id=\"OrderID\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
            string alipay = Regex.Match(site.Html, "value=\"(\\d+)\" onclick=\"changePM\\(this\\)\" /></li><li>支付宝").Groups[1].Value;
            site.Post("Membercenter/getOrders.aspx", SiteClient.Form("OrderID", orderId, "ShopMemberID", "0", "ShopMemberTypeID", "0",
                "userName", "Wang Wu", "Provinces", "1", "City", "4", "borough", "", "userAddr", "No. 8 Street", "userZip", "100000",
                "userPhone", "010-12345678", "userMobile", "", "userFax", "", "userEmail", "ww@example.com",
                "Payment", "2", "paymentMethod", alipay, "deilver", "1", "invType", "", "InvoiceContent", ""));

            // 4.6 kg by the seeded courier: 10 for the first kilogram and 5 for each further one
            Assert.EndsWith("/Membercenter/PaymentPage.aspx", site.Url.AbsolutePath);
            Assert.Contains("订单号：" + orderId, site.Html);
            Assert.Contains("应付金额：139 元", site.Html);
            // The gateway link is HTML-encoded in the page, so it is decoded before looking for
            // the order id parameter.
            string gateway = Regex.Match(site.Html, "href=\"/(payOnLine/Alipay/Default.aspx[^\"]*)\"").Groups[1].Value;
            Assert.Contains("orderID=" + orderId, WebUtility.HtmlDecode(gateway));

            // The stored order carries the same total and is unpaid, with payment status 0.
            PelneLor.Model.Orders order = new PelneLor.BLL.Orders().GetId(orderId);
            Assert.Equal(139m, order.TotalPrice);
            Assert.Equal(0, order.PaymentStatus);
            // One line item is stored per distinct product, so the two units of the cup still make
            // a single row.
            Assert.Equal(2, new PelneLor.BLL.LineItem().GetListByColumn("OrderId", orderId).Count);
            // Checkout empties this visitor's cart, while the other session's cup remains.
            Assert.DoesNotContain(cup, site.Get("ShoppingCart.aspx"));
            Assert.Contains(cup, other.Get("ShoppingCart.aspx"));
        }

        [Fact]
        public void WhenOnlyMembersBuyTheVisitorsCartGoesWithTheSignIn()
        {
            string cup = "cup" + DateTime.Now.Ticks;
            int cupId = NewProduct(cup, 10.5m, 500);
            SiteClient admin = SiteClient.Admin(), site = new SiteClient();
            admin.Get("Admin/WebsiteInstall/WebsitePro.aspx");
            // Saving gmsp as 0 switches the site to the behaviour the test name describes; the
            // finally block saves 1 again so other tests see the default.
            admin.Submit(SiteClient.Form("ctl00$ContentPlaceHolderMain$gmsp", "0", "ctl00$ContentPlaceHolderMain$Button1", "保存设置"));
            try
            {
                site.Get("ShoppingCart.aspx?addItem=" + cupId);
                site.Get("Membercenter/submitOrder.aspx?MeId=0&MeTyId=0");
                // In that mode, an anonymous visitor opening the order form is sent to the login
                // page.
                Assert.EndsWith("/login.aspx", site.Url.AbsolutePath);
                QuickRegistration(site, cup, "pw1", "q", "a");
                SiteClient.Approve(cup);
                // moved to VIP会员 (90%) as MoveMember moves a member: the cart takes the member's price at sign-in
                int uid = new PelneLor.BLL.UserCommon().GetListByColumn("UserName", cup)[0].UID;
                // Group 3 is set directly on the member, so the sign-in below must apply that
                // group's price.
                new PelneLor.BLL.MemberInfo().Amendhyz(new PelneLor.Model.MemberInfo { Uid = uid, uGroupId = 3 });
                // Signing in moves the visitor's cart to the member, and both cart pages then list
                // the cup.
                Assert.Equal("{\"value\":\"\",\"error\":null}", site.Ajax(LoginPage, "Login", Login(cup, "pw1")));
                Assert.Contains(cup, site.Get("Membercenter/MemberShopCart.aspx"));
                Assert.Contains(cup, site.Get("ShoppingCart.aspx"));
                // 10.50 at 90% gives 9.45.
                Assert.Contains("9.45", site.Html);
                // Signed in, the member gets the order form with an OrderID instead of a redirect.
                Assert.Contains("name=\"OrderID\"", site.Get("Membercenter/submitOrder.aspx?MeId=0&MeTyId=0"));
                Assert.Contains(cup, site.Get("Membercenter/MemberShopCart.aspx"));
                site.Get("Membercenter/ExitMemberCenter.aspx");
                // After sign-out the visitor cart is empty, while the member cart keeps the cup.
                Assert.DoesNotContain(cup, site.Get("ShoppingCart.aspx"));
            }
            finally
            {
                admin.Get("Admin/WebsiteInstall/WebsitePro.aspx");
                admin.Submit(SiteClient.Form("ctl00$ContentPlaceHolderMain$gmsp", "1", "ctl00$ContentPlaceHolderMain$Button1", "保存设置"));
            }
        }

        [Fact]
        public void CartKeepsEachVisitorsProductsAndTakesThemOutAtQuantityZeroOrDelete()
        {
            string cup = "cup" + DateTime.Now.Ticks;
            string cupId = NewProduct(cup, 10.5m, 500).ToString();
            SiteClient visitor = new SiteClient(), other = new SiteClient();
            // Two adds of the same product give one row with quantity 2.
            visitor.Get("ShoppingCartFirst.aspx?addItem=" + cupId);
            visitor.Get("ShoppingCartFirst.aspx?addItem=" + cupId);
            Assert.DoesNotContain(cup, other.Get("ShoppingCart.aspx"));

            // A non-numeric count leaves the quantity at 2.
            Assert.Contains("value=\"2\"", visitor.Post("ShoppingCartFirst.aspx", SiteClient.Form("Option", "updates", "proID", cupId, "count", "x")));
            // A count of 0 removes the row, and the reply is the cart markup with the product
            // gone.
            string emptied = visitor.Post("ShoppingCartFirst.aspx", SiteClient.Form("Option", "updates", "proID", cupId, "count", "0"));
            Assert.DoesNotContain(cup, emptied);
            Assert.DoesNotContain("[$", emptied); // the answer replaces the cart on the page: its labels ([$购买$]) are filled as the page's are
            Assert.DoesNotContain(cup, visitor.Get("ShoppingCart.aspx"));
            visitor.Get("ShoppingCartFirst.aspx?addItem=" + cupId);
            // The del option also removes the row that was re-added just above.
            Assert.DoesNotContain(cup, visitor.Post("ShoppingCartFirst.aspx", SiteClient.Form("Option", "del", "PI", cupId)));
            // Submitting an empty cart gives an empty reply.
            Assert.Equal("", visitor.Post("ShoppingCartFirst.aspx", SiteClient.Form("Option", "SubmitOrders")));

            // The payment page with no order id in the request answers with a plain message.
            Assert.Equal("订单号为空", visitor.Get("Membercenter/PaymentPage.aspx"));
        }
        #endregion

        #region order lookup
        [Fact]
        public void VisitorLooksAnOrderUp()
        {
            string orderId = "LK" + DateTime.Now.Ticks;
            PelneLor.BLL.Orders orders = new PelneLor.BLL.Orders();
            // The order is written straight through the BLL with status 1 and logistics status 1,
            // which the lookup reports as the two texts asserted below.
            orders.Create(new PelneLor.Model.Orders { OrderId = orderId, OrderDate = DateTime.Now, OrderStatus = 1, OgisticsStatus = 1 });
            try
            {
                SiteClient site = new SiteClient();
                Assert.Contains("Option=ConMain&OrderId=", site.Get("orderSearch.aspx"));
                // The lookup answers with plain text from Default.aspx, not with a full page.
                Assert.Equal("订单状态：已确定；物流状态：备货中", site.Post("Default.aspx", SiteClient.Form("Option", "ConMain", "OrderId", orderId)));
                // An id with an extra character finds no order.
                Assert.Equal("没有找到此订单!", site.Post("Default.aspx", SiteClient.Form("Option", "ConMain", "OrderId", orderId + "X")));
            }
            finally
            {
                // The seeded order is deleted even when an assertion above fails.
                orders.Delect(orderId);
            }
        }
        #endregion

        #region helpers
        /// <summary>
        /// AjaxPro class name used in the Ajax calls that drive the login page's Login method.
        /// </summary>
        private const string LoginPage = "PelneLor.Web.Membercenter.CustomerLand";

        /// <summary>
        /// Name, question, answer and e-mail travel in the query string as given, with the @
        /// written as %40, and only the password is posted in the body. It returns the raw reply,
        /// which is "success" on creation.
        /// </summary>
        private static string QuickRegistration(SiteClient site, string name, string password, string question, string answer)
        {
            return site.Post("checkUserName.aspx?Event=Reg&uUserName=" + name + "&uQuestion=" + question
                + "&uAnswer=" + answer + "&uEMail=" + name + "%40example.com", SiteClient.Form("uUserPwd", password));
        }

        /// <summary>
        /// A new client is used for each call, so no cookie from an earlier attempt affects the
        /// result; it returns requestLogo's raw reply.
        /// </summary>
        private static string SignIn(string name, string password)
        {
            return new SiteClient().Post("Membercenter/requestLogo.aspx", SiteClient.Form("Name", name, "passWrod", password, "Option", "login"));
        }

        /// <summary>
        /// Builds the JSON argument of CustomerLand.Login, with yzm left empty.
        /// </summary>
        private static string Login(string name, string password)
        {
            // Each hash byte is written as two upper-case hex digits, so the 16-byte MD5 becomes
            // 32 characters, matching what the page's script sends.
            StringBuilder hex = new StringBuilder();
            using (MD5 md5 = MD5.Create())
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(password)))
                    hex.Append(b.ToString("X2"));
            return "{\"UserName\":\"" + name + "\",\"Password\":\"" + hex + "\",\"yzm\":\"\"}";
        }

        /// <summary>A product of the platform (weight in grams), as the product admin stores it.</summary>
        private static int NewProduct(string name, decimal price, decimal grams)
        {
            // Returns the id from Create, which the tests use in addItem links. The product is
            // audited, stocked at 100 and in category 1, so the storefront lists and sells it; a
            // WeightUnit of 0 makes the weight count as grams.
            return new PelneLor.BLL.Product().Create(new PelneLor.Model.Product
            {
                Pro_Name = name, Pro_CID = "1", Pro_ShopPrice = price, Pro_MarketPrice = price + 1, Pro_Integral = 1,
                Pro_Weight = grams, Pro_WeightUnit = 0, Pro_Stock = 100, ProU_ID = 1, Pro_Audit = 1, Pro_Designation = "1|1|1|1|", Pro_SmallImages = "",
                Pro_RatingDiscount = "1,2,3|-1,-1,-1", Pro_IntegralPrice = 0, Pro_VirtualCurrencies = 0, Pro_PutoutID = 0,
                Pro_PutoutTypeId = 0, Pro_CreateTime = DateTime.Now
            });
        }
        #endregion
    }
}
