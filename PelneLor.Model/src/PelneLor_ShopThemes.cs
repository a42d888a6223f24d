/*
 * Holds one shop theme with TID, TName, TInfo, TDec and a nullable TState, filled through its
 * setters or from a DataRow by LoadFromRow. LoadFromRow skips DBNull columns and then casts the
 * PersistStatus column to EnumPersistStatus.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    public class PelneLor_ShopThemes : ModelBase
    {
        private int tID;
        private string tName;
        private string tInfo;
        private string tDec;
        /// <summary>
        /// Nullable so that a theme whose TState column is DBNull reports null instead of 0.
        /// </summary>
        private int? tState;

        public PelneLor_ShopThemes()
        {
        }

        public PelneLor_ShopThemes(DataRow row)
        {
            LoadFromRow(row);
        }

        public int TID
        {
            set
            {
                tID = value;
            }
            get { return this.tID; }
        }

        public string TName
        {
            set
            {
                tName = value;
            }
            get { return this.tName; }
        }

        public string TInfo
        {
            set
            {
                tInfo = value;
            }
            get { return this.tInfo; }
        }

        public string TDec
        {
            set
            {
                tDec = value;
            }
            get { return this.tDec; }
        }

        public int? TState
        {
            set
            {
                tState = value;
            }
            get { return this.tState; }
        }

        /// <summary>
        /// Public, so it can also reload an existing instance. Columns that are DBNull keep their
        /// earlier values rather than being cleared.
        /// </summary>
        public void LoadFromRow(DataRow row)
        {
            if (!row["TID"].Equals(DBNull.Value)) TID = Convert.ToInt32(row["TID"]);
            if (!row["TName"].Equals(DBNull.Value)) TName = Convert.ToString(row["TName"]);
            if (!row["TInfo"].Equals(DBNull.Value)) TInfo = Convert.ToString(row["TInfo"]);
            if (!row["TDec"].Equals(DBNull.Value)) TDec = Convert.ToString(row["TDec"]);
            if (!row["TState"].Equals(DBNull.Value)) TState = Convert.ToInt32(row["TState"]);
            // Throws InvalidCastException when PersistStatus is DBNull or is not the enum's
            // underlying type.
            PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }

    }
}
