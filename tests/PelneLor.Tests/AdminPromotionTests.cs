/*
 * End-to-end tests that drive the administrator's promotion pages over HTTP and check the outcome
 * both in the returned HTML and through the BLL. Each test creates its own data, using names
 * suffixed with the current tick count so that a Find by name picks out this run's rows among
 * those left by earlier runs. The tests follow one pattern: open a page with Get, post its form
 * back, assert on the page message, read the stored row back through the BLL, then delete it
 * through the page or its Ajax method and confirm it is gone. Form field names must match the
 * posted control names exactly, so some carry the content-placeholder prefix and some do not.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// Over HTTP, signed in as the administrator: auctions, group-buys and their sign-ups,
    /// wholesale price tiers, gifts, promotions, invoice types, delivery methods and
    /// courier companies. Products, gifts and sign-ups are made through the BLL.
    /// </summary>
    public class AdminPromotionTests
    {
        /// <summary>
        /// Prefix that control names inside the master page's main content placeholder receive in
        /// posted forms; fields for those pages are keyed P plus the control's own id.
        /// </summary>
        private const string P = "ctl00$ContentPlaceHolderMain$";
        /// <summary>
        /// Posted as a literal form key with underscores, not with the P prefix, because the
        /// product picker on these pages is submitted under this name.
        /// </summary>
        private const string Pick = "ctl00_ContentPlaceHolderMain_SelectProduct1Code";

        /// <summary>
        /// Creates a product through the BLL with fixed prices and weight and returns the id that
        /// Create gives back, so each test has its own product to attach an auction, group-buy,
        /// tier or promotion to.
        /// </summary>
        private static int NewProduct(string name)
        {
            return new PelneLor.BLL.Product().Create(new PelneLor.Model.Product { Pro_Name = name, Pro_ShopPrice = 100, Pro_MarketPrice = 120, Pro_Weight = 500, Pro_WeightUnit = 0 });
        }

        [Fact]
        public void AuctionIsAddedEditedFoundAndDeleted()
        {
            SiteClient site = SiteClient.Admin();
            string name = "auc" + DateTime.Now.Ticks;
            int product = NewProduct(name + "p");
            site.Get("Admin/Product/Pro_Auction_Add.aspx");
            // First post leaves out SelectProduct1Code, so the page must reject it with its
            // required-field message before anything is saved.
            Dictionary<string, string> form = SiteClient.Form("txtpmc", name, "dpStart", "2030-01-01", "dpEnd", "2030-02-01", "txtqpj", "10",
                "txtjjfd", "1", "txtbzj", "", "txtpmms", "拍卖说明", "Button1", "保存");
            site.PostBack(form);
            Assert.Contains("该项必填", site.Html);
            // Adding the product id to the same dictionary lets the second post resend every other
            // field unchanged.
            form["SelectProduct1Code"] = product.ToString();
            site.PostBack(form);
            Assert.Contains("拍卖商品添加成功", site.Html);
            // The unique activity name is the only handle on the new row, so it is looked up among
            // all auctions by name.
            PelneLor.Model.Pro_Auction added = new PelneLor.BLL.Pro_Auction().GetAll().Find(a => a.Auc_ActName == name);
            Assert.Equal(product, added.Pro_ID);

            // The Pro_ID query parameter carries the auction's id here, not the product's; the
            // edit form then shows the product name, name plus "p".
            site.Get("Admin/Product/Pro_Auction_Add.aspx?Pro_ID=" + added.Auc_ID);
            Assert.Contains("value=\"" + name + "p\"", site.Html);
            // Only some fields are posted; the assertions below show the start price 11.5 being
            // stored and then listed as 11.50.
            site.PostBack(SiteClient.Form("txtpmc", name, "txtqpj", "11.5", "txtjjfd", "2", "txtbzj", "3", "Button1", "保存"));
            Assert.Contains("拍卖商品修改成功", site.Html);

            // the list shows the administrator's auctions and finds them by name
            site.Get("Admin/Product/Pro_Auction_List.aspx");
            // Searches by name with the other filters empty and the dropdown at 0, so the single
            // row found is this test's auction.
            site.PostBack(SiteClient.Form("TextBox3", name, "TextBox4", "", "TextBox5", "", "DropDownList1", "0", "dpStart", "", "dpEnd", "", "Button2", "搜索"));
            Assert.Contains("<td>" + name + "p</td>", site.Html);
            Assert.Contains("<td>11.50</td>", site.Html);

            // Deletes through the list page's Ajax method, passing the auction id as JSON; GetId
            // then returning an empty list shows the row is gone.
            site.Ajax("PelneLor.Web.Admin.Product.Pro_Auction_List", "GiftDel", "{\"id\":" + added.Auc_ID + "}");
            Assert.Empty(new PelneLor.BLL.Pro_Auction().GetId(added.Auc_ID));
        }

        [Fact]
        public void GroupBuyWithPriceLadderIsAddedEditedAndDeleted()
        {
            SiteClient site = SiteClient.Admin();
            int product = NewProduct("gb" + DateTime.Now.Ticks);
            site.Get("Admin/Product/Pro_IntePurchaseAdd.aspx");
            // The start date lies after the end date, so the first post must fail validation; the
            // first tier is 10 items at 90 and the further tiers come from the comma lists, with
            // Conut giving the total tier count of 3.
            Dictionary<string, string> form = SiteClient.Form(Pick, product.ToString(), P + "dpStart", "2030-03-01", P + "dpEnd", "2030-02-01",
                P + "txtbzj", "10", P + "txtxgsl", "5", P + "txtzsjf", "20", P + "txthdms", "团购", P + "txtsl", "10", P + "txtjg", "90",
                "Conut", "3", "txtwsl", "20,50", "txtwjg", "80,70", P + "Button1", "保存");
            site.PostBack(form);
            Assert.Contains("活动开始时间只能在结束时间之前", site.Html);
            // Moving the end date to April makes the dates valid so the same form saves.
            form[P + "dpEnd"] = "2030-04-01";
            site.PostBack(form);
            Assert.Contains("团购商品添加成功", site.Html);
            PelneLor.Model.Pro_intePurchase added = new PelneLor.BLL.Pro_intePurchase().GetAll().Find(g => g.Pro_ID == product);
            // Tiers are stored as parallel comma lists: first tier 10 at 90, then 20 at 80 and 50
            // at 70, giving "10,20,50" and "90,80,70".
            Assert.Equal("10,20,50", added.Pur_ladderCount);
            Assert.Equal("90,80,70", added.Pur_ladderPrice);

            // the edit page fills the form (the further steps come from its script) and saves what it shows
            site.Get("Admin/Product/Pro_IntePurchaseAdd.aspx?Pro_ID=" + added.Pur_ID);
            // The page writes the stored count list into its script, which splits it to rebuild
            // the extra tier rows.
            Assert.Contains("\"10,20,50\".split(\",\")", site.Html);
            // With Conut 2 and one extra tier of 30 at 75, the saved ladder becomes the kept first
            // count 10 followed by 30, and the deposit changes to 15.
            site.PostBack(SiteClient.Form(P + "txtbzj", "15", "Conut", "2", "txtwsl", "30", "txtwjg", "75", P + "Button1", "保存"));
            Assert.Contains("团购商品修改成功", site.Html);
            added = new PelneLor.BLL.Pro_intePurchase().GetId(added.Pur_ID)[0];
            Assert.Equal(15m, added.Pur_Deposit);
            Assert.Equal("10,30", added.Pur_ladderCount);

            site.Get("Admin/Product/Pro_IntePurchaseList.aspx");
            // A new group-buy has no sign-ups, so the list links to the sign-up page with a count
            // of 0 people.
            Assert.Contains("showIPR.aspx?proID=" + product + "\">0 人", site.Html);
            // Deletion is a plain POST with an Option of "del" and the group-buy id, not a
            // postback.
            site.Post("Admin/Product/Pro_IntePurchaseList.aspx", SiteClient.Form("Option", "del", "ID", added.Pur_ID.ToString()));
            Assert.Empty(new PelneLor.BLL.Pro_intePurchase().GetId(added.Pur_ID));
        }

        [Fact]
        public void GroupBuySignUpsAreCountedListedAndDeleted()
        {
            SiteClient site = SiteClient.Admin();
            int product = NewProduct("gbs" + DateTime.Now.Ticks);
            // The group-buy is made directly through the BLL with a single tier and a nine-day
            // window starting today.
            new PelneLor.BLL.Pro_intePurchase().Create(new PelneLor.Model.Pro_intePurchase { Pro_ID = product, Pur_ActStartTime = DateTime.Today,
                Pur_ActEndTime = DateTime.Today.AddDays(9), Pur_ladderCount = "1", Pur_ladderPrice = "90" });
            PelneLor.BLL.PelneLor_IPReg signUps = new PelneLor.BLL.PelneLor_IPReg();
            // Three sign-ups are stored for the product with Pur_ID 0; the list and the sign-up
            // page find them by product id.
            foreach (string person in new[] { "张三", "李四", "王五" })
                signUps.Create(new PelneLor.Model.PelneLor_IPReg { Pro_ID = product, Pur_ID = 0, IPR_UserName = person, IPR_Mobile = "13800000000",
                    IPR_Phone = "", IPR_IsCashDeposit = 0, IPR_IsRegUser = 0, IPR_FailProcess = 1, IPR_Content = "想买" });

            site.Get("Admin/Product/Pro_IntePurchaseList.aspx");
            // The list counts sign-ups per product, so the three created above show as 3 people.
            Assert.Contains("showIPR.aspx?proID=" + product + "\">3 人", site.Html);
            site.Get("Admin/Product/showIPR.aspx?proID=" + product);
            Assert.Contains("<td>李四</td>", site.Html);
            // Reads the same rows back through the BLL as page 1 of 20 with a where clause on
            // Pro_ID; count gets the total and pages is unused.
            List<PelneLor.Model.PelneLor_IPReg> rows = signUps.GetList(" where Pro_ID =" + product + " ", 1, 20, out int count, out int pages);
            Assert.Equal(3, count);

            // Deletes the first sign-up with a GET carrying act=del, its id and the product id.
            site.Get("Admin/Product/showIPR.aspx?act=del&IPR_ID=" + rows[0].IPR_ID + "&proID=" + product);
            Assert.Contains("报名信息删除成功", site.Html);
            site.Get("Admin/Product/showIPR.aspx?proID=" + product);
            // The other two are deleted together by posting their ids as one comma-separated cbID
            // value with the delete-selected button.
            site.PostBack(SiteClient.Form("cbID", rows[1].IPR_ID + "," + rows[2].IPR_ID, "btnOpreate", "删除选中"));
            Assert.Contains("报名项删除成功", site.Html);
            // countPerson returns the count as a string, so all three being gone shows as "0".
            Assert.Equal("0", signUps.countPerson(product));
        }

        [Fact]
        public void WholesaleTiersAreSavedListedAndDeleted()
        {
            SiteClient site = SiteClient.Admin();
            string name = "ws" + DateTime.Now.Ticks;
            int product = NewProduct(name);
            site.Get("Admin/Product/WholesaleAdd.aspx");
            // Ticks user ranks 1 and 3 and CheckBox1; the first tier is 10 at 95, and the extra
            // tiers include an empty count and the non-numeric "x" to test how they are handled.
            Dictionary<string, string> form = SiteClient.Form("CheckBoxList1$0", "1", "CheckBoxList1$2", "3", "CheckBox1", "on", "txtsl", "10", "txtjg", "95",
                "txtwsl", "50,,x", "txtwjg", "90,80,70", "Button1", "保存");
            site.PostBack(form);
            // No product is selected yet, so the page rejects the post with its choose-a-product
            // message.
            Assert.Contains("请选择产品", site.Html);
            form["SelectProduct1Code"] = product.ToString();
            site.PostBack(form);
            Assert.Contains("批发商品添加成功", site.Html);
            PelneLor.Model.Wholesale added = new PelneLor.BLL.Wholesale().GetAll().Find(w => w.WS_ProID == product);
            // Tiers are stored as count,price pairs joined by "|": 10,95 and 50,90 are kept, while
            // the empty count and "x" are dropped along with their prices 80 and 70.
            Assert.Equal("10,95|50,90", added.WS_RankPriceList);
            Assert.Equal("1,3", added.WS_UserRank);

            site.Get("Admin/Product/WholesaleList.aspx");
            // The list row shows product name, ranks, tiers, and the ticked CheckBox1 as yes.
            Assert.Contains("<td>" + name + "</td><td>1,3</td><td>10,95|50,90</td><td>是</td>", site.Html);
            site.Get("Admin/Product/WholesaleAdd.aspx?ID=" + added.WS_ID);
            // The edit page passes the stored tier string to its script, which splits it on "|" to
            // rebuild the rows.
            Assert.Contains("\"10,95|50,90\".split(\"|\")", site.Html);

            // The id list includes a non-numeric "x" after the real id; the test only requires
            // that the real row is deleted.
            site.Ajax("PelneLor.Web.Admin.Product.WholesaleList", "ItemListDel", "{\"str\":\"" + added.WS_ID + ",x\"}");
            Assert.Empty(new PelneLor.BLL.Wholesale().GetById(added.WS_ID));
        }

        [Fact]
        public void GiftsAreAddedWithTheirPictureEditedAndDeleted()
        {
            SiteClient site = SiteClient.Admin();
            string name = "gift" + DateTime.Now.Ticks;
            // Bytes sent as the uploaded picture, named cup.png with an image/png content type.
            byte[] png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4z8AAAAMBAQDJ/pLvAAAAAElFTkSuQmCC");
            site.Get("Admin/Product/Pro_Gift_Add.aspx");
            // Posts the gift form as multipart with the picture attached under the FileUpload1
            // control's name.
            site.PostBackFiles(SiteClient.Form(P + "txtname", name, P + "txtrmb", "25", P + "txtjf", "100", P + "txtsl", "50", P + "FCKeditor1", "<p>杯</p>", P + "Button1", "保存"),
                new[] { new KeyValuePair<string, Tuple<string, string, byte[]>>(P + "FileUpload1", Tuple.Create("cup.png", "image/png", png)) });
            Assert.Contains("礼品添加成功", site.Html);
            // price, points and number left empty are saved as 0
            site.Get("Admin/Product/Pro_Gift_Add.aspx");
            // An empty file part with no name stands for no picture chosen, and the price, points
            // and number fields are sent empty.
            site.PostBackFiles(SiteClient.Form(P + "txtname", name + "b", P + "txtrmb", "", P + "txtjf", "", P + "txtsl", "", P + "Button1", "保存"),
                new[] { new KeyValuePair<string, Tuple<string, string, byte[]>>(P + "FileUpload1", Tuple.Create("", "application/octet-stream", new byte[0])) });
            List<PelneLor.Model.Pro_Gift> all = new PelneLor.BLL.Pro_Gift().GetAll();
            PelneLor.Model.Pro_Gift cup = all.Find(g => g.ProG_Name == name), plain = all.Find(g => g.ProG_Name == name + "b");
            // A saved picture is referenced by a path under the gift upload folder.
            Assert.StartsWith("YXUploadFile/ProGift/Gift", cup.ProG_Images);
            Assert.Equal(0, plain.ProG_Number);

            // editing without a new picture keeps the picture
            site.Get("Admin/Product/Pro_Gift_Add.aspx?type=xg&YX_MID=" + cup.ProG_ID);
            // Amounts are posted in the two-decimal form the edit page shows, and the number
            // changes from 50 to 40.
            site.PostBackFiles(SiteClient.Form(P + "txtname", name, P + "txtrmb", "25.00", P + "txtjf", "100.00", P + "txtsl", "40", P + "FCKeditor1", "<p>杯</p>", P + "Button1", "保存"),
                new[] { new KeyValuePair<string, Tuple<string, string, byte[]>>(P + "FileUpload1", Tuple.Create("", "application/octet-stream", new byte[0])) });
            Assert.Contains("礼品修改成功", site.Html);
            // The stored picture path must be unchanged, since the empty file part means no new
            // picture.
            Assert.Equal(cup.ProG_Images, new PelneLor.BLL.Pro_Gift().GetId(cup.ProG_ID)[0].ProG_Images);
            site.Get("Admin/Product/Pro_Gift_list.aspx");
            Assert.Contains("<td>" + name + "</td><td>25.00</td><td>100.00</td><td>40</td>", site.Html);

            // The gift saved without a picture is deleted through the list's Ajax method, by id.
            site.Ajax("PelneLor.Web.Admin.Product.Pro_Gift_list", "GiftDel", "{\"id\":" + plain.ProG_ID + "}");
            site.Get("Admin/Product/Pro_Gift_list.aspx");
            // Finds the name of the row checkbox whose next cell holds the cup gift's id, because
            // the checkbox's posted name depends on its row; with no match, Groups[1].Value is
            // empty and the delete below fails.
            string box = System.Text.RegularExpressions.Regex.Match(site.Html, "name=\"([^\"]*chkItem)\" /></td><td>" + cup.ProG_ID + "</td>").Groups[1].Value;
            // Ticking that box and pressing delete-selected removes the cup gift; both gifts must
            // then be absent.
            site.PostBack(SiteClient.Form(box, "on", P + "Button2", "删除选中"));
            Assert.Empty(new PelneLor.BLL.Pro_Gift().GetId(cup.ProG_ID));
            Assert.Empty(new PelneLor.BLL.Pro_Gift().GetId(plain.ProG_ID));
        }

        [Fact]
        public void PromotionWithGiftsIsAddedEditedAndDeleted()
        {
            SiteClient site = SiteClient.Admin();
            string name = "pm" + DateTime.Now.Ticks;
            int product = NewProduct(name + "p");
            PelneLor.BLL.Pro_Gift gifts = new PelneLor.BLL.Pro_Gift();
            // Two gifts with stock 5 are made through the BLL so the promotion can list them;
            // their ids are looked up by name afterwards.
            gifts.Create(new PelneLor.Model.Pro_Gift { ProG_Name = name + "g1", ProG_Number = 5 });
            gifts.Create(new PelneLor.Model.Pro_Gift { ProG_Name = name + "g2", ProG_Number = 5 });
            int g1 = gifts.GetAll().Find(g => g.ProG_Name == name + "g1").ProG_ID, g2 = gifts.GetAll().Find(g => g.ProG_Name == name + "g2").ProG_ID;

            site.Get("Admin/Product/PromotionAdd.aspx");
            // Ticks user group 1 and chooses promotion type 1; hidGiftInfo carries the gift ids
            // with a trailing comma, as a page script would build it.
            Dictionary<string, string> form = SiteClient.Form(P + "PromName", name, P + "dpStart", "2030-01-01", P + "dpEnd", "2030-01-31", P + "cbUser$0", "1",
                P + "MemberLevel", "100", P + "TextBox3", "1000", P + "DropDownList2", "1", P + "hidGiftInfo", g1 + "," + g2 + ",", P + "TextBox8", "满百送礼", P + "Button1", "保存");
            site.PostBack(form);
            // Without the product picker field the page rejects the post with its choose-a-product
            // message.
            Assert.Contains("请选择商品", site.Html);
            form[Pick] = product.ToString();
            site.PostBack(form);
            Assert.Contains("优惠商品添加成功", site.Html);
            // The success page links back to the promotion list.
            Assert.Contains("href=\"PromotionManager.aspx\"", site.Html);
            PelneLor.Model.Promotion added = new PelneLor.BLL.Promotion().GetAll().Find(p => p.SP_Name == name);
            // The trailing comma is not stored: the gift list is saved as "g1,g2".
            Assert.Equal(g1 + "," + g2, added.SP_GifiList);

            site.Get("Admin/Product/PromotionManager.aspx");
            // The list shows name, start and end dates and the product's name.
            Assert.Contains("<td>" + name + "</td><td>2030-01-01</td><td>2030-01-31</td><td>" + name + "p</td>", site.Html);
            site.Get("Admin/Product/PromotionAdd.aspx?ID=" + added.SP_ID);
            // Searching from the gift list box onward ensures the option found is the second gift
            // selected in the box, not one elsewhere on the page; if "gift_lb" is missing,
            // Substring(-1) throws and the test fails.
            Assert.Contains("<option value=\"" + g2 + "\">" + name + "g2</option>", site.Html.Substring(site.Html.IndexOf("gift_lb")));

            // cash off: the amount is kept and the gift list is hidden when the page opens again
            site.PostBack(SiteClient.Form(P + "DropDownList2", "2", P + "TextBox9", "30", P + "hidGiftInfo", "", P + "Button1", "保存"));
            Assert.Contains("优惠商品修改成功", site.Html);
            site.Get("Admin/Product/PromotionAdd.aspx?ID=" + added.SP_ID);
            // When reopened, the gift area is rendered hidden and the amount 30 is filled in.
            Assert.Contains("activeList\" style=\"display:none;\"", site.Html);
            Assert.Contains("value=\"30\"", site.Html);

            // The promotion id is sent as the str list to the manager page's Ajax delete.
            site.Ajax("PelneLor.Web.Admin.Product.PromotionManager", "ItemListDel", "{\"str\":\"" + added.SP_ID + "\"}");
            Assert.Empty(new PelneLor.BLL.Promotion().GetById(added.SP_ID));
        }

        [Fact]
        public void InvoiceTypesAreAddedEditedAndDeleted()
        {
            SiteClient site = SiteClient.Admin();
            string name = "inv" + DateTime.Now.Ticks;
            site.Get("Admin/Product/invoicemanage.aspx");
            // A tax rate of 17 is posted without a percent sign.
            site.PostBack(SiteClient.Form("txtfpmc", name, "txtsl", "17", "Button1", "保存"));
            Assert.Contains("发票添加成功", site.Html);
            site.Get("Admin/Product/invoicemanage.aspx");
            // A second invoice type is saved with an empty rate.
            site.PostBack(SiteClient.Form("txtfpmc", name + "b", "txtsl", "", "Button1", "保存"));
            List<PelneLor.Model.InvoiceManage> all = new PelneLor.BLL.InvoiceManage().GetAll();
            PelneLor.Model.InvoiceManage added = all.Find(i => i.IM_Type == name), plain = all.Find(i => i.IM_Type == name + "b");
            // The stored rate gets a percent sign, so 17 becomes "17%"; an empty rate stays empty
            // or null, and both are accepted.
            Assert.Equal("17%", added.IM_Tax);
            Assert.Equal("", plain.IM_Tax ?? "");

            site.Get("Admin/Product/invoicemanage.aspx?Pro_ID=" + added.IM_ID);
            // The edit form shows the rate without the percent sign, so a resave does not double
            // it.
            Assert.Contains("value=\"17\" name=\"txtsl\"", site.Html);
            // Saving 13 then lists as "13%".
            site.PostBack(SiteClient.Form("txtsl", "13", "Button1", "保存"));
            Assert.Contains("发票修改成功", site.Html);
            site.Get("Admin/Product/invoicemanagelist.aspx");
            Assert.Contains("<td>" + name + "</td><td>13%</td>", site.Html);

            // Both invoice types are deleted one by one through the list's Ajax method, each by
            // id.
            site.Ajax("PelneLor.Web.Admin.Product.InvoiceManagelist", "GiftDel", "{\"id\":" + added.IM_ID + "}");
            site.Ajax("PelneLor.Web.Admin.Product.InvoiceManagelist", "GiftDel", "{\"id\":" + plain.IM_ID + "}");
            Assert.Empty(new PelneLor.BLL.InvoiceManage().GetId(added.IM_ID));
        }

        [Fact]
        public void DeliveryMethodWithWeightPricesIsAddedEditedFoundAndDeleted()
        {
            SiteClient site = SiteClient.Admin();
            string name = "dl" + DateTime.Now.Ticks;
            site.Get("Admin/Shop/DeliverAdd.aspx");
            // Three weight bands are posted: 0–1000 at 12, 1000–"abc" at 20, and 2000–5000 at 30;
            // CheckBox1 and CheckBox3 are ticked.
            site.PostBack(SiteClient.Form(P + "DeliverName", name, P + "PromName0", "12", P + "PromName1", "1000", P + "PromName2", "5", P + "PromName3", "500",
                P + "weight1", "0", P + "weight2", "1000", P + "price1", "12", P + "weight3", "1000", P + "weight4", "abc", P + "price3", "20",
                P + "weight5", "2000", P + "weight6", "5000", P + "price5", "30", P + "CheckBox1", "on", P + "CheckBox3", "on", P + "Button1", "保存"));
            Assert.Contains("送货方式添加成功", site.Html);
            PelneLor.Model.PelneLor_Deliver added = new PelneLor.BLL.PelneLor_Deliver().GetAll().Find(d => d.D_Name == name);
            // Bands are stored as "from,to|price" joined by ";"; the middle band is dropped
            // because its upper weight "abc" is not a number, leaving "0,1000|12;2000,5000|30".
            Assert.Equal("0,1000|12;2000,5000|30", added.D_BoundPrice);
            // With the two boxes ticked, D_ArrivePay is stored as 1.
            Assert.Equal(1, added.D_ArrivePay);

            site.Get("Admin/Shop/DeliverAdd.aspx?ID=" + added.D_ID);
            // The edit posts only the first price field, CheckBox3 and the button, without any
            // weight fields.
            site.PostBack(SiteClient.Form(P + "PromName0", "15", P + "CheckBox3", "on", P + "Button1", "保存"));
            Assert.Contains("送货方式修改成功", site.Html);
            // The bands are unchanged after that edit, read back through GetModel.
            Assert.Equal("0,1000|12;2000,5000|30", new PelneLor.BLL.PelneLor_Deliver().GetModel(added.D_ID).D_BoundPrice);
            site.Get("Admin/Shop/DeliverList.aspx");
            // Searching by name with the dropdown at -1 must find exactly one record.
            site.PostBack(SiteClient.Form("TextBox3", name, "TextBox4", "", "DropDownList1", "-1", "Button2", "搜索"));
            // The row shows the name, the 1000 from PromName1 and the edited 15.
            Assert.Contains("<td>" + name + "</td><td>1000</td><td>15</td>", site.Html);
            Assert.Contains("共找到 1 条记录", site.Html);

            site.Ajax("PelneLor.Web.Admin.Product.DeliverList", "ItemListDel", "{\"str\":\"" + added.D_ID + "\"}");
            Assert.DoesNotContain(new PelneLor.BLL.PelneLor_Deliver().GetAll(), d => d.D_ID == added.D_ID);
        }

        [Fact]
        public void CourierCompaniesAreAddedEditedAndDeletedTogether()
        {
            SiteClient site = SiteClient.Admin();
            // Taking the ticks modulo 100000000 leaves at most eight digits, so the name is at
            // most ten characters before its suffix.
            string name = "ex" + DateTime.Now.Ticks % 100000000;
            // Two companies are added through the same page, differing only in their suffix.
            foreach (string suffix in new[] { "a", "b" })
            {
                site.Get("Admin/Product/ExpressAdd.aspx");
                site.PostBack(SiteClient.Form("exName", name + suffix, "exFullName", "快递公司" + suffix, "exAddr", "上海", "exPhon", "95311", "exPers", "李经理", "Button1", "保存"));
                Assert.Contains("快递公司添加成功", site.Html);
            }
            List<PelneLor.Model.Express> all = new PelneLor.BLL.Express().GetList();
            PelneLor.Model.Express a = all.Find(x => x.EX_Name == name + "a"), b = all.Find(x => x.EX_Name == name + "b");
            // Each saved company is given a number string that starts with "YX".
            Assert.StartsWith("YX", a.EX_NumStr);

            site.Get("Admin/Product/ExpressAdd.aspx?ID=" + a.EX_Id);
            Assert.Contains("value=\"快递公司a\"", site.Html);
            // Only the address changes, from Shanghai to Shenzhen, and the list then shows the new
            // address.
            site.PostBack(SiteClient.Form("exAddr", "深圳", "Button1", "保存"));
            Assert.Contains("快递公司修改成功", site.Html);
            // saving the edit keeps the company's number
            Assert.Equal(a.EX_NumStr, new PelneLor.BLL.Express().GetModel(a.EX_Id).EX_NumStr);
            site.Get("Admin/Product/ExpressList.aspx");
            Assert.Contains("<td>" + name + "a</td><td>快递公司a</td><td>深圳</td>", site.Html);

            // both ticked companies go, not one whose id is their ids run together
            site.Ajax("PelneLor.Web.Admin.Product.ExpressList", "ItemListDel", "{\"str\":\"" + a.EX_Id + "," + b.EX_Id + "\"}");
            all = new PelneLor.BLL.Express().GetList();
            Assert.DoesNotContain(all, x => x.EX_Id == a.EX_Id || x.EX_Id == b.EX_Id);
        }
    }
}
