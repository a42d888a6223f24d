/*
 * Holds one settings record: an integer key WI_ID, a nullable store ID, and a set of nullable
 * integer, decimal and string settings. It maps the record to and from a DataRow. The DataRow and
 * DataSet constructors load through LoadFromRow, and for a DataSet only the first row is used.
 * FillDataRow writes PersistStatus and then every property under the same column name that
 * LoadFromRow reads, so both methods must change together when a column is added.
 */
using System;

namespace PelneLor.Model
{
    public class WebsiteInfo : ModelBase
    {
        public WebsiteInfo()
		{}
		#region Model
		private int _wi_id;
		private int? _wi_storeid;
		private int? _wi_gm;
		private int? _wi_spyhlx;
		/// <summary>
		/// This is the only decimal setting. LoadFromRow reads it with Convert.ToDecimal, so a
		/// value such as 2.5 keeps its fraction.
		/// </summary>
		private decimal? _wi_msslsz;
		private string _wi_ddhqz;
		private string _wi_dh;
		private string _wi_dq;
		private string _wi_yzbm;
		private int? _wi_dj;
		private int? _wi_slxz;
		private int? _wi_yh;
		private int? _wi_yst;
		private int? _wi_sy;
		private int? _wi_tsysy;
		private string _wi_wz;
		private int? _WI_GeldMode;
		public int WI_ID
		{
			set{ _wi_id=value;}
			get{return _wi_id;}
		}
		public int? WI_StoreId
		{
			set{ _wi_storeid=value;}
			get{return _wi_storeid;}
		}
		public int? WI_Gm
		{
			set{ _wi_gm=value;}
			get{return _wi_gm;}
		}
		public int? WI_Spyhlx
		{
			set{ _wi_spyhlx=value;}
			get{return _wi_spyhlx;}
		}
		public decimal? WI_Msslsz
		{
			set{ _wi_msslsz=value;}
			get{return _wi_msslsz;}
		}
		public string WI_Ddhqz
		{
			set{ _wi_ddhqz=value;}
			get{return _wi_ddhqz;}
		}
		public string WI_Dh
		{
			set{ _wi_dh=value;}
			get{return _wi_dh;}
		}
		public string WI_Dq
		{
			set{ _wi_dq=value;}
			get{return _wi_dq;}
		}
		public string WI_Yzbm
		{
			set{ _wi_yzbm=value;}
			get{return _wi_yzbm;}
		}
		public int? WI_DJ
		{
			set{ _wi_dj=value;}
			get{return _wi_dj;}
		}
		public int? WI_Slxz
		{
			set{ _wi_slxz=value;}
			get{return _wi_slxz;}
		}
		public int? WI_Yh
		{
			set{ _wi_yh=value;}
			get{return _wi_yh;}
		}
		public int? WI_Yst
		{
			set{ _wi_yst=value;}
			get{return _wi_yst;}
		}
		public int? WI_Sy
		{
			set{ _wi_sy=value;}
			get{return _wi_sy;}
		}
		public int? WI_Tsysy
		{
			set{ _wi_tsysy=value;}
			get{return _wi_tsysy;}
		}
		public string WI_Wz
		{
			set{ _wi_wz=value;}
			get{return _wi_wz;}
		}
		public int? WI_GeldMode
		{
			set{ _WI_GeldMode=value;}
			get{return _WI_GeldMode;}
		}
		#endregion Model

		public WebsiteInfo(System.Data.DataRow row)
		{
			this.LoadFromRow(row);
		}

