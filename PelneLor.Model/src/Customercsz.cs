/*
 * Maps one data row onto a plain property bag and back again, converting between DBNull and
 * nullable CLR values at both ends. Rows come in through LoadFromRow, which the DataRow and
 * DataSet constructors call, or by calling it directly on an existing instance. FillDataRow goes
 * the other way and writes every property, plus the inherited PersistStatus, into a row the caller
 * supplies. Both methods look up columns by name, so the row's table must carry every CP_ column
 * and a PersistStatus column, or the indexer throws ArgumentException.
 */
using System;
using System.Data;
using TryCode;

namespace PelneLor.Model
{

    /// <summary>
    /// Value types other than CP_ID are nullable so that a database NULL survives the round trip as
    /// null rather than collapsing to 0 or DateTime.MinValue; strings use null for the same
    /// purpose.
    /// </summary>
    public class Customercsz : ModelBase
    {
		/// <summary>
		/// CP_ID is the only non-nullable value field, so an unloaded instance or a NULL column
		/// leaves it at 0, and FillDataRow always writes a number for it, never DBNull.
		/// </summary>
		private int _cp_id;
        public int CP_ID
        {
            get { return _cp_id; }
            set { _cp_id = value; }
        }
		private int? _cp_email;
        public int? CP_Email
        {
            get { return _cp_email; }
            set { _cp_email = value; }
        }
		private int? _cp_kqzc;
        public int? CP_Kqzc
        {
            get { return _cp_kqzc; }
            set { _cp_kqzc = value; }
        }
		private string _cp_jzzc;
        public string CP_Jzzc
        {
            get { return _cp_jzzc; }
            set { _cp_jzzc = value; }
        }
		private string _cp_zcbt;
        public string CP_Zcbt
        {
            get { return _cp_zcbt; }
            set { _cp_zcbt = value; }
        }
		private int? _cp_hdyz;
        public int? CP_Hdyz
        {
            get { return _cp_hdyz; }
            set { _cp_hdyz = value; }
        }
		private string _cp_hdyzwtone;
        public string CP_Hdyzwtone
        {
            get { return _cp_hdyzwtone; }
            set { _cp_hdyzwtone = value; }
        }
		private string _cp_hdyzwttwo;
        public string CP_Hdyzwttwo
        {
            get { return _cp_hdyzwttwo; }
            set { _cp_hdyzwttwo = value; }
        }
		private int? _cp_glyrz;
        public int? CP_Glyrz
        {
            get { return _cp_glyrz; }
            set { _cp_glyrz = value; }
        }
		private int? _cp_yjyz;
        public int? CP_Yjyz
        {
            get { return _cp_yjyz; }
            set { _cp_yjyz = value; }
        }
		private string _cp_fsyzyjlr;
        public string CP_Fsyzyjlr
        {
            get { return _cp_fsyzyjlr; }
            set { _cp_fsyzyjlr = value; }
        }
		private string _cp_zchssz;
        public string CP_Zchssz
        {
            get { return _cp_zchssz; }
            set { _cp_zchssz = value; }
        }
		private string _cp_zcsjf;
        public string CP_Zcsjf
        {
            get { return _cp_zcsjf; }
            set { _cp_zcsjf = value; }
        }
		private int? _cp_zhmmfs;
        public int? CP_Zhmmfs
        {
            get { return _cp_zhmmfs; }
            set { _cp_zhmmfs = value; }
        }
		/// <summary>
		/// Decimal rather than double, so a value read by Convert.ToDecimal keeps its exact scale,
		/// for example 12.50 stays 12.50.
		/// </summary>
		private decimal? _cp_dljf;
        public decimal? CP_Dljf
        {
            get { return _cp_dljf; }
            set { _cp_dljf = value; }
        }
		private string _cp_wthdone;
        public string CP_Wthdone
        {
            get { return _cp_wthdone; }
            set { _cp_wthdone = value; }
        }
		private string _cp_wthdtwo;
        public string CP_Wthdtwo
        {
            get { return _cp_wthdtwo; }
            set { _cp_wthdtwo = value; }
        }
		private int? _cp_zczsdj;
        public int? CP_Zczsdj
        {
            get { return _cp_zczsdj; }
            set { _cp_zczsdj = value; }
        }
		private int? _cp_zcdjsl;
        public int? CP_Zcdjsl
        {
            get { return _cp_zcdjsl; }
            set { _cp_zcdjsl = value; }
        }
		/// <summary>
		/// Like CP_Zsjsj, this is filled with Convert.ToDateTime, so a string column is parsed with
		/// the current culture's date format, while a column that already holds DateTime is taken
		/// as is.
		/// </summary>
		private DateTime? _cp_zsqsj;
        public DateTime? CP_Zsqsj
        {
            get { return _cp_zsqsj; }
            set { _cp_zsqsj = value; }
        }
		private DateTime? _cp_zsjsj;
        public DateTime? CP_Zsjsj
        {
            get { return _cp_zsjsj; }
            set { _cp_zsjsj = value; }
        }
		private int? _cp_hyduyz;
        public int? CP_Hyduyz
        {
            get { return _cp_hyduyz; }
            set { _cp_hyduyz = value; }
        }
		private int? _cp_hyddl;
        public int? CP_Hyddl
        {
            get { return _cp_hyddl; }
            set { _cp_hyddl = value; }
        }
		private string _cp_jzdjrh;
        public string CP_Jzdjrh
        {
            get { return _cp_jzdjrh; }
            set { _cp_jzdjrh = value; }
        }
		private string _cp_jzyxqbl;
        public string CP_Jzyxqbl
        {
            get { return _cp_jzyxqbl; }
            set { _cp_jzyxqbl = value; }
        }
		private string _cp_jfdjbl;
        public string CP_Jfdjbl
        {
            get { return _cp_jfdjbl; }
            set { _cp_jfdjbl = value; }
        }
		private string _cp_jfyxqbl;
        public string CP_Jfyxqbl
        {
            get { return _cp_jfyxqbl; }
            set { _cp_jfyxqbl = value; }
        }
		private string _cp_djmc;
        public string CP_Djmc
        {
            get { return _cp_djmc; }
            set { _cp_djmc = value; }
        }
		private string _cp_djdw;
        public string CP_Djdw
        {
            get { return _cp_djdw; }
            set { _cp_djdw = value; }
        }
		private string _cp_zckx;
        public string CP_Zckx
        {
            get { return _cp_zckx; }
            set { _cp_zckx = value; }
        }
		private int? _cp_byid;
        public int? CP_ByID
        {
            get { return _cp_byid; }
            set { _cp_byid = value; }
        }
        /// <summary>
        /// Leaves every property at its default (CP_ID 0, the rest null) and PersistStatus at
        /// whatever the base class sets.
        /// </summary>
        public Customercsz()
        {
        }

