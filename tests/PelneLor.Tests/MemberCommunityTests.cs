/*
 * Exercises the community side of the member centre over HTTP: messages, friend groups, favourites
 * and saved products, reviews and tags, cart, friendship links and the bundle builder. Member
 * signs in a member whose name gets the per-instance tick, so "alice" in one test is not "alice"
 * in another, because xUnit makes a new instance for each test method. Many actions call AjaxPro
 * page methods through SiteClient.Ajax with a class name, method name and JSON body, and Json
 * builds the quoted strings for those bodies. Category and Product create catalogue rows through
 * the BLL, and the tests then look for them on member pages and in page-method replies. The tests
 * also check, with a second member and an anonymous client, that one member's messages, reviews
 * and tags are neither read nor deleted by others.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// Over HTTP: signed-in members send and read short messages, keep friend groups and friends, look after
    /// favourites, saved products, own reviews and tags and cart records, submit friendship links and build a bundle
    /// from the categories under category 74. Products and categories are made through the BLL as the back office
    /// makes them.
    /// </summary>
    public class MemberCommunityTests
    {
        /// <summary>
        /// Set once per test instance and appended to every name, subject and title, so rows from
        /// other tests and runs do not match the assertions.
        /// </summary>
        private readonly string tick = DateTime.Now.Ticks.ToString();

        /// <summary>
        /// All members share password "pw1"; the name passed in is only the prefix before the tick.
        /// </summary>
        private SiteClient Member(string name)
        {
            SiteClient site = new SiteClient();
            site.SignInMember(name + tick, "pw1");
            return site;
        }

        /// <summary>
        /// Creates a category under father and reads its id back by name, so the name must be
        /// unique, which the tick suffix ensures.
        /// </summary>
        private static int Category(string name, int father)
        {
            PelneLor.BLL.Pro_Categories classes = new PelneLor.BLL.Pro_Categories();
            classes.Create(new PelneLor.Model.Pro_Categories { ProC_CategroiesID = father, ProC_CategroiesName = name, ProC_Description = "" });
            return classes.GetListByColumn("ProC_Name", name)[0].ProC_ID;
        }

        /// <summary>
        /// Create's return value is used as the product id in URLs and page-method bodies; the
        /// auto-up date is yesterday and auto-down a year ahead, so the current time falls inside
        /// that window.
        /// </summary>
        private static int Product(string name, int classId, decimal price)
        {
            return new PelneLor.BLL.Product().Create(new PelneLor.Model.Product
            {
                Pro_Name = name, Pro_NO = name, Pro_CID = classId.ToString(), Brand_ID = 0, ProU_ID = 1, Pro_ShopPrice = price, Pro_MarketPrice = price,
                Pro_Stock = 5, Pro_Description = "", Pro_Content = "", Pro_KeyWord = "", Pro_SmallImages = "YXUploadFile/YXProduct/Image/NaughtImages.gif", Pro_MarkPic = "", Pro_Audit = 1,
                Pro_Integral = 0, Pro_IntegralPrice = 0, Pro_VirtualCurrencies = 0,
                Pro_State = "1|1|1|1|1|1|", Pro_Designation = "1|1|1|1|", Pro_RatingDiscount = "1,2,3|-1,-1,-1", Pro_PValues = "", ProP_ID = "",
                Pro_onClicks = 0, Pro_RelatingProID = "0", Pro_RelatingArtID = "0", Pro_IsAllowComment = 1, Pro_CreateTime = DateTime.Now,
                Pro_UpdateTime = DateTime.Now, Pro_AutoUp = DateTime.Now.AddDays(-1), Pro_AutoDown = DateTime.Now.AddYears(1), Pro_MetaKeywords = "",
                Pro_MetaDescription = "", Pro_MetaTitle = name, Pro_Area = "", Pro_IsAuto = 0, Pro_PutoutID = 1, Pro_PutoutTypeId = 0
            });
        }

        private static string Json(string value)
        {
            // Backslashes are doubled before quotes are escaped; the other order would double the
            // backslashes just added, for example a"b must become "a\"b".
            return "\"" + value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        [Fact]
        public void MembersSendReadAnswerAndDeleteMessages()
        {
            SiteClient alice = Member("alice"), bob = Member("bob");
            string subject = "Hello " + tick;
            // The two AjaxPro class names used for sending and for list actions.
            const string Shortnews = "PelneLor.Web.Membercenter.Shortnews", List = "PelneLor.Web.Membercenter.MessageList";

            alice.Get("Membercenter/Shortnews.aspx");
            Assert.Contains("id=\"sjr\"", alice.Html);
            Assert.Contains("ajaxpro/" + Shortnews + ",PelneLor.Web.ashx", alice.Html);
            // a name that is no member gets nothing; the member named beside it gets the message
            Assert.Contains("\"good\"", alice.Ajax(Shortnews, "fs", "{\"strsjrh\":" + Json("nobody" + tick + ",bob" + tick) + ",\"strxxzth\":" + Json(subject) + ",\"strxxrlh\":\"Body of " + tick + "\"}"));
            // bc is called with the same field names as fs and keeps a draft, which should not
            // reach bob.
            Assert.Contains("\"good\"", alice.Ajax(Shortnews, "bc", "{\"strsjrh\":" + Json("bob" + tick) + ",\"strxxzth\":\"Draft " + tick + "\",\"strxxrlh\":\"later\"}"));

            alice.Get("Membercenter/MessageList.aspx?TypeId=2");
            // Two names were given, but only one message appears in alice's TypeId=2 list.
            Assert.Single(Regex.Matches(alice.Html, ">" + subject + "</a>"));
            Assert.DoesNotContain("Draft " + tick, alice.Html);
            alice.Get("Membercenter/MessageList.aspx?TypeId=0");
            Assert.Contains(">Draft " + tick + "</a>", alice.Html);

            bob.Get("Membercenter/MessageList.aspx?TypeId=1");
            // The message id is read from the link in bob's TypeId=1 list, where the link text is
            // the subject.
            string id = Regex.Match(bob.Html, "xxid=(\\d+)'>" + subject + "<").Groups[1].Value;
            // neither a visitor nor another member reads it
            Assert.DoesNotContain("Body of " + tick, new SiteClient().Get("Membercenter/MessageLook.aspx?xxid=" + id));
            Assert.DoesNotContain("Body of " + tick, Member("carol").Get("Membercenter/MessageLook.aspx?xxid=" + id));
            // After the anonymous and third-member attempts, NM_Read is still 0; it is nullable,
            // hence the int? cast.
            Assert.Equal((int?)0, new PelneLor.BLL.Shortnews().GetId(Convert.ToInt32(id))[0].NM_Read);
            Assert.Contains("<td>未读</td><td><a href=\"#\" onclick=\"Mdelete(" + id + ")\">", bob.Html);
            Assert.DoesNotContain("Draft " + tick, bob.Html);
            // bob's own read shows the body; after it the list row reads 已读 instead of 未读.
            bob.Get("Membercenter/MessageLook.aspx?xxid=" + id);
            Assert.Contains("消息内容：</td><td>Body of " + tick, bob.Html);
            // The reply page fills in the sender's name and the subject prefixed with (回复).
            bob.Get("Membercenter/Shortnews.aspx?type=hf");
            Assert.Contains("\"alice" + tick + "\"", bob.Html);
            Assert.Contains("\"(回复)" + subject + "\"", bob.Html);
            bob.Get("Membercenter/MessageList.aspx?TypeId=1");
            Assert.Contains("<td>已读</td><td><a href=\"#\" onclick=\"Mdelete(" + id + ")\">", bob.Html);

            // deleting moves the message to the deleted box, deleting it there removes it
            bob.Ajax(List, "GiftDel", "{\"id\":" + id + "}");
            bob.Get("Membercenter/MessageList.aspx?TypeId=1");
            Assert.DoesNotContain(subject, bob.Html);
            bob.Get("Membercenter/MessageList.aspx?TypeId=3");
            Assert.Contains("onclick=\"del(" + id + ")\"", bob.Html);
            bob.Ajax(List, "Del", "{\"id\":" + id + "}");
            // After Del, GetId returns an empty list for the id.
            Assert.Empty(new PelneLor.BLL.Shortnews().GetId(Convert.ToInt32(id)));

            // the mailbox page searches the drafts by title
            alice.Get("Membercenter/Mailbox.aspx");
            // Submit posts the mailbox form with these fields; a title that matches nothing gives
            // the empty-list text.
            alice.Submit(new Dictionary<string, string> { { "txttj", "none" + tick }, { "Button3", "查询" } });
            Assert.Contains("没有短消息。", alice.Html);
            // 信箱查询 finds the member's own draft
            alice.Submit(new Dictionary<string, string> { { "DropDownList1", "1" }, { "txttj", "Draft " + tick }, { "Button3", "查询" } });
            Assert.Contains(">Draft " + tick + "</a>", alice.Html);
        }

        [Fact]
        public void MemberKeepsFriendGroupsAndFriends()
        {
            SiteClient alice = Member("alice");
            SiteClient bob = Member("bob");
            const string Group = "PelneLor.Web.Membercenter.Addfriend", Friend = "PelneLor.Web.Membercenter.friendfz";

            alice.Get("Membercenter/Addfriend.aspx");
            Assert.Contains("ajaxpro/" + Group + ",PelneLor.Web.ashx", alice.Html);
            // ExInfo with a null strid returns markup containing 添加组.
            Assert.Contains("添加组", alice.Ajax(Group, "ExInfo", "{\"strid\":null}"));
            Assert.Contains("\"good\"", alice.Ajax(Group, "ExInfoasd", "{\"nameh\":\"Mates" + tick + "\",\"htcid\":null}"));
            Assert.Contains("\"good\"", alice.Ajax(Group, "ExInfoasd", "{\"nameh\":\"Work" + tick + "\",\"htcid\":null}"));
            // A second Mates group under the same name is refused with "over".
            Assert.Contains("\"over\"", alice.Ajax(Group, "ExInfoasd", "{\"nameh\":\"Mates" + tick + "\",\"htcid\":null}"));
            Assert.Contains("\"good\"", alice.Ajax(Group, "ExInfoasd", "{\"nameh\":\"Team" + tick + "\",\"htcid\":\"Work" + tick + "\"}"));
            // bob names alice's Team in htcid and does not get "good".
            Assert.DoesNotContain("\"good\"", bob.Ajax(Group, "ExInfoasd", "{\"nameh\":\"Bobs" + tick + "\",\"htcid\":\"Team" + tick + "\"}"));

            alice.Get("Membercenter/friendfz.aspx");
            string group = Regex.Match(alice.Html, "<option value=(\\d+)>Mates" + tick + "</option>").Groups[1].Value;
            Assert.Contains(">Team" + tick + "</option>", alice.Html);
            // An empty Gid gives "cw", an unknown member "over", the first real add "good" and a
            // repeat of it "cf".
            Assert.Contains("\"cw\"", alice.Ajax(Friend, "ExInfoasd", "{\"Gid\":\"\",\"htcid\":\"bob" + tick + "\"}"));
            Assert.Contains("\"over\"", alice.Ajax(Friend, "ExInfoasd", "{\"Gid\":\"" + group + "\",\"htcid\":\"nobody" + tick + "\"}"));
            Assert.Contains("\"good\"", alice.Ajax(Friend, "ExInfoasd", "{\"Gid\":\"" + group + "\",\"htcid\":\"bob" + tick + "\"}"));
            Assert.Contains("\"cf\"", alice.Ajax(Friend, "ExInfoasd", "{\"Gid\":\"" + group + "\",\"htcid\":\"bob" + tick + "\"}"));

            alice.Get("Membercenter/friendManage.aspx");
            // Each group row shows its friend count: Mates holds bob, Team is empty.
            Assert.Contains("<td>Mates" + tick + "</td><td>1</td>", alice.Html);
            Assert.Contains("<td>Team" + tick + "</td><td>0</td>", alice.Html);
            Assert.Contains("onclick='Mdelete(\"Mates" + tick + "\")'", alice.Html);
            // The list link is taken from the page as written, with a space after href=.
            alice.Get("Membercenter/" + Regex.Match(alice.Html, "href= \"(friendlist.aspx\\?Pro_ID=Mates" + tick + ")\"").Groups[1].Value);
            Assert.Contains("<td>bob" + tick + "</td>", alice.Html);
            Assert.DoesNotContain("bob" + tick, alice.Get("Membercenter/friendlist.aspx?Pro_ID=Team" + tick));
            // Deleting Mates by name removes the group and, as the next lines check, its friend
            // row for bob.
            alice.Ajax("PelneLor.Web.Membercenter.friendManage", "GiftDel", "{\"sid\":\"Mates" + tick + "\"}");
            alice.Get("Membercenter/friendManage.aspx");
            Assert.DoesNotContain("Mates" + tick, alice.Html);
            Assert.Empty(new PelneLor.BLL.Friend().GetListByColumn("FriendName", "bob" + tick));

            // bob as a friend of alice does not stop carol from adding him too
            SiteClient carol = Member("carol");
            Assert.Contains("\"good\"", carol.Ajax(Group, "ExInfoasd", "{\"nameh\":\"Pals" + tick + "\",\"htcid\":null}"));
            string team = Regex.Match(alice.Get("Membercenter/friendfz.aspx"), "<option value=(\\d+)>Team" + tick + "</option>").Groups[1].Value;
            Assert.Contains("\"good\"", alice.Ajax(Friend, "ExInfoasd", "{\"Gid\":\"" + team + "\",\"htcid\":\"bob" + tick + "\"}"));
            string pals = Regex.Match(carol.Get("Membercenter/friendfz.aspx"), "<option value=(\\d+)>Pals" + tick + "</option>").Groups[1].Value;
            Assert.Contains("\"good\"", carol.Ajax(Friend, "ExInfoasd", "{\"Gid\":\"" + pals + "\",\"htcid\":\"bob" + tick + "\"}"));

            // more than a page of groups links the next page with the TypeId it was given, encoded
            for (int i = 0; i < 10; i++) carol.Ajax(Group, "ExInfoasd", "{\"nameh\":\"Pals" + i + "x" + tick + "\",\"htcid\":null}");
            Assert.Contains("<a href='friendManage.aspx?page=2&TypeId=it%27s'>", carol.Get("Membercenter/friendManage.aspx?TypeId=it's"));
        }

        [Fact]
        public void MemberKeepsFavouritesSavedProductsReviewsTagsAndCart()
        {
            SiteClient site = Member("fan");
            int cup = Product("Cup" + tick, 0, 12m), pot = Product("Pot" + tick, 0, 30m);
            const string Front = "PelneLor.Web.ProductContent";
            // Collection favourites both products; Temporar saves only pot.
            site.Ajax(Front, "Collection", "{\"strId\":\"" + cup + "\"}");
            site.Ajax(Front, "Collection", "{\"strId\":\"" + pot + "\"}");
            site.Ajax(Front, "Temporar", "{\"ProId\":" + pot + "}");

            site.Get("Membercenter/myPack.aspx");
            Assert.Contains(">Cup" + tick + "</a>", site.Html);
            // The regex captures the favourite id from the row that links pot's product page;
            // BetchDel takes a comma-terminated id list.
            string favourite = Regex.Match(site.Html, "value=\"(\\d+)\"></td><td><img[^>]*></td><td><a href=\"../ProductContent_" + pot + ".html\"").Groups[1].Value;
            site.Ajax("PelneLor.Web.Membercenter.myPack", "BetchDel", "{\"id\":\"" + favourite + ",\"}");
            site.Get("Membercenter/myPack.aspx");
            Assert.Contains(">Cup" + tick + "</a>", site.Html);
            Assert.DoesNotContain("Pot" + tick, site.Html);

            site.Get("Membercenter/Dynamic/TemporarilyList.aspx");
            // The DelItem link's first argument is passed as UserID in the call below, and the
            // product id as ProID.
            Match saved = Regex.Match(site.Html, "DelItem\\((\\d+), " + pot + "\\)");
            Assert.Contains(">Pot" + tick + "</a>", site.Html);
            site.Ajax("PelneLor.Web.Membercenter.Dynamic.TemporarilyList", "DelItem", "{\"UserID\":" + saved.Groups[1].Value + ",\"ProID\":" + pot + "}");
            site.Get("Membercenter/Dynamic/TemporarilyList.aspx");
            Assert.Contains("没有暂存的商品。", site.Html);

            // a review with two tags, written on the product page
            site.Get("ProductContent.aspx?ID=" + cup + "&act=coment&Title=Nice" + tick + "&comtent=good&tag=red" + tick + ",blue" + tick);
            site.Get("Membercenter/myComment.aspx");
            // The link text and target are matched as the page renders them.
            string comment = Regex.Match(site.Html, "cmtID=(\\d+)&ID=" + cup + "\" target=\"_black\">Nice" + tick).Groups[1].Value;
            Assert.NotEqual("", comment);
            // neither a visitor nor another member deletes the review or its tags
            SiteClient stranger = Member("stranger");
            // The anonymous and stranger delete requests come first; the review must still be
            // listed before the owner deletes it.
            new SiteClient().Get("Membercenter/myComment.aspx?act=del&cmtID=" + comment);
            stranger.Get("Membercenter/myComment.aspx?act=del&cmtID=" + comment);
            Assert.Contains("Nice" + tick, site.Get("Membercenter/myComment.aspx"));
            site.Get("Membercenter/myComment.aspx?act=del&cmtID=" + comment);
            Assert.Contains("删除成功", site.Html);
            Assert.DoesNotContain("Nice" + tick, site.Get("Membercenter/myComment.aspx"));
            site.Get("Membercenter/myTag.aspx");
            Assert.Contains(">blue" + tick + "</a>", site.Html);
            // Both tags from the review are listed, each with a delete link carrying its id.
            MatchCollection tags = Regex.Matches(site.Html, "tagID=(\\d+)&act=del");
            Assert.Equal(2, tags.Count);
            new SiteClient().Get("Membercenter/myTag.aspx?act=del&tagID=" + tags[0].Groups[1].Value);
            stranger.Get("Membercenter/myTag.aspx?act=del&tagID=" + tags[0].Groups[1].Value);
            Assert.Equal(2, Regex.Matches(site.Get("Membercenter/myTag.aspx"), "tagID=(\\d+)&act=del").Count);
            site.Get("Membercenter/myTag.aspx?act=del&tagID=" + tags[0].Groups[1].Value);
            // Only the owner's delete removes a tag, leaving one.
            Assert.Single(Regex.Matches(site.Get("Membercenter/myTag.aspx"), "tagID=(\\d+)&act=del"));

            // what the signed-in member puts in the cart is kept with the member's profile
            site.Get("ShoppingCart.aspx?addItem=" + cup);
            site.Get("Membercenter/MemberShopCart.aspx");
            Assert.Contains("<td>" + cup + "</td><td>Cup" + tick + "</td>", site.Html);

            Assert.Contains("会员中心提示", site.Get("Membercenter/myTS.aspx"));
        }

        [Fact]
        public void MemberSubmitsFriendshipLinks()
        {
            SiteClient site = Member("link");
            site.Get("Membercenter/HailFellowLink.aspx");
            site.Submit(new Dictionary<string, string> { { "tbSiteName", "Site" + tick }, { "tbSiteUrl", "http://example.com/" + tick }, { "tbSiteSynopsis", "About" }, { "Button1", "提交" } });
            Assert.Contains("友情链接添成功", site.Html);

            site.Get("Membercenter/HailFellowLinkList.aspx");
            // A new link shows two 0 counts and the status 待审核.
            Assert.Contains("<td>Site" + tick + "</td><td>http://example.com/" + tick + "</td><td>0</td><td>0</td>", site.Html);
            // The regex captures the link id from the delete handler in the row's action cell.
            Match row = Regex.Match(site.Html, "<td>待审核</td><td><a href=\"#\" onclick=\"Mdelete\\((\\d+),'f'\\)\">删除</a>&nbsp;&nbsp;<a href=\"HailFellowLink.aspx\\?ID=\\d+\">编辑</a></td>");
            Assert.True(row.Success);
            // deleting needs the administrator's right to delete links, which a member does not have
            Assert.Contains("\"false\"", site.Ajax("PelneLor.Web.Membercenter.HailFellowLinkList", "BetchCardDel", "{\"id\":\"" + row.Groups[1].Value + "\"}"));
            // The link row is still present after the refused delete.
            Assert.Single(new PelneLor.BLL.HailFellowLink().GetListByColumn("SiteName", "Site" + tick));
        }

        [Fact]
        public void MemberBuildsBundleFromCategory74()
        {
            // A chain under 74: group, then kind under group, then leaf under kind; both products
            // sit in leaf.
            int group = Category("Set" + tick, 74), kind = Category("Kind" + tick, group), leaf = Category("Leaf" + tick, kind);
            int bowl = Product("Bowl" + tick, leaf, 8m);
            Product("Plate" + tick, leaf, 5.5m);
            SiteClient site = Member("pack");
            const string Pack = "PelneLor.Web.Membercenter.Packmachine";

            site.Get("Membercenter/Packmachine.aspx");
            Assert.Contains("onclick='list(" + group + ")'> Set" + tick + "</a>", site.Html);
            string list = site.Ajax(Pack, "xxlist", "{\"czdid\":" + group + "}");
            Assert.Contains("Bowl" + tick, list);
            Assert.Contains("Plate" + tick, list);
            Assert.Contains("src=\\\"/YXUploadFile/YXProduct/Image/NaughtImages.gif", list);
            Assert.Contains("\\u003coption value=" + kind + "\\u003eKind" + tick, list);
            // cxh narrows by the kind category and the keyword Bowl, so Plate is left out.
            string found = site.Ajax(Pack, "cxh", "{\"lxh\":" + kind + ",\"gjzh\":\"Bowl\",\"czdid\":" + group + "}");
            Assert.Contains("xy(" + bowl + ")", found);
            Assert.DoesNotContain("Plate" + tick, found);
            // xy answers with id, name and price joined by "|", with the price at two decimals.
            Assert.Contains("\"" + bowl + "|Bowl" + tick + "|8.00\"", site.Ajax(Pack, "xy", "{\"xzid\":" + bowl + "}"));

            // the bundle page lists the first 16 sub-categories of 74 only, so the test takes its own away
            foreach (int id in new[] { leaf, kind, group })
                new PelneLor.BLL.Pro_Categories().Delect(new PelneLor.Model.Pro_Categories { ProC_ID = id });
        }
    }
}
