/*
 * End-to-end tests drive the web site over HTTP through SiteClient. Rows are seeded straight
 * through the business-layer classes, and each test checks both the HTML or AjaxPro answers it
 * gets back and the rows the pages leave behind. Every seeded name carries a random Tick suffix,
 * so a lookup by that name followed by [0] finds this run's row even when earlier runs left rows
 * in the same database. FrontCommunityTests builds its circles, posts and health tests inside each
 * test. FrontShopTests shares the shops, owners, types and products that ShopsFixture makes once
 * for the class. Within a test the steps must run in order, because later checks read state that
 * earlier page posts or AjaxPro calls changed, such as a circle's member count or topic count.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using PelneLor.BLL;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// Over HTTP: visitors browse the circles, take the health self-test, find shops and browse a shop's
    /// storefront; members create, join and manage circles. Circle categories, circles, posts, health tests, shops
    /// and shop products are made through the business layer as the admin and shop-owner pages make them.
    /// </summary>
    public class FrontCommunityTests
    {
        /// <summary>
        /// Eight hex digits taken from a GUID in N format and appended to every name a test
        /// creates. The field is static, so all tests in the class share one value for the run, and
        /// searches on it match only this run's rows.
        /// </summary>
        private static readonly string Tick = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>Grows from run to run, so that what a run makes comes first in the lists by popularity.</summary>
        private static readonly int Top = (int)(DateTime.Now - new DateTime(2020, 1, 1)).TotalSeconds;

        /// <summary>
        /// Creates a top-level category, then reads it back by its unique name to learn the ID the
        /// store gave it. Two rows with the same name would make [0] ambiguous.
        /// </summary>
        private static int NewCategory(string name)
        {
            Garrenix categories = new Garrenix();
            categories.Create(new PelneLor.Model.Garrenix { Ts_name = name, Ts_Describe = "", Ts_Flid = "0", Ts_id = 0, Ts_Lineup = 0 });
            return categories.GetListByColumn("Ts_name", name)[0].ID;
        }

        /// <summary>A circle as Circleadd1.aspx stores it; Number (members) sets its place in the lists by popularity.</summary>
        private static PelneLor.Model.GarrenixEstablish NewCircle(string name, string owner, int category, string joinaway, int number)
        {
            GarrenixEstablish circles = new GarrenixEstablish();
            // Fields that are not under test get empty strings or zero. Garrenixnamegj gets a "kw"
            // prefix, so a search on that field can match one circle without matching the other by
            // name.
            circles.Create(new PelneLor.Model.GarrenixEstablish
            {
                Member = owner, GarrenixID = category, Datetime = DateTime.Today, Garrenixname = name, Garrenixnamegj = "kw" + name,
                Province = "", City = "", Opengrade = "0", Joinaway = joinaway, Picture = "", Briefintroduction = "About " + name, Area = "",
                Announce = "Notice of " + name, Merchandise = ""
            });
            // The new row is found again by its unique name to learn its assigned ID.
            PelneLor.Model.GarrenixEstablish circle = circles.GetListByColumn("Garrenixname", name)[0];
            // Number is set after creation through Amend. The row is then read again by ID, so the
            // returned object carries the amended value rather than the one Create stored.
            circles.Amend(circle.ID, "Number", number);
            return circles.GetListByColumn("ID", circle.ID)[0];
        }

        /// <summary>
        /// Stores a post with a read count of 0 and returns its ID, found again by its unique
        /// headline. Tests that check a topic count set sticksnumber themselves after making posts
        /// here.
        /// </summary>
        private static int NewPost(int circle, string member, string headline)
        {
            GarrenixRelease posts = new GarrenixRelease();
            posts.Create(new PelneLor.Model.GarrenixRelease { Member = member, GarrenixID = circle, Headline = headline, Contents = "Text of " + headline, Picture = "", Sctime = DateTime.Now, Number = 0 });
            return posts.GetListByColumn("Headline", headline)[0].ID;
        }

        /// <summary>
        /// Returns a client signed in under the given member name, with one shared password.
        /// Separate clients let a single test act as several members at once.
        /// </summary>
        private static SiteClient Member(string name)
        {
            SiteClient site = new SiteClient();
            site.SignInMember(name, "pw1");
            return site;
        }

        [Fact]
        public void VisitorBrowsesCircles()
        {
            int category = NewCategory("Cat" + Tick);
            // Number Top + 1 and Top rank the tea circle above the chess circle, and above circles
            // left by earlier runs, since Top grows. For example, run 100 days after the 2020
            // start date, Top is 8640000, so the two circles get 8640001 and 8640000.
            PelneLor.Model.GarrenixEstablish first = NewCircle("Tea" + Tick, "owner" + Tick, category, "0", Top + 1);
            PelneLor.Model.GarrenixEstablish second = NewCircle("Chess" + Tick, "owner" + Tick, category, "0", Top);
            int post = NewPost(first.ID, "poster" + Tick, "Hello" + Tick);
            // A membership row with Pass "1" is what the member list at Garrenixcy.aspx is checked
            // for below.
            new GarrenixHy().Create(new PelneLor.Model.GarrenixHy { GarrenixID = first.ID, Member = "fan" + Tick, Pass = "1", Datetime1 = DateTime.Today });

            SiteClient site = new SiteClient();
            site.Get("Garrenix/Garrenix1.aspx");
            // The listing must render the circle with an onclick carrying its ID, so this
            // assertion pins both the markup and the ID.
            Assert.Contains("onclick='list(" + first.ID + ")'> Tea" + Tick, site.Html);
            Assert.Contains("Chess" + Tick, site.Html);
            site.Get("Garrenix/Garrenixpx.aspx");
            Assert.Contains("Tea" + Tick, site.Html);

            // With lx=0 the search goes by name. Both circles hold Tick in their names, so both
            // detail links must appear.
            site.Get("Garrenix/GarrenixSS.aspx?lx=0&gjz=" + Tick);
            Assert.Contains("Garrenixxx.aspx?qz_ID=" + first.ID, site.Html);
            Assert.Contains("Garrenixxx.aspx?qz_ID=" + second.ID, site.Html);
            // With lx=1 the test searches with a string that only the second circle's
            // Garrenixnamegj holds, so the first circle must be absent from the result.
            site.Get("Garrenix/GarrenixSS.aspx?lx=1&gjz=kwChess" + Tick);
            Assert.DoesNotContain("Tea" + Tick, site.Html);
            Assert.Contains("Chess" + Tick, site.Html);

            site.Get("Garrenix/Garrenixxx.aspx?qz_ID=" + first.ID);
            Assert.Contains("<h1>Tea" + Tick + "</h1>", site.Html);
            Assert.Contains("Garrenixxx1.aspx?qz_ID=" + first.ID, site.Html);
            site.Get("Garrenix/Garrenixcy.aspx");
            Assert.Contains("fan" + Tick, site.Html);
            site.Get("Garrenix/Garrenixgg.aspx?qz_ID=" + first.ID);
            Assert.Contains("Notice of Tea" + Tick, site.Html);
            site.Get("Garrenix/Garrenixxx1.aspx?qz_ID=" + first.ID);
            Assert.Contains("Circlecard.aspx?qz_ID=" + post, site.Html);
            site.Get("Garrenix/Circlecard.aspx?qz_ID=" + post);
            Assert.Contains("Text of Hello" + Tick, site.Html);
            // Opening the post through Circlecard.aspx must raise its stored Number from the 0
            // that NewPost gave it to 1.
            Assert.Equal(1, new GarrenixRelease().GetListByColumn("ID", post)[0].Number);
            site.Get("Garrenix/Garrenixxx2.aspx?qz_ID=" + category);
            Assert.Contains("Chess" + Tick, site.Html);
            site.Get("Garrenix/Garrenixsp.aspx?qz_ID=" + first.ID); // a circle with no products yet
            // The product area still renders its header cell when the circle's Merchandise is
            // empty.
            Assert.Contains("<td>推荐商品</td>", site.Html);

            // a circle the admin recommends, with products it recommends
            int product = new Product().Create(new PelneLor.Model.Product { Pro_Name = "Pot" + Tick, Pro_ShopPrice = 5m, Pro_MarketPrice = 5m, Pro_Weight = 1, Pro_WeightUnit = 0 });
            // Recommend 1 puts the chess circle into the list that Garrenixtp.aspx shows.
            // Merchandise holds the product ID as text, which Garrenixsp.aspx must turn into a
            // link calling list() with that ID.
            new GarrenixEstablish().Amend(second.ID, "Recommend", 1);
            new GarrenixEstablish().Amend(second.ID, "Merchandise", product.ToString());
            site.Get("Garrenix/Garrenixtp.aspx");
            Assert.Contains("<dt>Chess" + Tick + "</dt>", site.Html);
            site.Get("Garrenix/Garrenixsp.aspx?qz_ID=" + second.ID);
            Assert.Contains("onclick='list(" + product + ")'> Pot" + Tick, site.Html);
        }

        [Fact]
        public void VisitorTakesTheHealthSelfTest()
        {
            // Questions and answers are each one string, with items separated by <|>. The Nth
            // answer belongs to the Nth question.
            PelneLor.BLL.PelneLor_Health tests = new PelneLor.BLL.PelneLor_Health();
            // questions and answers joined as Admin/Article/Health/HealthOperation.aspx joins them
            tests.Create(new PelneLor.Model.PelneLor_Health { hTitle = "Sleep" + Tick, hContent = "How do you sleep?", hQ = "Snore?<|>Wake up tired?",
                hA = "See a doctor.<|>Sleep earlier.", hConclusion = "You sleep well.", AddTime = DateTime.Now });
            // The test's ID comes back through hid, found by its unique title.
            int id = tests.GetListByColumn("hTitle", "Sleep" + Tick)[0].hid;

            SiteClient site = new SiteClient();
            site.Get("Health/Default.aspx?ID=" + id);
            Assert.Contains("Sleep" + Tick, site.Html);
            // The page must open with the first question, split off at the separator, inside
            // divQA.
            Assert.Contains("<div id=\"divQA\">Snore?<div class=\"divoperation\">", site.Html);
            // AjaxHealth.ashx counts from 0. SHOW=show returns answer NO and SHOW=next returns
            // question NO. With two questions, NO=2 with next runs past the last one and yields
            // the conclusion. Each reply is only checked at its start, because operation markup
            // follows the text.
            Assert.StartsWith("See a doctor.<div", site.Get("Health/AjaxHealth.ashx?ID=" + id + "&NO=0&SHOW=show"));
            Assert.StartsWith("Wake up tired?<div", site.Get("Health/AjaxHealth.ashx?ID=" + id + "&NO=1&SHOW=next"));
            Assert.StartsWith("Sleep earlier.<div", site.Get("Health/AjaxHealth.ashx?ID=" + id + "&NO=1&SHOW=show"));
            Assert.StartsWith("You sleep well.<div", site.Get("Health/AjaxHealth.ashx?ID=" + id + "&NO=2&SHOW=next"));
        }

        /// <summary>Circleadd1.aspx posted as the browser posts it, with a logo picture.</summary>
        private static void CreateCircle(SiteClient site, string name, int category, string joinaway)
        {
            // The form page is fetched first, so the postback that follows carries the page's form
            // state, as a browser's would.
            site.Get("Circle/Circleadd1.aspx");
            // Field names are the page's control names. kfdj and jrfs take the open grade and the
            // join setting. FileUpload1 carries a file name, a content type and the bytes of a
            // small picture. The Picture check in the test shows where the page stores it.
            site.PostBackFiles(SiteClient.Form("TextBox1", name, "TextBox4", "kw" + name, "DropDownList3", category.ToString(), "DropDownList4", "1", "DropDownList5", "4",
                "kfdj", "0", "jrfs", joinaway, "TextBox5", "About " + name, "TextBox3", "Notice of " + name, "Button1", "创建圈子"),
                new List<KeyValuePair<string, Tuple<string, string, byte[]>>> { new KeyValuePair<string, Tuple<string, string, byte[]>>("FileUpload1",
                    Tuple.Create("logo.png", "image/png", Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg=="))) });
        }

        /// <summary>
        /// One owner creates an open and a closed circle through the form. Another member joins and
        /// leaves, and the owner edits and deletes. Each step checks both what the page answers and
        /// what the store then holds.
        /// </summary>
        [Fact]
        public void MemberCreatesJoinsAndManagesCircles()
        {
            int category = NewCategory("MCat" + Tick);
            string owner = "own" + Tick, open = "Open" + Tick, closed = "Closed" + Tick;
            SiteClient site = Member(owner);
            CreateCircle(site, open, category, "0");
            CreateCircle(site, closed, category, "1");
            // After the second creation the client must land on the member's circle list, and both
            // circles must be named on it.
            Assert.EndsWith("Circle/Circlelist.aspx", site.Url.AbsolutePath);
            Assert.Contains(open, site.Html);
            Assert.Contains(closed, site.Html);
            GarrenixEstablish circles = new GarrenixEstablish();
            PelneLor.Model.GarrenixEstablish first = circles.GetListByColumn("Garrenixname", open)[0];
            int second = circles.GetListByColumn("Garrenixname", closed)[0].ID;
            Assert.Equal(owner, first.Member);
            // The uploaded logo must be stored under this folder. The pages checked below must
            // render it from the site root, with a leading slash.
            Assert.StartsWith("YXUploadFile/ProGift/Tyrnson", first.Picture);

            // another member finds the circles and joins both: the open one at once, the other on approval; twice is refused
            SiteClient joiner = Member("join" + Tick);
            // CircleJoin.aspx searches by the gjz keyword, and Tick matches both new circles.
            joiner.Get("Circle/CircleJoin.aspx?gjz=" + Tick);
            Assert.Contains("CircleJoinjr.aspx?qz_ID=" + first.ID, joiner.Html);
            // a search of more than a page links the next page with the TypeId it was given, encoded
            for (int i = 0; i < 11; i++) NewCircle("Page" + i + "x" + Top, "many" + Tick, category, "0", 0);
            // Eleven extra circles share x plus Top in their names, which is more than one page of
            // results, so a next-page link appears. The TypeId given in the request must come back
            // URL-encoded, with the apostrophe as %27.
            joiner.Get("Circle/CircleJoin.aspx?gjz=x" + Top + "&TypeId=it's");
            Assert.Contains("<a href='CircleJoin.aspx?page=2&TypeId=it%27s'>", joiner.Html);
            // The circle search on GarrenixSS.aspx is held to the same rule: its next-page link
            // must carry the encoded TypeId.
            joiner.Get("Garrenix/GarrenixSS.aspx?lx=0&gjz=x" + Top + "&TypeId=it's");
            Assert.Contains("<a href='MessageList.aspx?page=2&TypeId=it%27s'>", joiner.Html);
            joiner.Get("Garrenix/GarrenixSS.aspx?lx=0&gjz=" + open);
            // The stored picture path must appear with a leading slash on the search page, the
            // detail page and the join page alike.
            Assert.Contains("<img src=\"/" + first.Picture + "\">", joiner.Html);
            joiner.Get("Garrenix/Garrenixxx.aspx?qz_ID=" + first.ID);
            Assert.Contains("<img src=\"/" + first.Picture + "\">", joiner.Html);
            joiner.Get("Circle/CircleJoinjr.aspx?qz_ID=" + first.ID);
            Assert.Contains("<img src=\"/" + first.Picture + "\">", joiner.Html);
            Assert.Contains("jrqz(" + first.ID + ")", joiner.Html);
            Assert.Contains("PelneLor.Web.Circle.CircleJoinjr.jrpd(", joiner.Html);
            // The page script names jrpd, and the test calls it directly. The open circle answers
            // "ok" the first time and "y" the second. The closed circle answers "kok" to jrpd and
            // "yn" to ftpd.
            Assert.Contains("\"ok\"", joiner.Ajax("PelneLor.Web.Circle.CircleJoinjr", "jrpd", "{\"BIDh\":\"" + first.ID + "\"}"));
            Assert.Contains("\"y\"", joiner.Ajax("PelneLor.Web.Circle.CircleJoinjr", "jrpd", "{\"BIDh\":\"" + first.ID + "\"}"));
            Assert.Contains("\"kok\"", joiner.Ajax("PelneLor.Web.Circle.CircleJoinjr", "jrpd", "{\"BIDh\":\"" + second + "\"}"));
            Assert.Contains("\"yn\"", joiner.Ajax("PelneLor.Web.Circle.CircleJoinjr", "ftpd", "{\"BIDh\":\"" + second + "\"}"));
            // Only the accepted join on the open circle counts: its Number goes from 0 to 1.
            Assert.Equal(1, circles.GetId(first.ID).Number);
            joiner.Get("Circle/Circlelist.aspx");
            Assert.Contains("CircleJoinjr.aspx?qz_ID=" + first.ID + "'> " + open, joiner.Html);

            // the owner edits the first circle: it keeps its owner
            site.Get("Circle/Circleupdate.aspx?qz_ID=" + first.ID);
            Assert.Contains("value='" + open + "'", site.Html);
            // Circleupdate's tj takes the whole edit form as JSON, with idih naming the circle.
            // "tjcg" in the answer means success, and the new name must then show in the owner's
            // list.
            Assert.Contains("tjcg", site.Ajax("PelneLor.Web.Circle.Circleupdate", "tj", "{\"nameh\":\"Renamed" + Tick + "\",\"gjzh\":\"k\",\"qzflh\":\"" + category
                + "\",\"dqh\":\"1\",\"sfh\":\"4\",\"kfdjh\":\"0\",\"jrfsh\":\"0\",\"qzsmh\":\"new intro\",\"idih\":\"" + first.ID + "\",\"qzggh\":\"new notice\"}"));
            site.Get("Circle/Circlelist.aspx");
            Assert.Contains("Renamed" + Tick, site.Html);

            // the member leaves the first circle (no one else takes them out): its member count goes down, its category stays
            int membership = new GarrenixHy().GetListtj("GarrenixID = " + first.ID + " and Member = 'join" + Tick + "'")[0].ID;
            // The owner calls GiftDel1 on that row first, and the row must survive. Only the
            // member's own call removes it.
            site.Ajax("PelneLor.Web.Circle.Circlelist", "GiftDel1", "{\"id\":" + membership + ",\"slh\":" + first.ID + "}");
            Assert.NotEmpty(new GarrenixHy().GetListByColumn("ID", membership));
            joiner.Ajax("PelneLor.Web.Circle.Circlelist", "GiftDel1", "{\"id\":" + membership + ",\"slh\":" + first.ID + "}");
            // Leaving drops Number from 1 back to 0. GarrenixID must still hold the category.
            Assert.Equal(0, circles.GetId(first.ID).Number);
            Assert.Equal(category, circles.GetId(first.ID).GarrenixID);

            // the owner deletes the second circle with its join requests; the member cannot
            joiner.Ajax("PelneLor.Web.Circle.Circlelist", "GiftDel", "{\"id\":" + second + "}");
            // The member's GiftDel must leave the closed circle in place. The owner's call must
            // remove the circle and every GarrenixHy row that points at it.
            Assert.NotEmpty(circles.GetListByColumn("ID", second));
            site.Ajax("PelneLor.Web.Circle.Circlelist", "GiftDel", "{\"id\":" + second + "}");
            Assert.Empty(circles.GetListByColumn("ID", second));
            Assert.Empty(new GarrenixHy().GetListByColumn("GarrenixID", second));
        }

        [Fact]
        public void TheOwnerApprovesAMemberAndMakesThemAnAdministrator()
        {
            string owner = "boss" + Tick, name = "mem" + Tick;
            // Joinaway "1" makes a join wait with Pass "0". The test checks that only the owner
            // can approve it and grant Legalpower.
            PelneLor.Model.GarrenixEstablish circle = NewCircle("Appr" + Tick, owner, NewCategory("ACat" + Tick), "1", 0);
            SiteClient member = Member(name);
            member.Ajax("PelneLor.Web.Circle.CircleJoinjr", "jrpd", "{\"BIDh\":\"" + circle.ID + "\"}");
            // The circle is new, so its only membership is the member's row, and [0] is safe to
            // use.
            int membership = new GarrenixHy().GetListByColumn("GarrenixID", circle.ID)[0].ID;
            // the member can neither approve themselves nor make themselves an administrator
            member.Ajax("PelneLor.Web.Circle.Circlemember", "xg", "{\"plid\":\"" + membership + " \"}");
            member.Ajax("PelneLor.Web.Circle.Circlemember", "hyglh", "{\"id\":" + membership + "}");
            // After both of the member's calls, the row still has Pass "0" and Legalpower 0.
            Assert.Equal("0", new GarrenixHy().GetId(membership).Pass);
            Assert.Equal(0, new GarrenixHy().GetId(membership).Legalpower);

            // a member whose name holds markup is listed by that name as text
            new GarrenixHy().Create(new PelneLor.Model.GarrenixHy { GarrenixID = circle.ID, Member = "<b>" + name, Pass = "0", Datetime1 = DateTime.Today });
            SiteClient site = Member(owner);
            site.Get("Circle/Circlemember.aspx?qz_ID=" + circle.ID);
            Assert.Contains("<td valign='middle'>" + name + "</td>", site.Html);
            Assert.Contains("<td valign='middle'>&lt;b&gt;" + name + "</td>", site.Html);
            // Both rows are pending, so the list must show this marker text.
            Assert.Contains("未通过", site.Html);
            site.Ajax("PelneLor.Web.Circle.Circlemember", "xg", "{\"plid\":\"" + membership + " \"}");
            // The owner's xg call approves the row, and hyglh must answer "OK" and set Legalpower.
            // Both changes are read back from the store.
            Assert.Contains("\"OK\"", site.Ajax("PelneLor.Web.Circle.Circlemember", "hyglh", "{\"id\":" + membership + "}"));
            PelneLor.Model.GarrenixHy row = new GarrenixHy().GetId(membership);
            Assert.Equal("1", row.Pass);
            Assert.Equal(1, row.Legalpower);
            // the owner is still signed in as the owner
            site.Get("Circle/Circlelist.aspx");
            // The gl( link for the circle still shows on the owner's list, so the owner's client
            // is still signed in as the owner after those AjaxPro calls.
            Assert.Contains("gl(" + circle.ID + ")", site.Html);

            // the member may now post, and manages the circle through Circlegl.aspx
            Assert.Contains("\"y\"", member.Ajax("PelneLor.Web.Circle.CircleJoinjr", "ftpd", "{\"BIDh\":\"" + circle.ID + "\"}"));
            member.Get("Circle/Circlelist.aspx");
            // With Legalpower 1, the member's own list must link to Circlegl.aspx for this circle.
            Assert.Contains("Circlegl.aspx?qz_ID=" + circle.ID, member.Html);
        }

        [Fact]
        public void CirclePostsAreReadAndDeletedAndTheTopicCountFollows()
        {
            string owner = "pown" + Tick;
            PelneLor.Model.GarrenixEstablish circle = NewCircle("Posts" + Tick, owner, NewCategory("PCat" + Tick), "0", 0);
            int a = NewPost(circle.ID, owner, "PostA" + Tick), b = NewPost(circle.ID, owner, "PostB" + Tick), c = NewPost(circle.ID, owner, "PostC" + Tick);
            // The three posts did not pass through the pages, so the topic count is set to 3 by
            // hand to match them.
            new GarrenixEstablish().Amend(circle.ID, "sticksnumber", 3);
            SiteClient site = Member(owner);

            site.Get("Circle/Circlecard.aspx?qz_ID=" + a);
            Assert.Contains("Text of PostA" + Tick, site.Html);
            // another member deletes none of them
            SiteClient other = Member("pother" + Tick);
            // Neither delete call from a member who is not the owner may remove a post, so all
            // three remain.
            other.Ajax("PelneLor.Web.Circle.Circleinvitation", "GiftDel", "{\"id\":" + a + "}");
            other.Ajax("PelneLor.Web.Circle.Circlegl", "sch", "{\"id\":" + c + "}");
            Assert.Equal(3, new GarrenixRelease().GetListByColumn("GarrenixID", circle.ID).Count);
            site.Get("Circle/Circleinvitation.aspx?qz_ID=" + circle.ID);
            // The owner's post list renders a checkbox value for each post ID, which is what dels
            // takes.
            Assert.Contains("value=\"" + b + "\"", site.Html);
            // dels takes the space-separated IDs in plid and the circle in asdh. Deleting two of
            // the three posts leaves sticksnumber at 1.
            site.Ajax("PelneLor.Web.Circle.Circleinvitation", "dels", "{\"plid\":\"" + a + " " + b + " \",\"asdh\":\"" + circle.ID + "\"}");
            Assert.Equal(1, new GarrenixEstablish().GetId(circle.ID).sticksnumber);

            site.Get("Circle/Circlegl.aspx?qz_ID=" + circle.ID);
            // The management page registers its AjaxPro script and gives each post an sc(id) link.
            Assert.Contains("ajaxpro/PelneLor.Web.Circle.Circlegl,", site.Html);
            Assert.Contains("sc(" + c + ")", site.Html);
            // sch removes the last seeded post, leaving the circle with no posts.
            site.Ajax("PelneLor.Web.Circle.Circlegl", "sch", "{\"id\":" + c + "}");
            Assert.Empty(new GarrenixRelease().GetListByColumn("GarrenixID", circle.ID));

            // a member of the circle writes a post on the form 发表帖子 opens: the circle's post list shows it, the topic count follows
            SiteClient member = Member("pmem" + Tick);
            // The circle was made with joinaway "0", so jrpd makes the member a member at once.
            member.Ajax("PelneLor.Web.Circle.CircleJoinjr", "jrpd", "{\"BIDh\":\"" + circle.ID + "\"}");
            member.Get("Circle/CircleJoinjr.aspx?qz_ID=" + circle.ID);
            // The join page's script must send the post form to Garrenixa.aspx with the circle ID
            // appended.
            Assert.Contains("location.href = \"../Garrenix/Garrenixa.aspx?qz_ID=\" + id", member.Html);
            member.Get("Garrenix/Garrenixa.aspx?qz_ID=" + circle.ID);
            // PostBack submits the form of the page last fetched, here Garrenixa.aspx, as pressing
            // its button would.
            member.PostBack(SiteClient.Form("TextBox1", "PostD" + Tick, "TextBox2", "Text of PostD" + Tick, "Button1", "发表帖子"));
            int d = new GarrenixRelease().GetListByColumn("Headline", "PostD" + Tick)[0].ID;
            // The answer page must list the new post with its link and author. The topic count
            // must then stand at 2, one above the 1 that dels left.
            Assert.Contains("Circlecard.aspx?qz_ID=" + d + "'> PostD" + Tick + "</a></td><td>pmem" + Tick + "</td>", member.Html);
            Assert.Equal(2, new GarrenixEstablish().GetId(circle.ID).sticksnumber);
            member.Get("Circle/Circlecard.aspx?qz_ID=" + d);
            Assert.Contains("Text of PostD" + Tick, member.Html);
            // a post of a member whose name holds markup is listed with that name as text
            NewPost(circle.ID, "<b>pmem" + Tick, "PostE" + Tick);
            member.Get("Circle/CircleJoinjr.aspx?qz_ID=" + circle.ID);
            Assert.Contains("<td>&lt;b&gt;pmem" + Tick + "</td>", member.Html);
            site.Get("Circle/Circlegl.aspx?qz_ID=" + circle.ID);
            Assert.Contains("<td>&lt;b&gt;pmem" + Tick + "</td>", site.Html);
        }
    }

    /// <summary>Two shops of two members, as Admin/Shop/AddShop.aspx opens them, each with products of its own.</summary>
    public class ShopsFixture
    {
        /// <summary>
        /// A fresh suffix for each fixture instance. FrontShopTests copies it, so its names match
        /// the fixture's rows.
        /// </summary>
        public readonly string Tick = Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Slot 0 holds the first shop's ID, owner user ID and type ID, and slot 1 holds the second
        /// shop's.
        /// </summary>
        public readonly int[] SID = new int[2], UID = new int[2], Type = new int[2];

        /// <summary>
        /// xUnit builds one class fixture for FrontShopTests and passes the same instance to each
        /// of its tests, so these rows are made once per run of that class.
        /// </summary>
        public ShopsFixture()
        {
            // The storefront pages show the page template in use (STState 1) whatever its theme: the seeded theme 1 is
            // the one in use, so templates of other themes switched on by the admin tests are switched off.
            new PelneLor.BLL.PelneLor_ShopTemplates().Amend(" TID <> 1 ", "STState", 0);
            Pro_Categories classes = new Pro_Categories();
            classes.Create(new PelneLor.Model.Pro_Categories { ProC_CategroiesID = 0, ProC_CategroiesName = "Goods" + Tick, ProC_Description = "" });
            // The new product category's ID is read back by name for the shops and products below.
            int category = classes.GetListByColumn("ProC_Name", "Goods" + Tick)[0].ProC_ID;
            PelneLor.BLL.PelneLor_ShopType types = new PelneLor.BLL.PelneLor_ShopType();
            PelneLor.BLL.PelneLor_Shop shops = new PelneLor.BLL.PelneLor_Shop();
            // the types of earlier runs make way: Shop/ShopTypeList.aspx shows the first 50 by Taxis
            foreach (PelneLor.Model.PelneLor_ShopType old in types.GetListByColumn())
                if (old.Taxis < 0) types.Amend(old.STID.Value, "Taxis", 0);
            // Each pass makes one member, a company record, a shop type, a shop and two products,
            // and fills slot i of the arrays.
            for (int i = 0; i < 2; i++)
            {
                string owner = "keeper" + i + Tick;
                // A throwaway client signs the owner in. The next line expects a UserCommon row
                // under that name once this has run.
                new SiteClient().SignInMember(owner, "pw1");
                UID[i] = new UserCommon().GetListByColumn("UserName", owner)[0].UID;
                new ComMembers().Create(new PelneLor.Model.ComMembers { UID = UID[i], ComName = "Co" + owner, CharterPic = "", CorporationPic = "", IDCard = "", TaxNo = "",
                    ComAddress = "", ComPost = "", ComPrincipal = "", ComTel = "", ComEmail = "", MoneyBalance = 0, ConsumeMoney = 0, Province = "0" });
                // Type i is priced 10 * i, giving 0 and 10, and sorts by Taxis i - 100, giving
                // -100 and -99.
                types.Create(new PelneLor.Model.PelneLor_ShopType { STName = "Type" + i + Tick, STPrice = 10 * i, ExpendDays = 365, ProCount = 100, Content = "Kind " + i, Attribute = "", ShopSpace = 0, Taxis = i - 100 });
                Type[i] = types.GetListByColumn("STName", "Type" + i + Tick)[0].STID.Value;
                // The shop name, the description and TWODomainName all carry the suffix, so the
                // search and storefront checks can tell the two shops apart.
                shops.Create(new PelneLor.Model.PelneLor_Shop { UID = UID[i], ShopName = "Shop" + i + Tick, ShopType = Type[i], Categories = category, ShopRank = 0, Affiche = "",
                    Discription = "We sell " + i + Tick, StartDate = DateTime.Today, EndDate = DateTime.Today.AddYears(1), State = 1, ShopSign = "", ShopStyle = 1,
                    TWODomainName = "d" + i + Tick, AttestationPic = "", AttestationState = 0, PrestigeRank = 0, VisitNo = 0, Attribute = "", AddTime = DateTime.Now,
                    UpDateTime = DateTime.Now, ShopState = 1, ShopNum = "", AreatID = "0,1,4" });
                // The shop ID is read back by the unique shop name.
                SID[i] = shops.GetListByColumn("ShopName", "Shop" + i + Tick)[0].SID.Value;
                string[] names = { "Kettle", "Teapot" };
                // Kettle and Teapot cost 10 and 11. Pro_SaleNum 5 * j gives Kettle 0 sales and
                // Teapot 5, which the ranking check relies on. Pro_PutoutID ties both products to
                // the owner's user ID.
                for (int j = 0; j < names.Length; j++)
                    new Product().Create(new PelneLor.Model.Product
                    {
                        Pro_Name = names[j] + i + Tick, Pro_NO = "S" + i + j + Tick, Pro_CID = category.ToString(), ProU_ID = 1, Pro_ShopPrice = 10m + j, Pro_MarketPrice = 20m,
                        Pro_Stock = 5, Pro_Description = "", Pro_Content = "", Pro_KeyWord = "", Pro_SmallImages = "YXUploadFile/YXProduct/Image/NaughtImages.gif", Pro_MarkPic = "", Pro_Audit = 1, Pro_State = "0|0|0|0|0|0|",
                        Pro_Designation = "0|0|0|0|", Pro_RatingDiscount = "", Pro_Integral = 0, Pro_IntegralPrice = 0, Pro_VirtualCurrencies = 0, Pro_PValues = "", ProP_ID = "", Pro_RelatingProID = "0", Pro_RelatingArtID = "0", Pro_SaleNum = 5 * j,
                        Pro_CreateTime = DateTime.Now, Pro_UpdateTime = DateTime.Now, Pro_AutoUp = DateTime.Now, Pro_AutoDown = DateTime.Now.AddYears(1), Pro_MetaKeywords = "",
                        Pro_MetaDescription = "", Pro_MetaTitle = "", Pro_Area = "", Pro_IsAuto = 0, Pro_PutoutID = UID[i], Pro_PutoutTypeId = 1
                    });
            }
        }
    }

    /// <summary>Visitors find the shops of ShopsFixture and browse their storefronts.</summary>
    public class FrontShopTests : IClassFixture<ShopsFixture>
    {
        private readonly ShopsFixture shops;
        private readonly string Tick;

        /// <summary>
        /// The fixture arrives through the constructor. Tick is copied to a field so the checks
        /// read like those of FrontCommunityTests.
        /// </summary>
        public FrontShopTests(ShopsFixture shops)
        {
            this.shops = shops;
            Tick = shops.Tick;
        }

        /// <summary>The AjaxPro answer with its JSON escapes undone.</summary>
        private static string Json(string answer)
        {
            return Regex.Unescape(answer);
        }

        [Fact]
        public void VisitorFindsShops()
        {
            SiteClient site = new SiteClient();
            // the home page is the visitor's way in
            Assert.Contains("<a href=\"shopall.aspx\">商铺</a>", site.Get("Default.aspx"));
            site.Get("shopall.aspx");
            Assert.Contains("Storeshop/shopindex.aspx?ID=" + shops.SID[0] + "&ShopID=" + shops.UID[0] + "'>Shop0" + Tick, site.Html);
            Assert.Contains("Shop1" + Tick, site.Html);
            // The Categories AjaxPro method returns the type links inside a JSON string. Type1's
            // link must call ProCategroies with its STID.
            Assert.Contains("javascript:ProCategroies(" + shops.Type[1] + ")\">Type1" + Tick, Json(site.Ajax("PelneLor.Web.shopall", "Categories", "{}")));

            // the shops of one type, a search by name and by owner
            site.Post("shopall.aspx", SiteClient.Form("Option", "ConMain", "OF", "SID", "CID", shops.Type[1].ToString(), "PI", "1"));
            Assert.Contains("Shop1" + Tick, site.Html);
            Assert.DoesNotContain("Shop0" + Tick, site.Html);
            // A search by shop name, and then one by owner name, must each return only the
            // matching shop.
            string found = Json(site.Ajax("PelneLor.Web.shopall", "Search", "{\"shopName\":\"Shop0" + Tick + "\",\"userName\":\"\",\"areat1\":\"\",\"areat2\":\"\",\"areat3\":\"\"}"));
            Assert.Contains("shopindex.aspx?ID=" + shops.SID[0] + "&ShopID=" + shops.UID[0], found);
            Assert.DoesNotContain("Shop1" + Tick, found);
            found = Json(site.Ajax("PelneLor.Web.shopall", "Search", "{\"shopName\":\"\",\"userName\":\"keeper1" + Tick + "\",\"areat1\":\"\",\"areat2\":\"\",\"areat3\":\"\"}"));
            Assert.Contains("Shop1" + Tick, found);

            // The Key values here show that Type=1 searches by shop name and Type=2 by owner name.
            site.Get("Shop/ShopSearch.aspx?Type=1&City=0&Key=Shop1" + Tick);
            Assert.Contains(">Shop1" + Tick + "</a>", site.Html);
            Assert.DoesNotContain("Shop0" + Tick, site.Html);
            // 20 a page: with 20 newer (unapproved) shops of keeper1, his first shop is on the second page
            for (int k = 0; k < 20; k++)
                new PelneLor.BLL.PelneLor_Shop().Create(new PelneLor.Model.PelneLor_Shop { UID = shops.UID[1], ShopName = "More" + k + Tick, ShopType = 0, Categories = 0, ShopRank = 0, Affiche = "",
                    Discription = "", State = 0, ShopSign = "", ShopStyle = 1, TWODomainName = "", AttestationPic = "", AttestationState = 0, VisitNo = 0, Attribute = "", AddTime = DateTime.Now.AddSeconds(-k), ShopState = 0, ShopNum = "", AreatID = "" });
            // The twenty extra shops are dated now minus 0 to 19 seconds, all newer than Shop1.
            // The test expects newest first at 20 a page, which puts Shop1 21st and alone on page
            // 2. More19, the oldest extra, stays on page 1.
            site.Get("Shop/ShopSearch.aspx?Type=2&City=0&Key=keeper1" + Tick + "&Page=2");
            Assert.Contains(">Shop1" + Tick + "</a>", site.Html);
            Assert.DoesNotContain("More19" + Tick, site.Html);
            // and so do the links of the first page to the last and the next page
            site.Get(Regex.Match(site.Get("Shop/ShopSearch.aspx?Type=2&City=0&Key=keeper1" + Tick), "href=\"([^\"]*)\" title=\"查看最后一页\"").Groups[1].Value);
            Assert.Contains(">Shop1" + Tick + "</a>", site.Html);
            // The next-page link from page 1 must also reach page 2 and Shop1.
            site.Get(Regex.Match(site.Get("Shop/ShopSearch.aspx?Type=2&City=0&Key=keeper1" + Tick), "href=\"([^\"]*)\" title=\"查看下一页\"").Groups[1].Value);
            Assert.Contains(">Shop1" + Tick + "</a>", site.Html);
            // a category narrows it: the one shop of keeper1 in his first shop's category
            site.Get("Shop/ShopSearch.aspx?Type=2&City=0&Key=keeper1" + Tick + "&Category=" + new PelneLor.BLL.PelneLor_Shop().GetListByColumn("SID", shops.SID[1])[0].Categories);
            Assert.Contains("<span class=\"searchResultCountStyle\">1</span>", site.Html);
            site.Get("Shop/ShopTypeList.aspx");
            // Type0 sorts near the top by its Taxis of -100, so it must be within the 50 types
            // shown.
            Assert.Contains("<td>Type0" + Tick + "</td>", site.Html);
            site.Get("Storeshop/shop.aspx");
            Assert.Contains("shopindex.aspx?ID=" + shops.SID[1] + "&ShopID=" + shops.UID[1] + "\">Shop1" + Tick, site.Html);
            // a shop's auction, in the list of the ShopAuction tag that the administrator adds to the shop channel's template
            new Pro_Auction().Create(new PelneLor.Model.Pro_Auction { Pro_ID = new Product().getcolumn("Pro_Name", "Teapot1" + Tick)[0].Pro_ID, Auc_ActName = "A" + Tick, AUc_ActDescription = "",
                Auc_StartTime = DateTime.Now.AddDays(-1), Auc_EndTime = DateTime.Now.AddDays(7), Auc_Price = 66m, Auc_PriceRange = 1m, Auc_Deposit = 0m, PutoutID = shops.UID[1], PutouttyID = 1 });
            // The shop channel's template is edited with direct SQL. The format puts the
            // ShopAuction tag before </body> in rows of channel 10, type 9. The finally block runs
            // the replace the other way, so the template gets its former text back whether or not
            // the check passes.
            string tag = "update YX_Templates set Mo_Content=replace(Mo_Content, '{0}', '{1}') where Mo_Channel=10 and Mo_Type=9";
            PelneLor.DBUtility.SqlHelper.ExecuteNonQuery(PelneLor.DBUtility.SqlHelper.ConnectionStringLocalTransaction, System.Data.CommandType.Text, string.Format(tag, "</body>", "{#ShopAuction*Defaultlb,Pro_ID,1,#}</body>"));
            // The auction price must show with two decimals, 66 becoming 66.00.
            try { Assert.Contains(">Teapot1" + Tick + "</a></li><li class=\"price\">拍卖价:￥<span style=\"color:#FF6600\">66.00</span>", site.Get("Storeshop/shop.aspx")); }
            finally { PelneLor.DBUtility.SqlHelper.ExecuteNonQuery(PelneLor.DBUtility.SqlHelper.ConnectionStringLocalTransaction, System.Data.CommandType.Text, string.Format(tag, "{#ShopAuction*Defaultlb,Pro_ID,1,#}</body>", "</body>")); }
        }

        [Fact]
        public void VisitorBrowsesAShopsStorefront()
        {
            // the owner's friendship link, as the member centre's HailFellowLink.aspx stores it
            new HailFellowLink().Create(new PelneLor.Model.HailFellowLink { SiteName = "F" + Tick, SiteUrl = "http://friend.example/" + Tick, SiteLogo = "",
                SiteContent = "", SiteLinkType = 1, SiteState = 1, Update = DateTime.Now, PutoutID = shops.UID[0], PutoutTyID = 1 });
            SiteClient site = new SiteClient();
            site.Get("Storeshop/shopindex.aspx?ID=" + shops.SID[0] + "&ShopID=" + shops.UID[0]);
            Assert.Contains("掌柜: keeper0" + Tick, site.Html);
            Assert.Contains("<a href='http://friend.example/" + Tick + "'target=\"_blank\">F" + Tick + "</a>", site.Html);
            Assert.Contains("We sell 0" + Tick, site.Html);
            Assert.Contains("Kettle0" + Tick, site.Html);
            // Kettle1 belongs to the second shop, so the first shop's index must not list it.
            Assert.DoesNotContain("Kettle1" + Tick, site.Html);

            // The later storefront pages are fetched without a shop ID. The test expects them to
            // show the first shop, the one this client last opened, and shoplist must count its
            // two products.
            site.Post("Storeshop/shoplist.aspx", SiteClient.Form("Option", "ConMain", "PI", "1"));
            Assert.Contains("Teapot0" + Tick, site.Html);
            Assert.Contains("共有记录2条", site.Html);
            site.Post("Storeshop/shoptj.aspx", SiteClient.Form("Option", "ConMain", "PI", "1"));
            Assert.Contains("Kettle0" + Tick, site.Html);
            site.Get("Storeshop/shoppm.aspx");
            // Teapot0 sold 5 and Kettle0 sold 0, so the ranking page must place Teapot0 first.
            Assert.True(site.Html.IndexOf("Teapot0" + Tick) < site.Html.IndexOf("Kettle0" + Tick), "the best seller comes first");
            // tj=Teapot matches by name and leaves Kettle0 out. The stored image path must be
            // rendered from the site root.
            site.Get("Storeshop/shopss.aspx?tj=Teapot");
            Assert.Contains("Teapot0" + Tick, site.Html);
            Assert.DoesNotContain("Kettle0" + Tick, site.Html);
            Assert.Contains("src=\"/YXUploadFile/YXProduct/Image/NaughtImages.gif\"", site.Html);
            site.Get("Storeshop/shopjs.aspx");
            Assert.Contains("We sell 0" + Tick, site.Html);
            site.Get("Storeshop/shoptg.aspx");
            Assert.Contains("<h2>团购</h2>", site.Html);

            // a message in the guestbook shows on the guestbook and the home page
            site.Get("Storeshop/shoply.aspx");
            // httj stores a guestbook message for the shop given in didh and must answer "good".
            // MainContently must then list the message, as must the storefront's shopall page.
            Assert.Contains("\"good\"", site.Ajax("PelneLor.Web.Storeshop.shoply", "httj", "{\"nameh\":\"Ann\",\"emailh\":\"ann@example.com\",\"lxdhh\":\"123\",\"lzdzh\":\"\",\"qqh\":\"\","
                + "\"zth\":\"Hi" + Tick + "\",\"lrh\":\"Nice shop\",\"didh\":\"" + shops.SID[0] + "\"}"));
            Assert.Contains("Hi" + Tick, site.Ajax("PelneLor.Web.Storeshop.shoply", "MainContently", "{}"));
            site.Get("Storeshop/shopall.aspx");
            Assert.Contains("Hi" + Tick, site.Html);

            // another shop's storefront
            site.Get("Storeshop/shopindex.aspx?ID=" + shops.SID[1] + "&ShopID=" + shops.UID[1]);
            Assert.Contains("Kettle1" + Tick, site.Html);
            Assert.DoesNotContain("Hi" + Tick, site.Html);
            Assert.DoesNotContain("http://friend.example/" + Tick, site.Html);
        }
    }
}
