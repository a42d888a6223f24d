using System;
using System.Collections.Generic;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// Orders through BLL.Orders against the database: stored, found by id, listed page by page for
    /// a member, one column updated, deleted.
    /// </summary>
    public class OrdersTests
    {
        [Fact]
        public void MemberOrdersArePagedNewestFirstAndUpdatedByColumn()
        {
            PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
            string user = "t" + DateTime.Now.Ticks;
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    PelneLor.Model.Orders mo = new PelneLor.Model.Orders();
                    mo.OrderId = user + i;
                    mo.UserId = user;
                    mo.OrderDate = DateTime.Now.AddMinutes(i);
                    mo.TotalPrice = 10 + i;
                    Assert.Equal(1, bll.Create(mo));
                }

                int records, pages;
                List<PelneLor.Model.Orders> first = bll.GetListByColumn("UserId", user, 1, 2, out records, out pages);
                List<PelneLor.Model.Orders> second = bll.GetListByColumn("UserId", user, 2, 2, out records, out pages);
                Assert.Equal(3, records);
                Assert.Equal(2, pages);
                Assert.Equal(new[] { user + 2, user + 1 }, first.ConvertAll(o => o.OrderId).ToArray());
                Assert.Equal(user + 0, Assert.Single(second).OrderId);

                Assert.Equal(1, bll.UpdateOrders("OrderStatus", 2, user + 1));
                PelneLor.Model.Orders found = bll.GetId(user + 1);
                Assert.Equal(2, found.OrderStatus);
                Assert.Equal(11m, found.TotalPrice);
            }
            finally
            {
                for (int i = 0; i < 3; i++) bll.Delect(user + i);
            }
            Assert.Null(bll.GetId(user + 0));
        }
    }
}
