/*
 * Represents a shopping cart entry and loads it from a DataRow in one of two shapes. The
 * single-argument path reads only the cart header columns: unique ID, user, application and
 * activity dates. The two-argument path, when putout is true, reads the product line columns:
 * product, category, prices, quantity, name, integral and image. Each path leaves the other
 * shape's properties null and ends by restoring the inherited PersistStatus. The loaders are
 * protected, so outside code reaches them only through the constructors.
 */
using System;
using System.Data;
using System.Xml.Serialization;

namespace PelneLor.Model
{
    /// <summary>
    /// Model_ShoppingCart 的摘要说明。
    /// </summary>
    public class ShoppingCart : ModelBase
    {
        public ShoppingCart()
        {

        }

        /// <summary>
        /// This is the only non-nullable field and the one column that both loaders read; a DBNull
        /// UniqueID leaves it at 0.
        /// </summary>
        private int uniqueID;
        private string username;
        private string applicationName;
        /// <summary>
        /// The dates are nullable, so a DBNull column stays distinguishable from a real date after
        /// loading.
        /// </summary>
        private DateTime? lastActivityDate;
        private DateTime? lastUpdatedDate;
         
        private string productId;
        private string categoryId;
        private decimal? markerPrice;
        private decimal? price;
        private int? isShoppingCart;
        private int? quantity;
        private string productName;
        private decimal? productIntegral;
        private string productImage;
       
        #region 构造函数
        public ShoppingCart(DataRow row)
        {
            LoadFromRow(row);
        }
         /// <summary>
         /// Passing putout as false builds an object with every property unset and status New,
         /// because the loader does nothing in that case.
         /// </summary>
         public ShoppingCart(DataRow row,bool putout)
        {
            LoadFromRow(row,putout);
        }
        
        #endregion

        public int UniqueID
        {
            get { return uniqueID; }
            set { uniqueID = value; }
        }
        public string Username
        {
            get { return username; }
            set { username = value; }
        }
        public string ApplicationName
        {
            get { return applicationName; }
            set { applicationName = value; }
        }
        public DateTime? LastActivityDate
        {
            get { return lastActivityDate; }
            set { lastActivityDate = value; }
        }
        public DateTime? LastUpdatedDate
        {
            get { return lastUpdatedDate; }
            set { lastUpdatedDate = value; }
        }
     
        ///<summary>
        ///商品ID
        ///</summary>
        public string ProductId
        {
            get { return productId; }
            set { productId = value; }
        }
        ///<summary>
        ///分类ID
        ///</summary>
        public string CategoryId
        {
            get { return categoryId; }
            set { categoryId = value; }
        }
        ///<summary>
        ///标准价格
        ///</summary>
        public decimal? MarkerPrice
        {
            get { return markerPrice; }
            set { markerPrice = value; }
        }
        ///<summary>
        ///销售价格
        ///</summary>
        public decimal? Price
        {
            get { return price; }
            set { price = value; }
        }
        ///<summary>
        ///是不是结算商品
        ///</summary>
        public int? IsShoppingCart
        {
            get { return isShoppingCart; }
            set { isShoppingCart = value; }
        }
        ///<summary>
        ///购买数量
        ///</summary>
        public int? Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }
        public string ProductName
        {
            get { return productName; }
            set { productName = value; }
        }
        public decimal? ProductIntegral
        {
            get { return productIntegral; }
            set { productIntegral = value; }
        }
        public string ProductImage
        {
            get { return productImage; }
            set { productImage = value; }
        }
      


        #region Load from row

        /// <summary>
        /// Loads from row.
        /// </summary>
        /// <param name="row">The row.</param>
        protected void LoadFromRow(DataRow row)
        {
            // This path needs only the five header columns plus PersistStatus, and the product
            // columns need not exist in the row. DBNull columns are skipped, which leaves those
            // properties as they were.
            if (!row["UniqueID"].Equals(DBNull.Value)) UniqueID = Convert.ToInt32(row["UniqueID"]);
            if (!row["Username"].Equals(DBNull.Value)) Username = Convert.ToString(row["Username"]);
            if (!row["ApplicationName"].Equals(DBNull.Value)) ApplicationName = Convert.ToString(row["ApplicationName"]);
            if (!row["LastActivityDate"].Equals(DBNull.Value)) LastActivityDate = Convert.ToDateTime(row["LastActivityDate"]);
            if (!row["LastUpdatedDate"].Equals(DBNull.Value)) LastUpdatedDate = Convert.ToDateTime(row["LastUpdatedDate"]);
           
            PersistStatus = (EnumPersistStatus)row["PersistStatus"];

        }
        /// <summary>
        /// When putout is false, everything is skipped, including PersistStatus. When it is true,
        /// the row must carry all eleven listed columns, and each DBNull column is skipped, so a
        /// null Quantity stays null rather than becoming 0.
        /// </summary>
        protected void LoadFromRow(DataRow row,bool putout)
        {
            if(putout)
            {
                if(!row["UniqueID"].Equals(DBNull.Value))UniqueID = Convert.ToInt32(row["UniqueID"]);
			   if(!row["ProductId"].Equals(DBNull.Value))ProductId = Convert.ToString(row["ProductId"]);
               if (!row["CategoryId"].Equals(DBNull.Value)) CategoryId = Convert.ToString(row["CategoryId"]);
               if (!row["MarkerPrice"].Equals(DBNull.Value)) MarkerPrice = Convert.ToDecimal(row["MarkerPrice"]);
               if (!row["Price"].Equals(DBNull.Value)) Price = Convert.ToDecimal(row["Price"]);
               if (!row["IsShoppingCart"].Equals(DBNull.Value)) IsShoppingCart = Convert.ToInt32(row["IsShoppingCart"]);
               if (!row["Quantity"].Equals(DBNull.Value)) Quantity = Convert.ToInt32(row["Quantity"]);
                 if (!row["ProductName"].Equals(DBNull.Value)) ProductName = Convert.ToString(row["ProductName"]);
               if (!row["ProductIntegral"].Equals(DBNull.Value)) ProductIntegral = Convert.ToDecimal(row["ProductIntegral"]);
               if (!row["ProductImage"].Equals(DBNull.Value)) ProductImage = Convert.ToString(row["ProductImage"]);
               // PersistStatus must hold a non-null value that unboxes to EnumPersistStatus;
               // otherwise this throws out of the constructor.
               PersistStatus = (EnumPersistStatus)row["PersistStatus"];
            }
        }
        #endregion  //Load from row

        
    }

}
