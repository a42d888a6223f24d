/*
 * Represents one line of an order: order ID, product ID and name, unit and market prices,
 * quantity, nullable point and token amounts, and a shop price. Values come either from the
 * setters or from a DataRow, through the row constructor, which calls LoadFromRow.
 */
using System;
using System.Data;

namespace PelneLor.Model {
    /// <summary>
    /// 订单明细项
    /// </summary>
    public class LineItem : ModelBase {
        private string orderId;
        private int productID;
        /// <summary>
        /// Starts empty rather than null, so a row whose ProductName is DBNull still gives an empty
        /// string.
        /// </summary>
        private string productName = string.Empty;
        private decimal? unitPrice;
        private decimal? marketPrice;
        /// <summary>
        /// Defaults to 1, so a new LineItem counts one unit, and a DBNull Quantity column leaves it
        /// at 1.
        /// </summary>
        private int quantity = 1;
        
        /// <summary>
        /// These three nullable amounts stay null unless they are set or read from a non-null
        /// column.
        /// </summary>
        private decimal? proIntegral;
        private decimal? needIntegral;
        private decimal? needDummyMoney;

        private decimal? shopPrice;

        public LineItem() {
        }

        /// <summary>
        /// Every column that LoadFromRow reads must exist in the row's table, or the DataRow
        /// indexer throws.
        /// </summary>
        public LineItem(DataRow row) {
            LoadFromRow(row);
        }

        /// <summary>
        /// 代卖
        /// </summary>
        public decimal? ShopPrice {
            get { return shopPrice; }
            set { shopPrice = value; }
        }


        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderId {
            set { orderId = value; }
            get { return orderId; }
        }
        /// <summary>
        /// 产品编号
        /// </summary>
        public int ProductID {
            set { productID = value; }
            get { return productID; }
        }
        /// <summary>
        /// 产品Name
        /// </summary>
        public string ProductName {
            set { productName = value; }
            get { return productName; }
        }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal? UnitPrice {
            set { unitPrice = value; }
            get { return unitPrice; }
        }
        /// <summary>
        /// 市场价
        /// </summary>
        public decimal? MarketPrice {
            set { marketPrice = value; }
            get { return marketPrice; }
        }
        /// <summary>
        /// 数量
        /// </summary>
        public int Quantity {
            set { quantity = value; }
            get { return quantity; }
        }
        #region 1

        /// <summary>
        /// 该产品能赚到的积分
        /// </summary>
        public decimal? ProIntegral {

            set { proIntegral = value; }

            get { return proIntegral; }

        }

        /// <summary>
        /// 给该产品需要的积分
        /// </summary>
        public decimal? NeedIntegral {

            set { needIntegral = value; }

            get { return needIntegral; }

        }

        /// <summary>
        /// 给代卖需要的代币
        /// </summary>
        public decimal? NeedDummyMoney {

            set { needDummyMoney = value; }

            get { return needDummyMoney; }

        }
        #endregion


        /// <summary>
        /// Each column is copied only when it is not DBNull, so null columns keep the field
        /// initializers. Convert throws on values it cannot convert, such as the text "abc" in
        /// UnitPrice.
        /// </summary>
        protected void LoadFromRow(DataRow row) {
            if (!row["OrderId"].Equals(DBNull.Value)) OrderId = Convert.ToString(row["OrderId"]);
            if (!row["ProductID"].Equals(DBNull.Value)) ProductID = Convert.ToInt32(row["ProductID"]);
            if (!row["ProductName"].Equals(DBNull.Value)) ProductName = Convert.ToString(row["ProductName"]);
            if (!row["UnitPrice"].Equals(DBNull.Value)) UnitPrice = Convert.ToDecimal(row["UnitPrice"]);
            if (!row["MarketPrice"].Equals(DBNull.Value)) MarketPrice = Convert.ToDecimal(row["MarketPrice"]);
            if (!row["Quantity"].Equals(DBNull.Value)) Quantity = Convert.ToInt32(row["Quantity"]);
            if (!row["ProIntegral"].Equals(DBNull.Value)) ProIntegral = Convert.ToDecimal(row["ProIntegral"]);
            if (!row["NeedIntegral"].Equals(DBNull.Value)) NeedIntegral = Convert.ToDecimal(row["NeedIntegral"]);
            if (!row["NeedDummyMoney"].Equals(DBNull.Value)) NeedDummyMoney = Convert.ToDecimal(row["NeedDummyMoney"]);
            if (!row["ShopPrice"].Equals(DBNull.Value)) ShopPrice = Convert.ToDecimal(row["ShopPrice"]);
            // This explicit cast unboxes, so the column must hold a boxed EnumPersistStatus or a
            // boxed value of its underlying integral type. DBNull here throws
            // InvalidCastException.
            this.PersistStatus = (EnumPersistStatus)row["PersistStatus"];

        }
    }
}
