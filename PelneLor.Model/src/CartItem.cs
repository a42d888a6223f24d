/*
 * A cart line that also serves as the cart. Each instance carries its own product fields, and its
 * _CartItems table holds further CartItem objects whose prices and quantities Total adds up. An
 * instance is built empty, from explicit values, or from a DataRow through LoadFromRow, which also
 * sets the PersistStatus inherited from ModelBase.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace PelneLor.Model
{
    /// <summary>
    /// 购物车的实体类
    /// </summary>
    [Serializable]
    public class CartItem : ModelBase
    {
        private int id;
        /// <summary>
        /// 产品Id
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        private int productOrder;
        /// <summary>
        /// 产品编号
        /// </summary>
        public int ProductOrder
        {
            get { return productOrder; }
            set { productOrder = value; }
        }
        private string name;
        /// <summary>
        /// 产品名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private decimal price;
        /// <summary>
        /// 售价
        /// </summary>
        public decimal Price
        {
            get { return price; }
            set { price = value; }
        }
        private decimal marketPrice;
        /// <summary>
        /// 市场价
        /// </summary>
        public decimal MarketPrice
        {
            get { return marketPrice; }
            set { marketPrice = value; }
        }
        private decimal discountPrice;
        /// <summary>
        /// 折后价
        /// </summary>
        public decimal DiscountPrice
        {
            get { return discountPrice; }
            set { discountPrice = value; }
        }
        /// <summary>
        /// Starts at 1, so an item built by either constructor that takes no quantity, or from a
        /// row whose Quantity is DBNull, counts once in Total.
        /// </summary>
        private int quantity = 1;
        /// <summary>
        /// 产品数量
        /// </summary>
        public int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }
        /// <summary>
        /// 购物车中所有的产品集合
        /// </summary>
        public Hashtable _CartItems = new Hashtable();
        /// <summary>
        /// 购物车中所有的产品集合
        /// </summary>
        public ICollection CartItems
        {
            get
            {
                return _CartItems.Values;
            }
        }

        #region 构造函数
        public CartItem()
        {
        }

        /// <summary>
        ///  初始化对象
        /// </summary>
        /// <param name="row"></param>
        public CartItem(System.Data.DataRow row)
        {
            this.LoadFromRow(row);
        }

        /// <summary>
        /// Sets every product field except quantity, which keeps its default of 1.
        /// </summary>
        public CartItem(int ID, int ProductOrder, string Name, decimal MarketPrice, decimal DiscountPrice, decimal Price)
        {
            id = ID;
            productOrder = ProductOrder;
            name = Name;
            marketPrice = MarketPrice;
            discountPrice = DiscountPrice;
            price = Price;
        }
        #endregion
        /// <summary>
        /// 购物车中产品的总计算金额
        /// </summary>
        public decimal Total
        {
            get
            {
                // Adds Price times Quantity over the contained items only; this instance's own
                // Price is not included, and DiscountPrice and MarketPrice play no part. Example:
                // items (10.00 × 2) and (5.50 × 1) give 25.50; an empty table gives 0.
                decimal total = 0;
                foreach (CartItem item in CartItems)
                {
                    total += item.Price * item.Quantity;
                }
                return total;
            }
        }
        public void LoadFromRow(System.Data.DataRow row)
        {
            // Only ID, Name, Price and Quantity are read. A DBNull column leaves the current
            // value, so ProductOrder, MarketPrice and DiscountPrice keep their defaults. Each
            // named column must exist in the row.
            if (!(row["ID"].Equals(System.DBNull.Value))) ID = Convert.ToInt32(row["ID"]);
            if (!(row["Name"].Equals(System.DBNull.Value))) Name = Convert.ToString(row["Name"]);
            if (!(row["Price"].Equals(System.DBNull.Value))) Price = Convert.ToDecimal(row["Price"]);
            if (!(row["Quantity"].Equals(System.DBNull.Value))) Quantity = Convert.ToInt32(row["Quantity"]);
            // Unlike the columns above, this one is not checked for DBNull. The row must carry a
            // value the cast to EnumPersistStatus accepts; otherwise the load throws after the
            // fields above have already been set.
            this.PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }
    }
}
