/*
 * Keeps a shopping cart in memory as a dictionary from product id string to line data, and writes
 * nothing to a database itself. Add(string) loads product details through Item the first time an
 * id is seen, and after that it only raises the quantity. Total, Count and GetOrderLineItems read
 * the same dictionary, so they reflect every earlier Add, SetQuantity, Remove and Clear.
 */
using System;
using System.Collections.Generic;
using PelneLor.Model;

namespace PelneLor.BLL
{
    /// <summary>
    /// Represents Cart Class. 购物车
    /// </summary>
    [Serializable()]
    public class Cart
    {
        /// <summary>
        /// 总计
        /// </summary>
        public decimal Total
        {
            get
            {
                decimal total = 0.0M;
                // Sums Price times Quantity over all lines. For example, 10.00 × 2 plus 5.50 × 1
                // gives 25.50, and an empty cart gives 0.
                foreach (CartItemInfo item in cartItems.Values)
                {
                    total += item.Price * item.Quantity;
                }
                return total;
            }
        }

        public void SetQuantity(string itemId, int qty)
        {
            // The indexer throws KeyNotFoundException if itemId is not in the cart, and qty is
            // stored as given without a range check.
            cartItems[itemId].Quantity = qty;
        }

        /// <summary>
        /// 返回当前构物车的记录数
        /// </summary>
        public int Count
        {
            get { return cartItems.Count; }
        }
        /// <summary>
        /// //购物车新增加商品的相应记录
        /// </summary>
        /// <param name="ProId"></param>
        public void Add(string ProId)
        {
            CartItemInfo item;
            bool success = cartItems.TryGetValue(ProId, out item);

            //如果产品不存下，返回值为 false，产品ID加载到购物车
            if (!success)
            {
                Item PC = new Item();
                ItemInfo pci = PC.GetItem(ProId);

                // 加载对象后
                if (pci != null)
                {

                    // Copies the product details from the loaded ItemInfo with quantity 1. If
                    // GetItem returned null, nothing is added. Convert.ToInt32 throws if ProId is
                    // not numeric.
                    CartItemInfo cartItem = new CartItemInfo(pci.Makeprice, pci.ProductName, 1, pci.Price, pci.CategoryId, System.Convert.ToInt32(ProId), pci.Integral, pci.Image, pci.NeedIntegral, pci.NeedDummyMoney, pci.PutoutTyID, pci.PutoutID);


                    cartItems.Add(ProId, cartItem);
                }
            }
            else
            {
                // 已存在时数量加一
                item.Quantity += 1;
            }
        }
        //购物车新增加商品的销售属性相应记录
        public void Add(CartItemInfo item)
        {
            CartItemInfo cartitem;
            // The key is ProductId.ToString(), so it matches an entry added through Add(string)
            // only when that id string was written the same way. For example, "7" matches but "07"
            // does not.
            if (!cartItems.TryGetValue(item.ProductId.ToString(), out cartitem))
                cartItems.Add(item.ProductId.ToString(), item);
            else
                cartitem.Quantity += item.Quantity;
        }
        /// <summary>
        /// 根据ID删除购物车里面的某条记录
        /// </summary>
        /// <param name="itemId"></param>
        public void Remove(string itemId)
        {
            cartItems.Remove(itemId);
        }
        public ICollection<CartItemInfo> CartItems
        {
            get { return cartItems.Values; }
        }

        /// <summary>
        /// 获取订单详情明细
        /// </summary>
        /// <returns></returns>
        public LineItemInfo[] GetOrderLineItems()
        {
            LineItemInfo[] items = new LineItemInfo[cartItems.Count];

            int i = 0;
            foreach (CartItemInfo cartItem in cartItems.Values)
            {
                // The array index is evaluated before ++i runs, so items[0] gets line number 1. In
                // a two-line cart, the lines are numbered 1 and 2.
                items[i] = new LineItemInfo(cartItem.ProductId.ToString(), cartItem.ProductName, ++i, cartItem.Quantity, cartItem.Price);
            }
            return items;
        }
        /// <summary>
        /// 清空购物车
        /// </summary>
        public void Clear()
        {
            cartItems.Clear();
        }
        Dictionary<string, CartItemInfo> cartItems = new Dictionary<string, CartItemInfo>();
    }
}
