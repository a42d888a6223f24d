/*
 * Holds one record from the table read by LoadFromRow, which the DataRow constructor calls. Each
 * column is copied into its property only when it is not DBNull. A skipped column keeps the field
 * default: 0 for ID and OrderID, and null for the string and nullable fields.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    public class Provinces : ModelBase
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public Provinces()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="row">数据行</param>
        public Provinces(DataRow row)
        {
            // The row must contain every column read below, because DataRow's name indexer throws
            // ArgumentException for a column the row does not have.
            LoadFromRow(row);
        }

        #endregion

        #region 自定义属性
        private int id;
        /// <summary>
        /// This is not nullable, so a DBNull ID column leaves 0, which looks the same as a stored
        /// 0.
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        private string province_city;
        public string Province_city
        {
            get { return province_city; }
            set { province_city = value; }
        }
        private string enprovince_city;
        public string Enprovince_city
        {
            get { return enprovince_city; }
            set { enprovince_city = value; }
        }
        private int? fid;
        public int? Fid
        {
            get { return fid; }
            set { fid = value; }
        }
        private DateTime? addDate;
        public DateTime? AddDate
        {
            get { return addDate; }
            set { addDate = value; }
        }
        private int? depth;
        public int? Depth
        {
            get { return depth; }
            set { depth = value; }
        }
        private string parentPath;
        public string ParentPath
        {
            get { return parentPath; }
            set { parentPath = value; }
        }
        private int? isUse;
        public int? IsUse
        {
            get { return isUse; }
            set { isUse = value; }
        }
        private int? child;
        public int? Child
        {
            get { return child; }
            set { child = value; }
        }
        private int orderID;
        /// <summary>
        /// Like ID, this keeps 0 when the column is DBNull, unlike the nullable Fid, Depth, IsUse
        /// and Child.
        /// </summary>
        public int OrderID
        {
            get { return orderID; }
            set { orderID = value; }
        }
        #endregion
        #region 根据row填充对象

        protected void LoadFromRow(DataRow row)
        {
            // Convert.ToInt32 rounds a decimal or double value to the nearest even integer, so 2.5
            // gives 2. A value outside the Int32 range throws OverflowException.
            if (!row["ID"].Equals(DBNull.Value))
                ID = Convert.ToInt32(row["ID"]);
            if (!row["Province_city"].Equals(DBNull.Value))
                Province_city = Convert.ToString(row["Province_city"]);
            if (!row["Enprovince_city"].Equals(DBNull.Value))
                Enprovince_city = Convert.ToString(row["Enprovince_city"]);
            if (!row["Fid"].Equals(DBNull.Value))
                Fid = Convert.ToInt32(row["Fid"]);
            // A DateTime value is taken as it is, while a string value is parsed with the current
            // culture's date format.
            if (!row["AddDate"].Equals(DBNull.Value))
                AddDate = Convert.ToDateTime(row["AddDate"]);
            if (!row["Depth"].Equals(DBNull.Value))
                Depth = Convert.ToInt32(row["Depth"]);
            if (!row["ParentPath"].Equals(DBNull.Value))
                ParentPath = Convert.ToString(row["ParentPath"]);
            if (!row["IsUse"].Equals(DBNull.Value))
                IsUse = Convert.ToInt32(row["IsUse"]);
            if (!row["Child"].Equals(DBNull.Value))
                Child = Convert.ToInt32(row["Child"]);
            if (!row["OrderID"].Equals(DBNull.Value))
                OrderID = Convert.ToInt32(row["OrderID"]);
            // This is read without a DBNull check, so the row must carry a non-null PersistStatus
            // holding the enum or its underlying integer type, or the unbox throws.
            PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }

        #endregion
    }
}
