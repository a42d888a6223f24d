/*
 * Represents an auction entry for a product and converts it to and from DataRow form. LoadFromRow
 * reads each column, skips DBNull ones, and ends by restoring the inherited PersistStatus.
 * FillDataRow writes the status and the auction fields into a row supplied by the caller, turning
 * null nullable values into DBNull. The row passed to FillDataRow must already have columns with
 * the names written there.
 */
using System;
using System.Data;
using System.Xml.Serialization;

namespace PelneLor.Model
{
    /// <summary>
    /// Pro_Auction 的摘要说明。
    /// </summary>
    public class Pro_Auction : ModelBase
    {
        public Pro_Auction()
		{

		}

        public int? PutoutID
        {
            get { return _PutoutID; }
            set { _PutoutID = value; }
        }
        public int? PutouttyID
        {
            get { return _PutouttyID; }
            set { _PutouttyID = value; }
        }
        public string Auc_ProName
        {
            get { return _auc_ProName; }
            set { _auc_ProName = value; }
        }

		#region private variables
		/// <summary>
		/// Auc_ID and Pro_ID are not nullable, so a DBNull column leaves them at 0 when loading,
		/// and FillDataRow then writes 0 back.
		/// </summary>
		private int _auc_id;
		private string _auc_actname;
		private string _auc_actdescription;
		private int _pro_id;
		private DateTime? _auc_starttime;
		private DateTime? _auc_endtime;
		private decimal? _auc_price;
		private decimal? _auc_pricerange;
		private decimal? _auc_deposit;
        private string _auc_ProName;
        private int? _PutoutID;
        private int? _PutouttyID;
        
		#endregion


		public int  Auc_ID
		{
			get{return _auc_id;}
			set{_auc_id=value;}
		}
		public string  Auc_ActName
		{
			get{return _auc_actname;}
			set{_auc_actname=value;}
		}
		public string  AUc_ActDescription
		{
			get{return _auc_actdescription;}
			set{_auc_actdescription=value;}
		}
		public int  Pro_ID
		{
			get{return _pro_id;}
			set{_pro_id=value;}
		}
		public DateTime?  Auc_StartTime
		{
			get{return _auc_starttime;}
			set{_auc_starttime=value;}
		}
		public DateTime?  Auc_EndTime
		{
			get{return _auc_endtime;}
			set{_auc_endtime=value;}
		}
		public decimal?  Auc_Price
		{
			get{return _auc_price;}
			set{_auc_price=value;}
		}
		public decimal?  Auc_PriceRange
		{
			get{return _auc_pricerange;}
			set{_auc_pricerange=value;}
		}
		public decimal?  Auc_Deposit
		{
			get{return _auc_deposit;}
			set{_auc_deposit=value;}
		}
		
		#region 构造函数
		public Pro_Auction(DataRow row)
		{
			LoadFromRow(row);
		}

		/// <summary>
		/// Only the first row of Tables[0] is used. An empty table returns early, leaving defaults
		/// and status New, and a DataSet without tables throws.
		/// </summary>
		public Pro_Auction(DataSet ds)
		{
			if (ds.Tables[0].Rows.Count ==0  ) return;
			LoadFromRow(ds.Tables[0].Rows[0]);
		}
		#endregion
		/// <summary>
		/// A null column keeps the property's previous value instead of clearing it. Every listed
		/// column must be present, including Auc_ProName, PutoutID, PutouttyID and PersistStatus,
		/// and PersistStatus must hold a non-null value that unboxes to EnumPersistStatus.
		/// </summary>
		public void LoadFromRow(DataRow row)
		{
			if(!row["Auc_ID"].Equals(DBNull.Value))Auc_ID = Convert.ToInt32(row["Auc_ID"]);
			if(!row["Auc_ActName"].Equals(DBNull.Value))Auc_ActName = Convert.ToString(row["Auc_ActName"]);
			if(!row["AUc_ActDescription"].Equals(DBNull.Value))AUc_ActDescription = Convert.ToString(row["AUc_ActDescription"]);
			if(!row["Pro_ID"].Equals(DBNull.Value))Pro_ID = Convert.ToInt32(row["Pro_ID"]);
			if(!row["Auc_StartTime"].Equals(DBNull.Value))Auc_StartTime = Convert.ToDateTime(row["Auc_StartTime"]);
			if(!row["Auc_EndTime"].Equals(DBNull.Value))Auc_EndTime = Convert.ToDateTime(row["Auc_EndTime"]);
			if(!row["Auc_Price"].Equals(DBNull.Value))Auc_Price = Convert.ToDecimal(row["Auc_Price"]);
			if(!row["Auc_PriceRange"].Equals(DBNull.Value))Auc_PriceRange = Convert.ToDecimal(row["Auc_PriceRange"]);
			if(!row["Auc_Deposit"].Equals(DBNull.Value))Auc_Deposit = Convert.ToDecimal(row["Auc_Deposit"]);
            if (!row["Auc_ProName"].Equals(DBNull.Value)) Auc_ProName = Convert.ToString(row["Auc_ProName"]);
            if (!row["PutoutID"].Equals(DBNull.Value)) PutoutID = Convert.ToInt32(row["PutoutID"]);
             if (!row["PutouttyID"].Equals(DBNull.Value)) PutouttyID = Convert.ToInt32(row["PutouttyID"]);

			PersistStatus = (EnumPersistStatus)row["PersistStatus"];

		}



		/// <summary>
		/// The (object) cast boxes the nullable value so the null-coalescing operator can fall back
		/// to DBNull.Value: an Auc_Price of null is stored as DBNull, while 25.00 is stored as
		/// 25.00. Strings and non-nullable ints are written directly, and the status is stored as
		/// the enum value, so the PersistStatus column must accept it.
		/// </summary>
		public void FillDataRow (DataRow newRow)
		{
			newRow["PersistStatus"] = PersistStatus;
			newRow["Auc_ID"] = Auc_ID;
			newRow["Auc_ActName"] = Auc_ActName;
			newRow["AUc_ActDescription"] = AUc_ActDescription;
			newRow["Pro_ID"] = Pro_ID;
			newRow["Auc_StartTime"] = (object)Auc_StartTime ?? DBNull.Value;
			newRow["Auc_EndTime"] = (object)Auc_EndTime ?? DBNull.Value;
			newRow["Auc_Price"] = (object)Auc_Price ?? DBNull.Value;
			newRow["Auc_PriceRange"] = (object)Auc_PriceRange ?? DBNull.Value;
			newRow["Auc_Deposit"] = (object)Auc_Deposit ?? DBNull.Value;
            newRow["PutoutID"] = (object)PutoutID ?? DBNull.Value;
            newRow["PutouttyID"] = (object)PutouttyID ?? DBNull.Value;
		}


    }

}
