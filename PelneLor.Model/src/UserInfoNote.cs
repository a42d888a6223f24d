/*
 * Holds one member account change row filled from a DataRow: the member's UserID, the amount
 * TicketCount, the flag BuckleOrAdd, a record type and notes. The DataRow constructor sends the
 * row to LoadFromRow, which converts every non-DBNull column and then PersistStatus when present.
 * ID is a plain int defaulting to 0, while the other value fields are nullable and stay null for
 * DBNull.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    /// <summary>
    /// 会员帐户变动记录 (table PelneLor_UserInfoNote)
    /// </summary>
    public class UserInfoNote : ModelBase
    {
        #region Model
        private int _id;
        private int? _userid;
        /// <summary>
        /// Nothing in this class combines TicketCount with BuckleOrAdd or checks its sign.
        /// </summary>
        private decimal? _ticketcount;
        private string _causation;
        private string _bosomnote;
        private DateTime? _notedate;
        private string _notename;
        /// <summary>
        /// An unconstrained nullable int; no set of allowed values is enforced here.
        /// </summary>
        private int? _notetype;
        /// <summary>
        /// Nullable, so null is a third state besides the two documented values. LoadFromRow stores
        /// any integer the cell holds.
        /// </summary>
        private int? _buckleoradd;

        /// <summary>
        /// Leaves ID at 0 and all other properties null.
        /// </summary>
        public UserInfoNote()
        { }

        /// <summary>
        /// 从数据行读取
        /// </summary>
        public UserInfoNote(DataRow row)
        {
            // All nine named columns must be in the row's table, or the indexer throws
            // ArgumentException. Only PersistStatus may be absent.
            LoadFromRow(row);
        }
        /// <summary>
        /// 编号
        /// </summary>
        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 会员ID
        /// </summary>
        public int? UserID
        {
            set { _userid = value; }
            get { return _userid; }
        }
        /// <summary>
        /// 调节值
        /// </summary>
        public decimal? TicketCount
        {
            set { _ticketcount = value; }
            get { return _ticketcount; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Causation
        {
            set { _causation = value; }
            get { return _causation; }
        }
        /// <summary>
        /// 内部记录
        /// </summary>
        public string BosomNote
        {
            set { _bosomnote = value; }
            get { return _bosomnote; }
        }
        /// <summary>
        /// 录入时间
        /// </summary>
        public DateTime? NoteDate
        {
            set { _notedate = value; }
            get { return _notedate; }
        }
        /// <summary>
        /// 录入者
        /// </summary>
        public string NoteName
        {
            set { _notename = value; }
            get { return _notename; }
        }
        /// <summary>
        /// 记录类型
        /// </summary>
        public int? NoteType
        {
            set { _notetype = value; }
            get { return _notetype; }
        }
        /// <summary>
        /// 增减：0增加，1减少
        /// </summary>
        public int? BuckleOrAdd
        {
            set { _buckleoradd = value; }
            get { return _buckleoradd; }
        }
        #endregion Model

        /// <summary>
        /// DBNull leaves the property as it was. Some queries of this table select no PersistStatus
        /// column, so it is read only when the row has one.
        /// </summary>
        protected void LoadFromRow(DataRow row)
        {
            // DBNull is checked first because Convert.ToInt32 and Convert.ToDecimal throw
            // InvalidCastException on DBNull.Value. A DBNull ID leaves ID at 0.
            if (!row["ID"].Equals(DBNull.Value))
                this.ID = Convert.ToInt32(row["ID"]);
            if (!row["UserID"].Equals(DBNull.Value))
                this.UserID = Convert.ToInt32(row["UserID"]);
            if (!row["TicketCount"].Equals(DBNull.Value))
                this.TicketCount = Convert.ToDecimal(row["TicketCount"]);
            if (!row["Causation"].Equals(DBNull.Value))
                this.Causation = Convert.ToString(row["Causation"]);
            if (!row["BosomNote"].Equals(DBNull.Value))
                this.BosomNote = Convert.ToString(row["BosomNote"]);
            if (!row["NoteDate"].Equals(DBNull.Value))
                this.NoteDate = Convert.ToDateTime(row["NoteDate"]);
            if (!row["NoteName"].Equals(DBNull.Value))
                this.NoteName = Convert.ToString(row["NoteName"]);
            if (!row["NoteType"].Equals(DBNull.Value))
                this.NoteType = Convert.ToInt32(row["NoteType"]);
            if (!row["BuckleOrAdd"].Equals(DBNull.Value))
                this.BuckleOrAdd = Convert.ToInt32(row["BuckleOrAdd"]);
            // The cast unboxes the cell, so DBNull or a type other than the enum's underlying type
            // throws InvalidCastException.
            if (row.Table.Columns.Contains("PersistStatus"))
                this.PersistStatus = (ModelBase.EnumPersistStatus)row["PersistStatus"];
        }
    }
}
