using PelneLor.BLL;
using PelneLor.Model;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// Business rules of the shopping cart.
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
    }
}
