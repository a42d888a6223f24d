/*
 * Holds one top-up record as private fields behind get/set properties. It is filled by hand or
 * from a DataRow through the protected LoadFromRow, which the DataRow constructor calls.
 * LoadFromRow copies eleven columns, skipping any that is DBNull, and then casts PersistStatus
 * from the row with no guard. Every column must therefore exist, and PersistStatus must hold the
 * enum or its integer type.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    public class PelneLor_IPReg : ModelBase
    {
        #region Model

        private int _ipr_id;
        private DateTime? _ipr_time;
        private int? _pur_id;
        private string _ipr_username;
        private string _ipr_mobile;
        private string _ipr_phone;
        /// <summary>
        /// Nullable int, so LoadFromRow fills it with Convert.ToInt32 and a DBNull column leaves it
        /// null.
        /// </summary>
        private int? _ipr_iscashdeposit;
        private int? _ipr_isreguser;
        private int? _ipr_failprocess;
        private string _ipr_content;
        /// <summary>
        /// Plain int, unlike the nullable ids above, so a DBNull Pro_ID reads back as 0 and cannot
        /// be told apart from a stored 0.
        /// </summary>
        private int _pro_id;
        public PelneLor_IPReg()
        { }

        /// <summary>
        /// Loads at construction; any missing column or failed conversion throws here, and no
        /// instance is returned.
        /// </summary>
        public PelneLor_IPReg(DataRow row)
        {
            LoadFromRow(row);
        }
        /// <summary>
        /// 当前充值ID，
        /// </summary>
        public int IPR_ID
        {
            set { _ipr_id = value; }
            get { return _ipr_id; }
        }
        /// <summary>
        /// 充值提交时间
        /// </summary>
        public DateTime? IPR_Time
        {
            set { _ipr_time = value; }
            get { return _ipr_time; }
        }
        /// <summary>
        /// user id
        /// </summary>
        public int? Pur_ID
        {
            set { _pur_id = value; }
            get { return _pur_id; }
        }
        /// <summary>
        /// 用户名称
        /// </summary>
        public string IPR_UserName
        {
            set { _ipr_username = value; }
            get { return _ipr_username; }
        }
        /// <summary>
        /// 联系手机
        /// </summary>
        public string IPR_Mobile
        {
            set { _ipr_mobile = value; }
            get { return _ipr_mobile; }
        }
        /// <summary>
        /// 联系固话
        /// </summary>
        public string IPR_Phone
        {
            set { _ipr_phone = value; }
            get { return _ipr_phone; }
        }
        /// <summary>
        /// 充值类型如：银行汇款、带转账；及银行名称
        /// </summary>
        public int? IPR_IsCashDeposit
        {
            set { _ipr_iscashdeposit = value; }
            get { return _ipr_iscashdeposit; }
        }
        /// <summary>
        /// 是否以注册用户名义充值
        /// </summary>
        public int? IPR_IsRegUser
        {
            set { _ipr_isreguser = value; }
            get { return _ipr_isreguser; }
        }
        /// <summary>
        /// 充值失败处理方式
        /// </summary>
        public int? IPR_FailProcess
        {
            set { _ipr_failprocess = value; }
            get { return _ipr_failprocess; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string IPR_Content
        {
            set { _ipr_content = value; }
            get { return _ipr_content; }
        }
        /// <summary>
        /// 转帐编号
        /// </summary>
        public int Pro_ID
        {
            set { _pro_id = value; }
            get { return _pro_id; }
        }
        #endregion Model

        /// <summary>
        /// Columns are read in the order below, so a throw part way leaves earlier properties set
        /// and later ones unchanged. A DBNull column skips its property, leaving the previous value
        /// in place.
        /// </summary>
        protected void LoadFromRow(DataRow row)
        {
            if (!row["IPR_ID"].Equals(DBNull.Value))
                this.IPR_ID = Convert.ToInt32(row["IPR_ID"]);
            // Convert.ToDateTime accepts a DateTime value or a parseable string; unparseable text
            // throws FormatException.
            if (!row["IPR_Time"].Equals(DBNull.Value))
                this.IPR_Time = Convert.ToDateTime(row["IPR_Time"]);
            if (!row["Pur_ID"].Equals(DBNull.Value))
                this.Pur_ID = Convert.ToInt32(row["Pur_ID"]);
            if (!row["IPR_UserName"].Equals(DBNull.Value))
                this.IPR_UserName = Convert.ToString(row["IPR_UserName"]);
            if (!row["IPR_Mobile"].Equals(DBNull.Value))
                this.IPR_Mobile = Convert.ToString(row["IPR_Mobile"]);
            if (!row["IPR_Phone"].Equals(DBNull.Value))
                this.IPR_Phone = Convert.ToString(row["IPR_Phone"]);
            // Convert.ToInt32 also accepts numeric strings and booleans; true becomes 1 and false
            // becomes 0.
            if (!row["IPR_IsCashDeposit"].Equals(DBNull.Value))
                this.IPR_IsCashDeposit = Convert.ToInt32(row["IPR_IsCashDeposit"]);
            if (!row["IPR_IsRegUser"].Equals(DBNull.Value))
                this.IPR_IsRegUser = Convert.ToInt32(row["IPR_IsRegUser"]);
            if (!row["IPR_FailProcess"].Equals(DBNull.Value))
                this.IPR_FailProcess = Convert.ToInt32(row["IPR_FailProcess"]);
            if (!row["IPR_Content"].Equals(DBNull.Value))
                this.IPR_Content = Convert.ToString(row["IPR_Content"]);
            if (!row["Pro_ID"].Equals(DBNull.Value))
                this.Pro_ID = Convert.ToInt32(row["Pro_ID"]);
            // This is an unboxing cast, so DBNull, a missing column or a different numeric type
            // (for example a long when the enum is int-based) throws InvalidCastException or
            // ArgumentException.
            this.PersistStatus = (ModelBase.EnumPersistStatus)row["PersistStatus"];
        }
    }
}
