/*
 * Drives the administrator's order and shop pages over HTTP with SiteClient, then checks both the
 * returned HTML and the rows read back through the BLL. Fixtures are made first: members by
 * signing in a new name, products and orders straight through the BLL, all made unique with
 * DateTime.Now.Ticks so tests can look their own rows up by name or id. Pay and Transfer open a
 * page with Get and then post back its form, filling the fields that several tests share. The
 * tests share only the M prefix and the site's database, so each one reads back just the rows it
 * created.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// The administrator works on orders in Admin/Orders and Admin/Shop — adds and edits orders,
    /// records payments and refunds, ships and takes back goods, issues invoices, transfers orders between
    /// members, answers order feedback, edits consignee addresses and reviews the sales overview.
    /// Members come from the quick registration, orders and products from the BLL.
    /// </summary>
    public class AdminOrderTests
    {
        /// <summary>
        /// Prefix of the posted names of controls inside the master page's ContentPlaceHolderMain;
        /// fields posted without it (SelUserNameCode, Provinces, okBtn and the like) are matched by
        /// their bare names.
        /// </summary>
        private const string M = "ctl00$ContentPlaceHolderMain$";

        /// <summary>
        /// Adds an order on OrderAdd.aspx, then saves it twice on orderModfy.aspx, checking which
        /// order fields each save writes and which it leaves alone.
        /// </summary>
        [Fact]
        public void AdminAddsAnOrderAndEditsItsItems()
        {
            int uid = NewMember();
            int productId = NewProduct(40m);
            SiteClient admin = SiteClient.Admin();
            admin.Get("Admin/Orders/orderList.aspx");
            // The list's add button leads on to OrderAdd.aspx, which the next assert checks by
            // path before the add form is posted.
            admin.PostBack(new Dictionary<string, string> { { M + "AddBtn", "添加订单" } });
            Assert.EndsWith("/Admin/Orders/OrderAdd.aspx", admin.Url.AbsolutePath);
            // Takes the option value from its visible label instead of a fixed number, so
            // ddAccount posts whatever id the seeded bank account has.
            string bank = Regex.Match(admin.Html, "value=\"([^\"]*)\">中国工商银行<").Groups[1].Value;
            // Provinces 1 and City 4 are the same pair that NewOrder stores as "1,4,"; rbInvoice
            // is left empty so no invoice choice is posted.
            admin.PostBack(new Dictionary<string, string>
            {
                { "SelUserNameCode", uid.ToString() }, { "tbName", "王五" }, { "tbLinkman", "王五" }, { "Provinces", "1" }, { "City", "4" },
                { "tbAddress", "长安街1号" }, { "tbZip", "100000" }, { "tbTel", "010-1234" }, { "ddDeliverymode", "1" }, { "ddAccount", bank },
                { "rbInvoice", "" }, { "tbDescript", "电话下单" }, { "Button1", "添加订单" }
            });
            Assert.Contains("订单添加成功", admin.Html);
            // The member is new, so Assert.Single proves the add created exactly one order for him
            // and hands it back for the later checks.
            PelneLor.Model.Orders order = Assert.Single(new PelneLor.BLL.Orders().GetListByColumn("UserId", uid.ToString()));
            // the seeded bank account is stored by its id as a bank transfer (PaymentType 1), as Membercenter/getOrders.aspx stores it
            Assert.Equal(1, order.PaymentType);
            Assert.Equal("1", order.Payment);
            Assert.Contains(order.OrderId, admin.Get("Admin/Orders/orderList.aspx"));

            // an online payment, as Membercenter/getOrders.aspx stores it (0 prepayment, 1 bank transfer, 2 online), stays one
            new PelneLor.BLL.Orders().UpdateOrders("PaymentType", 2, order.OrderId);
            admin.Get("Admin/Orders/orderModfy.aspx?OrderID=" + order.OrderId);
            // The edit page has to preselect the stored PaymentType 2 in its list, or the posted
            // DropDownList1 would not reflect the order.
            Assert.Contains("<option selected=\"selected\" value=\"2\">在线支付</option>", admin.Html);
            // SelectProduct1Code carries the product id, so this save adds one line for the 40
            // product along with the changed street.
            admin.PostBack(new Dictionary<string, string>
            {
                { M + "TextBox1", "王五" }, { M + "TextBox2", "010-1234" }, { M + "TextBox3", "长安街2号" }, { M + "TextBox4", "100000" },
                { M + "TextBox5", "w@example.com" }, { M + "TextBox6", "" }, { M + "shopDate", "2024-06-01" }, { M + "DropDownList1", "2" },
                { M + "DropDownList2", "1" }, { M + "TextBox12", "" }, { "ctl00_ContentPlaceHolderMain_SelectProduct1Code", productId.ToString() },
                { M + "add", "x" }
            });
            Assert.Contains("长安街2号", admin.Html);
            // One line item after the first save, the product picked above.
            Assert.Single(new PelneLor.BLL.LineItem().GetListByColumn("OrderId", order.OrderId));
            // the edit sets the consignee and amounts only: member, order date and remark stay
            PelneLor.Model.Orders edited = new PelneLor.BLL.Orders().GetId(order.OrderId);
            Assert.Equal(uid.ToString(), edited.UserId);
            Assert.Equal(order.OrderDate, edited.OrderDate);
            Assert.Equal("电话下单", edited.Remark);
            // 40 from the single product line plus 10 more, the freight that the next comment sets
            // apart from the order total.
            Assert.Equal(40m + 10m, edited.FactPrice);
            Assert.Equal(2, edited.PaymentType);
            // saving again, the consignee only, keeps the order total (not the paid price with the freight)
            admin.PostBack(new Dictionary<string, string>
            {
                { M + "TextBox1", "王五" }, { M + "TextBox2", "010-1234" }, { M + "TextBox3", "长安街3号" }, { M + "TextBox4", "100000" },
                { M + "TextBox5", "w@example.com" }, { M + "TextBox6", "" }, { M + "shopDate", "2024-06-01" }, { M + "DropDownList1", "2" },
                { M + "DropDownList2", "1" }, { M + "TextBox12", "" }, { M + "add", "x" }
            });
            Assert.Contains("长安街3号", admin.Html);
            // The second save posts no product code, so no line is added, and TotalPrice must
            // equal what the first save left.
            Assert.Equal(edited.TotalPrice, new PelneLor.BLL.Orders().GetId(order.OrderId).TotalPrice);

            // orderInfo lists the line by the name NewProduct gives every product.
            Assert.Contains("TestGoods", admin.Get("Admin/Orders/orderInfo.aspx?OrderID=" + order.OrderId));
            // the line's market price counts in the market total
            Assert.Contains("（市场价 40", admin.Html);
        }

        /// <summary>
        /// Awards and deducts money for the order's member, then expects operList to show both
        /// records with their direction.
        /// </summary>
        [Fact]
        public void OperListShowsTheMoneyRecordsOfTheOrdersMember()
        {
            // A Ticks-based name lets the single-member range on the reward pages target only this
            // member.
            string name = "m" + DateTime.Now.Ticks;
            string orderId = NewOrder(NewMember(name), 20m);
            SiteClient admin = SiteClient.Admin();
            admin.Get("Admin/Consumer/Cashaward.aspx");
            // RadioButton3 with TextBox1 limits the award of 5 to the named member; TextBox3 holds
            // the remark "r" plus the name that the records are matched on later.
            admin.PostBack(new Dictionary<string, string> { { M + "rbRange", "RadioButton3" }, { M + "TextBox1", name }, { M + "txtdj", "5" }, { M + "TextBox3", "r" + name }, { M + "Button1", "奖励" } });
            admin.Get("Admin/Consumer/CashawardReduce.aspx");
            // The same on the deduction page, 2 taken off, with the remark "d" plus the name.
            admin.PostBack(new Dictionary<string, string> { { M + "rbRange", "RadioButton3" }, { M + "TextBox1", name }, { M + "txtdj", "2" }, { M + "TextBox3", "d" + name }, { M + "Button1", "扣除" } });

            // The order list links each order to its money records by OrderID.
            Assert.Contains("operList.aspx?OrderID=" + orderId, admin.Get("Admin/Orders/orderList.aspx"));
            // each record says whether it took money in or out
            string records = admin.Get("Admin/Orders/operList.aspx?OrderID=" + orderId);
            // A row is the direction cell, two cells between, then the remark; the "r" remark must
            // sit in an income row and the "d" remark in an expense row.
            Assert.Matches("<td>收入</td>(\\s*<td>[^<]*</td>){2}\\s*<td>r" + name + "</td>", records);
            Assert.Matches("<td>支出</td>(\\s*<td>[^<]*</td>){2}\\s*<td>d" + name + "</td>", records);
            // an order that is not there shows empty lists, as the other order pages do
            Assert.Contains("<h4>资金记录</h4>", admin.Get("Admin/Orders/operList.aspx?OrderID=x" + name));
        }

        /// <summary>
        /// Runs a 100 order through refused refund and prepayment, then bank 60 plus prepayment 40,
        /// then a full refund, checking the status codes at each step.
        /// </summary>
        [Fact]
        public void BankTransferAndPrepaymentSettleTheOrderAndARefundIsRecorded()
        {
            int uid = NewMember();
            // A balance of 50 makes a 60 prepayment fail while a later 40 one fits, leaving 10.
            new PelneLor.BLL.MemberInfo().addUserMoney(uid, 50m);
            string orderId = NewOrder(uid, 100m);
            SiteClient admin = SiteClient.Admin();

            // a refund beyond what was paid and a prepayment beyond the balance are refused
            Pay(admin, "refundment.aspx", orderId, M, "10", new Dictionary<string, string> { { M + "TextBox6", "0" }, { M + "RadioButtonList1", "0" } });
            // Nothing has been paid yet, so even a refund of 10 exceeds the 0 paid and is refused;
            // OrderStatus stays 0.
            Assert.Contains("退订订单金额不能大于已付款金额", admin.Html);
            Assert.Equal(0, new PelneLor.BLL.Orders().GetId(orderId).OrderStatus);
            // prepPay.aspx posts its fields with bare names, hence the empty prefix and no extra
            // fields.
            Pay(admin, "prepPay.aspx", orderId, "", "60", null);
            Assert.Contains("用户余额不足", admin.Html);
            // The refused prepayment leaves no PrepayMoney record for the order.
            Assert.Null(new PelneLor.BLL.PrepayMoney().GetModel(orderId));

            // DropDownList1 and TextBox1 are extra fields this page needs; 60 of the 100 paid
            // leaves PaymentStatus 1.
            Pay(admin, "bankPay.aspx", orderId, M, "60", new Dictionary<string, string> { { M + "DropDownList1", "1" }, { M + "TextBox1", "0" } });
            Assert.Contains("银行支付成功", admin.Html);
            Assert.Equal(1, new PelneLor.BLL.Orders().GetId(orderId).PaymentStatus);

            // The 40 prepayment makes up the remaining 100 − 60, and PaymentStatus moves on to 2.
            Pay(admin, "prepPay.aspx", orderId, "", "40", null);
            Assert.Contains("预付款支付成功", admin.Html);
            Assert.Equal(2, new PelneLor.BLL.Orders().GetId(orderId).PaymentStatus);
            Assert.Equal(10m, new PelneLor.BLL.MemberInfo().GetListByColumn("UID", uid)[0].fSurplusCapital.Value);// the prepayment comes off the balance

            // 100 equals everything paid (60 + 40), so the refund passes: OrderStatus 7,
            // PaymentStatus 4 and no remittance record left.
            Pay(admin, "refundment.aspx", orderId, M, "100", new Dictionary<string, string> { { M + "TextBox6", "0" }, { M + "RadioButtonList1", "0" } });
            Assert.Contains("退款成功", admin.Html);
            PelneLor.Model.Orders refunded = new PelneLor.BLL.Orders().GetId(orderId);
            Assert.Equal(7, refunded.OrderStatus);
            Assert.Equal(4, refunded.PaymentStatus);
            Assert.Null(new PelneLor.BLL.RemittanceInfo().GetModel(orderId));
        }

        /// <summary>
        /// With 60 by bank and 40 prepaid, a refund of 10 is expected to reduce the remittance
        /// alone.
        /// </summary>
        [Fact]
        public void APartialRefundComesOffTheRemittanceFirst()
        {
            int uid = NewMember();
            // 50 of balance covers the 40 prepayment below.
            new PelneLor.BLL.MemberInfo().addUserMoney(uid, 50m);
            string orderId = NewOrder(uid, 100m);
            SiteClient admin = SiteClient.Admin();
            Pay(admin, "bankPay.aspx", orderId, M, "60", new Dictionary<string, string> { { M + "DropDownList1", "1" }, { M + "TextBox1", "0" } });
            Pay(admin, "prepPay.aspx", orderId, "", "40", null);
            Assert.Contains("预付款支付成功", admin.Html);

            // 10 of the 60 remitted go back; the 40 prepaid stay as they are
            Pay(admin, "refundment.aspx", orderId, M, "10", new Dictionary<string, string> { { M + "TextBox6", "0" }, { M + "RadioButtonList1", "0" } });
            Assert.Contains("退款成功", admin.Html);
            // 60 remitted − 10 refunded = 50; the prepayment record still holds its 40.
            Assert.Equal(50m, new PelneLor.BLL.RemittanceInfo().GetModel(orderId).RemittanceMoney);
            Assert.Equal(40m, new PelneLor.BLL.PrepayMoney().GetModel(orderId).PayoutMoney);
        }

        /// <summary>
        /// Ships an order, finds it among shipped consignments, records its return and finds it
        /// among returns.
        /// </summary>
        [Fact]
        public void AdminShipsAnOrderAndRecordsItsReturn()
        {
            string orderId = NewOrder(NewMember(), 30m);
            SiteClient admin = SiteClient.Admin();
            admin.Get("Admin/Orders/sendConsignment.aspx?OrderID=" + orderId);
            // The consignment page's controls are posted with bare names, without M.
            admin.PostBack(new Dictionary<string, string>
            {
                { "getMoneyDate", "2024-06-02" }, { "DropDownList2", "1" }, { "TextBox6", "SF" + orderId }, { "TextBox7", "admin" },
                { "TextBox2", "" }, { "TextBox5", "" }, { "saveInfo", "保存" }
            });
            Assert.Contains("发货信息保存成功", admin.Html);
            PelneLor.Model.Consignment sent = Assert.Single(new PelneLor.BLL.Consignment().GetList("OrderID = '" + orderId + "'"));
            // The consignment takes its consignee from the order, which NewOrder names "收货人" plus
            // the order id.
            Assert.Equal("收货人" + orderId, sent.ConsignmentPeople);
            admin.Get("Admin/Orders/sendGoodsManage.aspx");
            // Button2 with that label filters the consignment list; the new order must be among
            // those shown.
            Assert.Contains(orderId, admin.PostBack(new Dictionary<string, string> { { "Button2", "已发货" } }));

            admin.Get("Admin/Orders/backConsignment.aspx?OrderID=" + orderId);
            // Unlike the shipping page, the return page's controls carry the M prefix.
            admin.PostBack(new Dictionary<string, string>
            {
                { M + "getMoneyDate", "2024-06-05" }, { M + "TextBox8", "TH1" }, { M + "TextBox7", "admin" }, { M + "TextBox2", "" },
                { M + "TextBox5", "" }, { M + "saveInfo", "保存" }
            });
            // A saved return ends on the shared success page.
            Assert.EndsWith("/Admin/Succeed/SueeccdOrder.aspx", admin.Url.AbsolutePath);
            // After the return the order's OgisticsStatus is expected to be 6.
            Assert.Equal(6, new PelneLor.BLL.Orders().GetId(orderId).OgisticsStatus);
            admin.Get("Admin/Shop/BankGoodsManage.aspx");
            // the newest record is on the last page (the pager's Event/pageIndex; a higher index shows the last page)
            Assert.Contains(orderId, admin.PostBack(new Dictionary<string, string> { { "Button2", "退货单" }, { "Event", "page" }, { "pageIndex", "9999" } }));
        }

        /// <summary>
        /// Issues two invoices for one order, deletes one from the list page and then removes the
        /// rest in a single ajax call.
        /// </summary>
        [Fact]
        public void AdminIssuesInvoicesListsAndDeletesOne()
        {
            string orderId = NewOrder(NewMember(), 60m);
            SiteClient admin = SiteClient.Admin();
            // Two numbers, A and B, so deleting B can be checked against A staying.
            foreach (string number in new[] { "A" + orderId, "B" + orderId })
            {
                admin.Get("Admin/Orders/invoice.aspx?OrderID=" + orderId);
                admin.PostBack(new Dictionary<string, string>
                {
                    { M + "getMoneyDate", "2024-06-03" }, { M + "DropDownList1", "1" }, { M + "TextBox6", number }, { M + "TextBox7", "某公司" },
                    { M + "TextBox8", "办公用品" }, { M + "TextBox9", "30" }, { M + "TextBox10", "admin" }, { M + "TextBox2", "" },
                    { M + "TextBox5", "" }, { M + "saveInfo", "保存" }
                });
                // SueeccdOrder.aspx?Key=发票: the test client reads the UTF-8 Location as Latin-1, so only the fixed text is checked
                Assert.Contains("信息保存成功", admin.Html);
            }
            // invoInfo shows the order's invoices, B among them.
            Assert.Contains("B" + orderId, admin.Get("Admin/Shop/invoInfo.aspx?OrderID=" + orderId));

            // B, the newer invoice, is on the last page
            admin.Get("Admin/Shop/InvoiManage.aspx");
            // pageIndex 9999 is past the last page, which the pager answers with the last page,
            // where B, the newest, is listed.
            string list = admin.PostBack(new Dictionary<string, string> { { "Event", "page" }, { "pageIndex", "9999" } });
            // Splits the list at each "<tr" to get the one row that shows B's number.
            string row = Array.Find(list.Split(new[] { "<tr" }, StringSplitOptions.None), r => r.Contains(">B" + orderId + "<"));
            // The checkbox name carries a ctl index that depends on the row's position, so it is
            // read from the row, not built.
            string box = Regex.Match(row, "name=\"(GridView1\\$ctl\\d+\\$chkItem)\"").Groups[1].Value;
            // Ticking only B's box and deleting must leave A, as the next two asserts check.
            admin.PostBack(new Dictionary<string, string> { { box, "on" }, { "Button1", "删除选中" } });
            Assert.DoesNotContain(">B" + orderId + "<", admin.Html);
            Assert.Equal("A" + orderId, Assert.Single(new PelneLor.BLL.InvoiceItem().GetListByColumn("OrderID", orderId)).InvoiceNumber);

            // several items at once, their numbers comma-separated
            PelneLor.BLL.InvoiceItem items = new PelneLor.BLL.InvoiceItem();
            PelneLor.Model.InvoiceItem a = items.GetListByColumn("OrderID", orderId)[0];
            // Adds a copy of A's record; Add returns its new id, so the order now has two invoice
            // items with ids a.ID and c.
            int c = items.Add(a);
            // ItemListDel takes the ids in one comma-separated string; both must go.
            admin.Ajax("PelneLor.Web.Admin.Shop.InvoiManage", "ItemListDel", "{\"str\":\"" + a.ID + "," + c + "\"}");
            Assert.Empty(items.GetListByColumn("OrderID", orderId));
        }

        /// <summary>
        /// Stores an invoice request through the BLL and amends it to a company invoice.
        /// </summary>
        [Fact]
        public void AnOrdersInvoiceRequestIsStoredAndAmended()
        {
            string orderId = NewOrder(NewMember(), 60m);
            PelneLor.BLL.OrderInvoice invoices = new PelneLor.BLL.OrderInvoice();
            // a personal invoice: heading and company fields unset, as Membercenter/Orders/getOrders.aspx leaves them
            invoices.Create(new PelneLor.Model.OrderInvoice { OrderId = orderId, InvoiceType = 10, InvoicePerAndCom = 1, InvoiceContent = 1 });
            // Single: the fresh order has only the request just created.
            PelneLor.Model.OrderInvoice stored = Assert.Single(invoices.GetListByColumn("OrderId", orderId));
            // 2 marks a company invoice here, given the heading set with it.
            stored.InvoicePerAndCom = 2;
            stored.InvoiceRise = "某公司";
            invoices.Amend(stored);
            Assert.Equal("某公司", Assert.Single(invoices.GetListByColumn("OrderId", orderId)).InvoiceRise);
        }

        /// <summary>
        /// Transfers a 70 order twice, checking who pays the fee in each case and that the order
        /// lands with the named member.
        /// </summary>
        [Fact]
        public void AdminTransfersAnOrderAndTheReceiverPaysTheFee()
        {
            string receiver = "to" + DateTime.Now.Ticks;
            int receiverId = NewMember(receiver);
            // 50 of balance for the receiver: the fee of 20 leaves 30, and the second transfer's 5
            // leaves 25.
            new PelneLor.BLL.MemberInfo().addUserMoney(receiverId, 50m);
            string orderId = NewOrder(NewMember(), 70m);
            SiteClient admin = SiteClient.Admin();

            // An unknown user name is refused before any fee is taken.
            Transfer(admin, orderId, "nobody" + orderId, "0", "1");
            Assert.Contains("找不到指定的用户名", admin.Html);
            // Payer "1" charges the 20 fee to the receiver, as the balance check below shows.
            Transfer(admin, orderId, receiver, "20", "1");
            Assert.Contains("订单过户成功", admin.Html);

            Assert.Equal(receiverId.ToString(), new PelneLor.BLL.Orders().GetId(orderId).UserId);
            Assert.Equal(30m, new PelneLor.BLL.MemberInfo().GetListByColumn("UID", receiverId)[0].fSurplusCapital.Value);
            admin.Get("Admin/Shop/OrderTranManage.aspx");
            // The transfer log's last page (9999 is past it) shows the newest transfer.
            Assert.Contains(orderId, admin.PostBack(new Dictionary<string, string> { { "Event", "page" }, { "pageIndex", "9999" } }));
            Assert.Contains(receiver, admin.Get("Admin/Orders/tranInfo.aspx?OrderID=" + orderId));
            // with the order's member paying (the default), the fee comes from him and the order goes on to the named member
            string third = "th" + DateTime.Now.Ticks;
            int thirdId = NewMember(third);
            // Payer "0" charges the order's current member, the receiver after the first transfer,
            // so his 30 drops by 5 to 25 while the new member gets the order.
            Transfer(admin, orderId, third, "5", "0");
            Assert.Equal(thirdId.ToString(), new PelneLor.BLL.Orders().GetId(orderId).UserId);
            Assert.Equal(25m, new PelneLor.BLL.MemberInfo().GetListByColumn("UID", receiverId)[0].fSurplusCapital.Value);
        }

        /// <summary>
        /// Puts a member's feedback on an order, checks that an anonymous ajax delete is refused,
        /// replies as admin and then deletes it as admin.
        /// </summary>
        [Fact]
        public void AdminAnswersAMembersOrderFeedback()
        {
            int uid = NewMember();
            string orderId = NewOrder(uid, 20m);
            // Written straight through the BLL as a member's message, State 1, so the pages have
            // one to show.
            PelneLor.Model.OrderLeave leave = new PelneLor.Model.OrderLeave();
            leave.MemberID = uid;
            leave.OrderID = orderId;
            leave.Content = "何时发货" + orderId;
            leave.CreateDate = DateTime.Now;
            leave.State = 1;
            int leaveId = new PelneLor.BLL.OrderLeave().Add(leave);
            SiteClient admin = SiteClient.Admin();

            // leaveInfo labels messages by source; the member's shows as user-submitted.
            Assert.Contains("用户提交", admin.Get("Admin/Orders/leaveInfo.aspx?OrderID=" + orderId));
            // a visitor who is not signed in cannot delete it through the page's ajax method
            new SiteClient().Ajax("PelneLor.Web.Admin.Orders.leaveInfo", "ItemDel", "{\"ID\":" + leaveId + "}");
            Assert.NotNull(new PelneLor.BLL.OrderLeave().GetModel(leaveId));
            admin.Get("Admin/Orders/reLeave.aspx?OrderID=" + orderId);
            Assert.Contains("何时发货", admin.Html);
            // reLeave posts the reply to the order's message shown above.
            admin.PostBack(new Dictionary<string, string> { { M + "TextBox1", "今天发货" }, { M + "Button1", "回复" } });
            Assert.Contains("信息回复成功", admin.Html);
            string page = admin.Get("Admin/Orders/leaveInfo.aspx?OrderID=" + orderId);
            Assert.Contains("管理员回复", page);
            Assert.Contains("今天发货", page);

            // Without OrderID, leaveInfo sends the browser back to the order list.
            admin.Get("Admin/Orders/leaveInfo.aspx");
            Assert.EndsWith("/Admin/Orders/orderList.aspx", admin.Url.AbsolutePath);
            // The same ajax call from the signed-in admin does delete the record.
            admin.Ajax("PelneLor.Web.Admin.Orders.leaveInfo", "ItemDel", "{\"ID\":" + leaveId + "}");
            Assert.Null(new PelneLor.BLL.OrderLeave().GetModel(leaveId));
        }

        /// <summary>
        /// Edits the consignee on LinkManModfy.aspx and reads the stored fields back.
        /// </summary>
        [Fact]
        public void AdminEditsAnOrdersConsigneeAddress()
        {
            string orderId = NewOrder(NewMember(), 20m);
            SiteClient admin = SiteClient.Admin();
            admin.Get("Admin/Orders/LinkManModfy.aspx?OrderID=" + orderId);
            // This page posts bare control names; Provinces 2 and City 7 are the region picked.
            admin.PostBack(new Dictionary<string, string>
            {
                { "TextBox5", "赵六" }, { "TextBox1", "浦东大道" + orderId }, { "TextBox2", "200120" }, { "TextBox3", "021-1" },
                { "TextBox4", "139" }, { "TextBox6", "" }, { "Provinces", "2" }, { "City", "7" }, { "Button1", "保存" }
            });
            // A saved edit lands on LinkManLManager, which lists the new street.
            Assert.EndsWith("/Admin/Orders/LinkManLManager.aspx", admin.Url.AbsolutePath);
            Assert.Contains("浦东大道" + orderId, admin.Html);
            PelneLor.Model.Orders order = new PelneLor.BLL.Orders().GetId(orderId);
            Assert.Equal("赵六", order.ConsigneeRealName);
            // Province and city are stored as a list with a trailing comma each: Provinces 2 and
            // City 7 give "2,7,".
            Assert.Equal("2,7,", order.ConsigneeProvince);
        }

        /// <summary>
        /// Gives a fresh order one line item, then expects the sales overview's today and month
        /// filters to list it and the received filter to leave it out.
        /// </summary>
        [Fact]
        public void SalesOverviewListsTodaysOrderLines()
        {
            string orderId = NewOrder(NewMember(), 20m);
            // The overview lists order lines, so one line for the order is written straight
            // through the BLL.
            PelneLor.Model.LineItem item = new PelneLor.Model.LineItem();
            item.OrderId = orderId;
            item.ProductID = NewProduct(20m);
            item.ProductName = "TestGoods";
            item.UnitPrice = 20m;
            item.Quantity = 1;
            new PelneLor.BLL.LineItem().Create(item);
            SiteClient admin = SiteClient.Admin();

            admin.Get("Admin/Shop/SaleManage.aspx");
            Assert.Contains(orderId, admin.PostBack(new Dictionary<string, string> { { M + "Button1", "今日交易" } }));
            Assert.Contains(orderId, admin.PostBack(new Dictionary<string, string> { { M + "Button5", "本月交易" } }));
            // The order has not been marked as received, so the received filter must leave it out.
            Assert.DoesNotContain(orderId, admin.PostBack(new Dictionary<string, string> { { M + "Button2", "已确认收货" } }));
        }

        /// <summary>
        /// Signs a new member in under the given name, or a Ticks-based one, and returns the UID
        /// stored for that name.
        /// </summary>
        private static int NewMember(string name = null)
        {
            name = name ?? "m" + DateTime.Now.Ticks;
            // The sign-in runs on a client of its own, so the admin sessions of the tests are
            // untouched.
            new SiteClient().SignInMember(name, "pass123");
            // Read back by UserName; index 0 works because the name is new.
            return new PelneLor.BLL.UserCommon().GetListByColumn("UserName", name)[0].UID;
        }

        /// <summary>
        /// Creates a product through the BLL with shop and market price both set to price, so the
        /// first test's market total shows 40.
        /// </summary>
        private static int NewProduct(decimal price)
        {
            PelneLor.Model.Product product = new PelneLor.Model.Product();
            product.Pro_Name = "TestGoods";
            product.Pro_ShopPrice = price;
            product.Pro_MarketPrice = price;
            // 500 in unit 0, which the product form lists as grams.
            product.Pro_Weight = 500;
            product.Pro_WeightUnit = 0;
            return new PelneLor.BLL.Product().Create(product);
        }

        /// <summary>
        /// Writes an order straight through the BLL and returns its id, "T" plus Ticks.
        /// </summary>
        private static string NewOrder(int uid, decimal total)
        {
            PelneLor.Model.Orders order = new PelneLor.Model.Orders();
            order.OrderId = "T" + DateTime.Now.Ticks;
            order.UserId = uid.ToString();
            order.OrderDate = order.ShopDate = DateTime.Now;
            // The consignee name repeats the order id so the shipping test can recognise the
            // consignment by it.
            order.ConsigneeRealName = "收货人" + order.OrderId;
            order.ConsigneeProvince = "1,4,";
            order.Courier = "1";
            // Total and paid price start equal; payment statuses are left at their defaults.
            order.TotalPrice = order.FactPrice = total;
            new PelneLor.BLL.Orders().Create(order);
            return order.OrderId;
        }

        /// <summary>
        /// Opens a payment page for the order and posts its common fields; prefix is M for pages
        /// with master-page names and empty for prepPay.aspx.
        /// </summary>
        private static void Pay(SiteClient admin, string page, string orderId, string prefix, string amount, Dictionary<string, string> more)
        {
            admin.Get("Admin/Orders/" + page + "?OrderID=" + orderId);
            Dictionary<string, string> fields = new Dictionary<string, string>
            {
                { prefix + "getMoneyDate", "2024-06-01" }, { prefix + "TextBox4", amount }, { prefix + "TextBox2", "" },
                { prefix + "TextBox5", "" }, { prefix + "saveInfo", "保存" }
            };
            // Extra fields are written with the indexer, so a key already in the defaults is
            // replaced rather than thrown on as a duplicate.
            if (more != null)
                foreach (KeyValuePair<string, string> field in more) fields[field.Key] = field.Value;
            admin.PostBack(fields);
        }

        /// <summary>
        /// Opens the transfer page and posts the receiver, the fee and who pays it: "1" the
        /// receiver, "0" the order's member, as the transfer test shows.
        /// </summary>
        private static void Transfer(SiteClient admin, string orderId, string toUser, string fee, string payer)
        {
            admin.Get("Admin/Orders/orderTransfer.aspx?OrderID=" + orderId);
            admin.PostBack(new Dictionary<string, string>
            {
                { "TextBox1", toUser }, { "TextBox2", fee }, { "RadioButtonList1", payer }, { "TextBox3", "" }, { "okBtn", "过户" }
            });
        }
    }
}
