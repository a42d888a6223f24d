/*
 * Holds one comment-section record as typed fields, filled either by hand or from a DataRow. The
 * DataRow constructor hands the row to LoadFromRow. LoadFromRow copies each of the eight CF_
 * columns only when it is not DBNull, so a null column leaves its field at the default, 0 or null.
 * It then always sets the inherited PersistStatus from the row. The parameterless constructor
 * leaves every field at its default for building a new record in code.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
	/// <summary>
	/// 产品评论表中的评论栏目区域
	/// </summary>
	public class PelneLor_CommentBook:ModelBase
	{
		#region Filed
        /// <summary>
        /// 自增id
        /// </summary>
		private int _cf_id;

        /// <summary>
        /// 栏目ID
        /// </summary>
		private string _cf_proclasslist;

        /// <summary>
        /// 栏目的类型
        /// </summary>
		private int _cf_type;

        /// <summary>
        /// 栏目名
        /// </summary>
		private string _cf_name;

        /// <summary>
        /// 栏目的文字
        /// </summary>
		private string _cf_text;

        /// <summary>
        /// 栏目的内容
        /// </summary>
		private string _cf_value;

        /// <summary>
        /// 栏目的状态
        /// </summary>
		private int _cf_required;
        
        /// <summary>
        /// 栏目排序
        /// </summary>
		private int _cf_order;
		#endregion
        
        #region Construct
        public PelneLor_CommentBook()
		{}

        /// <summary>
        /// The row must contain all eight CF_ columns plus PersistStatus, because the DataRow
        /// indexer throws ArgumentException for a column name it does not have.
        /// </summary>
        public PelneLor_CommentBook(DataRow row)
        {
            LoadFromRow(row);
        }
        #endregion
        
        #region Property

        /// <summary>
        /// 自增列标识ID
        /// </summary>
		public int CF_ID
		{
			set{ _cf_id=value;}
			get{return _cf_id;}
		}

        /// <summary>
        /// 栏目ID
        /// </summary>
		public string CF_ProClassList
		{
			set{ _cf_proclasslist=value;}
			get{return _cf_proclasslist;}
		}

        /// <summary>
        /// 栏目类型
        /// </summary>
		public int CF_Type
		{
			set{ _cf_type=value;}
			get{return _cf_type;}
		}

        /// <summary>
        /// 栏目名称
        /// </summary>
		public string CF_Name
		{
			set{ _cf_name=value;}
			get{return _cf_name;}
		}

        /// <summary>
        /// 栏目文字
        /// </summary>
		public string CF_Text
		{
			set{ _cf_text=value;}
			get{return _cf_text;}
		}

        /// <summary>
        /// 栏目内容
        /// </summary>
		public string CF_Value
		{
			set{ _cf_value=value;}
			get{return _cf_value;}
		}

        /// <summary>
        /// 栏目状态
        /// </summary>
		public int CF_Required
		{
			set{ _cf_required=value;}
			get{return _cf_required;}
		}

        /// <summary>
        /// 栏目排序
        /// </summary>
		public int CF_Order
		{
			set{ _cf_order=value;}
			get{return _cf_order;}
		}
		#endregion

        #region Method
        /// <summary>
        /// The DBNull checks matter for two reasons: Convert.ToInt32(DBNull.Value) throws
        /// InvalidCastException, and Convert.ToString(DBNull.Value) gives an empty string. With the
        /// checks, a DBNull CF_Order stays 0 and a DBNull CF_Text stays null rather than becoming
        /// "".
        /// </summary>
        protected void LoadFromRow(DataRow row)
        {
            if (!row["CF_ID"].Equals(DBNull.Value))
                this.CF_ID = Convert.ToInt32(row["CF_ID"]);
            if (!row["CF_ProClassList"].Equals(DBNull.Value))
                this.CF_ProClassList = Convert.ToString(row["CF_ProClassList"]);
            if (!row["CF_Type"].Equals(DBNull.Value))
                this.CF_Type = Convert.ToInt32(row["CF_Type"]);
            if (!row["CF_Name"].Equals(DBNull.Value))
                this.CF_Name = Convert.ToString(row["CF_Name"]);
            if (!row["CF_Text"].Equals(DBNull.Value))
                this.CF_Text = Convert.ToString(row["CF_Text"]);
            if (!row["CF_Value"].Equals(DBNull.Value))
                this.CF_Value = Convert.ToString(row["CF_Value"]);
            if (!row["CF_Required"].Equals(DBNull.Value))
                this.CF_Required = Convert.ToInt32(row["CF_Required"]);
            if (!row["CF_Order"].Equals(DBNull.Value))
                this.CF_Order = Convert.ToInt32(row["CF_Order"]);
            // Unlike the columns above, this value is unboxed straight into the enum with no
            // DBNull check. A DBNull here throws, and so does a boxed number whose type differs
            // from the enum's underlying type.
            PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }
        #endregion
	}
}
