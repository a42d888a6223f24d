/*
 * Models a product category node, with its parent ID, sort order, parent path and root ID, and
 * copies it from and to a DataRow. Some properties map to differently named columns:
 * ProC_CategroiesName reads ProC_Name and ProC_CategroiesID reads ProC_FatherID, and FillDataRow
 * writes them back under those same column names. Unlike the other loaders, this one tolerates a
 * missing or unreadable PersistStatus.
 */
using System;
using System.Data;
using System.Xml.Serialization;

namespace PelneLor.Model
{
    /// <summary>
    /// Pro_Categories 的摘要说明。
    /// </summary>
    public class Pro_Categories : ModelBase
    {
        public Pro_Categories()
		{

		}

        private int proC_ID;
        public int ProC_ID
        {
            get { return proC_ID; }
            set { proC_ID = value; }
        }
        private int proC_tuijian;
        public int ProC_tuijian
        {
            get { return proC_tuijian; }
            set { proC_tuijian = value; }
        }
        /// <summary>
        /// The string fields start as empty strings, so a category loaded from a row with DBNull
        /// text columns reports "" rather than null.
        /// </summary>
        private string proC_CategroiesName = string.Empty;

        public string ProC_CategroiesName
        {
            get { return proC_CategroiesName; }
            set { proC_CategroiesName = value; }
        }
        private int? proC_CategroiesID;
        public int? ProC_CategroiesID
        {
            get { return proC_CategroiesID; }
            set { proC_CategroiesID = value; }
        }
        private int? proC_OrderID;
        public int? ProC_OrderID
        {
            get { return proC_OrderID; }
            set { proC_OrderID = value; }
        }
        private string proC_Description = string.Empty;
        public string ProC_Description
        {
            get { return proC_Description; }
            set { proC_Description = value; }
        }
        private string proC_ParentPath = string.Empty;
        public string ProC_ParentPath
        {
            get { return proC_ParentPath; }
            set { proC_ParentPath = value; }
        }
        private int proC_RootID;
        public int ProC_RootID
        {
            get { return proC_RootID; }
            set { proC_RootID = value; }
        }
 #region 构造函数
        public Pro_Categories(DataRow row)
        {
            LoadFromRow(row);
        }

        #endregion
        /// <summary>
        /// Columns holding DBNull are skipped, which leaves earlier values in place. ProC_ID,
        /// ProC_tuijian and ProC_RootID are not nullable and stay 0 when the row holds null for
        /// them.
        /// </summary>
        public void LoadFromRow(DataRow row)
		{
            if (!row["ProC_ID"].Equals(DBNull.Value)) ProC_ID = Convert.ToInt32(row["ProC_ID"]);
            if (!row["ProC_tuijian"].Equals(DBNull.Value)) ProC_tuijian = Convert.ToInt32(row["ProC_tuijian"]);
            if (!row["ProC_Name"].Equals(DBNull.Value)) ProC_CategroiesName = Convert.ToString(row["ProC_Name"]);
            if (!row["ProC_FatherID"].Equals(DBNull.Value)) ProC_CategroiesID = Convert.ToInt32(row["ProC_FatherID"]);
            if (!row["ProC_OrderID"].Equals(DBNull.Value)) ProC_OrderID = Convert.ToInt32(row["ProC_OrderID"]);
            if (!row["ProC_Description"].Equals(DBNull.Value)) ProC_Description = Convert.ToString(row["ProC_Description"]);
            if (!row["ProC_ParentPath"].Equals(DBNull.Value)) ProC_ParentPath = Convert.ToString(row["ProC_ParentPath"]);
            if (!row["ProC_RootID"].Equals(DBNull.Value)) ProC_RootID = Convert.ToInt32(row["ProC_RootID"]); 
            // Any exception from reading or unboxing PersistStatus, such as a missing column or a
            // DBNull value, is swallowed. The status then keeps its earlier value, which is New
            // for a freshly built object.
            try
            {
                PersistStatus = (EnumPersistStatus)row["PersistStatus"];
            }
            catch
            {
            }

		}



        /// <summary>
        /// The target row must contain every column named here, including PersistStatus. Because
        /// property names differ from column names in the same way as in LoadFromRow, the two
        /// methods must be changed together.
        /// </summary>
        public void FillDataRow (DataRow newRow) {
            newRow["PersistStatus"] = PersistStatus;
            newRow["ProC_ID"] = ProC_ID;
            newRow["ProC_tuijian"] =ProC_tuijian;
            newRow["ProC_Name"] =ProC_CategroiesName;
            newRow["ProC_FatherID"] =ProC_CategroiesID;
            newRow["ProC_OrderID"] =ProC_OrderID;
            newRow["ProC_Description"] =ProC_Description;
            newRow["ProC_ParentPath"] =ProC_ParentPath;
            newRow["ProC_RootID"] =ProC_RootID;
		}


    }

}
