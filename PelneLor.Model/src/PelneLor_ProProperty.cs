/*
 * Holds one property row (field name, value, type, term and order) keyed by ProP_ID. It is filled
 * by hand, from a DataRow, or from the first row of a DataSet's first table. Both loading
 * constructors go through LoadFromRow, which copies each non-DBNull column and then casts
 * PersistStatus.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    public class PelneLor_ProProperty : ModelBase
    {
        #region Model

        private int _prop_id;
        /// <summary>
        /// Text here, where the other models hold Pro_ID as an int. LoadFromRow converts the column
        /// with Convert.ToString whatever its stored type, so an integer 42 becomes "42".
        /// </summary>
        private string _pro_id;
        private string _prop_filed;
        private string _prop_value;
        private int? _prop_type;
        private int? _prop_term;
        private int? _prop_order;
        public PelneLor_ProProperty()
        { }

        public PelneLor_ProProperty(DataRow row)
        {
            LoadFromRow(row);
        }
        /// <summary>
        /// Only the first row of Tables[0] is used; later rows are ignored. With zero rows nothing
        /// is loaded, and the instance keeps its defaults: ProP_ID 0, the rest null. A DataSet with
        /// no tables throws at Tables[0].
        /// </summary>
        public PelneLor_ProProperty(DataSet ds)
        {
            if (ds.Tables[0].Rows.Count == 0)
            {
            }
            else
            {
                LoadFromRow(ds.Tables[0].Rows[0]);
            }
        }

        public int ProP_ID
        {
            set { _prop_id = value; }
            get { return _prop_id; }
        }
        public string Pro_ID
        {
            set { _pro_id = value; }
            get { return _pro_id; }
        }
        public string ProP_Filed
        {
            set { _prop_filed = value; }
            get { return _prop_filed; }
        }
        public string ProP_Value
        {
            set { _prop_value = value; }
            get { return _prop_value; }
        }
        public int? ProP_Type
        {
            set { _prop_type = value; }
            get { return _prop_type; }
        }
        public int? ProP_Term
        {
            set { _prop_term = value; }
            get { return _prop_term; }
        }
        public int? ProP_Order
        {
            set { _prop_order = value; }
            get { return _prop_order; }
        }
        #endregion Model

        /// <summary>
        /// This is public, so a caller can reload an existing instance. DBNull columns then keep
        /// the values already held instead of clearing them.
        /// </summary>
        public void LoadFromRow(DataRow row)
        {
            if (!row["Pro_ID"].Equals(DBNull.Value))
                this.Pro_ID = Convert.ToString(row["Pro_ID"]);
            if (!row["ProP_Filed"].Equals(DBNull.Value))
                this.ProP_Filed = Convert.ToString(row["ProP_Filed"]);
            if (!row["ProP_Value"].Equals(DBNull.Value))
                this.ProP_Value = Convert.ToString(row["ProP_Value"]);
            if (!row["ProP_Type"].Equals(DBNull.Value))
                this.ProP_Type = Convert.ToInt32(row["ProP_Type"]);
            if (!row["ProP_Term"].Equals(DBNull.Value))
                this.ProP_Term = Convert.ToInt32(row["ProP_Term"]);
            if (!row["ProP_Order"].Equals(DBNull.Value))
                this.ProP_Order = Convert.ToInt32(row["ProP_Order"]);
            // The key is read last, so a failure on any earlier column leaves ProP_ID at its
            // previous value.
            if (!row["ProP_ID"].Equals(DBNull.Value))
                this.ProP_ID = Convert.ToInt32(row["ProP_ID"]);
            // This is an unboxing cast with no guard; DBNull or a missing PersistStatus column
            // throws after every property has already been set.
            this.PersistStatus = (ModelBase.EnumPersistStatus)row["PersistStatus"];
        }
    }
}
