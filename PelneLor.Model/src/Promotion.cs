/*
 * Holds one promotion, with its time window, consumption bounds, target lists and explanatory
 * text, filled from a DataRow by the row constructor or by calling LoadFromRow again on an
 * existing instance. Each column is assigned only when it is not DBNull.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    /// <summary>
    /// Promotion row model. Unlike PelneLor_Shop it does not derive from ModelBase and carries no
    /// PersistStatus.
    /// </summary>
    public class Promotion
    {
        #region ---------- model define ----------
        /// <summary>
        /// Non-nullable, so SP_ID stays 0 when unset or when the row's SP_ID column is DBNull.
        /// </summary>
        private int _sp_id;
        private string _sp_name;
        /// <summary>
        /// The start and end times are plain DateTime, so a DBNull column leaves DateTime.MinValue
        /// on a new instance instead of null.
        /// </summary>
        private DateTime _sp_starttime;
        private DateTime _sp_endtime;
        private string _sp_userrank;
        private string _sp_prolist;
        /// <summary>
        /// The consumption bounds, SP_Fashion, SP_M and SP_P are nullable and stay null when their
        /// columns are DBNull.
        /// </summary>
        private decimal? _sp_minconsume;
        private decimal? _sp_maxconsume;
        private int? _sp_fashion;
        private decimal? _sp_m;
        private decimal? _sp_p;
        private string _sp_gifilist;
        private string _sp_explain;

        public int SP_ID
        {
            get { return _sp_id; }
            set { _sp_id = value; }
        }
        public string SP_Name
        {
            get { return _sp_name; }
            set { _sp_name = value; }
        }
        public DateTime SP_StartTime
        {
            get { return _sp_starttime; }
            set { _sp_starttime = value; }
        }
        public DateTime SP_EndTime
        {
            get { return _sp_endtime; }
            set { _sp_endtime = value; }
        }
        public string SP_UserRank
        {
            get { return _sp_userrank; }
            set { _sp_userrank = value; }
        }
        public string SP_ProList
        {
            get { return _sp_prolist; }
            set { _sp_prolist = value; }
        }
        public decimal? SP_MinConsume
        {
            get { return _sp_minconsume; }
            set { _sp_minconsume = value; }
        }
        public decimal? SP_MaxConsume
        {
            get { return _sp_maxconsume; }
            set { _sp_maxconsume = value; }
        }
        public int? SP_Fashion
        {
            get { return _sp_fashion; }
            set { _sp_fashion = value; }
        }
        public decimal? SP_M
        {
            get { return _sp_m; }
            set { _sp_m = value; }
        }
        public decimal? SP_P
        {
            get { return _sp_p; }
            set { _sp_p = value; }
        }
        public string SP_GifiList
        {
            get { return _sp_gifilist; }
            set { _sp_gifilist = value; }
        }
        public string SP_Explain
        {
            get { return _sp_explain; }
            set { _sp_explain = value; }
        }
        #endregion model define

        /// <summary>
        /// Leaves SP_ID at 0, both times at DateTime.MinValue and every other field null.
        /// </summary>
        public Promotion() { }

        public Promotion(DataRow DRow)
        {
            LoadFromRow(DRow);
        }

        #region ---------- LoadFromRow ----------
        /// <summary>
        /// Assigns only non-DBNull columns, so a null column leaves the property with its previous
        /// value and reusing an instance can keep values from an earlier row. Every column listed
        /// must exist in the row's table or the indexer throws ArgumentException; unlike
        /// PelneLor_Shop there is no optional column wrapped in try/catch.
        /// </summary>
        public void LoadFromRow(DataRow row)
        {
            if (!row["SP_ID"].Equals(DBNull.Value)) SP_ID = Convert.ToInt32(row["SP_ID"]);
            // Text columns call the value's own ToString, reached only after the DBNull check, so
            // these properties are null only when the column was DBNull on a new instance.
            if (!row["SP_Name"].Equals(DBNull.Value)) SP_Name = row["SP_Name"].ToString();
            if (!row["SP_StartTime"].Equals(DBNull.Value)) SP_StartTime = Convert.ToDateTime(row["SP_StartTime"]);
            if (!row["SP_EndTime"].Equals(DBNull.Value)) SP_EndTime = Convert.ToDateTime(row["SP_EndTime"]);
            if (!row["SP_Explain"].Equals(DBNull.Value)) SP_Explain = row["SP_Explain"].ToString();
            if (!row["SP_Fashion"].Equals(DBNull.Value)) SP_Fashion = Convert.ToInt32(row["SP_Fashion"]);
            if (!row["SP_GifiList"].Equals(DBNull.Value)) SP_GifiList = row["SP_GifiList"].ToString();
            // Convert.ToDecimal takes numeric column types such as decimal, double or int
            // directly; a string value would be parsed with the current culture.
            if (!row["SP_MaxConsume"].Equals(DBNull.Value)) SP_MaxConsume = Convert.ToDecimal(row["SP_MaxConsume"]);
            if (!row["SP_MinConsume"].Equals(DBNull.Value)) SP_MinConsume = Convert.ToDecimal(row["SP_MinConsume"]);
            if (!row["SP_ProList"].Equals(DBNull.Value)) SP_ProList = row["SP_ProList"].ToString();
            if (!row["SP_UserRank"].Equals(DBNull.Value)) SP_UserRank = row["SP_UserRank"].ToString();
            if (!row["SP_M"].Equals(DBNull.Value)) SP_M = Convert.ToDecimal(row["SP_M"]);
            if (!row["SP_P"].Equals(DBNull.Value)) SP_P = Convert.ToDecimal(row["SP_P"]);
        }
        #endregion
    }
}
