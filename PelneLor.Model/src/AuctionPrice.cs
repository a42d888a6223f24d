/*
 * Maps one auction bid row from a DataTable onto an object derived from ModelBase, and also sets
 * the inherited PersistStatus from that row. The DataRow constructor only calls LoadFromRow. The
 * empty constructor leaves every nullable property null and ID at 0.
 */
using System;
using System.Data;


namespace PelneLor.Model
{
	/// <summary>
	/// AuctionPrice:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class AuctionPrice : ModelBase
	{
		public AuctionPrice()
		{}

        public AuctionPrice(DataRow row)
        {
            LoadFromRow(row);
        }
       
        #region Model
        private int id;
		private string userName;
		private string orderNo;
		private int? pro_Id;
		private decimal? auctionPrice;
		private DateTime? auctiondate;
		private int? buyCount;
		private int? state;
		/// <summary>
		/// 
		/// </summary>
        public int ID
		{
			set{ id=value;}
			get{return id;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string UserName
		{
			set{ userName=value;}
			get{return userName;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string OrderNo
		{
			set{ orderNo=value;}
			get{return orderNo;}
		}
		/// <summary>
		/// 
		/// </summary>
		public int? Pro_Id
		{
			set{ pro_Id=value;}
			get{return pro_Id;}
		}
		/// <summary>
		/// 
		/// </summary>
        public decimal? AuctionPrices
		{
			set{ auctionPrice=value;}
			get{return auctionPrice;}
		}
		/// <summary>
		/// 
		/// </summary>
        public DateTime? Auctiondate
		{
			set{ auctiondate=value;}
			get{return auctiondate;}
		}
		/// <summary>
		/// 
		/// </summary>
		public int? BuyCount
		{
			set{ buyCount=value;}
			get{return buyCount;}
		}
		/// <summary>
		/// 
		/// </summary>
		public int? State
		{
			set{ state=value;}
			get{return state;}
		}
		#endregion Model

        #region 方法
        /// <summary>
        /// Every column read here, plus PersistStatus, must exist in the row's table, or the
        /// indexer throws. A DBNull column is skipped rather than stored, so the property keeps
        /// whatever it held before: null for the nullable ones, and 0 for ID on a new object.
        /// </summary>
        public void LoadFromRow(DataRow row)
        {
            if (!row["ID"].Equals(DBNull.Value)) ID = Convert.ToInt32(row["ID"]);
            if (!row["UserName"].Equals(DBNull.Value)) UserName = Convert.ToString(row["UserName"]);
            if (!row["OrderNo"].Equals(DBNull.Value)) OrderNo = Convert.ToString(row["OrderNo"]);
            if (!row["Pro_Id"].Equals(DBNull.Value)) Pro_Id = Convert.ToInt32(row["Pro_Id"]);
            if (!row["AuctionPrice"].Equals(DBNull.Value)) AuctionPrices = Convert.ToDecimal(row["AuctionPrice"]);
            if (!row["Auctiondate"].Equals(DBNull.Value)) Auctiondate = Convert.ToDateTime(row["Auctiondate"]);
            if (!row["BuyCount"].Equals(DBNull.Value)) BuyCount = Convert.ToInt32(row["BuyCount"]);
            if (!row["State"].Equals(DBNull.Value)) State = Convert.ToInt32(row["State"]);

            // The cast unboxes with no DBNull check, so PersistStatus must hold a non-null value
            // of the enum or of its underlying integer type.
            PersistStatus = (EnumPersistStatus)row["PersistStatus"];
           
        }

        #endregion


    }
}
