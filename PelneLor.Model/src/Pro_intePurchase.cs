/*
 * Holds one group-purchase activity for a product and maps it to and from a DataRow. The DataRow
 * and DataSet constructors both go through LoadFromRow; the DataSet one reads only the first row
 * of the first table and leaves the defaults when that table is empty. FillDataRow writes the
 * properties back under the same column names, plus Pur_ProName, which LoadFromRow never reads, so
 * that value has to be set through its property. PersistStatus is carried in both directions, so a
 * row that is loaded and written back keeps its status.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    /// <summary>
    /// Pro_intePurchase:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class Pro_intePurchase : ModelBase
    {
        public Pro_intePurchase()
        { }
        #region Model
        private int _pur_id;
        private int _pro_id;
        private DateTime? _pur_actstarttime;
        /// <summary>
        /// Unlike the start time, the end time is not nullable, so DBNull in the row leaves
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _pur_actendtime;
        private decimal? _pur_deposit;
        private int _pur_count;
        private decimal? _pur_largessintegral;
        /// <summary>
        /// The ladder count and ladder price are kept as raw strings, and this class neither splits
        /// nor parses them.
        /// </summary>
        private string _pur_laddercount;
        private string _pur_actdescription;
        private string _pur_ladderprice;

        /// <summary>
        /// Set only through its property and written out by FillDataRow; it is never read from a
        /// row.
        /// </summary>
        private string _pur_ProName;

        public string Pur_ProName
        {
            get { return _pur_ProName; }
            set { _pur_ProName = value; }
        }
        public int Pur_ID
        {
            set { _pur_id = value; }
            get { return _pur_id; }
        }
        public int Pro_ID
        {
            set { _pro_id = value; }
            get { return _pro_id; }
        }
        /// <summary>
        /// 团购开始时间
        /// </summary>
        public DateTime? Pur_ActStartTime
        {
            set { _pur_actstarttime = value; }
            get { return _pur_actstarttime; }
        }
        /// <summary>
        /// 团购结束时间
        /// </summary>
        public DateTime Pur_ActEndTime
        {
            set { _pur_actendtime = value; }
            get { return _pur_actendtime; }
        }
        /// <summary>
        /// 团购定金
        /// </summary>
        public decimal? Pur_Deposit
        {
            set { _pur_deposit = value; }
            get { return _pur_deposit; }
        }
        /// <summary>
        /// 团购人数
        /// </summary>
        public int Pur_Count
        {
            set { _pur_count = value; }
            get { return _pur_count; }
        }
        /// <summary>
        /// 团购赠送积分
        /// </summary>
        public decimal? Pur_LargessIntegral
        {
            set { _pur_largessintegral = value; }
            get { return _pur_largessintegral; }
        }
        public string Pur_ladderCount
        {
            set { _pur_laddercount = value; }
            get { return _pur_laddercount; }
        }
        public string Pur_ActDescription
        {
            set { _pur_actdescription = value; }
            get { return _pur_actdescription; }
        }
        public string Pur_ladderPrice
        {
            set { _pur_ladderprice = value; }
            get { return _pur_ladderprice; }
        }

        #endregion Model

        public Pro_intePurchase(DataRow row)
        {
            this.LoadFromRow(row);
        }

        /// <summary>
        /// Only Tables[0].Rows[0] is read, and any further rows are ignored. An empty table returns
        /// early, with every field at its default and PersistStatus at ModelBase's initial value. A
        /// DataSet with no tables at all makes Tables[0] throw.
        /// </summary>
        public Pro_intePurchase(DataSet ds)
        {
            if (ds.Tables[0].Rows.Count == 0)
                return;
            this.LoadFromRow(ds.Tables[0].Rows[0]);
        }

        /// <summary>
        /// Follows the same DBNull guard as the other loaders: a null column leaves the previous
        /// value. The row must contain every column named here, plus PersistStatus for the
        /// unguarded cast at the end.
        /// </summary>
        public void LoadFromRow(DataRow row)
        {
            if (!row["Pur_ID"].Equals(DBNull.Value))
                this.Pur_ID = Convert.ToInt32(row["Pur_ID"]);
            if (!row["Pro_ID"].Equals(DBNull.Value))
                this.Pro_ID = Convert.ToInt32(row["Pro_ID"]);
            if (!row["Pur_ActStartTime"].Equals(DBNull.Value))
                this.Pur_ActStartTime = Convert.ToDateTime(row["Pur_ActStartTime"]);
            if (!row["Pur_ActEndTime"].Equals(DBNull.Value))
                this.Pur_ActEndTime = Convert.ToDateTime(row["Pur_ActEndTime"]);
            if (!row["Pur_Deposit"].Equals(DBNull.Value))
                this.Pur_Deposit = Convert.ToDecimal(row["Pur_Deposit"]);
            if (!row["Pur_Count"].Equals(DBNull.Value))
                this.Pur_Count = Convert.ToInt32(row["Pur_Count"]);
            if (!row["Pur_LargessIntegral"].Equals(DBNull.Value))
                this.Pur_LargessIntegral = Convert.ToDecimal(row["Pur_LargessIntegral"]);
            if (!row["Pur_ladderCount"].Equals(DBNull.Value))
                this.Pur_ladderCount = Convert.ToString(row["Pur_ladderCount"]);
            if (!row["Pur_ladderPrice"].Equals(DBNull.Value))
                this.Pur_ladderPrice = Convert.ToString(row["Pur_ladderPrice"]);
            if (!row["Pur_ActDescription"].Equals(DBNull.Value))
                this.Pur_ActDescription = Convert.ToString(row["Pur_ActDescription"]);

            this.PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }
        /// <summary>
        /// The target row's table must contain every column written here, Pur_ProName included.
        /// Nullable properties with no value box to null, so those columns are given null rather
        /// than a date or number.
        /// </summary>
        public void FillDataRow(DataRow newRow)
        {
            // Writes the enum value itself. LoadFromRow reads it back with an unboxing cast, so
            // the column's type must match the enum for the round trip to work.
            newRow["PersistStatus"] = this.PersistStatus;
            newRow["Pur_ID"] = this.Pur_ID;
            newRow["Pro_ID"] = this.Pro_ID;
            newRow["Pur_ActStartTime"] = this.Pur_ActStartTime;
            newRow["Pur_ActEndTime"] = this.Pur_ActEndTime;
            newRow["Pur_Deposit"] = this.Pur_Deposit;
            newRow["Pur_Count"] = this.Pur_Count;
            newRow["Pur_LargessIntegral"] = this.Pur_LargessIntegral;
            newRow["Pur_ladderCount"] = this.Pur_ladderCount;
            newRow["Pur_ladderPrice"] = this.Pur_ladderPrice;
            newRow["Pur_ActDescription"] = this.Pur_ActDescription;

            newRow["Pur_ProName"] = this.Pur_ProName;
        }
    }
}
