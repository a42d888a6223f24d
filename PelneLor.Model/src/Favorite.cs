/*
 * Maps one favourites row onto a ModelBase-derived object whose properties are plain get/set
 * wrappers over private fields. The DataRow constructor copies values through LoadFromRow. That
 * needs a row with the ID, CollectionType, CollectionID, CollectionName, CollectionDate and
 * CollectionUserID columns, because indexing a DataRow by a missing column name throws. A row
 * lacking only PersistStatus is accepted.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    /// <summary>
    /// 收藏夹 (table PelneLor_Favorite)
    /// </summary>
    public class Favorite : ModelBase
    {
        #region Model
        private int _id;
        private int _collectiontype;
        private int _collectionid;
        private string _collectionname;
        /// <summary>
        /// Nullable, so an object loaded from a row whose date is DBNull keeps null here instead of
        /// a default date.
        /// </summary>
        private DateTime? _collectiondate;
        private int _collectionuserid;

        public Favorite()
        { }

        /// <summary>
        /// 从数据行读取
        /// </summary>
        public Favorite(DataRow row)
        {
            // Because LoadFromRow skips DBNull columns, any field whose column is null keeps its
            // default: 0 for the ints and null for the name and date.
            LoadFromRow(row);
        }
        /// <summary>
        /// 编号
        /// </summary>
        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 收藏类型
        /// </summary>
        public int CollectionType
        {
            set { _collectiontype = value; }
            get { return _collectiontype; }
        }
        /// <summary>
        /// 收藏对象ID
        /// </summary>
        public int CollectionID
        {
            set { _collectionid = value; }
            get { return _collectionid; }
        }
        /// <summary>
        /// 收藏者名称
        /// </summary>
        public string CollectionName
        {
            set { _collectionname = value; }
            get { return _collectionname; }
        }
        /// <summary>
        /// 收藏时间
        /// </summary>
        public DateTime? CollectionDate
        {
            set { _collectiondate = value; }
            get { return _collectiondate; }
        }
        /// <summary>
        /// 收藏者ID
        /// </summary>
        public int CollectionUserID
        {
            set { _collectionuserid = value; }
            get { return _collectionuserid; }
        }
        #endregion Model

        /// <summary>
        /// DBNull leaves the property as it was. Some queries of this table select no PersistStatus
        /// column, so it is read only when the row has one.
        /// </summary>
        protected void LoadFromRow(DataRow row)
        {
            // Each column is tested against DBNull before conversion, because Convert.ToInt32 on
            // DBNull.Value throws an InvalidCastException.
            if (!row["ID"].Equals(DBNull.Value))
                this.ID = Convert.ToInt32(row["ID"]);
            if (!row["CollectionType"].Equals(DBNull.Value))
                this.CollectionType = Convert.ToInt32(row["CollectionType"]);
            if (!row["CollectionID"].Equals(DBNull.Value))
                this.CollectionID = Convert.ToInt32(row["CollectionID"]);
            if (!row["CollectionName"].Equals(DBNull.Value))
                this.CollectionName = Convert.ToString(row["CollectionName"]);
            // Convert.ToDateTime on DBNull.Value would throw, so a null date leaves CollectionDate
            // untouched.
            if (!row["CollectionDate"].Equals(DBNull.Value))
                this.CollectionDate = Convert.ToDateTime(row["CollectionDate"]);
            if (!row["CollectionUserID"].Equals(DBNull.Value))
                this.CollectionUserID = Convert.ToInt32(row["CollectionUserID"]);
            // The cast unboxes the column value directly, so it must hold the enum or its
            // underlying integer type. A DBNull value here would throw.
            if (row.Table.Columns.Contains("PersistStatus"))
                this.PersistStatus = (ModelBase.EnumPersistStatus)row["PersistStatus"];
        }
    }
}
