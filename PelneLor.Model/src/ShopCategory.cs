/*
 * Holds one shop category node: its id, name, parent id, path, sort order, visibility flag and
 * creation date. It is filled by hand or from a DataRow through LoadFromRow. The parent link lives
 * in scPID. scPath is a separate text field that the loader copies as stored, with no check
 * against scPID.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    public class ShopCategory : ModelBase
    {
        private int _scid;
        private string _scname;
        /// <summary>
        /// Plain int, so a DBNull parent column leaves 0 on a new instance, the same as a stored
        /// parent id of 0.
        /// </summary>
        private int _scpid;
        private string _scpath;
        private int _scorderby;
        private int _isuse;
        /// <summary>
        /// Non-nullable, so a DBNull AddDate leaves DateTime.MinValue on a new instance, not null.
        /// </summary>
        private DateTime _adddate;

        public ShopCategory()
        { }

        public ShopCategory(DataRow dr)
        {
            LoadFromRow(dr);
        }

        /// <summary>
        /// 自增列（主键）
        /// </summary>
        public int scID
        {
            set { _scid = value; }
            get { return _scid; }
        }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string scName
        {
            set { _scname = value; }
            get { return _scname; }
        }
        /// <summary>
        /// 父分类ID
        /// </summary>
        public int scPID
        {
            set { _scpid = value; }
            get { return _scpid; }
        }
        /// <summary>
        /// 分类路径
        /// </summary>
        public string scPath
        {
            set { _scpath = value; }
            get { return _scpath; }
        }
        /// <summary>
        /// 排序号
        /// </summary>
        public int scOrderBy
        {
            set { _scorderby = value; }
            get { return _scorderby; }
        }
        /// <summary>
        /// 是否可见 0不可见 1可见
        /// </summary>
        public int IsUse
        {
            set { _isuse = value; }
            get { return _isuse; }
        }
        /// <summary>
        /// 分类创建日期
        /// </summary>
        public DateTime AddDate
        {
            set { _adddate = value; }
            get { return _adddate; }
        }

        #region public function

        /// <summary>
        /// Each non-DBNull column is converted into its property in order, and then PersistStatus
        /// is cast. A missing column, a failed conversion or a PersistStatus that is not the enum's
        /// type throws, leaving the load part done.
        /// </summary>
        public void LoadFromRow(DataRow row)
        {
            if (!row["scID"].Equals(DBNull.Value))
                this.scID = Convert.ToInt32(row["scID"]);
            if (!row["scName"].Equals(DBNull.Value))
                this.scName = Convert.ToString(row["scName"]);
            if (!row["scPID"].Equals(DBNull.Value))
                this.scPID = Convert.ToInt32(row["scPID"]);
            if (!row["scPath"].Equals(DBNull.Value))
                this.scPath = Convert.ToString(row["scPath"]);
            if (!row["scOrderBy"].Equals(DBNull.Value))
                this.scOrderBy = Convert.ToInt32(row["scOrderBy"]);
            if (!row["IsUse"].Equals(DBNull.Value))
                this.IsUse = Convert.ToInt32(row["IsUse"]);
            // Convert.ToDateTime accepts a DateTime or parseable text; unparseable text throws
            // FormatException before PersistStatus is read.
            if (!row["AddDate"].Equals(DBNull.Value))
                this.AddDate = Convert.ToDateTime(row["AddDate"]);
            this.PersistStatus = (ModelBase.EnumPersistStatus)row["PersistStatus"];
        }

        #endregion

    }
}
