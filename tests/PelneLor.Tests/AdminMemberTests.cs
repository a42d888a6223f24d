/*
 * Drives the shop's administrator pages over HTTP and checks each result twice: once in the
 * returned HTML and once directly in the database through the BLL classes or SqlHelper. Every test
 * builds its own data with names made unique by DateTime.Now.Ticks, so runs never meet rows from
 * earlier runs. Most tests first create members by signing them in on the front end, then act on
 * them as the administrator. Each form is driven in a fixed order: Get loads the page, PostBack or
 * Submit posts the fields, and Alert reads the prompt. SmtpSink receives the site's mail on
 * loopback port 25 so the mail test can inspect it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using PelneLor.DBUtility;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// Over HTTP as the administrator: members (list, add, edit, lock, delete), member grades,
    /// funds / point coupons / validity (single and bulk), recharge cards, e-mail to members, members'
    /// short messages, return/exchange requests, member group-buys, favourites and shopping carts.
    /// </summary>
    public class AdminMemberTests
    {
        /// <summary>
        /// ASP.NET naming prefix of controls inside the master page's main content placeholder.
        /// Fields(M, ...) prepends it so the posted keys match the server-side control names. Pages
        /// whose controls are posted under their bare names get "" instead.
        /// </summary>
        private const string M = "ctl00$ContentPlaceHolderMain$";

        /// <summary>One administrator session for the tests of this class (they run one after another).</summary>
        private static readonly Lazy<SiteClient> admin = new Lazy<SiteClient>(SiteClient.Admin);

        private static SiteClient Admin()
        {
            return admin.Value;
        }

        /// <summary>A member registered through the front quick registration; returns its UID.</summary>
        private static int NewMember(string name)
        {
            new SiteClient().SignInMember(name, "secret1");
            // The first row with that user name is taken. If registration created none, the
            // indexer throws and the test fails here.
            return new PelneLor.BLL.UserCommon().GetListByColumn("UserName", name)[0].UID;
        }

        private static PelneLor.Model.MemberInfo Member(int uid)
        {
            // Reads the database again on every call, so assertions made after a page action see
            // the stored values. The indexer throws when no row has the UID.
            return new PelneLor.BLL.MemberInfo().GetListByColumn("UID", uid)[0];
        }

        /// <summary>The message the BasePage prompt shows.</summary>
        private static string Alert(string html)
        {
            // Non-greedy, so only the first message div is taken. Without RegexOptions.Singleline
            // a message that spans a line break does not match, and the result is then an empty
            // string.
            return Regex.Match(html, "<div class=\"message\">(.*?)</div>").Groups[1].Value;
        }

        private static Dictionary<string, string> Fields(string prefix, params string[] pairs)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            // Reads pairs as alternating key and value. For example, Fields(M, "TextBox1", "100")
            // gives one entry whose key is M + "TextBox1" and whose value is "100". A repeated key
            // keeps its later value, and an odd count throws on the last key.
            for (int i = 0; i < pairs.Length; i += 2) d[prefix + pairs[i]] = pairs[i + 1];
            return d;
        }

        [Fact]
        public void AdminAddsEditsLocksAndDeletesAMember()
        {
            SiteClient site = Admin();
            string name = "ma" + DateTime.Now.Ticks;
            // The add form's fields are posted unprefixed. The same dictionary is posted twice, so
            // the second post checks that a duplicate user name is rejected.
            Dictionary<string, string> add = Fields("", "DropDownList1", "2", "uUserName", name, "uUserPwd", "secret1",
                "uUserEmail", name + "@example.com", "cTrueName", "Zhang", "DropDownList2", "1", "DropDownList3", "4",
                "pPapersType", "身份证", "pSex", "1", "pEB", "研究生", "pMarriage", "0", "gongzi", "3000-5000", "okBtn", "添加");
            // Loading the form first also lets the test check which sex radio the page preselects
            // before anything is posted.
            site.Get("Admin/Member/MemberAdd2.aspx");
            // pSex as the member centre reads it (Membercenter/MemberInfoModfy.aspx: 0 女, 1 男, 2 保密)
            Assert.Contains("value=\"1\" checked=\"checked\" /><label for=\"pSex_0\">男</label>", site.Html);
            site.PostBack(add);
            Assert.StartsWith("会员添加成功", Alert(site.Html));
            Assert.Contains("<a href=\"MemberAdd2.aspx?UserType=0\" class=\"list_link\">", Alert(site.Html)); // 继续添加, as a link
            site.Get("Admin/Member/MemberAdd2.aspx");
            // Same name again after reloading the form: the page must refuse it with the
            // duplicate-user prompt instead of adding a second row.
            site.PostBack(add);
            Assert.Equal("错误的参数,用户以存在！", Alert(site.Html));

            int uid = new PelneLor.BLL.UserCommon().GetListByColumn("UserName", name)[0].UID;
            // uGroupId should equal the posted DropDownList1 value of 2, and pSex the posted 1.
            Assert.Equal(2, Member(uid).uGroupId);
            Assert.Equal(1, Member(uid).pSex);
            site.Get("Admin/Consumer/MemberAllList.aspx?UserType=0");
            Assert.Contains(">" + name + "</a>", site.Html);

            // The list runs bulk actions from a plain form post carrying Option and ID. Its
            // response body is only the result text, not a page, so site.Html is compared whole.
            site.Post("Admin/Consumer/MemberAllList.aspx?UserType=0", Fields("", "Option", "locked", "ID", uid.ToString()));
            Assert.Equal("1%成功锁定1条信息！", site.Html);
            // A lock is recorded as UState 2 on the UserCommon row.
            Assert.Equal(2, new PelneLor.BLL.UserCommon().GetListByColumn("UID", uid)[0].UState);

            // 学历, 月收入, 性别 and 婚姻状况 as the member centre stores them (Membercenter/MemberInfoModfy.aspx: 2 保密, 2 离异)
            // are the ones the forms offer
            Assert.Equal("研究生", Member(uid).pEB);
            Assert.Equal("3000-5000", Member(uid).pMonthlyIncome);
            // Stores values the add form never posted (income 5000-7000, sex 2, marriage 2), so
            // the modify page can only preselect them by reading the stored data.
            new PelneLor.BLL.MemberInfo().Amend(uid, "pMonthlyIncome", "5000-7000");
            new PelneLor.BLL.MemberInfo().Amend(uid, "pSex", 2);
            new PelneLor.BLL.MemberInfo().Amend(uid, "pMarriage", 2);
            site.Get("Admin/Consumer/MemberModify.aspx?ID=" + uid);
            Assert.Contains("<option selected=\"selected\" value=\"5000-7000\">", site.Html);
            Assert.Contains("value=\"2\" checked=\"checked\" /><label for=\"ctl00_ContentPlaceHolderMain_pSex_2\">保密</label>", site.Html);
            Assert.Contains("value=\"2\" checked=\"checked\" /><label for=\"ctl00_ContentPlaceHolderMain_pMarriage_2\">离异</label>", site.Html);
            // uUserState "on" posts the checkbox as checked. DropDownList1 3 moves the member to
            // the grade the info page then shows under the VIP name.
            site.PostBack(Fields(M, "uUserEmail", "new" + name + "@example.com", "cTrueName", "Li", "DropDownList1", "3",
                "DropDownList2", "1", "DropDownList3", "5", "pPapersType", "身份证", "pEB", "本科", "gongzi", "5000-7000",
                "uUserState", "on", "okBtn", "修改"));
            Assert.Equal("会员信息修改成功.", Alert(site.Html));
            site.Get("Admin/Consumer/MemberInfo.aspx?Pro_ID=" + uid);
            Assert.Contains("new" + name + "@example.com", site.Html);
            Assert.Contains(">Li<", site.Html);
            Assert.Contains(">VIP会员<", site.Html);

            // The delete removes the UserCommon row itself, not only a flag.
            site.Post("Admin/Consumer/MemberAllList.aspx?UserType=0", Fields("", "Option", "del", "ID", uid.ToString()));
            Assert.Empty(new PelneLor.BLL.UserCommon().GetListByColumn("UID", uid));
        }

        [Fact]
        public void AdminAddsEditsAndDeletesAMemberGrade()
        {
            SiteClient site = Admin();
            string grade = "g" + DateTime.Now.Ticks;
            site.Get("Admin/Consumer/MemberGrade_AddAndEid.aspx");
            // Worked mapping: tbSale 85 is stored as Rank_Discount 85, cbArticle "on" as
            // Rank_Article 1, and rbTheWther "1" as Rank_WhetherUpgrade 1.
            site.PostBack(Fields("", "tbGradeName", grade, "tbSale", "85", "tbIntegrallowerLimit", "100", "tbPriority", "5",
                "cbArticle", "on", "rbTheWther", "1", "Button1", "保存"));
            Assert.Contains("添加成功，您可以继续添加。", site.Html);
            // Find returns null when no grade has the name, and the assertions below then throw
            // NullReferenceException.
            PelneLor.Model.MemberRand added = new PelneLor.BLL.MemberRand().GetAll().Find(r => r.Rank_name == grade);
            Assert.Equal(85m, added.Rank_Discount);
            Assert.Equal(1, added.Rank_Article);
            Assert.Equal(1, added.Rank_WhetherUpgrade);

            site.Get("Admin/Consumer/MemberGrade_AddAndEid.aspx?id=" + added.Rank_ID);
            Assert.Contains("value=\"" + grade + "\"", site.Html);
            // The edit leaves out the lower-limit and priority fields. On success the page
            // redirects to the rank list, which the Url check proves.
            site.PostBack(Fields("", "tbGradeName", grade + "x", "tbSale", "80", "rbTheWther", "0", "Button1", "保存"));
            Assert.EndsWith("/Admin/Consumer/MemberRank_List.aspx", site.Url.AbsolutePath);
            Assert.Contains(grade + "x", site.Html);

            site.Post("Admin/Consumer/MemberRank_List.aspx", Fields("", "Option", "del", "ID", added.Rank_ID.ToString()));
            // GetId returns a list, so a deleted grade gives an empty one.
            Assert.Empty(new PelneLor.BLL.MemberRand().GetId(added.Rank_ID));
        }

        [Fact]
        public void SingleMemberFundsCouponsAndValidity()
        {
            SiteClient site = Admin();
            int uid = NewMember("mf" + DateTime.Now.Ticks);
            // hydhid carries the member's UID to every single-member page below.
            string q = "?hydhid=" + uid;

            site.Get("Admin/Consumer/ExchangeBank.aspx" + q);
            // Worked balance: a 100 remittance; a 500 payout is refused because 500 > 100; a 30
            // payout leaves 70; exchanging 20 funds for 50 coupons leaves 50 funds; deducting 2
            // coupons leaves 48. These are the two values asserted.
            site.PostBack(Fields(M, "TextBox1", "100", "DropDownList1", "1", "TextBox2", "remit", "Button1", "添加汇款"));
            Assert.Equal("添加银行汇款成功。", Alert(site.Html));
            site.Get("Admin/Consumer/PayoutMoney.aspx" + q);
            site.PostBack(Fields(M, "tbPayMoney", "500", "tbRemark", "too much", "Button1", "支出"));
            Assert.Equal("会员资金余额小于支出金额！", Alert(site.Html));
            site.Get("Admin/Consumer/PayoutMoney.aspx" + q);
            site.PostBack(Fields(M, "tbPayMoney", "30", "tbRemark", "pay", "Button1", "支出"));
            site.Get("Admin/Consumer/Exchangecoupon.aspx" + q);
            site.PostBack(Fields(M, "TextBox1", "20", "TextBox2", "50", "Button1", "兑换"));
            Assert.Equal("兑换点券成功。", Alert(site.Html));
            site.Get("Admin/Consumer/PraisePointjs.aspx" + q);
            site.PostBack(Fields(M, "txtdj", "2", "TextBox3", "take", "Button1", "扣除"));
            Assert.Equal(50m, Member(uid).fSurplusCapital);
            Assert.Equal(48m, Member(uid).fUsableStamps);

            // Only the date part is kept, so it compares equal to the date-only values the form
            // posts.
            DateTime validity = Convert.ToDateTime(Member(uid).PeriodOfValidity).Date;
            site.Get("Admin/Consumer/AddTermdg.aspx" + q);
            // One day before the stored validity must be refused. Sixty days after must be stored
            // exactly.
            site.PostBack(Fields(M, "rbDate", "RadioButton1", "dpDate", validity.AddDays(-1).ToString("yyyy-MM-dd"), "TextBox3", "less", "Button1", "增加"));
            Assert.Equal("有效期小于系统记录的有效期！", Alert(site.Html));
            site.Get("Admin/Consumer/AddTermdg.aspx" + q);
            site.PostBack(Fields(M, "rbDate", "RadioButton1", "dpDate", validity.AddDays(60).ToString("yyyy-MM-dd"), "TextBox3", "more", "Button1", "增加"));
            Assert.Equal(validity.AddDays(60), Member(uid).PeriodOfValidity);

            // the member page lists the records the actions wrote
            site.Get("Admin/Consumer/MemberInfo.aspx?Pro_ID=" + uid);
            Assert.Contains(">remit<", site.Html);
            Assert.Contains(">more<", site.Html);

            // the validity record's page and its 返回 button
            site.Get("Admin/Consumer/" + WebUtility.HtmlDecode(Regex.Match(site.Html, "DetailLook\\.aspx\\?[^']*").Value));
            Assert.Contains(">more<", site.Html);
            // The return button is posted unprefixed, and the page it leads to must still show the
            // record.
            site.PostBack(Fields("", "Button1", "返回"));
            Assert.Contains(">more<", site.Html);
        }

        [Fact]
        public void BulkAwardsReachTheNamedMembersOnly()
        {
            SiteClient site = Admin();
            // b is derived from a, so both names are unique to this run.
            string a = "mb" + DateTime.Now.Ticks, b = a + "b";
            int ua = NewMember(a), ub = NewMember(b);

            site.Get("Admin/Consumer/Cashaward.aspx");
            // RadioButton3 awards only the named members. The list includes a name that does not
            // exist; both real members must still get 7, and the page must still redirect to the
            // success page.
            site.PostBack(Fields(M, "rbRange", "RadioButton3", "TextBox1", a + "," + b + ",nobody" + a, "txtdj", "7", "TextBox3", "bonus", "Button1", "奖励"));
            Assert.EndsWith("/Admin/Succeed/SucceedMember.aspx", site.Url.AbsolutePath);
            Assert.Equal(7m, Member(ua).fSurplusCapital);
            Assert.Equal(7m, Member(ub).fSurplusCapital);

            // the member list hands the chosen members to the bulk page as strId
            site.Get("Admin/Consumer/PraisePoint.aspx?strId=" + ub);
            Assert.Contains("value=\"" + b + "\"", site.Html);
            // Second award of 3 coupons to b only. The prompt text is the action's name, and ua's
            // coupons stay at 0.
            site.PostBack(Fields(M, "rbRange", "RadioButton3", "TextBox1", b, "txtdj", "3", "TextBox3", "grade", "Button1", "奖励"));
            Assert.Equal("奖励点券", Alert(site.Html));
            Assert.Equal(0m, Member(ua).fUsableStamps);
            Assert.Equal(3m, Member(ub).fUsableStamps);
        }

        [Fact]
        public void BulkDeductTakesFundsFromTheChosenMembersAndRefusesOneWithTooLittle()
        {
            SiteClient site = Admin();
            string a = "mr" + DateTime.Now.Ticks, b = a + "b", c = a + "c";
            int ua = NewMember(a), ub = NewMember(b), uc = NewMember(c);
            site.Get("Admin/Consumer/Cashaward.aspx");
            // Setup: a and b get 10 each, while c has no funds at all.
            site.PostBack(Fields(M, "rbRange", "RadioButton3", "TextBox1", a + "," + b, "txtdj", "10", "TextBox3", "bonus", "Button1", "奖励"));

            // the member list hands the chosen members to the page as strId
            site.Get("Admin/Consumer/CashawardReduce.aspx?strId=" + ua + "," + ub + "," + uc);
            Assert.Contains("value=\"" + a + "," + b + "," + c + "\"", site.Html);
            // Deducting 6 from each: a and b go from 10 to 4. c has 0, which is below 6, so c is
            // skipped and named in the prompt while the others are still charged.
            site.Submit(Fields(M, "txtdj", "6", "TextBox3", "fee", "Button1", "扣除"));
            Assert.Equal("会员资金余额小于扣除金额，未扣除：" + c, Alert(site.Html));
            Assert.Equal(4m, Member(ua).fSurplusCapital);
            Assert.Equal(4m, Member(ub).fSurplusCapital);
            Assert.Equal(0m, Member(uc).fSurplusCapital);
            // b's expense record holds the amount of 6 with incomeAndExpStatus 1. c, who was
            // skipped, has no record at all.
            PelneLor.Model.UserInAndExp record = new PelneLor.BLL.UserInAndExp().GetLista(ub).Find(r => r.Remark == "fee");
            Assert.Equal(6m, record.AdsumMoney);
            Assert.Equal(1, record.incomeAndExpStatus);
            Assert.Empty(new PelneLor.BLL.UserInAndExp().GetLista(uc));
        }

        [Fact]
        public void BulkMoveTakesTheChosenMembersToAnotherGrade()
        {
            SiteClient site = Admin();
            string a = "mv" + DateTime.Now.Ticks, b = a + "b";
            int ua = NewMember(a), ub = NewMember(b);
            // Looks the grade up by name; this throws NullReferenceException if no grade has that
            // name.
            int vip = new PelneLor.BLL.MemberRand().GetAll().Find(r => r.Rank_name == "VIP会员").Rank_ID;

            // the member list hands the chosen members to the page as strId
            site.Get("Admin/Consumer/MoveMember.aspx?strId=" + ua);
            Assert.Contains("value=\"" + a + "\"", site.Html);
            site.Submit(Fields(M, "DropDownList1", vip.ToString(), "Button1", "移动"));
            Assert.Equal(vip, Member(ua).uGroupId);
            Assert.NotEqual(vip, Member(ub).uGroupId);
        }

        [Fact]
        public void AdminAddsEditsAndDeletesRechargeCards()
        {
            SiteClient site = Admin();
            string number = "C" + DateTime.Now.Ticks;
            // Most card fields carry the M prefix, but rgPro and rgFS are set unprefixed below.
            // The card number starts empty so that the first post triggers the required-field
            // message.
            Dictionary<string, string> card = Fields(M, "rbCardType", "1", "tbFaceValue", "100", "tbPoint", "100", "ddty", "元",
                "tbprice", "95", "tbExpirationDate", DateTime.Today.AddYears(1).ToString("yyyy-MM-dd"), "Button1", "添加");
            card["rgPro"] = "2";
            card["rgFS"] = "1";
            card[M + "tbPassword"] = "pw-" + number;
            card[M + "tbCardNumber"] = "";
            site.Get("Admin/OrderCard/Card.aspx");
            site.PostBack(card);
            // A validator's text, not the prompt, so the whole page is searched.
            Assert.Contains("*卡号不能为空！", site.Html);

            card[M + "tbCardNumber"] = number;
            site.Get("Admin/OrderCard/Card.aspx");
            site.PostBack(card);
            Assert.StartsWith("充值卡添加成功!", Alert(site.Html));
            site.Get("Admin/OrderCard/Card.aspx");
            // A second post of the same number must be rejected as an existing card.
            site.PostBack(card);
            Assert.Equal("卡经存在，请确认后再提交！", Alert(site.Html));

            PelneLor.BLL.OrderCard bll = new PelneLor.BLL.OrderCard();
            PelneLor.Model.OrderCard stored = bll.GetListByColumn("OCW_CardNumber", number)[0];
            // The stored password column must equal TryCode.SymmetricMethod's encoding of the
            // posted text. The raw column is read through SqlHelper, bypassing the model, whose
            // JOCW_Password gives back the plain text.
            Assert.Equal(new TryCode.SymmetricMethod().EnCode("pw-" + number),
                SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text,
                    "SELECT OCW_Password FROM PelneLor_OrderCard WHERE OCW_ID=@ID", new SqlParameter("@ID", stored.OCW_ID)));
            // With the expiry a year ahead, the card is in the OCType=2 list and not in the Abate
            // (expired) list.
            site.Get("Admin/OrderCard/CardList.aspx?OCType=2&State=0");
            Assert.Contains(number, site.Html);
            Assert.DoesNotContain(number, site.Get("Admin/OrderCard/CardList.aspx?OCType=Abate&State=0"));

            site.Get("Admin/OrderCard/CardModify.aspx?id=" + stored.OCW_ID);
            Assert.Contains("value=\"pw-" + number + "\"", site.Html);
            // This edit is posted unprefixed and sets an expiry date already past, which is why
            // the card then appears in the Abate list.
            site.PostBack(Fields("", "rbCardType", "2", "rgPro", "RadioButton2", "tbCardNumber", number, "tbPassword", "pw-" + number,
                "tbFaceValue", "50", "tbPoint", "30", "ddty", "点", "tbprice", "45", "tbExpirationDate", "2020-01-01", "Button1", "修改"));
            PelneLor.Model.OrderCard edited = bll.GetId(stored.OCW_ID)[0];
            Assert.Equal(45m, edited.OCW_Price);
            Assert.Equal(2, edited.OCW_OCOrPro);
            Assert.Equal("pw-" + number, edited.JOCW_Password);
            // the list's 已失效 shows the cards past their expiration date; a card added without 到期时间 stores none and does not expire
            Assert.Contains(number, site.Get("Admin/OrderCard/CardList.aspx?OCType=Abate&State=0"));
            site.Get("Admin/OrderCard/Card.aspx");
            // A card added with only the required fields stores no expiry, so it never enters the
            // Abate list.
            site.Submit(Fields(M, "tbCardNumber", "N" + number, "tbPassword", "pw-N" + number, "tbFaceValue", "5", "tbPoint", "5", "tbprice", "5", "Button1", "添加"));
            Assert.StartsWith("充值卡添加成功!", Alert(site.Html));
            Assert.DoesNotContain("N" + number, site.Get("Admin/OrderCard/CardList.aspx?OCType=Abate&State=0"));

            // a batch as a browser sends the textarea (CRLF line breaks) that repeats an existing card adds the others with their passwords
            Dictionary<string, string> batch = Fields(M, "rbCardType", "1", "tbCardNumber", "-", "tbPassword", "-", "tbFaceValue", "5", "tbPoint", "5", "tbprice", "5",
                "tbBatch", "B" + number + "|pw-B" + number + "\r\nN" + number + "|pw-N" + number + "\r\nD" + number + "|pw-D" + number, "Button1", "添加");
            batch["rgPro"] = "2";
            batch["rgFS"] = "2";
            site.Get("Admin/OrderCard/Card.aspx");
            site.PostBack(batch);
            Assert.StartsWith("充值卡添加成功!", Alert(site.Html));
            Assert.Equal("pw-B" + number, bll.GetListByColumn("OCW_CardNumber", "B" + number)[0].JOCW_Password);
            Assert.Equal("pw-D" + number, Assert.Single(bll.GetListByColumn("OCW_CardNumber", "D" + number)).JOCW_Password);

            // The ID carries a trailing comma, as the list sends its selected ids.
            site.Post("Admin/OrderCard/CardList.aspx", Fields("", "Option", "del", "ID", stored.OCW_ID + ","));
            Assert.Empty(bll.GetId(stored.OCW_ID));
        }

        [Fact]
        public void AdminMailsAnAddressAndTheChosenMembers()
        {
            string a = "me" + DateTime.Now.Ticks, b = a + "b";
            int ua = NewMember(a), ub = NewMember(b);
            SiteClient site = Admin();
            // The sink must be listening before anything is sent. Leaving the using block stops
            // the listener.
            using (SmtpSink smtp = new SmtpSink())
            {
                site.Get("Admin/EmailManage/EmailManage.aspx");
                // RadioButton4 sends to the address typed in TextBox1.
                site.PostBack(Fields(M, "rbTo", "RadioButton4", "TextBox1", "one@example.com", "txtxxzt", "Hi " + a, "FCKeditor1", "<p>first</p>", "Button1", "发送"));
                Assert.Equal("发送成功.", Alert(site.Html));

                // from the member list with two members chosen: only they get the mail, at their own addresses
                site.Get("Admin/EmailManage/EmailManage.aspx?strId=" + ua + "," + ub);
                Assert.Contains("value=\"" + a + "," + b + "\"", site.Html);
                Dictionary<string, string> mail = Fields(M, "rbTo", "RadioButton3", "txtxxzt", "News " + a, "FCKeditor1", "<p>second</p>", "Button1", "发送");
                // The chosen-members field is posted under its client id, with underscores, rather
                // than under the M prefix.
                mail["ctl00_ContentPlaceHolderMain_SelectMembers1Name"] = a + "," + b;
                site.PostBack(mail);
                Assert.Equal("发送成功.", Alert(site.Html));

                List<string> mails = smtp.Messages;
                // Three messages in sending order: the typed address, then one per chosen member
                // at the address that member registered with.
                Assert.Equal(3, mails.Count);
                Assert.Contains("RCPT TO:<one@example.com>", mails[0]);
                Assert.Contains("Subject: Hi " + a, mails[0]);
                Assert.Contains("<p>first</p>", Body(mails[0]));
                Assert.Contains("RCPT TO:<" + a + "@example.com>", mails[1]);
                Assert.Contains("RCPT TO:<" + b + "@example.com>", mails[2]);
                Assert.Contains("<p>second</p>", Body(mails[2]));
            }
        }

        [Fact]
        public void MessagesBetweenMembersAppearOnNewsManage()
        {
            string alice = "na" + DateTime.Now.Ticks, bob = alice + "b", subject = "Hi " + alice;
            // Two separate sessions, each registered by its own sign-in, so each sends as a
            // different member.
            SiteClient member = new SiteClient(), other = new SiteClient();
            member.SignInMember(alice, "secret1");
            other.SignInMember(bob, "secret1");
            member.Get("Membercenter/Shortnews.aspx");
            // Calls the page's AjaxPro method fs with recipient, subject and body. The page is
            // loaded first, so the session is on it.
            member.Ajax("PelneLor.Web.Membercenter.Shortnews", "fs", "{\"strsjrh\":\"" + bob + "\",\"strxxzth\":\"" + subject + "\",\"strxxrlh\":\"body of " + alice + "\"}");
            other.Get("Membercenter/Shortnews.aspx");
            other.Ajax("PelneLor.Web.Membercenter.Shortnews", "fs", "{\"strsjrh\":\"" + alice + "\",\"strxxzth\":\"Re " + bob + "\",\"strxxrlh\":\"reply\"}");

            SiteClient site = Admin();
            Assert.Contains(subject, site.Get("Admin/Accessories/NewsManage.aspx"));
            // The search fields sit under the search placeholder's prefix. DropDownList2 0
            // searches subjects and 1 searches bodies; both must find alice's message to bob.
            site.PostBack(Fields("ctl00$ContentPlaceHolderSearch$", "DropDownList2", "0", "txttj", subject, "Button3", "查询"));
            Assert.Contains(">" + bob + "<", site.Html);
            site.PostBack(Fields("ctl00$ContentPlaceHolderSearch$", "DropDownList2", "1", "txttj", "body of " + alice, "Button3", "查询"));
            Assert.Contains(">" + bob + "<", site.Html);
            // the pager asks for a search's other pages through 查询, whose Button3_Click reads Event and pageIndex
            Assert.Contains("getElementById('ctl00_ContentPlaceHolderSearch_Button3').click()", site.Html);

            // the bulk clean-up deletes the senders' messages to any member; the list's 删除 deletes the one left
            site.Get("Admin/Accessories/Newdelete.aspx");
            // Deleting by sender removes alice's message. The unknown name in the list must not
            // stop it, and only bob's reply must then be returned.
            site.PostBack(Fields(M, "txtfjr", alice + ",nobody", "Button1", "删除"));
            PelneLor.BLL.Shortnews bll = new PelneLor.BLL.Shortnews();
            Assert.Equal(new[] { bob }, bll.GetAlltjgl(1, alice).ConvertAll(m => m.NM_Addresser).ToArray());
            // The message that is left is deleted through the list's post, by its NM_ID.
            site.Post("Admin/Accessories/NewsManage.aspx", Fields("", "Option", "del", "ID", bll.GetAlltjgl(1, alice)[0].NM_ID.ToString()));
            Assert.Empty(bll.GetAlltjgl(1, alice));
        }

        [Fact]
        public void AdminStepsAReturnRequestThroughItsStatesAndDeletesIt()
        {
            string order = "O" + DateTime.Now.Ticks;
            PelneLor.BLL.Backtradingpro bll = new PelneLor.BLL.Backtradingpro();
            // The request is created directly through the BLL so the admin list has a known order
            // to show.
            bll.Create(new PelneLor.Model.Backtradingpro { btType = 1, name = "m", orderid = order, proname = "Widget", procount = 2, proprice = 9.5m, btinfo = "broken", addtime = DateTime.Now });
            int id = bll.GetList("orderid='" + order + "'")[0].btid;

            SiteClient site = Admin();
            site.Get("Admin/Consumer/backtradingpro.aspx");
            Assert.Contains(order, site.Html);
            // Button1 to Button4 each move the request one state on: after step i, btstate is i+1
            // and the page shows that step's text. The manager page is reloaded before every post.
            string[] steps = { "用戶退货审核通过!", "等待用户退货!", "管理员查收用户退货!", "用户退货处理完成!" };
            for (int i = 0; i < steps.Length; i++)
            {
                site.Get("Admin/Consumer/BacktradingproManager.aspx?btID=" + id);
                site.PostBack(Fields(M, "Button" + (i + 1), "x"));
                Assert.Contains(steps[i], site.Html);
                Assert.Equal(i + 1, bll.GetModel(id).btstate);
            }

            // the list deletes through its AjaxPro method
            site.Ajax("PelneLor.Web.Admin.Consumer.backtradingpro", "ItemDelIt", "{\"id\":\"" + id + "\"}");
            Assert.Empty(bll.GetList("orderid='" + order + "'"));
        }

        [Fact]
        public void AdminReviewsAGroupBuyAndMessagesItsMember()
        {
            string title = "gb" + DateTime.Now.Ticks;
            // The group-buy row is written directly with SQL, with a fixed member id and product
            // id and StateStr 0 (not yet reviewed).
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text,
                "INSERT INTO PelneLor_GroupBuy1 (MemID,MemName,ProID,ProName,TitleStr,DescribeStr,ContentStr,StateStr,CreateTime,ActivityTime1,ActivityTime2,Area) VALUES (@MemID,'gm',987654,'Widget',@Title,'d','c',0,@Now,@Now,@Now,'Beijing')",
                new SqlParameter("@MemID", 424242), new SqlParameter("@Title", title), new SqlParameter("@Now", DateTime.Now));
            // IF NOT EXISTS keeps the row single across runs. Its Pur_Count 10 is the target the
            // view page must show.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text,
                "IF NOT EXISTS (SELECT 1 FROM PelneLor_IntePurchase WHERE Pro_ID='987654') INSERT INTO PelneLor_IntePurchase (Pro_ID,Pur_Count,Pur_ladderCount) VALUES ('987654',10,'10')");
            PelneLor.BLL.PelneLor_GroupBuy1 bll = new PelneLor.BLL.PelneLor_GroupBuy1();
            // The title goes into the filter text unquoted beyond its quotes; it holds only
            // letters and digits, so the filter is well formed.
            int id = bll.GetList(" TitleStr='" + title + "'")[0].Id;

            SiteClient site = Admin();
            site.Get("Admin/Consumer/groupManager.aspx");
            Assert.Contains(title, site.Html);
            // Review sets StateStr to 1, and the response body is only the result text.
            site.Post("Admin/Consumer/groupManager.aspx", Fields("", "Option", "review", "ID", id.ToString()));
            Assert.Equal("数据审核成功", site.Html);
            Assert.Equal(1, bll.GetModel(id).StateStr);

            site.Get("Admin/Consumer/GroupBuyByView.aspx?ID=" + id + "&proID=987654&memID=424242&memName=gm");
            Assert.Contains("目标数:10", site.Html);
            // The message sent from the view page is stored as a short message for member 424242,
            // which is then found by its subject.
            site.PostBack(Fields(M, "TextBox2", "Approved " + title, "TextBox1", "go ahead", "Button1", "发送"));
            Assert.Contains("你的邮件已经发送成功.", site.Html);
            Assert.Single(new PelneLor.BLL.Shortnews().GetAlltjgl(424242, "Approved " + title));

            site.Post("Admin/Consumer/groupManager.aspx", Fields("", "Option", "del", "ID", id.ToString()));
            Assert.Empty(bll.GetList(" TitleStr='" + title + "'"));
        }

        [Fact]
        public void AdminViewsAndClearsFavouritesAndCarts()
        {
            string name = "mc" + DateTime.Now.Ticks;
            SiteClient member = new SiteClient();
            member.SignInMember(name, "secret1");
            int uid = new PelneLor.BLL.UserCommon().GetListByColumn("UserName", name)[0].UID;
            PelneLor.BLL.Product products = new PelneLor.BLL.Product();
            // One model object is reused. Each Create returns its own id, so renaming and
            // repricing between the two calls gives two separate products.
            PelneLor.Model.Product product = new PelneLor.Model.Product { Pro_Name = "Widget" + name, Pro_CID = "0", Pro_ShopPrice = 9.5m, Pro_MarketPrice = 10,
                Pro_Integral = 0, Pro_IntegralPrice = 0, Pro_VirtualCurrencies = 0, Pro_PutoutID = 0, Pro_PutoutTypeId = 0 };
            int widget = products.Create(product);
            product.Pro_Name = "Gadget" + name;
            product.Pro_ShopPrice = 20;
            int gadget = products.Create(product);
            // Adds the widget to the member's favourites through the product page's AjaxPro
            // method.
            member.Ajax("PelneLor.Web.ProductContent", "Collection", "{\"strId\":\"" + widget + "\"}");
            PelneLor.BLL.Favorite favorites = new PelneLor.BLL.Favorite();
            int favorite = favorites.GetListByColumn("CollectionName", name)[0].ID;
            // the member's cart, filled as the member fills it, is kept in the member's own profile
            member.Get("ShoppingCartFirst.aspx?addItem=" + widget);
            // The widget is added twice, so its cart line has quantity 2.
            member.Get("ShoppingCartFirst.aspx?addItem=" + widget);
            member.Get("ShoppingCartFirst.aspx?addItem=" + gadget);

            SiteClient site = Admin();
            // the newest records are on the lists' last pages (the pager's Event/pageIndex; a higher index shows the last page)
            site.Get("Admin/Accessories/Collection.aspx?Event=page&pageIndex=9999");
            Assert.Contains("MemberInfo.aspx?Pro_ID=" + uid + "'>" + name + "</a>", site.Html);
            site.Post("Admin/Accessories/Collection.aspx", Fields("", "Option", "del", "ID", favorite + ","));
            Assert.Empty(favorites.GetListByColumn("CollectionName", name));

            // found by the member's name: 2 products, 总价 counting the quantities (2 x 9.50 + 20); the content page shows 2 x 9.50
            site.Get("Admin/Product/ShoppingCartList.aspx?Ty=4&Event=page&pageIndex=9999");
            // Captures the cart id from the row that has the member's name, 2 products and a total
            // of 39.00 (2 × 9.50 + 20). With no matching row the group is empty, which the next
            // line rejects.
            string cart = Regex.Match(site.Html, "ShoppingCartContent.aspx\\?id=(\\d+)'>" + name + "</a></td><td>[^<]*</td><td>2</td><td>39.00</td>").Groups[1].Value;
            Assert.NotEqual("", cart);
            site.Get("Admin/Product/ShoppingCartContent.aspx?id=" + cart);
            Assert.Contains(name + "@example.com", site.Html);
            // Line total of the widget: 2 × 9.50 = 19.00.
            Assert.Contains("<td>19.00</td>", site.Html);

            // clearing carts (ShoppingCartList.aspx?Del=) acts on every cart of a period, so the test removes its own
            new PelneLor.BLL.ShoppingCart().Delete("UniqueID=" + cart);
        }

        /// <summary>The body of a received message (the site sends it base64-encoded).</summary>
        private static string Body(string message)
        {
            // Headers end at the first blank line; everything after it is the body, trimmed.
            string body = message.Substring(message.IndexOf("\r\n\r\n", StringComparison.Ordinal) + 4).Trim();
            // The sink stored each line with CRLF, so these are removed to join the base64 lines
            // before decoding. Text that is not base64 throws FormatException.
            return Encoding.UTF8.GetString(Convert.FromBase64String(body.Replace("\r\n", "")));
        }

        /// <summary>
        /// Receives what the site sends to the mail server its settings name (seeded 127.0.0.1:25): each message
        /// as its RCPT lines followed by the DATA text.
        /// </summary>
        private sealed class SmtpSink : IDisposable
        {
            /// <summary>
            /// Fixed loopback port 25. If that port is taken, Start throws SocketException and the
            /// constructor fails.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 25);
            /// <summary>
            /// Written by the accepting thread and read by the test, so every access takes a lock
            /// on it.
            /// </summary>
            private readonly List<string> messages = new List<string>();

            public SmtpSink()
            {
                listener.Start();
                // A background thread, so it never keeps the test process alive. It loops until
                // Dispose stops the listener.
                new Thread(Run) { IsBackground = true }.Start();
            }

            public List<string> Messages
            {
                // Returns a copy taken under the lock, so the caller can enumerate it while the
                // thread keeps adding.
                get { lock (messages) return new List<string>(messages); }
            }

            private void Run()
            {
                try
                {
                    while (true)
                    {
                        // One connection at a time. A single connection may carry several messages
                        // before QUIT.
                        using (TcpClient client = listener.AcceptTcpClient())
                        using (NetworkStream stream = client.GetStream())
                        {
                            StreamReader reader = new StreamReader(stream);
                            // AutoFlush sends each reply at once, and NewLine gives the CRLF line
                            // ends SMTP needs.
                            StreamWriter writer = new StreamWriter(stream) { NewLine = "\r\n", AutoFlush = true };
                            writer.WriteLine("220 test");
                            StringBuilder message = new StringBuilder();
                            bool data = false;
                            string line;
                            while ((line = reader.ReadLine()) != null)
                            {
                                // A line of "." ends the DATA text. The stored message is the RCPT
                                // lines gathered before DATA followed by the data lines.
                                if (data && line == ".")
                                {
                                    data = false;
                                    lock (messages) messages.Add(message.ToString());
                                    message.Clear();
                                    writer.WriteLine("250 ok");
                                }
                                else if (data)
                                {
                                    message.Append(line).Append("\r\n");
                                }
                                else if (line.StartsWith("DATA", StringComparison.OrdinalIgnoreCase))
                                {
                                    data = true;
                                    writer.WriteLine("354 go on");
                                }
                                else if (line.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase))
                                {
                                    writer.WriteLine("221 bye");
                                    break;
                                }
                                else
                                {
                                    // Every other command, such as EHLO, MAIL or RCPT, is answered
                                    // 250. Only RCPT lines are kept, so tests can check the
                                    // recipient.
                                    if (line.StartsWith("RCPT", StringComparison.OrdinalIgnoreCase)) message.Append(line).Append("\r\n");
                                    writer.WriteLine("250 ok");
                                }
                            }
                        }
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
                catch (InvalidOperationException) { }
            }

            public void Dispose()
            {
                // Stops accepting. The blocked accept then throws, and Run returns through its
                // catch blocks.
                listener.Stop();
            }
        }
    }
}
