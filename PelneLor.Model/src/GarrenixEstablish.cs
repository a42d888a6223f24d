/*
 * Holds one record as private fields behind get/set properties. It is filled by hand after the
 * parameterless constructor, or from a DataRow through the DataRow constructor, which hands the
 * row to LoadFromDataRow. LoadFromDataRow copies each named column into its property with Convert,
 * then copies PersistStatus, a member inherited from ModelBase. Sixteen columns are read with no
 * guard, so the row must carry them. The last four reads sit in their own try blocks, so a row
 * without those columns still loads.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    public class GarrenixEstablish : ModelBase
    {
        #region Model

        private int _id;
        private string _member;
        /// <summary>
        /// Nullable, so a new instance can tell a value never loaded (null) from a loaded 0; the
        /// plain int fields cannot make that distinction.
        /// </summary>
        private int? _garrenixid;
        private DateTime? _datetime;
        private string _garrenixname;
        private string _garrenixnamegj;
        private string _province;
        private string _city;
        private string _opengrade;
        private string _joinaway;
        private string _picture;
        private string _briefintroduction;
        private string _area;
        /// <summary>
        /// Backs SL and is loaded from the lower-case column sl, inside a try block, so a row
        /// without that column leaves it at 0 on a new instance.
        /// </summary>
        private int _sl;
        private int _Number;
        private int _sticksnumber;
        /// <summary>
        /// Backs Recommend, which is one of the guarded reads in LoadFromDataRow, so a missing or
        /// unconvertible column leaves it unchanged with no error.
        /// </summary>
        private int _Recommend;
        private string _Merchandise;
        private string _Announce;
        /// <summary>
        /// Leaves every field at its default (ints 0, nullables and strings null) for the caller to
        /// set by hand.
        /// </summary>
        public GarrenixEstablish()
        { }
        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }

        public string Merchandise
        {
            set { _Merchandise = value; }
            get { return _Merchandise; }

        }
        public int Number
        {
            set { _Number = value; }
            get { return _Number; }

        }
        public int sticksnumber
        {
            set { _sticksnumber = value; }
            get { return _sticksnumber; }

        }
        public int Recommend
        {
            set { _Recommend=value; }
            get { return _Recommend; }

        }
        public int SL
        {
            set { _sl = value; }
            get { return _sl; }
        }
        public string Member
        {
            set { _member = value; }
            get { return _member; }
        }
        public int? GarrenixID
        {
            set { _garrenixid = value; }
            get { return _garrenixid; }
        }
        public DateTime? Datetime
        {
            set { _datetime = value; }
            get { return _datetime; }
        }
        public string Garrenixname
        {
            set { _garrenixname = value; }
            get { return _garrenixname; }
        }
        public string Garrenixnamegj
        {
            set { _garrenixnamegj = value; }
            get { return _garrenixnamegj; }
        }
        public string Province
        {
            set { _province = value; }
            get { return _province; }
        }
        public string City
        {
            set { _city = value; }
            get { return _city; }
        }
        public string Opengrade
        {
            set { _opengrade = value; }
            get { return _opengrade; }
        }
        public string Joinaway
        {
            set { _joinaway = value; }
            get { return _joinaway; }
        }
        public string Picture
        {
            set { _picture = value; }
            get { return _picture; }
        }
        public string Briefintroduction
        {
            set { _briefintroduction = value; }
            get { return _briefintroduction; }
        }
        public string Area
        {
            set { _area = value; }
            get { return _area; }
        }

        public string Announce
        {
            set { _Announce = value; }
            get { return _Announce; }

        }
        #endregion Model
        /// <summary>
        /// Builds and loads in one step. A missing unguarded column or a failed conversion in
        /// LoadFromDataRow escapes from here, so no instance is returned.
        /// </summary>
        public GarrenixEstablish(DataRow dRow)
        {
            LoadFromDataRow(dRow);
        }
        /// <summary>
        /// A DBNull column leaves the property as it was rather than resetting it. On a fresh
        /// instance GarrenixID and Datetime stay null, ints stay 0 and strings stay null. On a
        /// reused instance the earlier values remain. Columns are read in order, so a failure part
        /// way leaves earlier properties set and later ones untouched.
        /// </summary>
        public void LoadFromDataRow(DataRow row)
        {
            // The DataRow indexer throws ArgumentException when the table has no column of that
            // name, so each of these unguarded reads makes its column required.
            if (!row["ID"].Equals(DBNull.Value))
                this.ID = Convert.ToInt32(row["ID"]);
            if (!row["Member"].Equals(DBNull.Value))
                this.Member = Convert.ToString(row["Member"]);
            if (!row["GarrenixID"].Equals(DBNull.Value))
                this.GarrenixID = Convert.ToInt32(row["GarrenixID"]);
            // Convert.ToDateTime takes a DateTime value or a parseable string; a string it cannot
            // parse throws FormatException and stops the load at this point.
            if (!row["Datetime"].Equals(DBNull.Value))
                this.Datetime = Convert.ToDateTime(row["Datetime"]);
            if (!row["Garrenixname"].Equals(DBNull.Value))
                this.Garrenixname = Convert.ToString(row["Garrenixname"]);
            if (!row["Garrenixnamegj"].Equals(DBNull.Value))
                this.Garrenixnamegj = Convert.ToString(row["Garrenixnamegj"]);
            if (!row["Province"].Equals(DBNull.Value))
                this.Province = Convert.ToString(row["Province"]);
            if (!row["City"].Equals(DBNull.Value))
                this.City = Convert.ToString(row["City"]);
            if (!row["Opengrade"].Equals(DBNull.Value))
                this.Opengrade = Convert.ToString(row["Opengrade"]);
            if (!row["Joinaway"].Equals(DBNull.Value))
                this.Joinaway = Convert.ToString(row["Joinaway"]);
            if (!row["Picture"].Equals(DBNull.Value))
                this.Picture = Convert.ToString(row["Picture"]);
            if (!row["Briefintroduction"].Equals(DBNull.Value))
                this.Briefintroduction = Convert.ToString(row["Briefintroduction"]);
            if (!row["Area"].Equals(DBNull.Value))
                this.Area = Convert.ToString(row["Area"]);
            // Convert.ToInt32 throws OverflowException for a value outside the int range, for
            // example a bigint column holding 3000000000.
            if (!row["Number"].Equals(DBNull.Value))
                this.Number = Convert.ToInt32(row["Number"]);
            if (!row["sticksnumber"].Equals(DBNull.Value))
                this.sticksnumber = Convert.ToInt32(row["sticksnumber"]);
            if (!row["Merchandise"].Equals(DBNull.Value))
                this.Merchandise = Convert.ToString(row["Merchandise"]);

            // Each try below swallows every exception, whether the column is missing or the
            // conversion fails, and the field keeps its earlier value with no sign of failure. The
            // blocks are separate, so one failing does not skip the next.
            try
            {
                if (!row["Announce"].Equals(DBNull.Value))
                    this.Announce = Convert.ToString(row["Announce"]);
            } catch
            { }
            try
            {
                if (!row["Recommend"].Equals(DBNull.Value))
                    this.Recommend = Convert.ToInt32(row["Recommend"]);
            } catch
            { }
            try
            {
                if (!row["sl"].Equals(DBNull.Value))
                    this.SL  = Convert.ToInt32(row["sl"]);
            } catch
            { }
            try
            {
                // This is an unboxing cast, so it works only when the stored object is the enum or
                // its exact underlying integer type. DBNull, another numeric type or a missing
                // column throws here, the exception is swallowed, and PersistStatus stays as it
                // was.
                this.PersistStatus = (ModelBase.EnumPersistStatus)row["PersistStatus"];
            } catch
            { 
            } 
        }
    }
}
