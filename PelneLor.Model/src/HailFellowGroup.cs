/*
 * Holds one member-owned group record (ID, MemberId, GroupName, optional CreateDate and State) and
 * copies it to and from a DataRow. Both data constructors load through LoadFromRow, and
 * FillDataRow writes the same columns back, with PersistStatus from ModelBase.
 */
using System;

namespace PelneLor.Model
{
    /// <summary>
    /// 好友分组Model
    /// </summary>
    public class HailFellowGroup : ModelBase
    {
        public HailFellowGroup()
		{}
		#region Model
		private int _id;
		private int _memberid;
		private string _groupname;
		private DateTime? _createdate;
		private int? _state;
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int MemberId
		{
			set{ _memberid=value;}
			get{return _memberid;}
		}
		public string GroupName
		{
			set{ _groupname=value;}
			get{return _groupname;}
		}
		public DateTime? CreateDate
		{
			set{ _createdate=value;}
			get{return _createdate;}
		}
		public int? State
		{
			set{ _state=value;}
			get{return _state;}
		}
		#endregion Model

		public HailFellowGroup(System.Data.DataRow row)
		{
			this.LoadFromRow(row);
		}

		public HailFellowGroup(System.Data.DataSet ds)
		{
			// If the first table has no rows, every property keeps its default. If there are
			// several rows, only row 0 is read.
			if(ds.Tables[0].Rows.Count == 0)
				return;

			this.LoadFromRow(ds.Tables[0].Rows[0]);
		}


        public void LoadFromRow(System.Data.DataRow row)
        {
			// A failed ID conversion is swallowed, so ID keeps its earlier value. State is handled
			// the same way, but failures on the other columns throw.
			try{if( ! row["ID"].Equals(DBNull.Value) ) ID = Convert.ToInt32(row["ID"]);}catch{};
			if( ! row["MemberId"].Equals(DBNull.Value) ) MemberId = Convert.ToInt32(row["MemberId"]);
			if( ! row["GroupName"].Equals(DBNull.Value) ) GroupName = Convert.ToString(row["GroupName"]);
			if( ! row["CreateDate"].Equals(DBNull.Value) ) CreateDate = Convert.ToDateTime(row["CreateDate"]);
			try{if( ! row["State"].Equals(DBNull.Value) ) State = Convert.ToInt32(row["State"]);}catch{};
		   PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }


        public void FillDataRow(System.Data.DataRow newRow)
        {
            newRow["PersistStatus"] = PersistStatus;
			newRow["ID"] = ID;
			newRow["MemberId"] = MemberId;
			newRow["GroupName"] = GroupName;
			newRow["CreateDate"] = (object)CreateDate ?? DBNull.Value;
			newRow["State"] = (object)State ?? DBNull.Value;
        }
    }
}
