using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// Over HTTP: a member applies for a shop, has it opened and renewed and edits it; manages the shop's
    /// products and auctions; receives a buyer's checkout through the cart and processes the shop's orders (payments,
    /// refund, return, invoice, transfer); answers the shop guestbook; the shared area / category pickers and their AJAX
    /// helpers; the leftover test pages. The administrator's approval, the processed orders and guestbook entries are
    /// made through the BLL.
    /// </summary>
    public class ShopOwnerTests
    {
        private static SiteClient Member(string name, out int id)
        {
            SiteClient site = new SiteClient();
            site.SignInMember(name, "pw1");
            id = new PelneLor.BLL.UserCommon().GetListByColumn("UserName", name)[0].UID;
            return site;
        }

        /// <summary>Applies for a shop through AddShop.aspx: rank 1 (100 a year), area 海淀区 (5, under 北京市 1).</summary>
        private static string ApplyForShop(SiteClient site, string shopName)
        {
            site.Get("Membercenter/Shop/AddShop.aspx");
            return site.Submit(SiteClient.Form("TextBox1", shopName, "RadioButtonList1", "1,365", "DropDownList2", "2", "tbAddress", "海淀区",
                "ClassID", "5", "TextBox4", "1", "TextBox3", "小店简介", "Button1", "申请"));
        }

        /// <summary>A signed-in member with an approved shop.</summary>
        private static SiteClient Owner(out int id, out PelneLor.Model.PelneLor_Shop shop)
        {
            string name = "so" + DateTime.Now.Ticks;
            SiteClient site = Member(name, out id);
            ApplyForShop(site, name);
            new PelneLor.BLL.PelneLor_Shop().Amend(id, "State", 1, 0);
            shop = new PelneLor.BLL.PelneLor_Shop().GetListByColumn("UID", id)[0];
            return site;
        }

        /// <summary>A top category, as Admin/Product/Pro_Categories_Add.aspx stores one.</summary>
        private static int NewCategory(string name)
        {
            new PelneLor.BLL.Pro_Categories().Create(new PelneLor.Model.Pro_Categories
            {
                ProC_CategroiesName = name, ProC_CategroiesID = 0, ProC_ParentPath = "0", ProC_OrderID = 0, ProC_Description = "", ProC_RootID = 0
            });
            return new PelneLor.BLL.Pro_Categories().GetListByColumn("ProC_Name", name)[0].ProC_ID;
        }

        /// <summary>An order of buyer from shop owner (0: from the mall), stored as Membercenter/getOrders.aspx stores it.</summary>
        private static string NewOrder(int buyer, string buyerName, int owner, decimal price)
        {
            string orderId = "S" + DateTime.Now.Ticks;
            new PelneLor.BLL.Orders().Create(new PelneLor.Model.Orders
            {
                OrderId = orderId, UserId = buyer.ToString(), ConsigneeName = buyerName, ConsigneeRealName = "收货人" + buyer,
                ShopDate = DateTime.Now, OrderDate = DateTime.Now, TotalPrice = price, FactPrice = price, Carriage = 0, Remark = "",
                Courier = "1", PaymentType = 2, Payment = "0", SaleUserID = owner, SaleUserType = owner == 0 ? 0 : 1
            });
            return orderId;
        }

        /// <summary>Fills in one of the shop owner's order pages (date, amount) and saves it.</summary>
        private static string Record(SiteClient site, string page, string orderId, params string[] more)
        {
            site.Get("Membercenter/Dynamic/" + page + ".aspx?OrderID=" + orderId);
            Dictionary<string, string> form = SiteClient.Form("getMoneyDate", "2030-01-01", "saveInfo", "保存");
            for (int i = 0; i < more.Length; i += 2) form[more[i]] = more[i + 1];
            return site.Submit(form);
        }

        [Fact]
        public void MemberAppliesForOpensRenewsAndEditsTheShop()
        {
            string name = "so" + DateTime.Now.Ticks;
            int id;
            SiteClient site = Member(name, out id);
            Assert.Contains("普通店铺", site.Get("Membercenter/Shop/AddShop.aspx"));
            ApplyForShop(site, name);
            Assert.Contains("店铺创建成功", site.Html);
            PelneLor.Model.PelneLor_Shop shop = Assert.Single(new PelneLor.BLL.PelneLor_Shop().GetListByColumn("UID", id));
            Assert.Equal("0,1,5", shop.AreatID);
            Assert.Equal(2, shop.ShopType);
            Assert.Equal(0, shop.State);
            Assert.Equal(2, new PelneLor.BLL.UserCommon().GetListByColumn("UID", id)[0].UserType);

            // the same shop name again is refused
            int other;
            SiteClient second = Member(name + "b", out other);
            Assert.Contains("该店铺已经存在", ApplyForShop(second, name));
            Assert.Empty(new PelneLor.BLL.PelneLor_Shop().GetListByColumn("UID", other));

            // opening waits for the administrator's approval
            Assert.Contains("你还没有通过审核", site.Get("Membercenter/Shop/OpenShop.aspx"));
            PelneLor.BLL.PelneLor_Shop shops = new PelneLor.BLL.PelneLor_Shop();
            shops.Amend(id, "State", 1, 0);
            shops.Amend(id, "EndDate", DateTime.Today.AddDays(-1), 0);
            new PelneLor.BLL.MemberInfo().addUserMoney(id, 150m);

            // an expired shop opens again from the chosen date for the rent of its rank
            Assert.Contains("以过期", site.Get("Membercenter/Shop/OpenShop.aspx"));
            site.Submit(SiteClient.Form("dpStart", "2099-01-01", "rblShopType", "1", "btnSubmit", "开通"));
            Assert.Contains("申请成功", site.Html);
            shop = shops.GetListByColumn("UID", id)[0];
            Assert.Equal(new DateTime(2100, 1, 1), shop.EndDate);
            Assert.Equal(50m, new PelneLor.BLL.MemberInfo().GetListByColumn("UID", id)[0].fSurplusCapital);

            // renewing the running shop needs another year's rent, which the balance no longer holds
            shops.Amend(id, "StartDate", DateTime.Today.AddDays(-1), 0);
            Assert.Contains("未过期", site.Get("Membercenter/Shop/OpenShop.aspx"));
            site.Submit(SiteClient.Form("btnSubmit", "续 费"));
            Assert.Contains("你的帐户余额不足", site.Html);
            Assert.Equal(new DateTime(2100, 1, 1), shops.GetListByColumn("UID", id)[0].EndDate);

            // the owner edits the shop: the name stays, the description changes
            Assert.Contains("修改我的店铺", site.Get("Membercenter/Shop/AddShop.aspx?ID=1"));
            Assert.Contains("海淀区", site.Html);
            // choosing a new logo or licence picture drops the kept one, which the save would otherwise keep
            Assert.Contains("id=\"FileUpload1\" onchange=\"document.getElementById(&#39;imgUrlHid1&#39;).value = &#39;&#39;;\"", site.Html);
            Assert.Contains("id=\"FileUpload2\" onchange=\"document.getElementById(&#39;imgUrlHid2&#39;).value = &#39;&#39;;\"", site.Html);
            site.Submit(SiteClient.Form("TextBox3", "新的简介", "Button1", "修改"));
            Assert.Contains("店铺信息已经更新", site.Html);
            shop = shops.GetListByColumn("UID", id)[0];
            Assert.Equal("新的简介", shop.Discription);
            Assert.Equal(new DateTime(2100, 1, 1), shop.EndDate); // the edit keeps the paid term
            Assert.Equal(name, shop.ShopName);

            // the style chooser lists the shop styles of the active themes
            Assert.Contains("onclickvalue('ShopCaregory_1')", site.Get("Controls/AjaxCaregory.ashx"));
            Assert.Contains("默认风格", site.Html);
        }

        [Fact]
        public void OwnerPublishesEditsCopiesAuctionsAndDeletesShopProducts()
        {
            int id;
            PelneLor.Model.PelneLor_Shop shop;
            SiteClient site = Owner(out id, out shop);
            string name = "货" + DateTime.Now.Ticks;
            site.Get("Membercenter/Dynamic/Product.aspx");
            site.Submit(SiteClient.Form("txtPro_CID", NewCategory(name + "类").ToString(), "txtPro_Name", name, "txtPro_ShopPrice", "25", "txtPro_Stock", "8", "txtPro_AutoUp", "2030-01-01",
                "txtPro_AutoDown", "2030-12-31", "btnAdd", "添 加"));
            Assert.Contains("添加商品信息成功", site.Html);
            PelneLor.Model.Product product = Assert.Single(new PelneLor.BLL.Product().getcolumn("Pro_PutoutID", id));
            Assert.Equal(name, product.Pro_Name);
            Assert.Equal(25m, product.Pro_ShopPrice);

            // the shop's list shows the owner's products only; a copy is a second product of the owner
            Assert.Contains(name, site.Get("Membercenter/Shop/ProductList.aspx"));
            Assert.DoesNotContain("TestGoods", site.Html);
            site.PostBack(SiteClient.Form("Productlists$ctl01$ImageButton1.x", "1", "Productlists$ctl01$ImageButton1.y", "1"));
            List<PelneLor.Model.Product> products = new PelneLor.BLL.Product().getcolumn("Pro_PutoutID", id);
            Assert.Equal(2, products.Count);
            Assert.Contains(name, site.Get("Membercenter/Dynamic/ProductList.aspx"));

            // the owner describes and deletes a gallery picture of his product through the pages that Product.aspx calls; another member does not
            new PelneLor.BLL.PelneLor_ProGallery().Add(new PelneLor.Model.PelneLor_ProGallery { Pro_ID = products[0].Pro_ID, ProG_Title = "侧面", ProG_ImageAddress = "YXUploadFile/YXProduct/List/none.png" });
            string picture = new PelneLor.BLL.PelneLor_ProGallery().GetList(" Pro_ID=" + products[0].Pro_ID).Tables[0].Rows[0]["ProG_ID"].ToString();
            int stranger;
            Assert.Equal("fail", Member("sd" + DateTime.Now.Ticks, out stranger).Post("Admin/Product/editProImgList.aspx", SiteClient.Form("proImg_ID", picture, "proID", products[0].Pro_ID.ToString(), "ProG_ImageDescription", "正面")));
            Assert.StartsWith("success", site.Post("Admin/Product/editProImgList.aspx", SiteClient.Form("proImg_ID", picture, "proID", products[0].Pro_ID.ToString(), "ProG_ImageDescription", "背面")));
            Assert.Equal("fail", Member("sg" + DateTime.Now.Ticks, out stranger).Post("Admin/Product/delProImgList.aspx", SiteClient.Form("proImg_ID", picture, "proID", products[0].Pro_ID.ToString(), "ProG_ImageAddress", "none.png")));
            Assert.Contains("该商品暂无相册", site.Post("Admin/Product/delProImgList.aspx", SiteClient.Form("proImg_ID", picture, "proID", products[0].Pro_ID.ToString(), "ProG_ImageAddress", "none.png")));

            // auctions take the administrator's rights: a plain owner is turned away, an owner who is also signed in as
            // administrator puts the product up for auction as the shop's
            string auction = "拍" + DateTime.Now.Ticks;
            Assert.Contains("你没有添加拍卖项的权限", site.Get("Membercenter/Dynamic/PaypalProduct.aspx"));
            site.SignInAdmin("admin", "admin888");
            site.Get("Membercenter/Dynamic/PaypalProduct.aspx");
            site.Submit(SiteClient.Form("txtpmc", auction, "SelectProduct1Code", products[0].Pro_ID.ToString(), "SelectProduct1Name", name,
                "dpStart", "2030-01-01", "dpEnd", "2030-02-01", "txtqpj", "10", "txtjjfd", "1", "Button1", "保存"));
            Assert.Contains("拍卖商品添加成功", site.Html);
            PelneLor.Model.Pro_Auction added = new PelneLor.BLL.Pro_Auction().GetAll().Find(a => a.Auc_ActName == auction);
            Assert.Equal(id, added.PutoutID);
            Assert.Equal(products[0].Pro_ID, added.Pro_ID);

            // the owner edits one, deletes one from the published list and the other through BetchDel
            site.Get("Membercenter/Dynamic/Product.aspx?ID=" + products[1].Pro_ID);
            site.Submit(SiteClient.Form("txtPro_Name", name + "改", "btnAdd", "修改"));
            Assert.Contains("修改商品信息成功", site.Html);
            Assert.Equal(name + "改", new PelneLor.BLL.Product().GetIdModel(products[1].Pro_ID).Pro_Name);
            Assert.StartsWith("1%", site.Post("Membercenter/Dynamic/ProductList.aspx", SiteClient.Form("Option", "del", "ID", products[1].Pro_ID + ",")));
            site.Get("Membercenter/Shop/ProductList.aspx");
            // neither a visitor nor another member deletes the owner's product
            int other;
            new SiteClient().Ajax("PelneLor.Web.Membercenter.Shop.ProductList", "BetchDel", "{\"id\":\"" + products[0].Pro_ID + ",\"}");
            Member("sx" + DateTime.Now.Ticks, out other).Ajax("PelneLor.Web.Membercenter.Shop.ProductList", "BetchDel", "{\"id\":\"" + products[0].Pro_ID + ",\"}");
            Assert.Single(new PelneLor.BLL.Product().getcolumn("Pro_PutoutID", id));
            site.Ajax("PelneLor.Web.Membercenter.Shop.ProductList", "BetchDel", "{\"id\":\"" + products[0].Pro_ID + ",\"}");
            Assert.Empty(new PelneLor.BLL.Product().getcolumn("Pro_PutoutID", id));
        }

        [Fact]
        public void MemberDeletesOnlyHisOwnPaymentPlatforms()
        {
            int id, other;
            SiteClient site = Member("tm" + DateTime.Now.Ticks, out id);
            Member("tn" + DateTime.Now.Ticks, out other);
            PelneLor.BLL.TerraceManage terraces = new PelneLor.BLL.TerraceManage();
            int mine = terraces.Create(new PelneLor.Model.TerraceManage { TM_name = "tm" + id, TM_Payment = 2, TM_Seller = "p", TM_key = "k", TM_Account = "a", TM_PutoutID = id, TM_PutoutTypeID = 1 });
            int theirs = terraces.Create(new PelneLor.Model.TerraceManage { TM_name = "tm" + other, TM_Payment = 2, TM_Seller = "p", TM_key = "k", TM_Account = "a", TM_PutoutID = other, TM_PutoutTypeID = 1 });
            Assert.Contains("name=\"cbID\" value=\"" + mine + "\"", site.Get("Membercenter/Dynamic/TerraceManagelist.aspx"));
            Assert.StartsWith("0%", site.Post("Membercenter/Dynamic/TerraceManagelist.aspx", SiteClient.Form("Option", "del", "ID", theirs + ",")));
            Assert.Equal("tm" + other, terraces.GetId(theirs).TM_name);
            Assert.StartsWith("1%", site.Post("Membercenter/Dynamic/TerraceManagelist.aspx", SiteClient.Form("Option", "del", "ID", mine + ",")));
            Assert.Null(terraces.GetId(mine).TM_name);
        }

        [Fact]
        public void OwnerTakesPaymentsRefundsTakesBackInvoicesAndTransfersShopOrders()
        {
            int id, buyer, receiver;
            PelneLor.Model.PelneLor_Shop shop;
            SiteClient site = Owner(out id, out shop);
            string buyerName = "sb" + DateTime.Now.Ticks, receiverName = "sr" + DateTime.Now.Ticks;
            SiteClient buyerSite = Member(buyerName, out buyer);
            Member(receiverName, out receiver);
            new PelneLor.BLL.MemberInfo().addUserMoney(receiver, 10m);
            new PelneLor.BLL.BankAccount().Create(new PelneLor.Model.BankAccount
            {
                BC_Name = shop.ShopName, BC_Bankac = "店铺开户行", BC_Account = "", BC_Number = "6222", BC_Diagram = "", BC_Icon = "",
                BC_Putout = 1, BC_PutoutID = id, BC_PutoutTypeID = 1, BC_OrderNum = 1
            });
            string orderId = NewOrder(buyer, buyerName, id, 100m), mallOrder = NewOrder(buyer, buyerName, 0, 5m);
            PelneLor.BLL.Orders orders = new PelneLor.BLL.Orders();

            // the shop's own orders on both order lists of the shop pages, not the mall's; a member without a shop sees none
            Assert.Contains(orderId, site.Get("Membercenter/Dynamic/OrderList.aspx"));
            Assert.DoesNotContain(mallOrder, site.Html);
            Assert.Contains(orderId, site.Get("Membercenter/Shop/OrderList.aspx"));
            Assert.DoesNotContain(mallOrder, site.Html);
            Assert.DoesNotContain(orderId, buyerSite.Get("Membercenter/Shop/OrderList.aspx"));
            // the owner deletes a shop order there
            string spare = NewOrder(buyer, buyerName, id, 1m);
            string row = Array.Find(site.Get("Membercenter/Shop/OrderList.aspx").Split(new[] { "<tr" }, StringSplitOptions.None), r => r.Contains(spare));
            site.PostBack(SiteClient.Form(Regex.Match(row, "name=\"(GridView1\\$ctl\\d+\\$chkItem)\"").Groups[1].Value, "on", "DelBtn", "删除选中"));
            Assert.Null(orders.GetId(spare));

            // 60 by bank transfer to the shop's account, 20 from the buyer's prepayment, 20 in cash settle the order
            Assert.Contains("店铺开户行", site.Get("Membercenter/Dynamic/BankPay.aspx?OrderID=" + orderId));
            Assert.Contains("银行支付成功", Record(site, "BankPay", orderId, "TextBox4", "60"));
            Assert.Equal(1, orders.GetId(orderId).PaymentStatus);
            Assert.Contains("用户余额不足", Record(site, "PrepPay", orderId, "TextBox4", "20"));
            Assert.Equal(0, orders.GetId(orderId).OrderStatus);
            new PelneLor.BLL.MemberInfo().addUserMoney(buyer, 20m);
            Assert.Contains("预付款支付成功", Record(site, "PrepPay", orderId, "TextBox4", "20"));
            Assert.Equal(1, orders.GetId(orderId).OrderStatus);
            Assert.Contains("現金支付成功", Record(site, "CashPay", orderId, "TextBox4", "20"));
            Assert.Equal(2, orders.GetId(orderId).PaymentStatus);
            Assert.Contains("订单已经支付清", site.Get("Membercenter/Dynamic/BankPay.aspx?OrderID=" + orderId));
            Assert.Contains("已付金额：</td><td>100", site.Get("Membercenter/Dynamic/OrdersInfo.aspx?OrderID=" + orderId));

            // a refund above what was paid is refused; the whole amount cancels the order
            Assert.Contains("退订订单金额不能大于已付款金额", Record(site, "Refundment", orderId, "TextBox4", "150"));
            Assert.Equal(2, orders.GetId(orderId).PaymentStatus);
            Assert.Contains("退款成功", Record(site, "Refundment", orderId, "TextBox4", "100"));
            PelneLor.Model.Orders refunded = orders.GetId(orderId);
            Assert.Equal(0, refunded.PaymentStatus);
            Assert.Equal(6, refunded.OrderStatus);
            // the buyer's money record of the refund reads as cash, as CashPay's does
            int refundRecord = new PelneLor.BLL.UserInAndExp().GetList("UserID=" + buyer).Max(r => r.ID.Value);
            Assert.Contains("交易方式： 现金支付", buyerSite.Get("Membercenter/Dynamic/fundlook.aspx?Pro_ID=" + buyer + "&Pro_IDi=" + refundRecord));

            // goods taken back, an invoice issued
            Assert.Contains("退货成功", Record(site, "BackConsignment", orderId, "TextBox8", "尺码不合"));
            Assert.Equal(6, orders.GetId(orderId).OgisticsStatus);
            Assert.Single(new PelneLor.BLL.Consignment().GetList("OrderID='" + orderId + "'"));
            // the buyer and the shop read it on the order's 发货记录 page, neither a visitor nor another member
            int other;
            Assert.Contains("<td>退货</td>", buyerSite.Get("Membercenter/Dynamic/orderGoodsInfo.aspx?OrderID=" + orderId));
            Assert.Contains("<td>退货</td>", site.Get("Membercenter/Dynamic/orderGoodsInfo.aspx?OrderID=" + orderId));
            Assert.DoesNotContain("<td>退货</td>", new SiteClient().Get("Membercenter/Dynamic/orderGoodsInfo.aspx?OrderID=" + orderId));
            Assert.DoesNotContain("<td>退货</td>", Member("sx" + DateTime.Now.Ticks, out other).Get("Membercenter/Dynamic/orderGoodsInfo.aspx?OrderID=" + orderId));
            SiteClient stranger = Member("sy" + DateTime.Now.Ticks, out other);
            // another member files no invoice for the shop's order
            Assert.DoesNotContain("发票成功", Record(stranger, "Invoice", orderId, "TextBox6", "NO2", "TextBox7", "个人", "TextBox9", "100"));
            Assert.Contains("发票成功", Record(site, "Invoice", orderId, "TextBox6", "NO1", "TextBox7", "个人", "TextBox9", "100"));
            Assert.Equal("NO1", Assert.Single(new PelneLor.BLL.InvoiceItem().GetListByColumn("OrderID", orderId)).InvoiceNumber);
            // the buyer and the shop read it on the 发票记录 page, neither a visitor nor another member
            Assert.Contains("<td>NO1</td>", buyerSite.Get("Membercenter/Dynamic/showInvoInfo.aspx?OrderID=" + orderId));
            Assert.Contains("<td>NO1</td>", site.Get("Membercenter/Dynamic/showInvoInfo.aspx?OrderID=" + orderId));
            Assert.DoesNotContain("<td>NO1</td>", new SiteClient().Get("Membercenter/Dynamic/showInvoInfo.aspx?OrderID=" + orderId));
            Assert.DoesNotContain("<td>NO1</td>", stranger.Get("Membercenter/Dynamic/showInvoInfo.aspx?OrderID=" + orderId));

            // another member transfers none of the shop's orders
            stranger.Get("Membercenter/Dynamic/OrderTransfer.aspx?OrderID=" + orderId);
            Assert.DoesNotContain("订单过户成功", stranger.Submit(SiteClient.Form("TextBox1", receiverName, "TextBox2", "0", "okBtn", "过户")));
            Assert.Equal(buyer.ToString(), orders.GetId(orderId).UserId);
            // the order goes to another member, who pays the fee; an unknown member is refused
            site.Get("Membercenter/Dynamic/OrderTransfer.aspx?OrderID=" + orderId);
            Assert.Contains("找不到指定的用户名", site.Submit(SiteClient.Form("TextBox1", "nobody" + DateTime.Now.Ticks, "TextBox2", "5", "okBtn", "过户")));
            site.Get("Membercenter/Dynamic/OrderTransfer.aspx?OrderID=" + orderId);
            Assert.Contains("订单过户成功", site.Submit(SiteClient.Form("TextBox1", receiverName, "TextBox2", "5", "RadioButtonList1", "1", "okBtn", "过户")));
            Assert.Equal(receiver.ToString(), orders.GetId(orderId).UserId);
            Assert.Equal(5m, new PelneLor.BLL.MemberInfo().GetListByColumn("UID", receiver)[0].fSurplusCapital);
            // with the order's member paying the fee (the default) it goes to the named member all the same
            site.Get("Membercenter/Dynamic/OrderTransfer.aspx?OrderID=" + orderId);
            Assert.Contains("订单过户成功", site.Submit(SiteClient.Form("TextBox1", buyerName, "TextBox2", "0", "okBtn", "过户")));
            Assert.Equal(buyer.ToString(), orders.GetId(orderId).UserId);

            Assert.StartsWith("1%", site.Post("Membercenter/Dynamic/OrderList.aspx", SiteClient.Form("Option", "del", "ID", orderId + ",")));
            Assert.Null(orders.GetId(orderId));
        }

        [Fact]
        public void PaymentsAndPartialRefundsStayWithTheirOwnOrder()
        {
            int id, buyer;
            PelneLor.Model.PelneLor_Shop shop;
            SiteClient site = Owner(out id, out shop), other = new SiteClient();
            other.SignInMember(shop.ShopName, "pw1");
            string buyerName = "sb" + DateTime.Now.Ticks;
            Member(buyerName, out buyer);
            new PelneLor.BLL.BankAccount().Create(new PelneLor.Model.BankAccount
            {
                BC_Name = shop.ShopName, BC_Bankac = "店铺开户行", BC_Account = "", BC_Number = "6222", BC_Diagram = "", BC_Icon = "",
                BC_Putout = 1, BC_PutoutID = id, BC_PutoutTypeID = 1, BC_OrderNum = 1
            });
            string orderId = NewOrder(buyer, buyerName, id, 100m), otherOrder = NewOrder(buyer, buyerName, id, 30m);
            Record(site, "BankPay", orderId, "TextBox4", "60");

            // the cash page of another order opened in between does not take this order's payment
            site.Get("Membercenter/Dynamic/CashPay.aspx?OrderID=" + orderId);
            other.Get("Membercenter/Dynamic/CashPay.aspx?OrderID=" + otherOrder);
            site.Submit(SiteClient.Form("getMoneyDate", "2030-01-01", "saveInfo", "保存", "TextBox4", "40"));
            Assert.Equal(40m, new PelneLor.BLL.PaymentMoney().GetModel(orderId).GatheringMoney);

            // 10 back of the 60 remitted: the remittance shrinks, the cash stays
            Assert.Contains("退款成功", Record(site, "Refundment", orderId, "TextBox4", "10"));
            Assert.Equal(50m, new PelneLor.BLL.RemittanceInfo().GetModel(orderId).RemittanceMoney);
            Assert.Equal(40m, new PelneLor.BLL.PaymentMoney().GetModel(orderId).GatheringMoney);
            // a prepayment of the other order comes off the buyer's balance
            new PelneLor.BLL.MemberInfo().addUserMoney(buyer, 20m);
            Assert.Contains("预付款支付成功", Record(site, "PrepPay", otherOrder, "TextBox4", "20"));
            Assert.Equal(0m, new PelneLor.BLL.MemberInfo().GetListByColumn("UID", buyer)[0].fSurplusCapital);
        }

        /// <summary>收款方式 of Admin/WebsiteInstall/WebsitePro.aspx: "1" the platform takes the payments (seeded), "0" each shop.</summary>
        private static void PaymentsTakenBy(string mode)
        {
            SiteClient admin = SiteClient.Admin();
            admin.Get("Admin/WebsiteInstall/WebsitePro.aspx");
            admin.Submit(SiteClient.Form("ctl00$ContentPlaceHolderMain$rblOrderMether", mode, "ctl00$ContentPlaceHolderMain$Button1", "保存设置"));
        }

        [Fact]
        public void AShopProductCheckedOutThroughTheCartIsAnOrderOfTheShop()
        {
            int id, buyer;
            PelneLor.Model.PelneLor_Shop shop;
            SiteClient owner = Owner(out id, out shop);
            SiteClient site = Member("sb" + DateTime.Now.Ticks, out buyer);
            int product = new PelneLor.BLL.Product().Create(new PelneLor.Model.Product
            {
                Pro_Name = shop.ShopName + "货", Pro_CID = "1", Pro_ShopPrice = 8m, Pro_MarketPrice = 9m, Pro_Integral = 0, Pro_IntegralPrice = 0,
                Pro_VirtualCurrencies = 0, Pro_Weight = 100, Pro_WeightUnit = 0, Pro_Stock = 10, Pro_Audit = 1, Pro_SmallImages = "",
                Pro_PutoutID = id, Pro_PutoutTypeId = 1, Pro_CreateTime = DateTime.Now
            });
            int mall = new PelneLor.BLL.Product().Create(new PelneLor.Model.Product
            {
                Pro_Name = shop.ShopName + "商城货", Pro_CID = "1", Pro_ShopPrice = 5m, Pro_MarketPrice = 6m, Pro_Integral = 0, Pro_IntegralPrice = 0,
                Pro_VirtualCurrencies = 0, Pro_Weight = 100, Pro_WeightUnit = 0, Pro_Stock = 10, Pro_Audit = 1, Pro_SmallImages = "",
                Pro_PutoutID = 0, Pro_PutoutTypeId = 0, Pro_CreateTime = DateTime.Now
            });
            PaymentsTakenBy("0");
            try
            {
                site.Get("ShoppingCart.aspx?addItem=" + mall); // the mall's product, which the shop's order leaves in the cart
                // the cart writes a checkout link per seller, the template none of its own (of seller 0); the shop's carries the owner
                site.Get("ShoppingCart.aspx?addItem=" + product);
                Assert.DoesNotContain("去结算</a>", site.Html);
                site.Get(Regex.Match(site.Html, "href=\"/(Membercenter/submitOrder.aspx\\?MeId=" + id + "&MeTyId=1)\"").Groups[1].Value);
                Dictionary<string, string> form = SiteClient.Form("userName", "Wang Wu", "Provinces", "1", "City", "4", "borough", "", "userAddr", "No. 8 Street",
                    "userZip", "100000", "userPhone", "010-1", "userMobile", "", "userFax", "", "userEmail", "ww@example.com", "Payment", "1", "paymentMethod", "1",
                    "deilver", "1", "invType", "", "InvoiceContent", "");
                foreach (string name in new[] { "OrderID", "ShopMemberID", "ShopMemberTypeID" })
                    form[name] = Regex.Match(site.Html, "name=\"" + name + "\"[^>]*value=\"([^\"]*)\"").Groups[1].Value;
                Assert.NotEqual("", form["OrderID"]);
                site.Post("Membercenter/getOrders.aspx", form);
                Assert.Contains(form["OrderID"], owner.Get("Membercenter/Dynamic/OrderList.aspx"));
                Assert.Contains(shop.ShopName + "商城货", site.Get("ShoppingCart.aspx"));
                Assert.Equal(10, new PelneLor.BLL.Product().GetId(mall)[0].Pro_Stock);
            }
            finally
            {
                PaymentsTakenBy("1");
            }
        }

        /// <summary>A guestbook entry left on a storefront (Storeshop/shoply.aspx, AjaxPro httj).</summary>
        private static int NewMessage(int storeId, string title)
        {
            PelneLor.BLL.PelneLor_LeaveWord words = new PelneLor.BLL.PelneLor_LeaveWord();
            words.Add(new PelneLor.Model.PelneLor_LeaveWord
            {
                LW_Type = 1, LW_IsRegUser = 0, LW_IsRead = 0, LW_IsRevert = 0, LW_IsAuditing = 0, LW_UserName = "顾客", LW_Telephone = "", LW_QQ = "", LW_MSN = "", LW_Email = "c@example.com", LW_Title = title,
                LW_Content = title + "的内容", LW_RevertContent = "", LW_StoreID = storeId, LW_Time = DateTime.Now
            });
            return Convert.ToInt32(words.GetList("LW_Title='" + title + "'").Tables[0].Rows[0]["LW_ID"]);
        }

        [Fact]
        public void OwnerAnswersAndClearsTheShopGuestbook()
        {
            int id;
            PelneLor.Model.PelneLor_Shop shop;
            SiteClient site = Owner(out id, out shop);
            string t = "留言" + DateTime.Now.Ticks;
            int sid = shop.SID.Value;
            int first = NewMessage(sid, t + "a"), second = NewMessage(sid, t + "b"), third = NewMessage(sid, t + "c");
            int other = NewMessage(sid + 100000, t + "x");

            Assert.Contains(t + "a", site.Get("Shop/dplxgl.aspx"));
            Assert.DoesNotContain(t + "x", site.Html);
            Assert.Contains("dplxgls.aspx?WZ_ID=" + first, site.Html);
            // a title with markup shows as text, in the list and on the answer page
            int bold = NewMessage(sid, "<b>" + id + "</b>");
            Assert.Contains("> &lt;b&gt;" + id + "&lt;/b&gt;</a>", site.Get("Shop/dplxgl.aspx"));
            Assert.Contains(">&lt;b&gt;" + id + "&lt;/b&gt;</span>", site.Get("Shop/dplxgls.aspx?WZ_ID=" + bold));

            Assert.Contains(t + "a的内容", site.Get("Shop/dplxgls.aspx?WZ_ID=" + first));
            site.Submit(SiteClient.Form("TextBox1", "谢谢光临", "Button1", "回复"));
            Assert.EndsWith("/Shop/dplxgl.aspx", site.Url.AbsolutePath);
            PelneLor.Model.PelneLor_LeaveWord answered = new PelneLor.BLL.PelneLor_LeaveWord().GetModel(first);
            Assert.Equal("谢谢光临", answered.LW_RevertContent);
            Assert.Equal(1, answered.LW_IsRevert);

            // one deleted by its button, the others ticked and deleted together
            site.Ajax("PelneLor.Web.Shop.dplxgl", "GiftDel", "{\"id\":" + first + "}");
            site.Ajax("PelneLor.Web.Shop.dplxgl", "dels", "{\"plid\":\"" + second + " " + third + " \",\"asdh\":\"\"}");
            Assert.DoesNotContain(t, site.Get("Shop/dplxgl.aspx"));

            // another shop's entry stays, whether a visitor or this owner names it
            new SiteClient().Ajax("PelneLor.Web.Shop.dplxgl", "GiftDel", "{\"id\":" + other + "}");
            site.Ajax("PelneLor.Web.Shop.dplxgl", "dels", "{\"plid\":\"" + other + " \",\"asdh\":\"\"}");
            Assert.NotNull(new PelneLor.BLL.PelneLor_LeaveWord().GetModel(other));

            // more than a page of messages links the next page with the TypeId it was given, encoded
            for (int i = 0; i < 11; i++) NewMessage(sid, t + "p" + i);
            Assert.Contains("<a href='dplxgl.aspx?page=2&TypeId=it%27s'>", site.Get("Shop/dplxgl.aspx?TypeId=it's"));
        }

        [Fact]
        public void PickersHostTheirListsAndTheAjaxHelpersAnswerChildren()
        {
            SiteClient site = new SiteClient();
            Assert.Contains("src=\"../../configuration/system/selectArea.aspx\"", site.Get("configuration/system/iframe.aspx?FileType=newsclass|tbAddress|ClassID&heights=260"));
            Assert.Contains("height=\"260px\"", site.Html);
            Assert.Contains("selectProCategories.aspx", site.Get("configuration/system/iframe.aspx?FileType=Productclass&heights=200"));
            Assert.Contains("batchSelectArea.aspx", site.Get("configuration/system/iframe.aspx?FileType=batchArea&heights=200"));

            // the cascading lists of selectArea: the children of 北京市 (1), each list calling the page's CreateFunction
            foreach (string handler in new[] { "Controls/AjaxArea.ashx", "Controls/AreaAJAX.ashx" })
            {
                site.Get(handler + "?datatype=1&parentid=1&showbox=areaBox");
                Assert.Contains("onchange=\"CreateFunction(this,1,'areaBox')\"", site.Html);
                Assert.Contains("<option value=\"5\">海淀区</option>", site.Html);
            }

            // the trees of batchSelectArea and selectProCategories: a node with children opens, a leaf has none
            Assert.Contains("Succee|||0|||", site.Get("configuration/system/batchSelectArea_ajax.aspx?ParentId=0"));
            Assert.Contains("SwitchImg(this,'1')", site.Html);
            Assert.Contains("sFiles('5','海淀区')", site.Get("configuration/system/batchSelectArea_ajax.aspx?ParentId=1"));
            Assert.Contains("Fail|||5|||", site.Get("configuration/system/batchSelectArea_ajax.aspx?ParentId=5"));
            string category = "类" + DateTime.Now.Ticks;
            int cid = NewCategory(category);
            Assert.Contains("sFiles('" + cid + "','" + category + "')", site.Get("configuration/system/SelectCatetegories_ajax.aspx?ParentId=0"));

            // the login check code image
            Assert.StartsWith("GIF8", site.Get("configuration/system/Image.aspx"));
        }

        [Fact]
        public void LeftoverPagesRun()
        {
            int id;
            SiteClient site = Member("lp" + DateTime.Now.Ticks, out id);
            Assert.Contains("<span id=\"Label3\">" + id + "</span>", site.Get("Membercenter/Default.aspx"));
            Assert.Contains("Region.html", site.Get("TestTag.aspx"));
            Assert.Contains("name=\"regusername\"", site.Get("Region.html"));
            site.Get("ZKTest.aspx");
            Assert.Contains("<div>店铺", site.Submit(SiteClient.Form("txtCode", "店铺[$WebSkins$]", "btnSubmit", "解析")));
            Assert.Contains("Skins/Skins9", site.Html);
            Assert.Contains("form1", site.Get("Admin/Product/ProExcelTest.aspx"));
            Assert.Contains("TextBox1", site.Get("configuration/system/Coomon.aspx"));
            Assert.Contains("店铺不存在", site.Get("PelneLor/shop.aspx"));
        }
    }
}
