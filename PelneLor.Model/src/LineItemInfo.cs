/*
 * A serializable line record with an id, a name, a line number, a quantity and a unit price; its
 * Subtotal is computed from price and quantity. It stands alone: it does not derive from ModelBase
 * and has no row loading.
 */
using System;

namespace PelneLor.Model
{
    /// <summary>
    /// 运费物流
    /// </summary>
    [Serializable]
    public  class LineItemInfo
    {
         private string id;
        private string productName;
        private int line;
        private int quantity;
        private decimal price;
        public LineItemInfo(){}
         /// <summary>
         /// Note the argument order: qty comes before price, although the body assigns price first.
         /// </summary>
         public LineItemInfo(string id, string name, int line, int qty, decimal price)
        {
            this.id = id;
            this.productName = name;
            this.line = line;
            this.price = price;
            this.quantity = qty;
        }

        /// <summary>
        /// 物流线路ID
        /// </summary>
        public string ItemId
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// 物流线路名称
        /// </summary>
        public string Name
        {
            get { return productName; }
            set { productName = value; }
        }

        /// <summary>
        /// 线
        /// </summary>
        public int Line
        {
            get { return line; }
            set { line = value; }
        }

        /// <summary>
        /// 步
        /// </summary>
        public int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price
        {
            get { return this.price; }
            set { this.price = value; }
        }


        public decimal Subtotal
        {
            // Recomputed on every read, so it follows later changes to Price or Quantity. For
            // example, price 12.50 and quantity 3 give 37.50, and a default instance gives 0.
            get { return price * quantity; }
        }
    }
}
