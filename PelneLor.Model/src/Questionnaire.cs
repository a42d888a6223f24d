/*
 * Carries one questionnaire record between a DataRow and typed properties. LoadFromRow copies each
 * non-DBNull QA_ column plus PersistStatus into the object. FillDataRow goes the other way,
 * writing PersistStatus and every property into a row the caller supplies. The DataRow and DataSet
 * constructors both go through LoadFromRow, and the DataSet constructor reads at most the first
 * row of the first table.
 */
using System.Data;

namespace PelneLor.Model
{
    /// <summary>
    /// Questionnaire实体类。
    /// </summary>
    public class Questionnaire : ModelBase
    {
        private string _qa_id;
        private string _qa_name;
        private string _qa_describe;
        private int? _qa_iphand;
        private int? _qa_vote;
        private string _qa_pwd;
        private int? _qa_way;
        private System.DateTime? _qa_endtime;
        private string _qa_rowform;
        private int? _qa_appearance;
        /// <summary>
        /// 构造函数。
        /// </summary>
        public Questionnaire()
        {
        }
        /// <summary>
        /// QA_ID。
        /// </summary>
        public string QA_ID
        {
            get { return _qa_id; }
            set { _qa_id = value; }
        }
        /// <summary>
        /// QA_Name。
        /// </summary>
        public string QA_Name
        {
            get { return _qa_name; }
            set { _qa_name = value; }
        }
        /// <summary>
        /// QA_Describe。
        /// </summary>
        public string QA_Describe
        {
            get { return _qa_describe; }
            set { _qa_describe = value; }
        }
        /// <summary>
        /// QA_IPHand。
        /// </summary>
        public int? QA_IPHand
        {
            get { return _qa_iphand; }
            set { _qa_iphand = value; }
        }
        /// <summary>
        /// QA_Vote。
        /// </summary>
        public int? QA_Vote
        {
            get { return _qa_vote; }
            set { _qa_vote = value; }
        }
        /// <summary>
        /// QA_Pwd。
        /// </summary>
        public string QA_Pwd
        {
            get { return _qa_pwd; }
            set { _qa_pwd = value; }
        }
        /// <summary>
        /// QA_Way。
        /// </summary>
        public int? QA_Way
        {
            get { return _qa_way; }
            set { _qa_way = value; }
        }
        /// <summary>
        /// QA_Endtime。
        /// </summary>
        public System.DateTime? QA_Endtime
        {
            get { return _qa_endtime; }
            set { _qa_endtime = value; }
        }
        /// <summary>
        /// QA_Rowform。
        /// </summary>
        public string QA_Rowform
        {
            get { return _qa_rowform; }
            set { _qa_rowform = value; }
        }
        /// <summary>
        /// QA_Appearance。
        /// </summary>
        public int? QA_Appearance
        {
            get { return _qa_appearance; }
            set { _qa_appearance = value; }
        }
        /// <summary>
        /// 通过row创建。
        /// </summary>
        /// <param name="row">数据表中的一行。</param>
        public Questionnaire(DataRow row)
        {
            LoadFromRow(row);
        }
        /// <summary>
        /// 通过dataset创建。
        /// </summary>
        public Questionnaire(DataSet ds)
        {
            // An empty first table leaves every field null instead of throwing. A DataSet with no
            // tables still throws at Tables[0].
            if (ds.Tables[0].Rows.Count == 0) return;
            // Any rows after the first are ignored, so a three-row result yields only the first
            // questionnaire.
            LoadFromRow(ds.Tables[0].Rows[0]);
        }
        /// <summary>
        /// 根据row填充对象。
        /// </summary>
        /// <param name="row">数据行。</param>
        public void LoadFromRow(DataRow row)
        {
            // Because this method is public, it can run again on an existing instance. A DBNull
            // column then keeps the earlier value instead of clearing it, so reloading does not
            // fully reset the object.
            if (!row["QA_ID"].Equals(System.DBNull.Value))
                QA_ID = System.Convert.ToString(row["QA_ID"]);
            if (!row["QA_Name"].Equals(System.DBNull.Value))
                QA_Name = System.Convert.ToString(row["QA_Name"]);
            if (!row["QA_Describe"].Equals(System.DBNull.Value))
                QA_Describe = System.Convert.ToString(row["QA_Describe"]);
            if (!row["QA_IPHand"].Equals(System.DBNull.Value))
                QA_IPHand = System.Convert.ToInt32(row["QA_IPHand"]);
            if (!row["QA_Vote"].Equals(System.DBNull.Value))
                QA_Vote = System.Convert.ToInt32(row["QA_Vote"]);
            if (!row["QA_Pwd"].Equals(System.DBNull.Value))
                QA_Pwd = System.Convert.ToString(row["QA_Pwd"]);
            if (!row["QA_Way"].Equals(System.DBNull.Value))
                QA_Way = System.Convert.ToInt32(row["QA_Way"]);
            // A DateTime value is copied directly, while a string value is parsed with the current
            // culture's date format.
            if (!row["QA_Endtime"].Equals(System.DBNull.Value))
                QA_Endtime = System.Convert.ToDateTime(row["QA_Endtime"]);
            if (!row["QA_Rowform"].Equals(System.DBNull.Value))
                QA_Rowform = System.Convert.ToString(row["QA_Rowform"]);
            if (!row["QA_Appearance"].Equals(System.DBNull.Value))
                QA_Appearance = System.Convert.ToInt32(row["QA_Appearance"]);
            // This is the only column read without a DBNull check. A null PersistStatus, or a
            // boxed type other than the enum or its underlying type, makes the unbox throw
            // InvalidCastException.
            PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }
        /// <summary>
        /// This method neither creates nor adds the row. The row passed in must belong to a table
        /// that defines all eleven columns, or the name indexer throws ArgumentException.
        /// </summary>
        public void FillDataRow(DataRow newRow)
        {
            // Assignments run in order and are not undone. If a later column is missing, the row
            // is left holding the values already written.
            newRow["PersistStatus"] = PersistStatus;
            newRow["QA_ID"] = QA_ID;
            newRow["QA_Name"] = QA_Name;
            newRow["QA_Describe"] = QA_Describe;
            newRow["QA_IPHand"] = QA_IPHand;
            newRow["QA_Vote"] = QA_Vote;
            newRow["QA_Pwd"] = QA_Pwd;
            newRow["QA_Way"] = QA_Way;
            newRow["QA_Endtime"] = QA_Endtime;
            newRow["QA_Rowform"] = QA_Rowform;
            newRow["QA_Appearance"] = QA_Appearance;
        }
    }
}
