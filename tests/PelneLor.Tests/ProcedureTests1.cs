using System;
using System.Collections.Generic;
using System.Data;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// Stored procedures of 011_PelneLorDatabase/031-037 through the BLL classes that rest on them: the
    /// article-class tree of a channel.
    /// </summary>
    public class ProcedureTests1
    {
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
    }
}
