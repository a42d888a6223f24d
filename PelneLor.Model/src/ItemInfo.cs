/*
 * Holds one shopping-cart line as a read-only value. It covers product identity, name, image and
 * category, the quantity, a market price and another price, points awarded, points or virtual
 * currency needed, and two putout ids. All state is set once through the full constructor and
 * exposed only through getters. The object is marked serializable, and no totals are computed
 * here.
 */
using System;

namespace PelneLor.Model
{
    /// <summary>
    /// Serializable lets cart items be stored by formatters that need this attribute, for example
    /// session state kept out of process. Every field must therefore stay serializable.
    /// </summary>
    [Serializable]
    public class ItemInfo
    {
        private decimal makeprice;              //添加商品价格
        private int quantity;                   //购物数量
        private decimal price;                  //市场价
        private string productName;             //商品名
        private string image;
        private int categoryId;
        private int productId;                  //商品ID
        private decimal integral;               //赠送积分
        private decimal needIntegral;           //需要积分(积分购物)
        private decimal needDummyMoney;         //需要虚拟币(虚拟购物)
        private int putoutTyID;                 //类型ID
        private int putoutID;                   //自增长ID

        /// <summary>
        /// 初始化
        /// </summary>
        public ItemInfo()
        {
        }
        
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="productId">商品ID</param>
        /// <param name="productName">商品名</param>
        /// <param name="integral">商品积分</param>
        /// <param name="makeprice">成本价</param>
        /// <param name="quantity">购物数量</param>
        /// <param name="price">市场价</param>
        public ItemInfo(int productId, int categoryId, string productName, decimal integral, decimal makeprice, int quantity, decimal price,
            string image, decimal needIntegral, decimal needDummyMoney, int putoutTyID, int putoutID)
        {
            // The parameters are positional and several share a type, so swapping two decimals
            // still compiles and silently mixes up prices. For example, new ItemInfo(5, 2, "A",
            // 10m, 80m, 3, 100m, ...) gives ProductId 5, CategoryId 2, Integral 10, Makeprice 80,
            // Quantity 3 and Price 100. No value is checked, so a quantity of 0 or a negative
            // price is kept as given.
            this.makeprice = makeprice;
            this.quantity = quantity;
            this.price = price;
            this.productName = productName;
            this.image = image;
            this.categoryId = categoryId;
            this.productId = productId;
            this.integral = integral;

            this.needIntegral = needIntegral;
            this.needDummyMoney = needDummyMoney;
            this.putoutTyID = putoutTyID;
            this.putoutID = putoutID;

        }

        #region 属性
        /// <summary>
        /// 成本价
        /// </summary>
        public decimal Makeprice
        {
            get { return makeprice; }
        }
        /// <summary>
        /// 商品名
        /// </summary>
        public string ProductName
        {
            get { return productName; }
        }
        /// <summary>
        /// 购物数量
        /// </summary>
        public int Quantity
        {
            get { return quantity; }
        }
        /// <summary>
        /// 商品市场价
        /// </summary>
        public decimal Price
        {
            get { return price; }
        }
        public string Image
        {
            get { return image; }
        }
        public int CategoryId
        {
            get { return categoryId; }
        }
        /// <summary>
        /// 商品ID
        /// </summary>
        public int ProductId
        {
            get { return productId; }
        }
        /// <summary>
        /// 赠送积分
        /// </summary>
        public decimal Integral
        {
            get { return integral; }
        }
        /// <summary>
        /// 需要积分(积分购物)
        /// </summary>
        public decimal NeedIntegral
        {
            get { return needIntegral; }
        }
        /// <summary>
        /// 需要虚拟币(虚拟购物)
        /// </summary>
        public decimal NeedDummyMoney
        {
            get { return needDummyMoney; }
        }
        /// <summary>
        /// 类型ID
        /// </summary>
        public int PutoutTyID
        {
            get { return putoutTyID; }
        }
        /// <summary>
        /// 自增长ID
        /// </summary>
        public int PutoutID
        {
            get { return putoutID; }
        }

        #endregion

    }

}
