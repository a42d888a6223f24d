/*
 * Models one visitor message (留言): sender contact fields, read and reply flags, reply text and
 * times, an audit flag and a store ID. The class loads from a DataRow and derives from ModelBase.
 * LoadFromDataRow is public, so it can fill a freshly built object or refresh an existing one, and
 * it touches only columns that are not DBNull. Every field except the ID is nullable, so an empty
 * column leaves its property null.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
	/// <summary>
	/// 实体类YXShop_LeaveWord 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class PelneLor_LeaveWord:ModelBase 
	{
		/// <summary>
		/// Leaves LW_ID at 0 and every other property null.
		/// </summary>
		public PelneLor_LeaveWord()
		{}
		#region Model
		/// <summary>
		/// _lw_id is the only non-nullable field. A DBNull LW_ID leaves it at 0, which cannot be
		/// told apart from a real ID of 0.
		/// </summary>
		private int _lw_id;
		private int? _lw_type;
		private string _lw_username;
		private string _lw_telephone;
		private string _lw_qq;
		private string _lw_msn;
		private string _lw_email;
		private string _lw_title;
		private string _lw_ip;
		private int? _lw_isreguser;
		private string _lw_content;
		private DateTime? _lw_time;
		private int? _lw_isread;
		private string _lw_revertcontent;
		private int? _lw_isrevert;
		private DateTime? _lw_reverttime;
		private int? _lw_isauditing;
		private int? _LW_StoreID;
		public int LW_ID
		{
			set{ _lw_id=value;}
			get{return _lw_id;}
		}
		/// <summary>
		/// 1咨询留言2建议投诉
		/// </summary>
		public int? LW_Type
		{
			set{ _lw_type=value;}
			get{return _lw_type;}
		}
		public string LW_UserName
		{
			set{ _lw_username=value;}
			get{return _lw_username;}
		}
		public string LW_Telephone
		{
			set{ _lw_telephone=value;}
			get{return _lw_telephone;}
		}
		public string LW_QQ
		{
			set{ _lw_qq=value;}
			get{return _lw_qq;}
		}
		public string LW_MSN
		{
			set{ _lw_msn=value;}
			get{return _lw_msn;}
		}
		public string LW_Email
		{
			set{ _lw_email=value;}
			get{return _lw_email;}
		}
		public string LW_Title
		{
			set{ _lw_title=value;}
			get{return _lw_title;}
		}
		/// <summary>
		/// 发送人IP
		/// </summary>
		public string LW_IP
		{
			set{ _lw_ip=value;}
			get{return _lw_ip;}
		}
		/// <summary>
		/// 1.0
		/// </summary>
		public int? LW_IsRegUser
		{
			set{ _lw_isreguser=value;}
			get{return _lw_isreguser;}
		}
		public string LW_Content
		{
			set{ _lw_content=value;}
			get{return _lw_content;}
		}
		/// <summary>
		/// 发送时间
		/// </summary>
		public DateTime? LW_Time
		{
			set{ _lw_time=value;}
			get{return _lw_time;}
		}
		/// <summary>
		/// 1.已读0未读
		/// </summary>
		public int? LW_IsRead
		{
			set{ _lw_isread=value;}
			get{return _lw_isread;}
		}
		/// <summary>
		/// 回复的留言内容
		/// </summary>
		public string LW_RevertContent
		{
			set{ _lw_revertcontent=value;}
			get{return _lw_revertcontent;}
		}
		/// <summary>
		/// 1已回复0未回复
		/// </summary>
		public int? LW_IsRevert
		{
			set{ _lw_isrevert=value;}
			get{return _lw_isrevert;}
		}
		/// <summary>
		/// 回复时间
		/// </summary>
		public DateTime? LW_RevertTime
		{
			set{ _lw_reverttime=value;}
			get{return _lw_reverttime;}
		}
		public int? LW_IsAuditing
		{
			set{ _lw_isauditing=value;}
			get{return _lw_isauditing;}
		}
		public int? LW_StoreID
		{
			set{ _LW_StoreID=value;}
			get{return _LW_StoreID;}
		}
		#endregion Model

        #region 构造函数
        /// <summary>
        /// Needs every column that LoadFromDataRow reads; the DataRow indexer throws
        /// ArgumentException for an absent column.
        /// </summary>
        public PelneLor_LeaveWord(DataRow dRow)
        {
            LoadFromDataRow(dRow);
        }

        /// <summary>
        /// DBNull columns are skipped rather than cleared, so calling this on an object that
        /// already holds data keeps the old value for each null column. For example, an existing
        /// LW_RevertContent survives a reload from a row whose reply column is DBNull. Convert
        /// throws if a non-null value cannot be converted, and earlier columns stay assigned.
        /// </summary>
        public void LoadFromDataRow(DataRow row)
        {
            if (!row["LW_ID"].Equals(DBNull.Value)) this.LW_ID = Convert.ToInt32(row["LW_ID"]);
            if (!row["LW_Type"].Equals(DBNull.Value)) this.LW_Type = Convert.ToInt32(row["LW_Type"]);
            if (!row["LW_UserName"].Equals(DBNull.Value)) this.LW_UserName = Convert.ToString(row["LW_UserName"]);
            if (!row["LW_Telephone"].Equals(DBNull.Value)) this.LW_Telephone = Convert.ToString(row["LW_Telephone"]);
            if (!row["LW_QQ"].Equals(DBNull.Value)) this.LW_QQ = Convert.ToString(row["LW_QQ"]);
            if (!row["LW_MSN"].Equals(DBNull.Value)) this.LW_MSN = Convert.ToString(row["LW_MSN"]);
            if (!row["LW_Email"].Equals(DBNull.Value)) this.LW_Email = Convert.ToString(row["LW_Email"]);
            if (!row["LW_Title"].Equals(DBNull.Value)) this.LW_Title = Convert.ToString(row["LW_Title"]);
            if (!row["LW_IP"].Equals(DBNull.Value)) this.LW_IP = Convert.ToString(row["LW_IP"]);
            if (!row["LW_IsRegUser"].Equals(DBNull.Value)) this.LW_IsRegUser = Convert.ToInt32(row["LW_IsRegUser"]);
            if (!row["LW_Content"].Equals(DBNull.Value)) this.LW_Content = Convert.ToString(row["LW_Content"]);
            // Convert.ToDateTime returns a DateTime value unchanged, with no string round trip, so
            // fractions of a second are preserved.
            if (!row["LW_Time"].Equals(DBNull.Value)) this.LW_Time = Convert.ToDateTime(row["LW_Time"]);
            if (!row["LW_IsRead"].Equals(DBNull.Value)) this.LW_IsRead = Convert.ToInt32(row["LW_IsRead"]);
            if (!row["LW_RevertContent"].Equals(DBNull.Value)) this.LW_RevertContent = Convert.ToString(row["LW_RevertContent"]);
            if (!row["LW_IsRevert"].Equals(DBNull.Value)) this.LW_IsRevert = Convert.ToInt32(row["LW_IsRevert"]);
            if (!row["LW_RevertTime"].Equals(DBNull.Value)) this.LW_RevertTime = Convert.ToDateTime(row["LW_RevertTime"]);
            if (!row["LW_IsAuditing"].Equals(DBNull.Value)) this.LW_IsAuditing = Convert.ToInt32(row["LW_IsAuditing"]);
            if (!row["LW_StoreID"].Equals(DBNull.Value)) this.LW_StoreID = Convert.ToInt32(row["LW_StoreID"]);
           
        }
        #endregion
    }
}