        /// <summary>
        /// Copies one row at once, so all the column and cast rules of LoadFromRow apply here.
        /// </summary>
        public Customercsz(DataRow row)
        {
            LoadFromRow(row);
        }
        
        /// <summary>
        /// Reads only the first row of the first table; further rows and tables are ignored, and a
        /// DataSet with no tables throws at Tables[0].
        /// </summary>
        public Customercsz(System.Data.DataSet ds)
        {
            // An empty first table is not an error: construction returns early with all properties
            // at their defaults and PersistStatus never read.
            if (ds.Tables[0].Rows.Count == 0)
                return;
            
            LoadFromRow(ds.Tables[0].Rows[0]);
        }
        
        /// <summary>
        /// Each column is tested against DBNull before converting, because Convert methods throw on
        /// DBNull. A NULL column is skipped instead of cleared, so calling this on a reused
        /// instance keeps the previous value for that property rather than resetting it to null.
        /// </summary>
        public void LoadFromRow(DataRow row)
        {
            // Convert.ToInt32 also accepts other column types: a string "42" parses to 42, and a
            // decimal 12.5 rounds to even and gives 12, while 13.5 gives 14; a value outside int
            // range throws OverflowException.
            if (!row["CP_ID"].Equals(DBNull.Value)) 
                CP_ID = Convert.ToInt32(row["CP_ID"]);
                
            if (!row["CP_Email"].Equals(DBNull.Value)) 
                CP_Email = Convert.ToInt32(row["CP_Email"]);
                
            if (!row["CP_Kqzc"].Equals(DBNull.Value)) 
                CP_Kqzc = Convert.ToInt32(row["CP_Kqzc"]);
                
            // Convert.ToString on a non-string column formats it with the current culture, so a
            // numeric or date column yields culture-dependent text.
            if (!row["CP_Jzzc"].Equals(DBNull.Value)) 
                CP_Jzzc = Convert.ToString(row["CP_Jzzc"]);
                
            if (!row["CP_Zcbt"].Equals(DBNull.Value)) 
                CP_Zcbt = Convert.ToString(row["CP_Zcbt"]);
                
            if (!row["CP_Hdyz"].Equals(DBNull.Value)) 
                CP_Hdyz = Convert.ToInt32(row["CP_Hdyz"]);
                
            if (!row["CP_Hdyzwtone"].Equals(DBNull.Value)) 
                CP_Hdyzwtone = Convert.ToString(row["CP_Hdyzwtone"]);
                
            if (!row["CP_Hdyzwttwo"].Equals(DBNull.Value)) 
                CP_Hdyzwttwo = Convert.ToString(row["CP_Hdyzwttwo"]);
                
            if (!row["CP_Glyrz"].Equals(DBNull.Value)) 
                CP_Glyrz = Convert.ToInt32(row["CP_Glyrz"]);
                
            if (!row["CP_Yjyz"].Equals(DBNull.Value)) 
                CP_Yjyz = Convert.ToInt32(row["CP_Yjyz"]);
                
            if (!row["CP_Fsyzyjlr"].Equals(DBNull.Value)) 
                CP_Fsyzyjlr = Convert.ToString(row["CP_Fsyzyjlr"]);
                
            if (!row["CP_Zchssz"].Equals(DBNull.Value)) 
                CP_Zchssz = Convert.ToString(row["CP_Zchssz"]);
                
            if (!row["CP_Zcsjf"].Equals(DBNull.Value)) 
                CP_Zcsjf = Convert.ToString(row["CP_Zcsjf"]);
                
            if (!row["CP_Zhmmfs"].Equals(DBNull.Value)) 
                CP_Zhmmfs = Convert.ToInt32(row["CP_Zhmmfs"]);
                
            // Convert.ToDecimal on a double column can throw OverflowException for values beyond
            // decimal's range, and on a string column it parses with the current culture, where
            // "1,5" and "1.5" are read differently.
            if (!row["CP_Dljf"].Equals(DBNull.Value)) 
                CP_Dljf = Convert.ToDecimal(row["CP_Dljf"]);
                
            if (!row["CP_Wthdone"].Equals(DBNull.Value)) 
                CP_Wthdone = Convert.ToString(row["CP_Wthdone"]);
                
            if (!row["CP_Wthdtwo"].Equals(DBNull.Value)) 
                CP_Wthdtwo = Convert.ToString(row["CP_Wthdtwo"]);
                
            if (!row["CP_Zczsdj"].Equals(DBNull.Value)) 
                CP_Zczsdj = Convert.ToInt32(row["CP_Zczsdj"]);
                
            if (!row["CP_Zcdjsl"].Equals(DBNull.Value)) 
                CP_Zcdjsl = Convert.ToInt32(row["CP_Zcdjsl"]);
                
            if (!row["CP_Zsqsj"].Equals(DBNull.Value)) 
                CP_Zsqsj = Convert.ToDateTime(row["CP_Zsqsj"]);
                
            if (!row["CP_Zsjsj"].Equals(DBNull.Value)) 
                CP_Zsjsj = Convert.ToDateTime(row["CP_Zsjsj"]);
                
            if (!row["CP_Hyduyz"].Equals(DBNull.Value)) 
                CP_Hyduyz = Convert.ToInt32(row["CP_Hyduyz"]);
                
            if (!row["CP_Hyddl"].Equals(DBNull.Value)) 
                CP_Hyddl = Convert.ToInt32(row["CP_Hyddl"]);
                
            if (!row["CP_Jzdjrh"].Equals(DBNull.Value)) 
                CP_Jzdjrh = Convert.ToString(row["CP_Jzdjrh"]);
                
            if (!row["CP_Jzyxqbl"].Equals(DBNull.Value)) 
                CP_Jzyxqbl = Convert.ToString(row["CP_Jzyxqbl"]);
                
            if (!row["CP_Jfdjbl"].Equals(DBNull.Value)) 
                CP_Jfdjbl = Convert.ToString(row["CP_Jfdjbl"]);
                
            if (!row["CP_Jfyxqbl"].Equals(DBNull.Value)) 
                CP_Jfyxqbl = Convert.ToString(row["CP_Jfyxqbl"]);
                
            if (!row["CP_Djmc"].Equals(DBNull.Value)) 
                CP_Djmc = Convert.ToString(row["CP_Djmc"]);
                
            if (!row["CP_Djdw"].Equals(DBNull.Value)) 
                CP_Djdw = Convert.ToString(row["CP_Djdw"]);
                
            if (!row["CP_Zckx"].Equals(DBNull.Value)) 
                CP_Zckx = Convert.ToString(row["CP_Zckx"]);
                
            if (!row["CP_ByID"].Equals(DBNull.Value)) 
                CP_ByID = Convert.ToInt32(row["CP_ByID"]);
                
            // This is an unboxing cast, not a conversion: the column must hold a boxed
            // EnumPersistStatus or a value of its exact underlying type, otherwise an
            // InvalidCastException is thrown, and a DBNull here also throws because, unlike the
            // properties above, it is not guarded.
            this.PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }
        
