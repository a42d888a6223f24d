/*
 * Holds one points record for a member, loaded from a DataRow whose columns map onto its
 * properties. The row constructor calls the protected LoadFromRow, which copies each non-DBNull
 * column through Convert and finally sets the inherited PersistStatus. The parameterless
 * constructor leaves every field at its initial value.
 */
using System;

namespace PelneLor.Model
{
    /// <summary>
    /// 积分表
    /// </summary>
   
    public class Integral : ModelBase
    {
        private int id;

        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        private int userid;

        /// <summary>
        /// 会员ID
        /// </summary>
        public int UserId
        {
            get { return userid; }
            set { userid = value; }
        }
        private int integralClass;

        /// <summary>
        /// 积分类别
        /// </summary>
        public int IntegralClass
        {
            get { return integralClass; }
            set { integralClass = value; }
        }
        /// <summary>
        /// Starts as an empty string, as does noteName, while remark starts null. A DBNull column
        /// in LoadFromRow leaves these starting values in place.
        /// </summary>
        private string number = string.Empty;

        /// <summary>
        /// 消费号
        /// </summary>
        public string Number
        {
            get { return number; }
            set { number = value; }
        }
        /// <summary>
        /// Nullable, as are gainDate and noteDate, so a DBNull column leaves them null rather than
        /// 0 or DateTime.MinValue.
        /// </summary>
        private decimal? integral;

        /// <summary>
        /// 积分
        /// </summary>
        public decimal? Integrals
        {
            get { return integral; }
            set { integral = value; }
        }
        private DateTime? gainDate;

        /// <summary>
        /// 获得时间
        /// </summary>
        public DateTime? GainDate
        {
            get { return gainDate; }
            set { gainDate = value; }
        }
        private DateTime? noteDate;

        /// <summary>
        /// 记录时间
        /// </summary>
        public DateTime? NoteDate
        {
            get { return noteDate; }
            set { noteDate = value; }
        }
        private string noteName = string.Empty;

        /// <summary>
        /// 记录人
        /// </summary>
        public string NoteName
        {
            get { return noteName; }
            set { noteName = value; }
        }
        private string remark;

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }
        /// <summary>
        /// Defaults to 0, so a record whose column is DBNull reads with the value the property
        /// comment gives for the disabled state.
        /// </summary>
        private int integralStatus;

        /// <summary>
        /// 积分状态（1为为启用状态-1为删除，0为禁用状态）
        /// </summary>
        public int IntegralStatus
        {
            get { return integralStatus; }
            set { integralStatus = value; }
        }

        #region 构造函数
        public Integral()
        { }
        /// <summary>
        ///  初始化对象
        /// </summary>
        /// <param name="row"></param>
        public Integral(System.Data.DataRow row)
        {
            this.LoadFromRow(row);
        }
        #endregion
        /// <summary>
        /// Protected, so outside callers fill an instance only through the DataRow constructor.
        /// Each column named here must exist in the row, otherwise DataRow throws
        /// ArgumentException. The values must also convert with Convert; for example, non-numeric
        /// text in UserID throws FormatException.
        /// </summary>
        protected void LoadFromRow(System.Data.DataRow row)
        {
            if (!(row["ID"].Equals(System.DBNull.Value))) ID = Convert.ToInt32(row["ID"]);
            if (!(row["UserID"].Equals(System.DBNull.Value))) UserId = Convert.ToInt32(row["UserID"]);
            if (!(row["IntegralClass"].Equals(System.DBNull.Value))) IntegralClass = Convert.ToInt32(row["IntegralClass"]);
            if (!(row["Number"].Equals(System.DBNull.Value))) Number = Convert.ToString(row["Number"]);
            // The column is named Integral while the property is Integrals. Convert.ToDecimal
            // widens integer columns, so 15 becomes 15m.
            if (!(row["Integral"].Equals(System.DBNull.Value))) Integrals = Convert.ToDecimal(row["Integral"]);
            if (!(row["GainDate"].Equals(System.DBNull.Value))) GainDate = Convert.ToDateTime(row["GainDate"]);
            if (!(row["NoteDate"].Equals(System.DBNull.Value))) NoteDate = Convert.ToDateTime(row["NoteDate"]);
            if (!(row["NoteName"].Equals(System.DBNull.Value))) NoteName = Convert.ToString(row["NoteName"]);
            if (!(row["Remark"].Equals(System.DBNull.Value))) Remark = Convert.ToString(row["Remark"]);
            if (!(row["IntegralStatus"].Equals(System.DBNull.Value))) IntegralStatus = Convert.ToInt32(row["IntegralStatus"]);
            // Not checked for DBNull like the columns above. A missing or incompatible value
            // throws here, after every other field has been assigned.
            this.PersistStatus = (EnumPersistStatus)row["PersistStatus"];          
        }
    }
}
