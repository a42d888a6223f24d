/*
 * Holds an out-of-stock registration built from a DataRow. The DataRow constructor passes the row
 * to the protected LoadFromRow, which copies each non-DBNull column into the matching property and
 * then sets PersistStatus from the row. Only the two IDs are plain ints. Every other numeric and
 * date field is nullable, so a DBNull column leaves it null rather than 0.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    #region PelneLor_OutOfStock
    public class PelneLor_OutOfStock : ModelBase//缺货登记
    {

        /// <summary>
        /// Leaves both IDs at 0 and every other field null.
        /// </summary>
        public PelneLor_OutOfStock() { }
        #region Model
        /// <summary>
        /// Plain ints, so a DBNull OOS_ID or Pro_ID column leaves 0.
        /// </summary>
        private int _oos_id;
        private int _pro_id;
        private string _oos_classandname;
        /// <summary>
        /// Nullable date: it stays null when the column is DBNull or when no row was given.
        /// </summary>
        private DateTime? _oos_addtime;
        private string _oos_addip;
        private string _oos_name;
        private int? _oos_isreguser;
        private string _oos_telephone;
        private string _oos_mobile;
        private string _oos_qq;
        private string _oos_email;
        private string _oos_msn;
        /// <summary>
        /// Nullable int: null means the column was DBNull or the instance was built without a row;
        /// the same holds for the state and deal flags below.
        /// </summary>
        private int? _oos_neednum;
        private string _oos_content;
        private int? _oos_state;
        private int? _oos_isdeal;
        /// <summary>
        /// Stays null until a non-DBNull OOS_DealTime column is loaded.
        /// </summary>
        private DateTime? _oos_dealtime;
        private string _oos_dealremark;
        public int OOS_ID
        {
            set { _oos_id = value; }
            get { return _oos_id; }
        }
        public int Pro_ID
        {
            set { _pro_id = value; }
            get { return _pro_id; }
        }
        public string OOS_ClassAndName
        {
            set { _oos_classandname = value; }
            get { return _oos_classandname; }
        }
        public DateTime? OOS_Addtime
        {
            set { _oos_addtime = value; }
            get { return _oos_addtime; }
        }
        public string OOS_AddIP
        {
            set { _oos_addip = value; }
            get { return _oos_addip; }
        }
        public string OOS_Name
        {
            set { _oos_name = value; }
            get { return _oos_name; }
        }
        public int? OOS_IsRegUser
        {
            set { _oos_isreguser = value; }
            get { return _oos_isreguser; }
        }
        public string OOS_Telephone
        {
            set { _oos_telephone = value; }
            get { return _oos_telephone; }
        }
        public string OOS_Mobile
        {
            set { _oos_mobile = value; }
            get { return _oos_mobile; }
        }
        public string OOS_QQ
        {
            set { _oos_qq = value; }
            get { return _oos_qq; }
        }
        public string OOS_Email
        {
            set { _oos_email = value; }
            get { return _oos_email; }
        }
        public string OOS_MSN
        {
            set { _oos_msn = value; }
            get { return _oos_msn; }
        }
        public int? OOS_NeedNum
        {
            set { _oos_neednum = value; }
            get { return _oos_neednum; }
        }
        public string OOS_Content
        {
            set { _oos_content = value; }
            get { return _oos_content; }
        }
        public int? OOS_State
        {
            set { _oos_state = value; }
            get { return _oos_state; }
        }
        public int? OOS_IsDeal
        {
            set { _oos_isdeal = value; }
            get { return _oos_isdeal; }
        }
        public DateTime? OOS_DealTime
        {
            set { _oos_dealtime = value; }
            get { return _oos_dealtime; }
        }
        public string OOS_DealRemark
        {
            set { _oos_dealremark = value; }
            get { return _oos_dealremark; }
        }
        #endregion Model

        #region 构造方法

        /// <summary>
        /// Because LoadFromRow is protected, this constructor is the only way for code outside the
        /// class and its subclasses to fill an instance from a row.
        /// </summary>
        public PelneLor_OutOfStock(DataRow row)
        {
            LoadFromRow(row);
        }

        #endregion

        #region 辅助方法
        /// <summary>
        /// Every column read here, plus PersistStatus, must exist in the row's table or the indexer
        /// throws. DBNull columns are skipped rather than assigned.
        /// </summary>
        protected void LoadFromRow(DataRow row)
        {
            if (!row["OOS_ID"].Equals(DBNull.Value))
                OOS_ID = Convert.ToInt32(row["OOS_ID"]);
            if (!row["Pro_ID"].Equals(DBNull.Value))
                Pro_ID = Convert.ToInt32(row["Pro_ID"]);
            if (!row["OOS_ClassAndName"].Equals(DBNull.Value))
                OOS_ClassAndName = Convert.ToString(row["OOS_ClassAndName"]);
            if (!row["OOS_Addtime"].Equals(DBNull.Value))
                OOS_Addtime = Convert.ToDateTime(row["OOS_Addtime"]);
            if (!row["OOS_AddIP"].Equals(DBNull.Value))
                OOS_AddIP = Convert.ToString(row["OOS_AddIP"]);
            if (!row["OOS_Name"].Equals(DBNull.Value))
                OOS_Name = Convert.ToString(row["OOS_Name"]);
            // Convert.ToInt32 throws OverflowException for a value beyond the int range and
            // FormatException for non-numeric text.
            if (!row["OOS_IsRegUser"].Equals(DBNull.Value))
                OOS_IsRegUser = Convert.ToInt32(row["OOS_IsRegUser"]);
            if (!row["OOS_Telephone"].Equals(DBNull.Value))
                OOS_Telephone = Convert.ToString(row["OOS_Telephone"]);
            if (!row["OOS_Mobile"].Equals(DBNull.Value))
                OOS_Mobile = Convert.ToString(row["OOS_Mobile"]);
            if (!row["OOS_QQ"].Equals(DBNull.Value))
                OOS_QQ = Convert.ToString(row["OOS_QQ"]);
            if (!row["OOS_Email"].Equals(DBNull.Value))
                OOS_Email = Convert.ToString(row["OOS_Email"]);
            if (!row["OOS_MSN"].Equals(DBNull.Value))
                OOS_MSN = Convert.ToString(row["OOS_MSN"]);
            // A DBNull needed quantity leaves OOS_NeedNum null, not 0.
            if (!row["OOS_NeedNum"].Equals(DBNull.Value))
                OOS_NeedNum = Convert.ToInt32(row["OOS_NeedNum"]);
            if (!row["OOS_Content"].Equals(DBNull.Value))
                OOS_Content = Convert.ToString(row["OOS_Content"]);
            if (!row["OOS_State"].Equals(DBNull.Value))
                OOS_State = Convert.ToInt32(row["OOS_State"]);
            if (!row["OOS_IsDeal"].Equals(DBNull.Value))
                OOS_IsDeal = Convert.ToInt32(row["OOS_IsDeal"]);
            if (!row["OOS_DealTime"].Equals(DBNull.Value))
                OOS_DealTime = Convert.ToDateTime(row["OOS_DealTime"]);
            if (!row["OOS_DealRemark"].Equals(DBNull.Value))
                OOS_DealRemark = Convert.ToString(row["OOS_DealRemark"]);

            // Set last and with no DBNull check; the value must be EnumPersistStatus itself or
            // exactly its underlying integer type, or the unboxing cast throws.
            PersistStatus = (EnumPersistStatus)row["PersistStatus"];

        }
        #endregion //辅助方法

    }
    #endregion

}
