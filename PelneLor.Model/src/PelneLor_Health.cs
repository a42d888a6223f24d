using System;
using System.Data;

namespace PelneLor.Model
{
    /// <summary>
    /// 健康问答 (table PelneLor_Health)
    /// </summary>
    public class PelneLor_Health : ModelBase
    {
        #region Model
        private int _hid;
        private string _htitle;
        private string _hcontent;
        private string _hq;
        private string _ha;
        private string _hconclusion;
        private DateTime? _addtime;

        public PelneLor_Health()
        { }

        /// <summary>
        /// 从数据行读取
        /// </summary>
        public PelneLor_Health(DataRow row)
        {
            LoadFromRow(row);
        }
        /// <summary>
        /// 编号
        /// </summary>
        public int hid
        {
            set { _hid = value; }
            get { return _hid; }
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string hTitle
        {
            set { _htitle = value; }
            get { return _htitle; }
        }
        /// <summary>
        /// 内容
        /// </summary>
        public string hContent
        {
            set { _hcontent = value; }
            get { return _hcontent; }
        }
        /// <summary>
        /// 问题
        /// </summary>
        public string hQ
        {
            set { _hq = value; }
            get { return _hq; }
        }
        /// <summary>
        /// 回答
        /// </summary>
        public string hA
        {
            set { _ha = value; }
            get { return _ha; }
        }
        /// <summary>
        /// 结论
        /// </summary>
        public string hConclusion
        {
            set { _hconclusion = value; }
            get { return _hconclusion; }
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime? AddTime
        {
            set { _addtime = value; }
            get { return _addtime; }
        }
        #endregion Model

        /// <summary>
        /// DBNull leaves the property as it was. Some queries of this table select no PersistStatus
        /// column, so it is read only when the row has one.
        /// </summary>
        protected void LoadFromRow(DataRow row)
        {
            if (!row["hid"].Equals(DBNull.Value))
                this.hid = Convert.ToInt32(row["hid"]);
            if (!row["hTitle"].Equals(DBNull.Value))
                this.hTitle = Convert.ToString(row["hTitle"]);
            if (!row["hContent"].Equals(DBNull.Value))
                this.hContent = Convert.ToString(row["hContent"]);
            if (!row["hQ"].Equals(DBNull.Value))
                this.hQ = Convert.ToString(row["hQ"]);
            if (!row["hA"].Equals(DBNull.Value))
                this.hA = Convert.ToString(row["hA"]);
            if (!row["hConclusion"].Equals(DBNull.Value))
                this.hConclusion = Convert.ToString(row["hConclusion"]);
            if (!row["AddTime"].Equals(DBNull.Value))
                this.AddTime = Convert.ToDateTime(row["AddTime"]);
            if (row.Table.Columns.Contains("PersistStatus"))
                this.PersistStatus = (ModelBase.EnumPersistStatus)row["PersistStatus"];
        }
    }
}
