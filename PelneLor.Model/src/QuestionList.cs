/*
 * Models one survey question, derived from ModelBase: its content, type, description, required
 * flag, result text, survey start and end dates, and area. Its DataRow constructor calls
 * LoadFromRow. LoadFromRow copies each non-DBNull column through System.Convert and finally sets
 * the inherited PersistStatus from the row. QuestionDiscription starts as an empty string, while
 * the other reference fields start null.
 */
using System;
using System.Data;

/// <summary>
/// QuestionList:实体类(属性说明自动提取数据库字段的描述信息)
/// </summary>
namespace PelneLor.Model
{
    public class QuestionList : ModelBase
    {
        #region 构造函数
        public QuestionList()
        { }

        /// <summary>
        /// The row needs every data column plus a PersistStatus column; a missing name throws
        /// ArgumentException.
        /// </summary>
        public QuestionList(DataRow row)
        {
            LoadFromRow(row);
        }
        #endregion

        #region 实体属性
        private int id;
        public int ID
        {
            set { id = value; }
            get { return id; }
        }
        private string questionID;
        public string QuestionID
        {
            set { questionID = value; }
            get { return questionID; }
        }
        private string questionContent;
        public string QuestionContent
        {
            set { questionContent = value; }
            get { return questionContent; }
        }
        private int? questionType;
        public int? QuestionType
        {
            set { questionType = value; }
            get { return questionType; }
        }
        /// <summary>
        /// Initialized to string.Empty, so a DBNull QuestionDiscription column leaves "" on a new
        /// object. Other empty text columns leave null.
        /// </summary>
        private string questionDiscription=string.Empty;
        public string QuestionDiscription
        {
            set { questionDiscription = value; }
            get { return questionDiscription; }
        }
        private int? necessarily;
        public int? Necessarily
        {
            set { necessarily = value; }
            get { return necessarily; }
        }
        private string result;
        public string Result
        {
            set { result = value; }
            get { return result; }
        }
        /// <summary>
        /// Both survey dates are nullable, so a DBNull column leaves null rather than
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? investigateStateDate;
        public DateTime? InvestigateStateDate
        {
            set { investigateStateDate = value; }
            get { return investigateStateDate; }
        }
        private DateTime? investigateEndDate;
        public DateTime? InvestigateEndDate
        {
            set { investigateEndDate = value; }
            get { return investigateEndDate; }
        }

        /// <summary>
        /// 调查专区。默认为公共专区。
        /// </summary>
        private string questionArea;
        public string QuestionArea
        {
            set { questionArea = value; }
            get { return questionArea; }
        }
        #endregion


        #region 方法

        /// <summary>
        /// Reads the columns in declaration order. A value that System.Convert cannot turn into the
        /// property's type throws and stops the load, with earlier properties already set.
        /// </summary>
        public void LoadFromRow(DataRow row)
        {
            if (!row["ID"].Equals(DBNull.Value)) this.ID = System.Convert.ToInt32(row["ID"]);
            if (!row["QuestionID"].Equals(DBNull.Value)) this.QuestionID = System.Convert.ToString(row["QuestionID"]);
            if (!row["QuestionContent"].Equals(DBNull.Value)) this.QuestionContent = System.Convert.ToString(row["QuestionContent"]);
            if (!row["QuestionType"].Equals(DBNull.Value)) this.QuestionType = System.Convert.ToInt32(row["QuestionType"]);
            if (!row["QuestionDiscription"].Equals(DBNull.Value)) this.QuestionDiscription = System.Convert.ToString(row["QuestionDiscription"]);
            if (!row["Necessarily"].Equals(DBNull.Value)) this.Necessarily = System.Convert.ToInt32(row["Necessarily"]);
            if (!row["Result"].Equals(DBNull.Value)) this.Result = System.Convert.ToString(row["Result"]);
            if (!row["InvestigateStateDate"].Equals(DBNull.Value)) this.InvestigateStateDate = System.Convert.ToDateTime(row["InvestigateStateDate"]);
            if (!row["InvestigateEndDate"].Equals(DBNull.Value)) this.InvestigateEndDate = System.Convert.ToDateTime(row["InvestigateEndDate"]);
            if (!row["QuestionArea"].Equals(DBNull.Value)) this.QuestionArea = System.Convert.ToString(row["QuestionArea"]);
            // PersistStatus has no DBNull guard and is unboxed straight to EnumPersistStatus. A
            // null cell, or a boxed value of a different numeric type, throws
            // InvalidCastException.
            this.PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }

        #endregion
    }
}
