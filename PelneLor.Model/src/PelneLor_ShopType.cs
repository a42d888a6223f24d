/*
 * Maps one shop-type row from a DataTable onto an object derived from ModelBase, with a nullable
 * number or a string for each column, plus the inherited PersistStatus. The DataRow constructor
 * delegates to LoadFromRow, which copies every column that is not DBNull and then sets
 * PersistStatus. The empty constructor leaves every property null except STID.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    /// <summary>
    /// 实体类YXShop_ShopType 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class PelneLor_ShopType : ModelBase
    {
        public PelneLor_ShopType()
        { }

        public PelneLor_ShopType(DataRow row)
        {
            LoadFromRow(row);
        }

        #region Model
        /// <summary>
        /// STID alone starts at 0 rather than null, so a new object, or one loaded from a row whose
        /// STID is DBNull, reports 0 instead of having no value.
        /// </summary>
        private int? _stid = 0;

        private string _stname;
        private decimal? _stprice;
        private int? _expenddays;
        private int? _procount;
        private string _content;
        private string _attribute;
        private int? _shopspace;
        private int? _taxis;
        /// <summary>
        /// 
        /// </summary>
        public int? STID
        {
            set { _stid = value; }
            get { return _stid; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string STName
        {
            set { _stname = value; }
            get { return _stname; }
        }
        /// <summary>
        /// 
        /// </summary>
        public decimal? STPrice
        {
            set { _stprice = value; }
            get { return _stprice; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int? ExpendDays
        {
            set { _expenddays = value; }
            get { return _expenddays; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int? ProCount
        {
            set { _procount = value; }
            get { return _procount; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Content
        {
            set { _content = value; }
            get { return _content; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Attribute
        {
            set { _attribute = value; }
            get { return _attribute; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int? ShopSpace
        {
            set { _shopspace = value; }
            get { return _shopspace; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int? Taxis
        {
            set { _taxis = value; }
            get { return _taxis; }
        }
        #endregion Model
        #region Methods

        /// <summary>
        /// All nine columns and PersistStatus must exist in the row's table, or the indexer throws.
        /// DBNull columns are skipped and keep their current value.
        /// </summary>
        public void LoadFromRow(DataRow row)
        {
            if (!row["STID"].Equals(DBNull.Value)) STID = Convert.ToInt32(row["STID"]);
            if (!row["STName"].Equals(DBNull.Value)) STName = Convert.ToString(row["STName"]);
            // When the column holds a number, Convert.ToDecimal converts it directly rather than
            // going through text.
            if (!row["STPrice"].Equals(DBNull.Value)) STPrice = Convert.ToDecimal(row["STPrice"]);
            if (!row["ExpendDays"].Equals(DBNull.Value)) ExpendDays = Convert.ToInt32(row["ExpendDays"]);
            if (!row["ProCount"].Equals(DBNull.Value)) ProCount = Convert.ToInt32(row["ProCount"]);
            if (!row["Content"].Equals(DBNull.Value)) Content = Convert.ToString(row["Content"]);
            if (!row["Attribute"].Equals(DBNull.Value)) Attribute = Convert.ToString(row["Attribute"]);
            if (!row["ShopSpace"].Equals(DBNull.Value)) ShopSpace = Convert.ToInt32(row["ShopSpace"]);
            if (!row["Taxis"].Equals(DBNull.Value)) Taxis = Convert.ToInt32(row["Taxis"]);

            // The cast has no DBNull check, so every row passed in must carry a non-null
            // PersistStatus of the enum or of its underlying integer type.
            PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }

        #endregion Methods
    }
}
