/*
 * Holds one TerraceManage record, whose eleven TM_ values are kept in private fields behind plain
 * properties. It can be built empty, from a DataRow, or from a DataSet. Both loading constructors
 * go through LoadFromRow, which copies only non-DBNull columns and then casts PersistStatus to
 * EnumPersistStatus.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    public class TerraceManage : ModelBase
    {
        #region 变量

        private int tm_ID;
        private int tm_paixu;
        private string tm_Seller;
        private string tm_key;
        /// <summary>
        /// Only TM_Expenses and TM_Sz are nullable. The other int fields read 0 when never set or
        /// when their column is DBNull.
        /// </summary>
        private decimal? tm_Expenses;
        private int? tm_Sz;
        private string tm_name;
        private int tm_Payment;
        private int tm_PutoutID;
        private int tm_PutoutTypeID;
        private string tm_account;

        #endregion

        #region 属性

        public int TM_ID
        {
            get { return tm_ID; }
            set { tm_ID = value; }
        }

        public int TM_paixu
        {
            get { return tm_paixu; }
            set { tm_paixu = value; }
        }

        public string TM_Seller
        {
            get { return tm_Seller; }
            set { tm_Seller = value; }
        }

        public string TM_key
        {
            get { return tm_key; }
            set { tm_key = value; }
        }

        public string TM_Account
        {
            get { return tm_account; }
            set { tm_account = value; }
        }

        public decimal? TM_Expenses
        {
            get { return tm_Expenses; }
            set { tm_Expenses = value; }
        }

        public int? TM_Sz
        {
            get { return tm_Sz; }
            set { tm_Sz = value; }
        }

        public string TM_name
        {
            get { return tm_name; }
            set { tm_name = value; }
        }

        public int TM_Payment
        {
            get { return tm_Payment; }
            set { tm_Payment = value; }
        }

        public int TM_PutoutID
        {
            get { return tm_PutoutID; }
            set { tm_PutoutID = value; }
        }

        public int TM_PutoutTypeID
        {
            get { return tm_PutoutTypeID; }
            set { tm_PutoutTypeID = value; }
        }
        #endregion

        #region 构造方法
        public TerraceManage()
        {
        }

        public TerraceManage(DataRow row)
        {
            LoadFromRow(row);
        }

        /// <summary>
        /// Loads from the first row of the first table only, and ignores any further rows. An empty
        /// first table leaves every property at its default, while a DataSet with no tables makes
        /// Tables[0] throw.
        /// </summary>
        public TerraceManage(DataSet ds)
        {
            if (ds.Tables[0].Rows.Count == 0)
                return;
            LoadFromRow(ds.Tables[0].Rows[0]);
        }
        #endregion

        public void LoadFromRow(DataRow row)
        {
            if (!row["TM_ID"].Equals(DBNull.Value)) TM_ID = Convert.ToInt32(row["TM_ID"]);
            // A DBNull here leaves TM_paixu at its prior value, which is 0 on a freshly built
            // instance because the field is non-nullable.
            if (!row["TM_paixu"].Equals(DBNull.Value)) TM_paixu = Convert.ToInt32(row["TM_paixu"]);
            if (!row["TM_Seller"].Equals(DBNull.Value)) TM_Seller = Convert.ToString(row["TM_Seller"]);
            if (!row["TM_key"].Equals(DBNull.Value)) TM_key = Convert.ToString(row["TM_key"]);
            if (!row["TM_Sz"].Equals(DBNull.Value)) TM_Sz = Convert.ToInt32(row["TM_Sz"]);
            // Convert.ToDecimal takes a numeric column value as it is and parses text using the
            // current culture.
            if (!row["TM_Expenses"].Equals(DBNull.Value)) TM_Expenses = Convert.ToDecimal(row["TM_Expenses"]);
            if (!row["TM_Payment"].Equals(DBNull.Value)) TM_Payment = Convert.ToInt32(row["TM_Payment"]);
            if (!row["TM_name"].Equals(DBNull.Value)) TM_name = Convert.ToString(row["TM_name"]);
            if (!row["TM_PutoutID"].Equals(DBNull.Value)) TM_PutoutID = Convert.ToInt32(row["TM_PutoutID"]);
            if (!row["TM_PutoutTypeID"].Equals(DBNull.Value)) TM_PutoutTypeID = Convert.ToInt32(row["TM_PutoutTypeID"]);
            if (!row["TM_Account"].Equals(DBNull.Value)) TM_Account = Convert.ToString(row["TM_Account"]);
            // The row must have a PersistStatus column holding the enum's underlying type. A
            // DBNull value throws InvalidCastException here, after every other property has
            // already been set.
            PersistStatus = (EnumPersistStatus) row["PersistStatus"];
        }
    }
}
