/*
 * Holds one navigation menu row from table shortcutNav, filled from a DataRow: name, URL, parent
 * id, depth, a selection flag, a path and a description. Every int field is non-nullable, so a
 * DBNull cell or a fresh object yields 0, and only the strings can be null. LoadFromRow reads the
 * column names exactly as written, then reads PersistStatus when the table has it.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    /// <summary>
    /// 快捷导航菜单 (table shortcutNav)
    /// </summary>
    public class ShortcutNav : ModelBase
    {
        #region Model
        private int _id;
        private string _navname;
        private string _navurl;
        /// <summary>
        /// parid and depth default to 0 when unset or DBNull, so a missing value cannot be told
        /// apart from a stored 0.
        /// </summary>
        private int _parid;
        private int _depth;
        /// <summary>
        /// Kept as an int rather than a bool. LoadFromRow stores whatever integer the IsSelect cell
        /// holds, without limiting it to 0 or 1.
        /// </summary>
        private int _isselect;
        private string _navpath;
        private string _describe;

        public ShortcutNav()
        { }

        /// <summary>
        /// 从数据行读取
        /// </summary>
        public ShortcutNav(DataRow row)
        {
            // The row must have all eight columns id, navName, navUrl, parid, depth, IsSelect,
            // navPath and describe, or the indexer in LoadFromRow throws ArgumentException.
            LoadFromRow(row);
        }
        /// <summary>
        /// 编号
        /// </summary>
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 菜单名
        /// </summary>
        public string navName
        {
            set { _navname = value; }
            get { return _navname; }
        }
        /// <summary>
        /// 链接
        /// </summary>
        public string navUrl
        {
            set { _navurl = value; }
            get { return _navurl; }
        }
        /// <summary>
        /// 上级菜单ID
        /// </summary>
        public int parid
        {
            set { _parid = value; }
            get { return _parid; }
        }
        /// <summary>
        /// 层次
        /// </summary>
        public int depth
        {
            set { _depth = value; }
            get { return _depth; }
        }
        /// <summary>
        /// 是否选中
        /// </summary>
        public int IsSelect
        {
            set { _isselect = value; }
            get { return _isselect; }
        }
        /// <summary>
        /// 路径
        /// </summary>
        public string navPath
        {
            set { _navpath = value; }
            get { return _navpath; }
        }
        /// <summary>
        /// 说明
        /// </summary>
        public string describe
        {
            set { _describe = value; }
            get { return _describe; }
        }
        #endregion Model

        /// <summary>
        /// DBNull leaves the property as it was. Some queries of this table select no PersistStatus
        /// column, so it is read only when the row has one.
        /// </summary>
        protected void LoadFromRow(DataRow row)
        {
            // Each DBNull test comes before the conversion, because Convert.ToInt32 throws
            // InvalidCastException on DBNull. A skipped int keeps its previous value, which is 0
            // on a new object.
            if (!row["id"].Equals(DBNull.Value))
                this.id = Convert.ToInt32(row["id"]);
            if (!row["navName"].Equals(DBNull.Value))
                this.navName = Convert.ToString(row["navName"]);
            if (!row["navUrl"].Equals(DBNull.Value))
                this.navUrl = Convert.ToString(row["navUrl"]);
            if (!row["parid"].Equals(DBNull.Value))
                this.parid = Convert.ToInt32(row["parid"]);
            if (!row["depth"].Equals(DBNull.Value))
                this.depth = Convert.ToInt32(row["depth"]);
            if (!row["IsSelect"].Equals(DBNull.Value))
                this.IsSelect = Convert.ToInt32(row["IsSelect"]);
            if (!row["navPath"].Equals(DBNull.Value))
                this.navPath = Convert.ToString(row["navPath"]);
            if (!row["describe"].Equals(DBNull.Value))
                this.describe = Convert.ToString(row["describe"]);
            // This is an unboxing cast, so DBNull or a non-matching numeric type in this column
            // throws InvalidCastException.
            if (row.Table.Columns.Contains("PersistStatus"))
                this.PersistStatus = (ModelBase.EnumPersistStatus)row["PersistStatus"];
        }
    }
}
