using System;
using System.Data;

namespace PelneLor.Model
{
    /// <summary>
    /// 商品标签 (table PelneLor_Tag)
    /// </summary>
    public class PelneLor_Tag : ModelBase
    {
        #region Model
        private int _tag_id;
        private string _tag_content;
        private int _pro_id;
        private DateTime? _tag_time;
        private string _tag_username;

        public PelneLor_Tag()
        { }

        /// <summary>
        /// 从数据行读取
        /// </summary>
        public PelneLor_Tag(DataRow row)
        {
            LoadFromRow(row);
        }
        /// <summary>
        /// 编号
        /// </summary>
        public int Tag_ID
        {
            set { _tag_id = value; }
            get { return _tag_id; }
        }
        /// <summary>
        /// 标签内容
        /// </summary>
        public string Tag_Content
        {
            set { _tag_content = value; }
            get { return _tag_content; }
        }
        /// <summary>
        /// 商品ID
        /// </summary>
        public int Pro_ID
        {
            set { _pro_id = value; }
            get { return _pro_id; }
        }
        /// <summary>
        /// 提交时间
        /// </summary>
        public DateTime? Tag_Time
        {
            set { _tag_time = value; }
            get { return _tag_time; }
        }
        /// <summary>
        /// 提交者
        /// </summary>
        public string Tag_UserName
        {
            set { _tag_username = value; }
            get { return _tag_username; }
        }
        #endregion Model

        /// <summary>
        /// DBNull leaves the property as it was. Some queries of this table select no PersistStatus
        /// column, so it is read only when the row has one.
        /// </summary>
        protected void LoadFromRow(DataRow row)
        {
            if (!row["Tag_ID"].Equals(DBNull.Value))
                this.Tag_ID = Convert.ToInt32(row["Tag_ID"]);
            if (!row["Tag_Content"].Equals(DBNull.Value))
                this.Tag_Content = Convert.ToString(row["Tag_Content"]);
            if (!row["Pro_ID"].Equals(DBNull.Value))
                this.Pro_ID = Convert.ToInt32(row["Pro_ID"]);
            if (!row["Tag_Time"].Equals(DBNull.Value))
                this.Tag_Time = Convert.ToDateTime(row["Tag_Time"]);
            if (!row["Tag_UserName"].Equals(DBNull.Value))
                this.Tag_UserName = Convert.ToString(row["Tag_UserName"]);
            if (row.Table.Columns.Contains("PersistStatus"))
                this.PersistStatus = (ModelBase.EnumPersistStatus)row["PersistStatus"];
        }
    }
}
