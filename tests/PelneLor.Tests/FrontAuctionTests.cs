/*
 * End-to-end xUnit tests that drive the running site over HTTP through SiteClient and check the
 * results in the database through the business layer. AuctionFixture seeds three products, one
 * auction and two group-buys. xUnit builds it once and shares it across the three tests of
 * FrontAuctionTests. Every seeded name ends in Tick, so assertions match only this run's rows
 * among any others in the database. Each test signs in fresh members through Member, sets their
 * balance directly, and uses Balance to check how much a page action took.
 */
using System;
using System.Collections.Generic;
using PelneLor.BLL;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// An auction product, a running and an ended group-buy product, made through the business layer as the admin
    /// pages (Pro_Auction_Add, Pro_IntePurchaseAdd) make them.
    /// </summary>
    public class AuctionFixture
    {
        /// <summary>
        /// The first eight hex digits of a new GUID. It is appended to names, numbers and
        /// descriptions so that text searches in the HTML find only this fixture's data.
        /// </summary>
        public readonly string Tick = Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// These are set once by the constructor and only read afterwards. PurID is the id of the
        /// running group-buy on GroupProID, not a product id.
        /// </summary>
        public readonly int AuctionProID, GroupProID, EndedProID, PurID;

        public AuctionFixture()
        {
            AuctionProID = NewProduct("Vase");
            GroupProID = NewProduct("Kettle");
            EndedProID = NewProduct("Lamp");
            // The auction started a day ago and ends in a week, so it is live. The tests rely on
            // its numbers: the starting price 100 appears as 起拍价：￥100.00, and the deposit 50 is
            // what each bid takes from a member's balance.
            new Pro_Auction().Create(new PelneLor.Model.Pro_Auction { Pro_ID = AuctionProID, Auc_ActName = "Auction" + Tick, AUc_ActDescription = "Rules " + Tick,
                Auc_StartTime = DateTime.Now.AddDays(-1), Auc_EndTime = DateTime.Now.AddDays(7), Auc_Price = 100m, Auc_PriceRange = 10m, Auc_Deposit = 50m, PutoutID = 1, PutouttyID = 0 });
            Pro_intePurchase purchases = new Pro_intePurchase();
            // The running group-buy's deposit, 37, is what
            // MemberStartsAGroupBuyAndRunsItsApplicants expects to be charged and stored as
            // BailScalar.
            purchases.Create(NewPurchase(GroupProID, DateTime.Now.AddDays(-1), DateTime.Now.AddDays(7), 37m));
            // Started nine days ago and ended two days ago, so its page must show the ended marker
            // and offer no sign-up.
            purchases.Create(NewPurchase(EndedProID, DateTime.Now.AddDays(-9), DateTime.Now.AddDays(-2), 45m));
            // The id is read back by product because Create's return value is not used here. Index
            // 0 works because GroupProID is a new product with exactly this one group-buy.
            PurID = purchases.GetList("Pro_ID='" + GroupProID + "'")[0].Pur_ID;
        }

        /// <summary>
        /// Ladder counts and ladder prices pair up by position: 10 units give 90 and 50 units give
        /// 80. The group-buy page is expected to show ￥90.00, and the sign-up page "数量满50, 价格为80元".
        /// </summary>
        private PelneLor.Model.Pro_intePurchase NewPurchase(int proId, DateTime start, DateTime end, decimal deposit)
        {
            return new PelneLor.Model.Pro_intePurchase { Pro_ID = proId, Pur_ActStartTime = start, Pur_ActEndTime = end, Pur_Deposit = deposit, Pur_Count = 100,
                Pur_LargessIntegral = 5m, Pur_ladderCount = "10,50", Pur_ladderPrice = "90,80", Pur_ActDescription = "Group buy of " + proId + " " + Tick };
        }

        /// <summary>
        /// Returns the new product's id from Product.Create. Every model field is filled in. The
        /// auto-up date lies in the past and the auto-down date in a year, so the window spans the
        /// test run. The small image path is later expected as an img src on the group-buy list.
        /// </summary>
        private int NewProduct(string name)
        {
            return new Product().Create(new PelneLor.Model.Product
            {
                Pro_Name = name + Tick, Pro_NO = name[0] + Tick, Pro_CID = "0", Brand_ID = 0, ProU_ID = 1,
                Pro_ShopPrice = 99m, Pro_MarketPrice = 120m, Pro_Stock = 50, Pro_Description = "About " + name, Pro_Content = "Content of " + name,
                Pro_KeyWord = "kw" + Tick, Pro_SmallImages = "YXUploadFile/YXProduct/Image/NaughtImages.gif", Pro_MarkPic = "", Pro_Audit = 1, Pro_State = "1|1|1|1|1|1|", Pro_Designation = "1|1|1|1|",
                Pro_RatingDiscount = "1,2,3|-1,-1,-1", Pro_Integral = 0, Pro_IntegralPrice = 0, Pro_VirtualCurrencies = 0, Pro_PValues = "", ProP_ID = "", Pro_onClicks = 0, Pro_RelatingProID = "0", Pro_RelatingArtID = "0", Pro_IsAllowComment = 1,
                Pro_CreateTime = DateTime.Now, Pro_UpdateTime = DateTime.Now, Pro_AutoUp = DateTime.Now.AddDays(-1), Pro_AutoDown = DateTime.Now.AddYears(1),
                Pro_MetaKeywords = "", Pro_MetaDescription = "", Pro_MetaTitle = name, Pro_Area = "", Pro_IsAuto = 0, Pro_PutoutID = 1, Pro_PutoutTypeId = 0
            });
        }
    }

    /// <summary>
    /// Over HTTP: visitors and members take part in auctions, join platform group-buys, and a member starts
    /// and runs a group-buy of his own.
    /// </summary>
    public class FrontAuctionTests : IClassFixture<AuctionFixture>
    {
        /// <summary>
        /// The shared fixture instance, so product and purchase ids are the same in every test of
        /// the class.
        /// </summary>
        private readonly AuctionFixture data;

        public FrontAuctionTests(AuctionFixture data)
        {
            this.data = data;
        }

        /// <summary>A signed-in member with the given balance (fSurplusCapital).</summary>
        private static SiteClient Member(string prefix, decimal balance, out int id, out string name)
        {
            // The tick count keeps names apart between calls, which matters because the UID is
            // then looked up by name and the first match is taken.
            name = prefix + DateTime.Now.Ticks;
            SiteClient site = new SiteClient();
            site.SignInMember(name, "pw1");
            id = new UserCommon().GetListByColumn("UserName", name)[0].UID;
            // The balance is written straight to the fSurplusCapital column after sign-in,
            // bypassing any page.
            new MemberInfo().Amend(id, "fSurplusCapital", balance);
            return site;
        }

        private static decimal Balance(int id)
        {
            // Reads the current row from the database on each call, so it reflects deductions made
            // by the site's requests.
            return Convert.ToDecimal(new MemberInfo().GetId(id.ToString()).Rows[0]["fSurplusCapital"]);
        }

        [Fact]
        public void MemberBidsOnAnAuctionAndManagesBids()
        {
            SiteClient visitor = new SiteClient();
            // the home page lists the running auction (the latest ending first) and links its page
            Assert.Contains("<a href=\"/AuctionContent.aspx?ID=" + data.AuctionProID + "\">Vase" + data.Tick + "</a>", visitor.Get("Default.aspx"));
            visitor.Get("AuctionContent.aspx?ID=" + data.AuctionProID);
            Assert.Contains("<h1>Auction" + data.Tick + "</h1>", visitor.Html);
            Assert.Contains("起拍价：￥100.00", visitor.Html);
            Assert.Contains("您还没登陆", visitor.Ajax("PelneLor.Web.AuctionContent", "Collection", "{\"strId\":\"" + data.AuctionProID + "\"}"));
            // a visitor's bid button leads to the login page, at the name it links
            Assert.Contains("window.location.href='Login.aspx'", visitor.Get("ProductBid.aspx?ID=" + data.AuctionProID));
            Assert.Contains("<title>会员登录</title>", visitor.Get("Login.aspx"));
            // A direct post without a session is refused with a login message, before any deposit
            // or balance is involved.
            Assert.Equal("请登陆,再进行出价!", visitor.Post("ProductBid.aspx", SiteClient.Form("Option", "bid", "Count", "1", "Price", "120", "Deposit", "50", "ProId", data.AuctionProID.ToString())));

            int id; string name;
            // A balance of 130 allows exactly two bids of deposit 50: 130 → 80 → 30. The third bid
            // then fails because 30 is below 50.
            SiteClient site = Member("bid", 130m, out id, out name);
            site.Get("ProductBid.aspx?ID=" + data.AuctionProID);
            Assert.Contains("onClick=\"javascript:Bid(Count.value,Price.value,Deposit.value,ProId.value)\"", site.Html);
            Assert.Contains("value=\"" + data.AuctionProID + "\"", site.Html);
            // the auction's own deposit (50) is taken from the balance, whatever deposit is posted
            Assert.Equal("出价成功。", site.Post("ProductBid.aspx", SiteClient.Form("Option", "bid", "Count", "2", "Price", "130", "Deposit", "0", "ProId", data.AuctionProID.ToString())));
            Assert.Equal(80m, Balance(id));
            // The negative posted deposit is ignored just like 0 was, so the second bid again
            // takes 50.
            Assert.Equal("出价成功。", site.Post("ProductBid.aspx", SiteClient.Form("Option", "bid", "Count", "1", "Price", "140", "Deposit", "-1", "ProId", data.AuctionProID.ToString())));
            Assert.Equal(30m, Balance(id));

            site.Get("Membercenter/Dynamic/AuctionPriceManage.aspx");
            Assert.Contains(">Vase" + data.Tick + "</a>", site.Html);
            Assert.Contains("<td>130.00</td>", site.Html);
            Assert.Contains("<td>140.00</td>", site.Html);
            // The later checks expect the first row returned here to be the 140 bid: after
            // deleting it, 140 is gone from the list and 130 remains.
            int bidId = new AuctionPrice().GetListByColumn("UserName", name, 1, 20, out int rows, out int pages)[0].ID;
            // neither a visitor nor another member deletes the bid
            foreach (SiteClient client in new[] { new SiteClient(), Member("nob", 0m, out int otherId, out string otherName) })
                client.Post("Membercenter/Dynamic/AuctionPriceManage.aspx", SiteClient.Form("Option", "del", "ID", bidId + ","));
            // The bid still exists and still belongs to the bidder, so neither foreign request
            // removed it.
            Assert.Equal(name, new AuctionPrice().GetId(bidId).UserName);
            Assert.Equal("1%成功删除1条信息！", site.Post("Membercenter/Dynamic/AuctionPriceManage.aspx", SiteClient.Form("Option", "del", "ID", bidId + ",")));
            site.Get("Membercenter/Dynamic/AuctionPriceManage.aspx");
            Assert.DoesNotContain("<td>140.00</td>", site.Html);
            Assert.Contains("<td>130.00</td>", site.Html);
            // a balance below the auction's deposit takes no bid, whatever deposit is posted
            Assert.Equal("您的余额不足以缴纳保证金！", site.Post("ProductBid.aspx", SiteClient.Form("Option", "bid", "Count", "1", "Price", "150", "Deposit", "0.5", "ProId", data.AuctionProID.ToString())));
            Assert.Equal(30m, Balance(id));
        }

        [Fact]
        public void VisitorAndMemberJoinAPlatformGroupBuy()
        {
            SiteClient visitor = new SiteClient();
            visitor.Get("TeamShopping.aspx");
            Assert.Contains("<h1>团购专区</h1>", visitor.Html);
            // The listing itself comes from a post with the list fields, not from the GET page, so
            // the product link is searched in the post's reply.
            string list = visitor.Post("TeamShopping.aspx", SiteClient.Form("Option", "ConMain", "OF", "P.Pro_ID", "CID", "0", "PI", "1"));
            Assert.Contains("<a href=\"/groupBuy.aspx?ID=" + data.GroupProID + "\">Kettle" + data.Tick + "</a>", list);
            Assert.Contains("/groupBuy.aspx?ID=" + data.GroupProID, visitor.Post("TeamShopping.aspx", SiteClient.Form("Option", "Comment")));

            // the ended group-buy takes no sign-ups; the running one links its sign-up page
            Assert.Contains("alt=\"团购已结束\"", visitor.Get("groupBuy.aspx?ID=" + data.EndedProID));
            visitor.Get("groupBuy.aspx?ID=" + data.GroupProID);
            // 90 is the price of the first ladder step, 10 units, of the running group-buy.
            Assert.Contains("团购售价：<span style=\"font-weight:700; color:#F00\">￥90.00</span>", visitor.Html);
            Assert.Contains("<a href=\"IPReg.aspx?ID=" + data.GroupProID + "&Pur_ID=" + data.PurID + "\">", visitor.Html);
            // a review of a product whose class has no extra review fields is saved
            Assert.Contains("评论成功", visitor.Post("groupBuy.aspx?ID=" + data.GroupProID + "&act=coment&proID=" + data.GroupProID, SiteClient.Form("Title", "Fine" + data.Tick, "comtent", "Boils fast", "tag", "", "hiddenName", "1")));

            visitor.Get("IPReg.aspx?ID=" + data.GroupProID + "&Pur_ID=" + data.PurID);
            Assert.Contains("数量满<span class=\"IPnum\">50</span>,价格为：<span class=\"IPPirce\">80元</span>", visitor.Html);
            // No one has signed up yet, so the count starts at 0. After the visitor's and the
            // member's sign-ups it must read 2.
            Assert.Contains("已报名：0 人", visitor.Html);
            string url = "IPReg.aspx?act=addIPR&ID=" + data.GroupProID + "&Pur_ID=" + data.PurID;
            Assert.Contains("alert('恭喜，报名成功！')", visitor.Post(url, SiteClient.Form("Name", "Visitor" + data.Tick, "Mobile", "13800000000", "Phone", "010-1", "txtIPContent", "two please")));
            int id; string name;
            SiteClient member = Member("ip", 0m, out id, out name);
            // The member's reply is not checked; the sign-up count and the stored IPR_IsRegUser
            // flag prove it was saved.
            member.Post(url, SiteClient.Form("Name", name, "Mobile", "13900000000", "Phone", "", "txtIPContent", ""));
            Assert.Contains("已报名：2 人", member.Get("IPReg.aspx?ID=" + data.GroupProID + "&Pur_ID=" + data.PurID));
            // The lookup finds both sign-ups by name; IPR_IsRegUser must be 1 for the signed-in
            // member and 0 for the anonymous visitor.
            List<PelneLor.Model.PelneLor_IPReg> regs = new PelneLor_IPReg().GetList("where Pro_ID=" + data.GroupProID, 1, 10, out int rows, out int pages);
            Assert.Equal(1, regs.Find(r => r.IPR_UserName == name).IPR_IsRegUser);
            Assert.Equal(0, regs.Find(r => r.IPR_UserName == "Visitor" + data.Tick).IPR_IsRegUser);
        }

        [Fact]
        public void MemberStartsAGroupBuyAndRunsItsApplicants()
        {
            // Without a session, the create page answers with the member login page.
            Assert.Contains("<title>会员登录</title>", new SiteClient().Get("GroupBuy/CreateGroup.aspx?proid=" + data.GroupProID + "&proname=Kettle"));
            int id; string name;
            // The starting balance of 20 is below the deposit of 37, so the first post must fail.
            // After raising it to 100, the create succeeds and leaves 100 − 37 = 63.
            SiteClient site = Member("gb", 20m, out id, out name);
            site.Get("GroupBuy/CreateGroup.aspx?proid=" + data.GroupProID + "&proname=Kettle" + data.Tick);
            Assert.Contains("<input type='hidden' id='proid' name='proid' value='" + data.GroupProID + "'/>", site.Html);
            Assert.Contains("action=\"/GroupBuy/execCreate.aspx?Type=Add\"", site.Html);
            Dictionary<string, string> form = SiteClient.Form("proid", data.GroupProID.ToString(), "proname", "Kettle" + data.Tick, "activityename", "Group" + data.Tick,
                "activityarea", "Beijing", "activitytime", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"), "activitytime1", DateTime.Now.AddDays(30).ToString("yyyy-MM-dd"),
                "activitynum", "20", "activityintro1", "Intro" + data.Tick, "activityintro2", "Text");
            // the deposit of the product's group-buy (37) is more than the balance
            Assert.Contains("余额不足以支付保证金", site.Post("GroupBuy/execCreate.aspx?Type=Add", form));
            new MemberInfo().Amend(id, "fSurplusCapital", 100m);
            Assert.Contains("alert('发起团购成功.')", site.Post("GroupBuy/execCreate.aspx?Type=Add", form));
            Assert.Equal(63m, Balance(id));
            // the browser loading the URL (a link or picture of another site) starts none
            site.Get("GroupBuy/execCreate.aspx?Type=Add&proid=" + data.GroupProID + "&proname=Kettle" + data.Tick + "&activityename=Group" + data.Tick);
            Assert.Equal(63m, Balance(id));
            // The member's group-buy is found by MemID. Index 0 is safe because this member was
            // just created and started only one.
            PelneLor.Model.PelneLor_GroupBuy1 group = new PelneLor_GroupBuy1().GetList("MemID=" + id)[0];
            Assert.Equal(37m, group.BailScalar);

            site.Get("GroupBuy/groupBuylist.aspx?proid=" + data.GroupProID);
            Assert.Contains("活动名称：Group" + data.Tick + "</span><span>活动编号：" + group.Id + "</span>", site.Html);
            Assert.Contains("<img src=\"/YXUploadFile/YXProduct/Image/NaughtImages.gif\"", site.Post("GroupBuy/groupBuylist.aspx", SiteClient.Form("Option", "ConMain", "OF", "P.Pro_ID", "CID", "0", "PI", "1")));

            // two members apply (the application page is not part of the program); the starter reviews one, drops the other
            PelneLor_ProposerList proposers = new PelneLor_ProposerList();
            // The ids of the two applicants. Only the first one, after review, is expected to
            // receive the news sent at the end.
            int[] ids = new int[2];
            for (int i = 0; i < 2; i++)
            {
                string applicant;
                Member("ap" + i, 0m, out ids[i], out applicant);
                // Applications are written straight through the business layer with State 0 and
                // distinct PerSay texts, so each row can be told apart on the starter's page.
                proposers.Add(new PelneLor.Model.PelneLor_ProposerList { gbID = group.Id, propID = ids[i], propName = applicant, propBail = 0, CreateTime = DateTime.Now,
                    AirmNum = "", State = 0, PerNum = 1 + i, PerSex = 1, PerPhone = "1380000000" + i, PerSay = "Say" + i + data.Tick, PerContanct = "" });
            }
            string page = "Membercenter/ProposerList.aspx?gbid=" + group.Id;
            site.Get(page);
            Assert.Contains("<td>Say0" + data.Tick + "</td>", site.Html);
            Assert.Contains("<td>Say1" + data.Tick + "</td>", site.Html);
            // The rows are re-read to get their ids. The test expects rows[1] to be the second
            // applicant, since Say1 must disappear after it is deleted.
            List<PelneLor.Model.PelneLor_ProposerList> rows = proposers.GetList("gbID='" + group.Id + "'");
            Assert.Equal("审核成功", site.Post(page, SiteClient.Form("Option", "review", "ID", rows[0].id.ToString())));
            Assert.StartsWith("数据成功删除.", site.Post(page, SiteClient.Form("Option", "del", "ID", rows[1].id.ToString())));
            site.Get(page);
            Assert.Contains("审：审核成功", site.Html);
            Assert.DoesNotContain("Say1" + data.Tick, site.Html);

            site.Get("Membercenter/SendGroupNews.aspx?gid=" + group.Id);
            Assert.Contains("value=\"" + rows[0].propName + "\"", site.Html);
            // PostBack submits the news form of the page loaded last, with the subject, body and
            // the send button's value.
            Assert.Contains("alert('发送信息成功.')", site.PostBack(SiteClient.Form("txtxxzt", "News" + data.Tick, "txtxxrl", "Meet at noon", "Button1", "发送")));
            // Exactly one message with this headline must reach the reviewed applicant's member
            // id.
            Assert.Single(new Shortnews().GetListByColumns("NM_MemberID", ids[0], "NM_Headline", "News" + data.Tick));
        }
    }
}
