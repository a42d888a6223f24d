/*
 * Carries one short message record: message and member IDs, text fields for consignee, addresser,
 * body and headline, a send time, and the nullable integers NM_Appearance and NM_Read. Objects are
 * built empty, from a DataRow, or from the first row of a DataSet, and both data constructors load
 * through LoadFromRow. FillDataRow writes the same columns back and turns each null property into
 * DBNull, so LoadFromRow can read such a row again and leave those properties at their defaults.
 */
using System;

namespace PelneLor.Model
{
    /// <summary>
    /// Shortnews Model
    /// </summary>
    public class Shortnews : ModelBase
	{
		public Shortnews()
		{}
		#region Model
		private int _nm_id;
		private int _nm_memberid;
		private string _nm_consignee;
		private string _nm_text;
		private string _nm_addresser;
		private DateTime? _nm_sendouttime;
		private int? _nm_appearance;
		private int? _nm_read;
		private string _nm_headline;
		public int NM_ID
		{
			set{ _nm_id=value;}
			get{return _nm_id;}
		}
		public int NM_MemberID
		{
			set{ _nm_memberid=value;}
			get{return _nm_memberid;}
		}
		public string NM_Consignee
		{
			set{ _nm_consignee=value;}
			get{return _nm_consignee;}
		}
		public string NM_Text
		{
			set{ _nm_text=value;}
			get{return _nm_text;}
		}
		public string NM_Addresser
		{
			set{ _nm_addresser=value;}
			get{return _nm_addresser;}
		}
		public DateTime? NM_SendoutTime
		{
			set{ _nm_sendouttime=value;}
			get{return _nm_sendouttime;}
		}
		public int? NM_Appearance
		{
			set{ _nm_appearance=value;}
			get{return _nm_appearance;}
		}
		public int? NM_Read
		{
			set{ _nm_read=value;}
			get{return _nm_read;}
		}
		public string NM_Headline
		{
			set{ _nm_headline=value;}
			get{return _nm_headline;}
		}
		#endregion Model

		public Shortnews(System.Data.DataRow row)
		{
			this.LoadFromRow(row);
		}
		public Shortnews(System.Data.DataSet ds)
		{
			// With no rows, NM_ID and NM_MemberID stay 0 and every other property stays null.
			if(ds.Tables[0].Rows.Count == 0)
				return;
			this.LoadFromRow(ds.Tables[0].Rows[0]);
		}

        
        public void LoadFromRow(System.Data.DataRow row)
        {
			// Each assignment runs only for a non-DBNull column. On an object that is loaded
			// again, a DBNull column keeps the earlier value instead of clearing it.
			if( ! row["NM_ID"].Equals(DBNull.Value) ) NM_ID = Convert.ToInt32(row["NM_ID"]);
			if( ! row["NM_MemberID"].Equals(DBNull.Value) ) NM_MemberID = Convert.ToInt32(row["NM_MemberID"]);
			if( ! row["NM_Consignee"].Equals(DBNull.Value) ) NM_Consignee = Convert.ToString(row["NM_Consignee"]);
			if( ! row["NM_Text"].Equals(DBNull.Value) ) NM_Text = Convert.ToString(row["NM_Text"]);
			if( ! row["NM_Addresser"].Equals(DBNull.Value) ) NM_Addresser = Convert.ToString(row["NM_Addresser"]);
			if( ! row["NM_SendoutTime"].Equals(DBNull.Value) ) NM_SendoutTime = Convert.ToDateTime(row["NM_SendoutTime"]);
			if( ! row["NM_Appearance"].Equals(DBNull.Value) ) NM_Appearance = Convert.ToInt32(row["NM_Appearance"]);
            if (!row["NM_Read"].Equals(DBNull.Value)) NM_Read = Convert.ToInt32(row["NM_Read"]);
			if( ! row["NM_Headline"].Equals(DBNull.Value) ) NM_Headline = Convert.ToString(row["NM_Headline"]);
		   PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }


        /// <summary>
        /// Uses the same column names as LoadFromRow. Null properties are passed to the
        /// row as DBNull.
        /// </summary>
        public void FillDataRow(System.Data.DataRow newRow)
        {
            newRow["PersistStatus"] = PersistStatus;
			// NM_ID and NM_MemberID are non-nullable, so they are always written, as 0 if never
			// set.
			newRow["NM_ID"] = NM_ID;
			newRow["NM_MemberID"] = NM_MemberID;
			newRow["NM_Consignee"] = (object)NM_Consignee ?? DBNull.Value;
			newRow["NM_Text"] = (object)NM_Text ?? DBNull.Value;
			newRow["NM_Addresser"] = (object)NM_Addresser ?? DBNull.Value;
			// A null NM_SendoutTime boxes to null, so ?? substitutes DBNull.Value. A set time is
			// written as a boxed DateTime.
			newRow["NM_SendoutTime"] = (object)NM_SendoutTime ?? DBNull.Value;
            newRow["NM_Appearance"] = (object)NM_Appearance ?? DBNull.Value;
            newRow["NM_Read"] = (object)NM_Read ?? DBNull.Value;
			newRow["NM_Headline"] = (object)NM_Headline ?? DBNull.Value;
        }
    }
}
