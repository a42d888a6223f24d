/*
 * Holds one shopping-cart line as a serializable object whose fields are all filled by the
 * twelve-argument constructor. Only Quantity has a setter, so a line's count can change after
 * creation while its prices, points, names and IDs stay fixed. The parameterless constructor
 * leaves every field at its default.
 */
using System;

namespace PelneLor.Model
{
    /// <summary>
    /// 购物车中的一件商品（BLL.Cart按商品ID保存）。Serializable，随购物车保存在会话中。
    /// </summary>
    [Serializable]
    public class CartItemInfo
    {
        private decimal marckerPricr;           //市场价
        private string productName;             //商品名
        private int quantity;                   //购物数量
        private decimal price;                  //商品价格
        /// <summary>
        /// Category of the product; it is set only through the constructor and read through
        /// CategoryId.
        /// </summary>
        private int categoryId;
        private int productId;                  //商品ID
        private decimal integral;               //赠送积分
        private string image;
        private decimal needIntegral;           //需要积分(积分购物)
        private decimal needDummyMoney;         //需要虚拟币(虚拟购物)
        private int putoutTyID;                 //类型ID
        private int putoutID;                   //发布者ID

        /// <summary>
        /// Leaves all fields at their defaults: zero numbers and a null name and image. A line
        /// built this way reads as quantity 0 at price 0.
        /// </summary>
        public CartItemInfo()
        {
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public CartItemInfo(decimal marckerPricr, string productName, int quantity, decimal price, int categoryId, int productId,
            decimal integral, string image, decimal needIntegral, decimal needDummyMoney, int putoutTyID, int putoutID)
        {
            // Argument order matters because many neighbouring parameters share a type. For
            // example, price and integral are both decimal, so swapped arguments would compile
            // without complaint and be stored in the wrong fields.
            this.marckerPricr = marckerPricr;
            this.productName = productName;
            this.quantity = quantity;
            this.price = price;
            this.categoryId = categoryId;
            this.productId = productId;
            this.integral = integral;
            this.image = image;
            this.needIntegral = needIntegral;
            this.needDummyMoney = needDummyMoney;
            this.putoutTyID = putoutTyID;
            this.putoutID = putoutID;
        }

        #region 属性
        /// <summary>
        /// 市场价
        /// </summary>
        public decimal MarckerPricr
        {
            get { return marckerPricr; }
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
            // The only mutable field. Setting it performs no check, so zero or negative counts are
            // stored as given.
            set { quantity = value; }
        }
        /// <summary>
        /// 商品价格
        /// </summary>
        public decimal Price
        {
            // Unit price only. Any line total is not stored here and must be worked out from Price
            // and Quantity, e.g. 2 items at 15.50 give 31.00.
            get { return price; }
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
        public string Image
        {
            get { return image; }
        }
        /// <summary>
        /// 需要积分(积分购物)
        /// </summary>
        public decimal NeedIntegral
        {
            // Kept separate from Price, so one line can carry both a money price and a points
            // requirement.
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
        /// 发布者ID
        /// </summary>
        public int PutoutID
        {
            get { return putoutID; }
        }
        #endregion
    }
}
