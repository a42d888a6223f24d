using System;
using System.Collections.Generic;
using System.Data;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// Stored procedures of 011_PelneLorDatabase/031-037 through the BLL classes that rest on them: delivery
    /// methods, the article-class tree of a channel, members' short messages.
    /// </summary>
    public class ProcedureTests1
    {
        [Fact]
        public void DeliveryMethodIsAddedListedUpdatedAndDeleted()
        {
            BLL.PelneLor_Deliver bll = new BLL.PelneLor_Deliver();
            Model.PelneLor_Deliver d = new Model.PelneLor_Deliver();
            d.D_Name = "D" + Guid.NewGuid().ToString("N").Substring(0, 12);
            d.D_InceptPrice = 10m;
            d.D_InceptWeight = 1m;
            d.D_AddPriceLadder = 2.5m;
            d.D_AddWeightLadder = 0.5m;
            d.D_IsUsed = 1;
            Assert.Equal(1, bll.Add(d));

            Model.PelneLor_Deliver added = bll.GetAll().Find(x => x.D_Name == d.D_Name);
            Assert.True(bll.Exists(added.D_ID));
            Assert.Equal(2.5m, added.D_AddPriceLadder);

            added.D_InceptPrice = 12m;
            bll.Update(added);
            Assert.Equal(12m, bll.GetModel(added.D_ID).D_InceptPrice);

            bll.Delete(added.D_ID);
            Assert.False(bll.Exists(added.D_ID));
        }

        [Fact]
        public void ArticleClassMovesWithItsSubtreeButNotIntoIt()
        {
            BLL.VelvilixChannelClass bll = new BLL.VelvilixChannelClass();
            string channel = new Random().Next(100000, int.MaxValue).ToString();
            bll.AddChannelClass("A", 0, "", int.Parse(channel));
            bll.AddChannelClass("C", 0, "", int.Parse(channel));
            bll.AddChannelClass("B", Id(bll, channel, "A"), "", int.Parse(channel));
            Assert.Equal(0, bll.AddChannelClass("D", int.MaxValue, "", int.Parse(channel)));
            Assert.Equal("A1 B2 C1", Tree(bll, channel));

            Assert.Equal(2, bll.UpdateChannelClassSimple(Id(bll, channel, "A").ToString(), Id(bll, channel, "B").ToString(), channel));
            Assert.Equal(0, bll.UpdateChannelClassSimple(Id(bll, channel, "A").ToString(), Id(bll, channel, "C").ToString(), channel));
            Assert.Equal("C1 A2 B3", Tree(bll, channel));

            Assert.Equal(1, bll.DeleteChannelClass(Id(bll, channel, "A").ToString()));
            Assert.Equal(0, bll.DeleteChannelClass(Id(bll, channel, "B").ToString()));
            Assert.Equal("C1 A2", Tree(bll, channel));
        }

        private static int Id(BLL.VelvilixChannelClass bll, string channel, string name)
        {
            foreach (DataRow r in bll.SelectChannelClass(channel).Tables[0].Rows)
                if (r["Class_Name"].ToString() == name) return Convert.ToInt32(r["Class_ID"]);
            return -1;
        }

        /// <summary>The classes of a channel in list order, each as name and depth.</summary>
        private static string Tree(BLL.VelvilixChannelClass bll, string channel)
        {
            List<string> items = new List<string>();
            foreach (DataRow r in bll.SelectChannelClass(channel).Tables[0].Rows)
                items.Add(r["Class_Name"].ToString() + r["Class_Depth"]);
            return string.Join(" ", items.ToArray());
        }

        [Fact]
        public void MessageFromMemberReachesRecipientsInboxUnreadUntilOpened()
        {
            BLL.Shortnews bll = new BLL.Shortnews();
            int recipient = new Random().Next(1000000, int.MaxValue);
            Model.Shortnews m = new Model.Shortnews();
            m.NM_MemberID = recipient;
            m.NM_Addresser = "sender";
            m.NM_Consignee = "recipient";
            m.NM_Headline = "Hello";
            m.NM_Text = "text";
            m.NM_SendoutTime = DateTime.Now;
            m.NM_Appearance = 2;
            m.NM_Read = 0;
            m.NM_ID = bll.Create(m);

            Assert.Equal(m.NM_ID, Assert.Single(bll.GetAll(1, recipient)).NM_ID);
            Assert.Equal(1, new BLL.MemberRand().ts(recipient));

            m.NM_Read = 1;
            bll.Amendred(m);
            Assert.Equal(0, new BLL.MemberRand().ts(recipient));

            m.NM_Appearance = 3;
            bll.Amenddel(m);
            Assert.Empty(bll.GetAll(1, recipient));
            Assert.Single(bll.GetAll(3, recipient));
            bll.Delect(m);
        }
    }
}