		public WebsiteInfo(System.Data.DataSet ds)
		{
			// Only the first row of Tables[0] is loaded. Zero rows leave WI_ID at 0 and every
			// nullable setting null.
			if(ds.Tables[0].Rows.Count == 0)
				return;

			this.LoadFromRow(ds.Tables[0].Rows[0]);
		}

        
        public void LoadFromRow(System.Data.DataRow row)
        {
			// DBNull columns are skipped and leave the property unchanged. A non-null value that
			// Convert cannot handle, such as text in WI_Gm, throws and stops the load, so later
			// columns and PersistStatus are not read.
			if( ! row["WI_ID"].Equals(DBNull.Value) )WI_ID = Convert.ToInt32(row["WI_ID"]);
			if( ! row["WI_StoreId"].Equals(DBNull.Value) ) WI_StoreId = Convert.ToInt32(row["WI_StoreId"]);
			if( ! row["WI_Gm"].Equals(DBNull.Value) ) WI_Gm = Convert.ToInt32(row["WI_Gm"]);
			if( ! row["WI_Spyhlx"].Equals(DBNull.Value) ) WI_Spyhlx = Convert.ToInt32(row["WI_Spyhlx"]);
			if( ! row["WI_Msslsz"].Equals(DBNull.Value) ) WI_Msslsz = Convert.ToDecimal(row["WI_Msslsz"]);
			if( ! row["WI_Ddhqz"].Equals(DBNull.Value) ) WI_Ddhqz = Convert.ToString(row["WI_Ddhqz"]);
			if( ! row["WI_Dh"].Equals(DBNull.Value) ) WI_Dh = Convert.ToString(row["WI_Dh"]);
			if( ! row["WI_Dq"].Equals(DBNull.Value) ) WI_Dq = Convert.ToString(row["WI_Dq"]);
			if( ! row["WI_Yzbm"].Equals(DBNull.Value) ) WI_Yzbm = Convert.ToString(row["WI_Yzbm"]);
			if( ! row["WI_DJ"].Equals(DBNull.Value) ) WI_DJ = Convert.ToInt32(row["WI_DJ"]);
			if( ! row["WI_Slxz"].Equals(DBNull.Value) ) WI_Slxz = Convert.ToInt32(row["WI_Slxz"]);
			if( ! row["WI_Yh"].Equals(DBNull.Value) ) WI_Yh = Convert.ToInt32(row["WI_Yh"]);
			if( ! row["WI_Yst"].Equals(DBNull.Value) ) WI_Yst = Convert.ToInt32(row["WI_Yst"]);
			if( ! row["WI_Sy"].Equals(DBNull.Value) ) WI_Sy = Convert.ToInt32(row["WI_Sy"]);
			if( ! row["WI_Tsysy"].Equals(DBNull.Value) ) WI_Tsysy = Convert.ToInt32(row["WI_Tsysy"]);
			if( ! row["WI_Wz"].Equals(DBNull.Value) ) WI_Wz = Convert.ToString(row["WI_Wz"]);
			if( ! row["WI_GeldMode"].Equals(DBNull.Value) ) WI_GeldMode = Convert.ToInt32(row["WI_GeldMode"]);
		   // Read last, so it is set only after every column above has loaded. The unboxing cast
		   // throws if the column holds DBNull.
		   PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }


        public void FillDataRow(System.Data.DataRow newRow)
        {
            newRow["PersistStatus"] = PersistStatus;
			newRow["WI_ID"] = WI_ID;
			// Nullable properties are assigned as they are. A null WI_StoreId is passed to the row
			// as a null reference, not DBNull.Value.
			newRow["WI_StoreId"] = WI_StoreId;
			newRow["WI_Gm"] = WI_Gm;
			newRow["WI_Spyhlx"] = WI_Spyhlx;
			newRow["WI_Msslsz"] = WI_Msslsz;
			newRow["WI_Ddhqz"] = WI_Ddhqz;
			newRow["WI_Dh"] = WI_Dh;
			newRow["WI_Dq"] = WI_Dq;
			newRow["WI_Yzbm"] = WI_Yzbm;
			newRow["WI_DJ"] = WI_DJ;
			newRow["WI_Slxz"] = WI_Slxz;
			newRow["WI_Yh"] = WI_Yh;
			newRow["WI_Yst"] = WI_Yst;
			newRow["WI_Sy"] = WI_Sy;
			newRow["WI_Tsysy"] = WI_Tsysy;
			newRow["WI_Wz"] = WI_Wz;
			newRow["WI_GeldMode"] = WI_GeldMode;
        }
    }
}
