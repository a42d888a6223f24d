/*
 * Holds one IP-range restriction tied to a questionnaire, with the start and end addresses kept as
 * strings. It loads from a DataRow, or from the first row of a DataSet's first table, through
 * LoadFromRow. It writes back through FillDataRow using the same column names and PersistStatus.
 * An empty table leaves every field at its default.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    /// <summary>
    /// QuestionnaireIp:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class QuestionnaireIp : ModelBase
    {
        public QuestionnaireIp()
        { }
        #region Model
        private int _qaip_id;
        /// <summary>
        /// The questionnaire key is a string, while this record's own key QAIP_ID is an int.
        /// </summary>
        private string _qa_id;
        /// <summary>
        /// Addresses are stored as text; this class does not parse them or compare ranges.
        /// </summary>
        private string _qaip_ipstart;
        private string _qaip_iend;
        private string _qaip_lx;
        public int QAIP_ID
        {
            set { _qaip_id = value; }
            get { return _qaip_id; }
        }
        /// <summary>
        /// 问卷ID
        /// </summary>
        public string QA_ID
        {
            set { _qa_id = value; }
            get { return _qa_id; }
        }
        /// <summary>
        /// 限制的开始IP
        /// </summary>
        public string QAIP_IPStart
        {
            set { _qaip_ipstart = value; }
            get { return _qaip_ipstart; }
        }
        /// <summary>
        /// 限制的结束IP
        /// </summary>
        public string QAIP_IEnd
        {
            set { _qaip_iend = value; }
            get { return _qaip_iend; }
        }
        /// <summary>
        /// 投票类型
        /// </summary>
        public string QAIP_lx
        {
            set { _qaip_lx = value; }
            get { return _qaip_lx; }
        }

        #endregion Model

        /// <param name="row">DataRow</param>
        public QuestionnaireIp(DataRow row)
        {
            // Every column LoadFromRow names, PersistStatus included, must exist in the row's
            // table.
            this.LoadFromRow(row);
        }

        /// <param name="ds">DataSet</param>
        public QuestionnaireIp(DataSet ds)
        {
            // Only the first row of the first table is used. An empty table returns early, leaving
            // the defaults.
            if (ds.Tables[0].Rows.Count == 0)
                return;
            this.LoadFromRow(ds.Tables[0].Rows[0]);
        }
        /// <summary>
        /// DBNull columns are skipped and keep their previous values. PersistStatus has no guard,
        /// so it must hold a value of the enum's underlying type.
        /// </summary>
        public void LoadFromRow(DataRow row)
        {
            if (!row["QAIP_ID"].Equals(DBNull.Value))
                this.QAIP_ID = Convert.ToInt32(row["QAIP_ID"]);
            if (!row["QA_ID"].Equals(DBNull.Value))
                this.QA_ID = Convert.ToString(row["QA_ID"]);
            if (!row["QAIP_IPStart"].Equals(DBNull.Value))
                this.QAIP_IPStart = Convert.ToString(row["QAIP_IPStart"]);
            if (!row["QAIP_IEnd"].Equals(DBNull.Value))
                this.QAIP_IEnd = Convert.ToString(row["QAIP_IEnd"]);
            if (!row["QAIP_lx"].Equals(DBNull.Value))
                this.QAIP_lx = Convert.ToString(row["QAIP_lx"]);
            this.PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }
        /// <summary>
        /// Writes the same five columns plus PersistStatus, so a row loaded by LoadFromRow can be
        /// rebuilt from this instance.
        /// </summary>
        public void FillDataRow(DataRow newRow)
        {
            newRow["PersistStatus"] = this.PersistStatus;
            newRow["QAIP_ID"] = this.QAIP_ID;
            newRow["QA_ID"] = this.QA_ID;
            newRow["QAIP_IPStart"] = this.QAIP_IPStart;
            newRow["QAIP_IEnd"] = this.QAIP_IEnd;
            newRow["QAIP_lx"] = this.QAIP_lx;
        }
    }
}