        /// <summary>
        /// The caller must create the row from a table whose schema already has these columns. The
        /// row is only filled, not added to any table, and the column types decide whether the
        /// assigned values are accepted.
        /// </summary>
        public void FillDataRow(DataRow newRow)
        {
            // PersistStatus is written as the enum value itself, which matches what LoadFromRow
            // unboxes, so a row filled here and read back keeps its status.
            newRow["PersistStatus"] = this.PersistStatus;
            // Written directly because CP_ID cannot be null; a new, unsaved instance writes 0
            // here.
            newRow["CP_ID"] = CP_ID;
            // Boxing a null int? yields a null reference, so the cast to object lets ?? swap in
            // DBNull.Value, while a value such as 5 is boxed as int and stored as 5.
            newRow["CP_Email"] = (object)CP_Email ?? DBNull.Value;
            newRow["CP_Kqzc"] = (object)CP_Kqzc ?? DBNull.Value;
            // String properties are assigned without the DBNull substitution used for the nullable
            // value types, so a null string reaches the row as a plain null.
            newRow["CP_Jzzc"] = CP_Jzzc;
            newRow["CP_Zcbt"] = CP_Zcbt;
            newRow["CP_Hdyz"] = (object)CP_Hdyz ?? DBNull.Value;
            newRow["CP_Hdyzwtone"] = CP_Hdyzwtone;
            newRow["CP_Hdyzwttwo"] = CP_Hdyzwttwo;
            newRow["CP_Glyrz"] = (object)CP_Glyrz ?? DBNull.Value;
            newRow["CP_Yjyz"] = (object)CP_Yjyz ?? DBNull.Value;
            newRow["CP_Fsyzyjlr"] = CP_Fsyzyjlr;
            newRow["CP_Zchssz"] = CP_Zchssz;
            newRow["CP_Zcsjf"] = CP_Zcsjf;
            newRow["CP_Zhmmfs"] = (object)CP_Zhmmfs ?? DBNull.Value;
            // Same boxing pattern as the int? columns: a null decimal becomes DBNull, and a value
            // keeps its decimal type so the column receives it without rounding.
            newRow["CP_Dljf"] = (object)CP_Dljf ?? DBNull.Value;
            newRow["CP_Wthdone"] = CP_Wthdone;
            newRow["CP_Wthdtwo"] = CP_Wthdtwo;
            newRow["CP_Zczsdj"] = (object)CP_Zczsdj ?? DBNull.Value;
            newRow["CP_Zcdjsl"] = (object)CP_Zcdjsl ?? DBNull.Value;
            // The date columns follow the same pattern; a set value is stored as a DateTime with
            // its Kind unchanged, and null becomes DBNull.
            newRow["CP_Zsqsj"] = (object)CP_Zsqsj ?? DBNull.Value;
            newRow["CP_Zsjsj"] = (object)CP_Zsjsj ?? DBNull.Value;
            newRow["CP_Hyduyz"] = (object)CP_Hyduyz ?? DBNull.Value;
            newRow["CP_Hyddl"] = (object)CP_Hyddl ?? DBNull.Value;
            newRow["CP_Jzdjrh"] = CP_Jzdjrh;
            newRow["CP_Jzyxqbl"] = CP_Jzyxqbl;
            newRow["CP_Jfdjbl"] = CP_Jfdjbl;
            newRow["CP_Jfyxqbl"] = CP_Jfyxqbl;
            newRow["CP_Djmc"] = CP_Djmc;
            newRow["CP_Djdw"] = CP_Djdw;
            newRow["CP_Zckx"] = CP_Zckx;
            // The last column written; FillDataRow sets every column LoadFromRow reads, so the two
            // methods stay symmetric as long as columns are added to both.
            newRow["CP_ByID"] = (object)CP_ByID ?? DBNull.Value;
        }	
    }
}
