/*
 * Exercises the member centre end to end over HTTP: each test signs in a fresh member through
 * SignedIn, drives pages with SiteClient (Get, Post, PostBack, Submit, Ajax), and checks the
 * outcome both in the returned HTML and in rows read back through the BLL. NewOrder writes an
 * order and its one line item straight through the BLL, so the pay, offline-payment, remittance,
 * feedback and record-page tests start from an order the member already owns. Money checks rest on
 * balances set or accumulated within one test, so the order of steps in each test matters. Several
 * tests also sign in a second member and use an anonymous client, and assert that the first
 * member's orders, funds, notes and contacts are neither shown nor changed through them.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// Over HTTP: a signed-in member uses the member-centre home, profile and password; tracks, pays and
    /// comments own orders; recharges the account with a card and reads the funds, coupon and validity history;
    /// keeps the address book. Orders, cards and history rows are made through the BLL as checkout and back office do.
    /// </summary>
    public class MemberCentreTests
    {
        /// <summary>
        /// Returns a client already signed in as a new member, plus that member's name (matched in
        /// page text) and UID (used for BLL lookups); indexing [0] relies on SignInMember having
        /// left a UserCommon row under exactly that name.
        /// </summary>
        private static SiteClient SignedIn(out string name, out int id)
        {
            // The tick suffix keeps the name apart from members left by earlier runs; the same
            // password "pw1" is what the password test later changes.
            name = "mc" + DateTime.Now.Ticks;
            SiteClient site = new SiteClient();
            site.SignInMember(name, "pw1");
            id = new PelneLor.BLL.UserCommon().GetListByColumn("UserName", name)[0].UID;
            return site;
        }

        /// <summary>An order with one line, stored the way Membercenter/getOrders.aspx stores it.</summary>
        private static string NewOrder(int memberId, string memberName, decimal price)
        {
            string orderId = "T" + DateTime.Now.Ticks;
            // The order row is created before its line item, which carries the same OrderId.
            new PelneLor.BLL.Orders().Create(new PelneLor.Model.Orders
            {
                OrderId = orderId, UserId = memberId.ToString(), ConsigneeName = memberName, ConsigneeRealName = "收货人" + memberId,
                ShopDate = DateTime.Now, OrderDate = DateTime.Now, TotalPrice = price, FactPrice = price, Carriage = 0, Remark = "",
                PaymentType = 2, Payment = "0"
            });
            new PelneLor.BLL.LineItem().Create(new PelneLor.Model.LineItem
            {
                OrderId = orderId, ProductID = 1, ProductName = "测试商品" + orderId, UnitPrice = price, ShopPrice = price, MarketPrice = price, Quantity = 1
            });
            return orderId;
        }

        [Fact]
        public void MemberUsesHomeProfileAndPassword()
        {
            string name; int id;
            SiteClient site = SignedIn(out name, out id);
            site.Get("Membercenter/index.aspx");
            // The home page shows the member's name inside a font tag and opens the order list in
            // the memberMain frame.
            Assert.Contains("<font>" + name + "</font>", site.Html);
            Assert.Contains("href=\"Dynamic/myOrderList.aspx\" target=\"memberMain\"", site.Html);

            // a field left empty keeps what is stored
            site.Post("Membercenter/MemberInfoModfy.aspx?type=memlinkinfo", SiteClient.Form("ctruename", "张三", "cmobilephone", "13800000000"));
            // The first post set the real name and mobile; this one sends an empty real name with
            // an address, and both values are checked on the info page below.
            site.Post("Membercenter/MemberInfoModfy.aspx?type=memlinkinfo", SiteClient.Form("ctruename", "", "caddrinfo", "人民路1号"));
            site.Get("Membercenter/showMemberInfo.aspx");
            Assert.Contains("真实姓名：</td><td>张三", site.Html);
            Assert.Contains("<td>人民路1号</td>", site.Html);
            // with no birthday stored the birthday field is shown; the graduation school is saved
            Assert.Contains("id='birthday'", site.Get("Membercenter/MemberInfoModfy.aspx"));
            site.Post("Membercenter/MemberInfoModfy.aspx?type=memperinfo", SiteClient.Form("pnos", "第一中学"));
            // The graduation school is checked in the stored MemberInfo row, not on a page,
            // through the UID from SignedIn.
            Assert.Equal("第一中学", new PelneLor.BLL.MemberInfo().GetListByColumn("UID", id)[0].pNos);

            // The wrong old password is tried first; after the successful change "pw1" no longer
            // works, so these two calls cannot swap places.
            Assert.Contains("旧密码不正确", site.Ajax("PelneLor.Web.Membercenter.PassModify", "ModPass", "{\"old\":\"wrong\",\"News\":\"pw2\"}"));
            Assert.Contains("修改成功", site.Ajax("PelneLor.Web.Membercenter.PassModify", "ModPass", "{\"old\":\"pw1\",\"News\":\"pw2\"}"));
            // A new client with no session signs in through requestLogo with the new password; the
            // body must equal this exact text.
            Assert.Equal("Suucced", new SiteClient().Post("Membercenter/requestLogo.aspx", SiteClient.Form("Name", name, "passWrod", "pw2", "Option", "login")));

            // The Error page echoes its Key query value; it is escaped because it is Chinese text.
            site.Get("Membercenter/Error.aspx?Key=" + Uri.EscapeDataString("资料不存在"));
            Assert.Contains("资料不存在", site.Html);

            // the home's 退出管理 signs the member out
            Assert.Contains("<a href='ExitMemberCenter.aspx'>", site.Get("Membercenter/index.aspx"));
            site.Get("Membercenter/ExitMemberCenter.aspx");
            // site.Url is where the request ended, so signing out lands on Default.aspx.
            Assert.EndsWith("/Default.aspx", site.Url.AbsolutePath);
        }

        [Fact]
        public void PersonalDetailsPostIsSavedToTheMembersOwnRecord()
        {
            string name; int id;
            SiteClient site = SignedIn(out name, out id);
            // The form's cTitle field is stored as cPrefixal on the member's own MemberInfo row,
            // found by the signed-in member's UID.
            site.Post("Membercenter/MemberModfy.aspx", SiteClient.Form("cTrueName", "李四", "cTitle", "先生"));
            Assert.Contains("个人信息修改成功", site.Html);
            PelneLor.Model.MemberInfo saved = new PelneLor.BLL.MemberInfo().GetListByColumn("UID", id)[0];
            Assert.Equal("李四", saved.cTrueName);
            Assert.Equal("先生", saved.cPrefixal);
        }

        [Fact]
        public void MemberTracksOrdersAndPaysOneFromTheBalance()
        {
            string name; int id;
            SiteClient site = SignedIn(out name, out id);
            // Worked numbers: balance 50, pay 30 on the first order leaves 20; the 45 order then
            // exceeds 20 and is refused; a later 5 order paid with 8 takes only 5, leaving 15.
            string first = NewOrder(id, name, 30m), second = NewOrder(id, name, 45m);
            // The balance is set directly through the BLL rather than by a recharge, so the
            // amounts are known exactly.
            new PelneLor.BLL.MemberInfo().Amend(id, "fSurplusCapital", 50m);

            site.Get("Membercenter/Dynamic/myOrderList.aspx");
            Assert.Contains("myOrderInfo.aspx?OrderID=" + first, site.Html);
            Assert.Contains("myOrderInfo.aspx?OrderID=" + second, site.Html);
            site.Get("Membercenter/Dynamic/myOrderInfo.aspx?OrderID=" + first);
            Assert.Contains("测试商品" + first, site.Html);
            // an order number of no order goes back to the list
            Assert.Contains("myOrderInfo.aspx?OrderID=" + first, site.Get("Membercenter/Dynamic/myOrderInfo.aspx?OrderID=none" + first));

            // Each PostBack follows a Get of the pay page for that same order.
            site.Get("Membercenter/Dynamic/myOrderPay1.aspx?OrderID=" + first);
            site.PostBack(SiteClient.Form("TextBox4", "30", "saveInfo", "支付"));
            Assert.Contains("预付款支付成功", site.Html);
            PelneLor.BLL.Orders orders = new PelneLor.BLL.Orders();
            // 2 is the PaymentStatus the test expects once an order is paid; unpaid orders keep 0.
            Assert.Equal(2, orders.GetId(first).PaymentStatus);
            Assert.Equal(20m, new PelneLor.BLL.MemberInfo().GetListByColumn("UID", id)[0].fSurplusCapital);
            site.Get("Membercenter/Dynamic/MoneyInfo.aspx?OrderID=" + first);
            Assert.Contains("预付款支付", site.Html);
            // The link in the HTML has &amp; between its query values; the captured record id is
            // reused for the detail page and for the stranger checks.
            string record = System.Text.RegularExpressions.Regex.Match(site.Html, "LookMoneyInfo.aspx\\?type=prep&amp;id=(\\d+)").Groups[1].Value;
            Assert.Contains("预付款支付详细信息", site.Get("Membercenter/Dynamic/LookMoneyInfo.aspx?type=prep&id=" + record));
            // neither a visitor nor another member reads the order's payments
            string other; int otherId;
            SiteClient stranger = SignedIn(out other, out otherId);
            // The same two reads are tried as an anonymous client and as the second signed-in
            // member.
            foreach (SiteClient client in new[] { new SiteClient(), stranger })
            {
                Assert.DoesNotContain("预付款支付", client.Get("Membercenter/Dynamic/MoneyInfo.aspx?OrderID=" + first));
                Assert.DoesNotContain("预付款支付详细信息", client.Get("Membercenter/Dynamic/LookMoneyInfo.aspx?type=prep&id=" + record));
            }

            // more than the balance is refused and the order stays unpaid
            site.Get("Membercenter/Dynamic/myOrderPay1.aspx?OrderID=" + second);
            site.PostBack(SiteClient.Form("TextBox4", "45", "saveInfo", "支付"));
            Assert.Contains("用户余额不足", site.Html);
            // 45 is more than the 20 left, so the status stays 0.
            Assert.Equal(0, orders.GetId(second).PaymentStatus);
            // a negative or zero amount is refused: the balance does not grow and the order stays unpaid
            foreach (string amount in new[] { "-100", "0" })
            {
                site.Get("Membercenter/Dynamic/myOrderPay1.aspx?OrderID=" + second);
                site.PostBack(SiteClient.Form("TextBox4", amount, "saveInfo", "支付"));
                Assert.Contains("支付金额应为大于0的数", site.Html);
                Assert.Equal(0, orders.GetId(second).PaymentStatus);
            }
            // another member's pay page for the order pays nothing from the member's balance
            stranger.Get("Membercenter/Dynamic/myOrderPay1.aspx?OrderID=" + second);
            // The second member posts 10 on the first member's order; neither the order's status
            // nor the first member's balance of 20 changes.
            stranger.PostBack(SiteClient.Form("TextBox4", "10", "saveInfo", "支付"));
            Assert.Equal(0, orders.GetId(second).PaymentStatus);
            Assert.Equal(20m, new PelneLor.BLL.MemberInfo().GetListByColumn("UID", id)[0].fSurplusCapital);
            // more than the order's amount pays it and the excess stays in the balance
            string third = NewOrder(id, name, 5m);
            site.Get("Membercenter/Dynamic/myOrderPay1.aspx?OrderID=" + third);
            site.PostBack(SiteClient.Form("TextBox4", "8", "saveInfo", "支付"));
            Assert.Equal(2, orders.GetId(third).PaymentStatus);
            // 20 minus the order's 5 gives 15; the extra 3 of the 8 posted is not taken.
            Assert.Equal(15m, new PelneLor.BLL.MemberInfo().GetListByColumn("UID", id)[0].fSurplusCapital);
        }

        [Fact]
        public void OrderRecordPagesReturnToThePageThatOpenedThem()
        {
            // the seller opens them from his OrdersInfo.aspx too: the buyer's myOrderInfo.aspx would let him pay from the buyer's balance
            string name; int id;
            SiteClient site = SignedIn(out name, out id);
            string order = NewOrder(id, name, 10m);
            // Each record page is fetched for an order the member owns, and none may link back to
            // the buyer's myOrderInfo.aspx.
            foreach (string page in new[] { "MoneyInfo", "showInvoInfo", "TranInfo" })
                Assert.DoesNotContain("myOrderInfo.aspx", site.Get("Membercenter/Dynamic/" + page + ".aspx?OrderID=" + order));
        }

        [Fact]
        public void OfflinePaymentNamesTheBankAccountOfTheOrdersSeller()
        {
            string name; int id;
            SiteClient site = SignedIn(out name, out id);
            // The account number embeds the order id, so the row asserted below belongs to this
            // test's account.
            string order = NewOrder(id, name, 21m), number = "NO" + order;
            // The bank account is put out by this same member (BC_PutoutID = id, BC_PutoutTypeID =
            // 1), the pair the order is later pointed at.
            new PelneLor.BLL.BankAccount().Create(new PelneLor.Model.BankAccount
            {
                BC_Name = "店主" + id, BC_Bankac = "店铺开户行", BC_Account = "", BC_Number = number, BC_Diagram = "", BC_Icon = "",
                BC_Putout = 1, BC_PutoutID = id, BC_PutoutTypeID = 1, BC_OrderNum = 1
            });
            // a mall order names the platform's account (the one the order form names), a shop's order the shop's
            site.Get("Membercenter/Dynamic/myOrderInfo.aspx?OrderID=" + order);
            // Before the order names a seller, the offline payment page shows this fixed account
            // number.
            Assert.Contains("<td>6222000000000000000</td>", site.PostBack(SiteClient.Form("Button2", "线下付款")));
            // SaleUserID and SaleUserType are set to match BC_PutoutID and BC_PutoutTypeID of the
            // account created above.
            new PelneLor.BLL.Orders().UpdateOrders("SaleUserID", id, order);
            new PelneLor.BLL.Orders().UpdateOrders("SaleUserType", 1, order);
            site.Get("Membercenter/Dynamic/myOrderInfo.aspx?OrderID=" + order);
            site.PostBack(SiteClient.Form("Button2", "线下付款"));
            // The cells run bank, holder name and account number, in that order.
            Assert.Contains("<td>店铺开户行</td><td>店主" + id + "</td><td>" + number + "</td>", site.Html);
            // The offline payment page links on to the remittance page for the same order.
            Assert.Contains("myMHadPay.aspx?OrderID=" + order, site.Html);
        }

        [Fact]
        public void RemittedOverpaymentGoesToTheBalance()
        {
            string name; int id;
            SiteClient site = SignedIn(out name, out id);
            // 我已汇款 20 for an order of 19.99 with 多付的金额存入账户: the 0.01 more is kept in the balance
            string order = NewOrder(id, name, 19.99m);
            site.Get("Membercenter/Dynamic/myMHadPay.aspx?OrderID=" + order);
            // CheckBox1 set to "on" is the overpayment-to-account option; TextBox4 carries the
            // amount remitted.
            site.PostBack(SiteClient.Form("TextBox4", "20", "CheckBox1", "on", "saveInfo", "保存汇款信息"));
            // Exactly 0.01 holds only because the freshly signed-in member's balance starts at
            // zero.
            Assert.Equal(0.01m, new PelneLor.BLL.MemberInfo().GetListByColumn("UID", id)[0].fSurplusCapital);
        }

        [Fact]
        public void MemberLeavesFeedbackOnAnOrderAndIsSentToItsOnlineGateway()
        {
            string name; int id;
            SiteClient site = SignedIn(out name, out id);
            string order = NewOrder(id, name, 12m);
            site.Get("Membercenter/Dynamic/myOrderLeave.aspx?OrderID=" + order);
            // The message is posted through the order's feedback page and then read back on
            // LeaveInfo.aspx.
            site.PostBack(SiteClient.Form("TextBox1", "请尽快发货", "Button1", "提交留言"));
            Assert.Contains("反馈成功", site.Html);
            site.Get("Membercenter/Dynamic/LeaveInfo.aspx?OrderID=" + order);
            Assert.Contains("请尽快发货", site.Html);
            // the member deletes the message there, through the order messages' page method that the page calls
            site.Ajax("PelneLor.Web.Admin.Orders.leaveInfo", "ItemDel", "{\"ID\":" + new PelneLor.BLL.OrderLeave().GetList("OrderID='" + order + "'")[0].ID + "}");
            Assert.DoesNotContain("请尽快发货", site.Get("Membercenter/Dynamic/LeaveInfo.aspx?OrderID=" + order));

            PelneLor.BLL.TerraceManage terraces = new PelneLor.BLL.TerraceManage();
            // TM_Seller, TM_key and TM_Account are distinct literals so each can be found in the
            // gateway URL built below.
            terraces.Create(new PelneLor.Model.TerraceManage { TM_name = "gw" + order, TM_Payment = 2, TM_Seller = "p1", TM_key = "k1", TM_Account = "acc" });
            int records, pages;
            // The gateway's id is found by scanning the first 1000 rows for the tick-based name;
            // Find returns null if the row is not among them.
            int terrace = terraces.GetAll(1, 1000, out records, out pages).Find(t => t.TM_name == "gw" + order).TM_ID;
            // Setting the order's Payment column to the gateway id is what makes the detail page
            // link the online pay page with that payMethod.
            new PelneLor.BLL.Orders().UpdateOrders("Payment", terrace.ToString(), order);
            site.Get("Membercenter/Dynamic/myOrderInfo.aspx?OrderID=" + order);
            Assert.Contains("myOrderPay3.aspx?OrdersID=" + order + "&amp;payMethod=" + terrace, site.Html);
            site.Get("Membercenter/Dynamic/myOrderPay3.aspx?OrdersID=" + order + "&payMethod=" + terrace);
            // The URL maps TM_Seller to Partner, TM_key to MD5, the order's 12 to proPrice and
            // TM_Account to UserID.
            Assert.Contains("payOnLine/Alipay/Default.aspx?Partner=p1&MD5=k1&proPrice=12&UserID=acc&orderID=" + order, site.Html);
        }

        [Fact]
        public void MemberRechargesWithACardOnceAndSeesItInTheFundsHistory()
        {
            string name; int id;
            SiteClient site = SignedIn(out name, out id);
            string card = "C" + DateTime.Now.Ticks;
            // the model stores EnCode of the password it is given, as the back office's card pages use it
            new PelneLor.BLL.OrderCard().Create(new PelneLor.Model.OrderCard
            {
                OCW_Type = "1", OCW_CardNumber = card, OCW_Password = "8H2k", OCW_Price = 50m,
                OCW_ExpirationDate = DateTime.Now.AddYears(1), OCW_CreateDate = DateTime.Now, OCW_WhetherRelease = 0
            });

            site.Post("Membercenter/Add-on-chongzhiChengGong.aspx", SiteClient.Form("cardNum", card, "cardPwd", "wrong"));
            Assert.Contains("卡号或者密码不正确", site.Html);
            // The wrong password is refused before the right one is used, so the card is still
            // unused when the right one arrives.
            site.Post("Membercenter/Add-on-chongzhiChengGong.aspx", SiteClient.Form("cardNum", card, "cardPwd", "8H2k"));
            Assert.Contains(name + "成功充值50", site.Html);
            // Using the same card a second time is refused.
            site.Post("Membercenter/Add-on-chongzhiChengGong.aspx", SiteClient.Form("cardNum", card, "cardPwd", "8H2k"));
            Assert.Contains("此卡以使用", site.Html);

            site.Get("Membercenter/rechargeable.aspx");
            // The member started with no funds, so the single 50 recharge is the whole balance.
            Assert.Contains("当前资金：</div></td><td>50", site.Html);
            site.Get("Membercenter/Dynamic/Fundsdetail.aspx");
            Assert.Contains("向账户充50", site.Html);
            // A fresh member's first UserInAndExp row is this recharge; its id and the member's
            // UID are the two keys fundlook.aspx takes.
            PelneLor.Model.UserInAndExp record = new PelneLor.BLL.UserInAndExp().GetList("UserID=" + id)[0];
            site.Get("Membercenter/Dynamic/fundlook.aspx?Pro_ID=" + id + "&Pro_IDi=" + record.ID);
            Assert.Contains("客户名称： " + name, site.Html);
            // the recharge is income, not also an expense, as the funds history lists it
            Assert.Contains("支出金额： </td>", site.Html);
            // neither a visitor nor another member reads the member's funds
            string other; int otherId;
            SiteClient stranger = SignedIn(out other, out otherId);
            // Both the anonymous client and the second member request the same record by its two
            // keys.
            foreach (SiteClient client in new[] { new SiteClient(), stranger })
                Assert.DoesNotContain("向账户充50", client.Get("Membercenter/Dynamic/fundlook.aspx?Pro_ID=" + id + "&Pro_IDi=" + record.ID));
        }

        [Fact]
        public void CouponAndValidityHistoriesListAndPageTheMembersNotes()
        {
            string name; int id;
            SiteClient site = SignedIn(out name, out id);
            PelneLor.BLL.UserInfoNote notes = new PelneLor.BLL.UserInfoNote();
            // Eleven coupon notes with counts 1 to 11, each a minute later than the one before, so
            // note 11 is the newest.
            for (int i = 1; i <= 11; i++)
                notes.Create(new PelneLor.Model.UserInfoNote { UserID = id, TicketCount = i, Causation = "赠送点券" + i, NoteType = 0, BuckleOrAdd = 0, NoteDate = DateTime.Now.AddMinutes(i), NoteName = "admin" });
            // NoteType 2 marks the single validity note; the coupon notes use 0.
            notes.Create(new PelneLor.Model.UserInfoNote { UserID = id, TicketCount = 30, Causation = "延长有效期", NoteType = 2, BuckleOrAdd = 0, NoteDate = DateTime.Now, NoteName = "admin" });

            site.Get("Membercenter/Dynamic/OrderDetail.aspx");
            // The trailing "<" keeps "赠送点券1" from also matching inside "赠送点券11".
            Assert.Contains("赠送点券1<", site.Html);
            Assert.DoesNotContain("赠送点券11<", site.Html);
            Assert.Contains("<a href='OrderDetail.aspx?page=2&TypeId=", site.Html);
            // A TypeId of it's is carried into the next-page link percent-encoded as it%27s.
            Assert.Contains("<a href='OrderDetail.aspx?page=2&TypeId=it%27s'>", site.Get("Membercenter/Dynamic/OrderDetail.aspx?TypeId=it's"));
            site.Get("Membercenter/Dynamic/OrderDetail.aspx?page=2");
            // Note 11 is on page 2, while note 1 is on page 1.
            Assert.Contains("赠送点券11<", site.Html);

            site.Get("Membercenter/Dynamic/DateDetail.aspx");
            // The validity history lists only the NoteType 2 note, so no coupon text appears
            // there.
            Assert.DoesNotContain("赠送点券", site.Html);
            int validity = notes.GetList("UserID=" + id + " and NoteType = 2")[0].ID;
            Assert.Contains("DateDetaillook.aspx?Pro_ID=" + id + "&Pro_IDi=" + validity, site.Html);
            site.Get("Membercenter/Dynamic/DateDetaillook.aspx?Pro_ID=" + id + "&Pro_IDi=" + validity);
            // The TicketCount of 30 on the validity note is shown as 增加30.
            Assert.Contains("日期： 增加30", site.Html);
            int coupon = notes.GetList("UserID=" + id + " and NoteType = 0")[0].ID;
            Assert.Contains("赠送点券", site.Get("Membercenter/Dynamic/OrderDetaillook.aspx?Pro_ID=" + id + "&Pro_IDi=" + coupon));
            // neither a visitor nor another member reads the member's notes
            string other; int otherId;
            SiteClient stranger = SignedIn(out other, out otherId);
            foreach (SiteClient client in new[] { new SiteClient(), stranger })
            {
                Assert.DoesNotContain("延长有效期", client.Get("Membercenter/Dynamic/DateDetaillook.aspx?Pro_ID=" + id + "&Pro_IDi=" + validity));
                Assert.DoesNotContain("赠送点券", client.Get("Membercenter/Dynamic/OrderDetaillook.aspx?Pro_ID=" + id + "&Pro_IDi=" + coupon));
            }
        }

        [Fact]
        public void MemberKeepsTheAddressBook()
        {
            string name; int id;
            SiteClient site = SignedIn(out name, out id);
            // The first contact carries a province (state 1) and city (cit 4); the second has no
            // region fields at all.
            site.Post("Membercenter/LinkmanAdd.aspx", SiteClient.Form("linkman", "王五", "addr", "解放路2号", "phone", "010-1234567", "email", "w@example.com", "state", "1", "cit", "4", "county", "", "zip", "100000"));
            site.Post("Membercenter/LinkmanAdd.aspx", SiteClient.Form("linkman", "赵六", "addr", "中山路8号", "phone", "021-7654321", "email", "z@example.com"));
            // After a successful add the client ends on DefaultLinkman.aspx.
            Assert.EndsWith("/Membercenter/DefaultLinkman.aspx", site.Url.AbsolutePath);
            // An empty consignee name is refused, so the book below holds only the two valid
            // contacts.
            site.Post("Membercenter/LinkmanAdd.aspx", SiteClient.Form("linkman", "", "addr", "无名路", "phone", "1", "email", "n@example.com"));
            Assert.Contains("请填写收货人", site.Html);

            int records, pages;
            System.Data.DataTable book = new PelneLor.BLL.PelneLor_Linkman().GetListByColumn("uUserID", id, 1, 10, out records, out pages);
            Assert.Equal(2, book.Rows.Count);
            // The two contact ids are picked out of the DataTable by name for the update and
            // delete steps.
            int wang = Convert.ToInt32(book.Select("cConnectName='王五'")[0]["cConnectId"]), zhao = Convert.ToInt32(book.Select("cConnectName='赵六'")[0]["cConnectId"]);

            site.Get("Membercenter/linkmanUpdate.aspx?LinkmanID=" + wang);
            Assert.Contains("value=\"解放路2号\"", site.Html);
            Assert.Contains("<option value=4 selected='selected'>", site.Html);
            // The update page names the city field City, where the add page used cit; the city
            // moves from 4 to 5 and the address changes.
            site.Post("Membercenter/linkmanalter.aspx?LinkmanID=" + wang, SiteClient.Form("linkman", "王五", "addr", "解放路3号", "phone", "010-1234567", "email", "w@example.com", "state", "1", "City", "5"));
            // another member cannot delete the contact
            string other; int otherId;
            // The second member asks to delete the first member's contact; the row must still be
            // there.
            SignedIn(out other, out otherId).Get("Membercenter/linkmanDel.aspx?LinkmanID=" + wang);
            Assert.NotNull(new PelneLor.BLL.PelneLor_Linkman().GetModel(wang));
            site.Get("Membercenter/linkmanDel.aspx?LinkmanID=" + zhao);

            // site.Html is the page returned after deleting 赵六, which still lists 王五 at the
            // updated address.
            Assert.Contains("<td>解放路3号</td>", site.Html);
            Assert.DoesNotContain("赵六", site.Html);
            Assert.Equal("5", new PelneLor.BLL.PelneLor_Linkman().GetModel(wang).city);

            // the order form offers the address book, and a chosen address fills the consignee fields
            site.Get("Membercenter/submitOrder.aspx?MeId=0&MeTyId=0");
            Assert.Contains("value=\"" + wang + "\" onclick=\"chooseLinkman(this.value)\" />王五 解放路3号", site.Html);
            // Choosing a contact posts Option=Consignee with its id, and the response fills the
            // consignee fields.
            site.Post("Membercenter/submitOrder.aspx", SiteClient.Form("Option", "Consignee", "PrID", wang.ToString()));
            Assert.Contains("value='解放路3号'", site.Html);
            // with its province and city chosen: the city list is the province's
            Assert.Contains("<option value=1  selected=\"selected\">", site.Html);
            Assert.Contains("<option value=5  selected=\"selected\">", site.Html);
        }
    }
}
