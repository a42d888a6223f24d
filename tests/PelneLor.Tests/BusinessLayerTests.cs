using System;
using System.Data;
using System.IO;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Model;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// Business rules of the shopping cart and the product spreadsheet of PelneLor.Common.
    /// </summary>
    public class BusinessLayerTests
    {
        [Fact]
        public void CartAddsQuantityOfSameProductAndTotalsLines()
        {
            Cart cart = new Cart();
            cart.Add(Item(7, 10.50m, 2));
            cart.Add(Item(7, 99m, 1));
            cart.Add(Item(8, 3m, 1));

            Assert.Equal(2, cart.Count);
            Assert.Equal(34.50m, cart.Total);
            cart.Remove("8");
            Assert.Equal(31.50m, cart.Total);
        }

        private static CartItemInfo Item(int productId, decimal price, int quantity)
        {
            return new CartItemInfo(price, "P" + productId, quantity, price, 1, productId, 0m, "", 0m, 0m, 0, 0);
        }

        [Fact]
        public void ProductSheetWrittenByCreatIsReadBackByGet()
        {
            DataTable table = new DataTable();
            foreach (string c in new[] { "ProName", "ProNum", "ProUnit", "ProShopPrice", "ProMarketPrice", "ProWeight", "ProScalar", "ProMinScalar", "ProProducer", "ProSimpleInfo", "ProInfo" })
                table.Columns.Add(c, typeof(object));
            table.Rows.Add("Tea", "T01", "件", 12.5m, 15m, 0.5m, 100, 5, "Maker", "Green tea", "Leaves");
            table.Rows.Add("Cup", "C01", "个", "n/a", 8m, 0.2m, 20, 1, "Maker", "Cup", "Glass");
            string file = Path.Combine(Path.GetTempPath(), "pelnelor-products-" + Guid.NewGuid().ToString("N") + ".xls");
            try
            {
                ExcelOperator.Creat(file, new object[] { "名称", "编码", "单位", "商城价", "市场价", "重量", "库存", "库存下限", "生产商", "简介", "介绍" }, table);
                DataTable read = ExcelOperator.Get(file);

                Assert.Equal(2, read.Rows.Count);
                Assert.Equal("Tea", read.Rows[0]["ProName"]);
                Assert.Equal(12.5m, read.Rows[0]["ProShopPrice"]);
                Assert.Equal(100, read.Rows[0]["ProScalar"]);
                // A price that is no number is read as 0.
                Assert.Equal(0m, read.Rows[1]["ProShopPrice"]);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
