using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using PelneLor.BLL;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// J70–J74 over HTTP: visitors browse the circles, take the health self-test, find shops and browse a shop's
    /// storefront; members create, join and manage circles. Circle categories, circles, posts, health tests, shops
    /// and shop products are made through the business layer as the admin and shop-owner pages make them.
    /// </summary>
    public class FrontCommunityTests
    {
        private static readonly string Tick = Guid.NewGuid().ToString("N").Substring(0, 8);

        private static Dictionary<string, string> Form(params string[] pairs)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            for (int i = 0; i < pairs.Length; i += 2) form[pairs[i]] = pairs[i + 1];
            return form;
        }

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
            circles.Create(new PelneLor.Model.GarrenixEstablish
            {
                Member = owner, GarrenixID = category, Datetime = DateTime.Today, Garrenixname = name, Garrenixnamegj = "kw" + name,
                Province = "", City = "", Opengrade = "0", Joinaway = joinaway, Picture = "", Briefintroduction = "About " + name, Area = "",
                Announce = "Notice of " + name, Merchandise = ""
            });
            PelneLor.Model.GarrenixEstablish circle = circles.GetListByColumn("Garrenixname", name)[0];
            circles.Amend(circle.ID, "Number", number);
            return circles.GetListByColumn("ID", circle.ID)[0];
        }

        private static int NewPost(int circle, string member, string headline)
        {
            GarrenixRelease posts = new GarrenixRelease();
            posts.Create(new PelneLor.Model.GarrenixRelease { Member = member, GarrenixID = circle, Headline = headline, Contents = "Text of " + headline, Picture = "", Sctime = DateTime.Now, Number = 0 });
            return posts.GetListByColumn("Headline", headline)[0].ID;
        }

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
            PelneLor.Model.GarrenixEstablish first = NewCircle("Tea" + Tick, "owner" + Tick, category, "0", 900000);
            PelneLor.Model.GarrenixEstablish second = NewCircle("Chess" + Tick, "owner" + Tick, category, "0", 899999);
            int post = NewPost(first.ID, "poster" + Tick, "Hello" + Tick);
            new GarrenixHy().Create(new PelneLor.Model.GarrenixHy { GarrenixID = first.ID, Member = "fan" + Tick, Pass = "1", Datetime1 = DateTime.Today });

            SiteClient site = new SiteClient();
            site.Get("Garrenix/Garrenix1.aspx");
            Assert.Contains("onclick='list(" + first.ID + ")'> Tea" + Tick, site.Html);
            Assert.Contains("Chess" + Tick, site.Html);
            site.Get("Garrenix/Garrenixpx.aspx");
            Assert.Contains("Tea" + Tick, site.Html);

            site.Get("Garrenix/GarrenixSS.aspx?lx=0&gjz=" + Tick);
            Assert.Contains("Garrenixxx.aspx?qz_ID=" + first.ID, site.Html);
            Assert.Contains("Garrenixxx.aspx?qz_ID=" + second.ID, site.Html);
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
            Assert.Equal(1, new GarrenixRelease().GetListByColumn("ID", post)[0].Number);
            site.Get("Garrenix/Garrenixxx2.aspx?qz_ID=" + category);
            Assert.Contains("Chess" + Tick, site.Html);
        }

        /// <summary>Circleadd1.aspx posted as the browser posts it, with a logo picture.</summary>
        private static void CreateCircle(SiteClient site, string name, int category, string joinaway)
        {
            site.Get("Circle/Circleadd1.aspx");
            site.PostBackFiles(Form("TextBox1", name, "TextBox4", "kw" + name, "DropDownList3", category.ToString(), "DropDownList4", "1", "DropDownList5", "4",
                "kfdj", "0", "jrfs", joinaway, "TextBox5", "About " + name, "TextBox3", "Notice of " + name, "Button1", "创建圈子"),
                new List<KeyValuePair<string, Tuple<string, string, byte[]>>> { new KeyValuePair<string, Tuple<string, string, byte[]>>("FileUpload1",
                    Tuple.Create("logo.png", "image/png", Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg=="))) });
        }

        [Fact]
        public void MemberCreatesJoinsAndManagesCircles()
        {
            int category = NewCategory("MCat" + Tick);
            string owner = "own" + Tick, open = "Open" + Tick, closed = "Closed" + Tick;
            SiteClient site = Member(owner);
            CreateCircle(site, open, category, "0");
            CreateCircle(site, closed, category, "1");
            Assert.EndsWith("Circle/Circlelist.aspx", site.Url.AbsolutePath);
            Assert.Contains(open, site.Html);
            Assert.Contains(closed, site.Html);
            GarrenixEstablish circles = new GarrenixEstablish();
            PelneLor.Model.GarrenixEstablish first = circles.GetListByColumn("Garrenixname", open)[0];
            int second = circles.GetListByColumn("Garrenixname", closed)[0].ID;
            Assert.Equal(owner, first.Member);
            Assert.StartsWith("YXUploadFile/ProGift/Tyrnson", first.Picture);

            // another member finds the circles and joins both: the open one at once, the other on approval; twice is refused
            SiteClient joiner = Member("join" + Tick);
            joiner.Get("Circle/CircleJoin.aspx?gjz=" + Tick);
            Assert.Contains("CircleJoinjr.aspx?qz_ID=" + first.ID, joiner.Html);
            joiner.Get("Circle/CircleJoinjr.aspx?qz_ID=" + first.ID);
            Assert.Contains("jrqz(" + first.ID + ")", joiner.Html);
            Assert.Contains("\"ok\"", joiner.Ajax("PelneLor.Web.Circle.CircleJoinjr", "jrpd", "{\"BIDh\":\"" + first.ID + "\"}"));
            Assert.Contains("\"y\"", joiner.Ajax("PelneLor.Web.Circle.CircleJoinjr", "jrpd", "{\"BIDh\":\"" + first.ID + "\"}"));
            Assert.Contains("\"kok\"", joiner.Ajax("PelneLor.Web.Circle.CircleJoinjr", "jrpd", "{\"BIDh\":\"" + second + "\"}"));
            Assert.Contains("\"yn\"", joiner.Ajax("PelneLor.Web.Circle.CircleJoinjr", "ftpd", "{\"BIDh\":\"" + second + "\"}"));
            Assert.Equal(1, circles.GetId(first.ID).Number);
            joiner.Get("Circle/Circlelist.aspx");
            Assert.Contains("CircleJoinjr.aspx?qz_ID=" + first.ID + "'> " + open, joiner.Html);

            // the owner edits the first circle: it keeps its owner
            site.Get("Circle/Circleupdate.aspx?qz_ID=" + first.ID);
            Assert.Contains("value='" + open + "'", site.Html);
            Assert.Contains("tjcg", site.Ajax("PelneLor.Web.Circle.Circleupdate", "tj", "{\"nameh\":\"Renamed" + Tick + "\",\"gjzh\":\"k\",\"qzflh\":\"" + category
                + "\",\"dqh\":\"1\",\"sfh\":\"4\",\"kfdjh\":\"0\",\"jrfsh\":\"0\",\"qzsmh\":\"new intro\",\"idih\":\"" + first.ID + "\",\"qzggh\":\"new notice\"}"));
            site.Get("Circle/Circlelist.aspx");
            Assert.Contains("Renamed" + Tick, site.Html);

            // the member leaves the first circle: its member count goes down, its category stays
            int membership = new GarrenixHy().GetListtj("GarrenixID = " + first.ID + " and Member = 'join" + Tick + "'")[0].ID;
            joiner.Ajax("PelneLor.Web.Circle.Circlelist", "GiftDel1", "{\"id\":" + membership + ",\"slh\":" + first.ID + "}");
            Assert.Equal(0, circles.GetId(first.ID).Number);
            Assert.Equal(category, circles.GetId(first.ID).GarrenixID);

            // the owner deletes the second circle with its join requests
            site.Ajax("PelneLor.Web.Circle.Circlelist", "GiftDel", "{\"id\":" + second + "}");
            Assert.Empty(circles.GetListByColumn("ID", second));
            Assert.Empty(new GarrenixHy().GetListByColumn("GarrenixID", second));
        }

        [Fact]
        public void CircleMembersAreApprovedAndMadeAdministratorsWithoutChangingWhoIsSignedIn()
        {
            PelneLor.Model.GarrenixEstablish circle = NewCircle("Appr" + Tick, "boss" + Tick, NewCategory("ACat" + Tick), "1", 0);
            string name = "mem" + Tick;
            SiteClient site = Member(name);
            site.Ajax("PelneLor.Web.Circle.CircleJoinjr", "jrpd", "{\"BIDh\":\"" + circle.ID + "\"}");
            int membership = new GarrenixHy().GetListByColumn("GarrenixID", circle.ID)[0].ID;

            site.Get("Circle/Circlemember.aspx?qz_ID=" + circle.ID);
            Assert.Contains("<td valign='middle'>" + name + "</td>", site.Html);
            Assert.Contains("未通过", site.Html);
            site.Ajax("PelneLor.Web.Circle.Circlemember", "xg", "{\"plid\":\"" + membership + " \"}");
            Assert.Contains("\"OK\"", site.Ajax("PelneLor.Web.Circle.Circlemember", "hyglh", "{\"id\":" + membership + "}"));
            PelneLor.Model.GarrenixHy row = new GarrenixHy().GetId(membership);
            Assert.Equal("1", row.Pass);
            Assert.Equal(1, row.Legalpower);
            Assert.Contains("\"y\"", site.Ajax("PelneLor.Web.Circle.CircleJoinjr", "ftpd", "{\"BIDh\":\"" + circle.ID + "\"}"));

            // still signed in as the member: an administrator of the circle manages it through Circlegl.aspx
            site.Get("Circle/Circlelist.aspx");
            Assert.Contains("Circlegl.aspx?qz_ID=" + circle.ID, site.Html);
        }

        [Fact]
        public void CirclePostsAreReadAndDeletedAndTheTopicCountFollows()
        {
            string owner = "pown" + Tick;
            PelneLor.Model.GarrenixEstablish circle = NewCircle("Posts" + Tick, owner, NewCategory("PCat" + Tick), "0", 0);
            int a = NewPost(circle.ID, owner, "PostA" + Tick), b = NewPost(circle.ID, owner, "PostB" + Tick), c = NewPost(circle.ID, owner, "PostC" + Tick);
            new GarrenixEstablish().Amend(circle.ID, "sticksnumber", 3);
            SiteClient site = Member(owner);

            site.Get("Circle/Circlecard.aspx?qz_ID=" + a);
            Assert.Contains("Text of PostA" + Tick, site.Html);
            site.Get("Circle/Circleinvitation.aspx?qz_ID=" + circle.ID);
            Assert.Contains("value=\"" + b + "\"", site.Html);
            site.Ajax("PelneLor.Web.Circle.Circleinvitation", "dels", "{\"plid\":\"" + a + " " + b + " \",\"asdh\":\"" + circle.ID + "\"}");
            Assert.Equal(1, new GarrenixEstablish().GetId(circle.ID).sticksnumber);

            site.Get("Circle/Circlegl.aspx?qz_ID=" + circle.ID);
            Assert.Contains("ajaxpro/PelneLor.Web.Circle.Circlegl,", site.Html);
            Assert.Contains("sc(" + c + ")", site.Html);
            site.Ajax("PelneLor.Web.Circle.Circlegl", "sch", "{\"id\":" + c + "}");
            Assert.Empty(new GarrenixRelease().GetListByColumn("GarrenixID", circle.ID));
        }
    }
}
