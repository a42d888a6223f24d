/*
 * Holds one bank account record and fills it from an ADO.NET DataRow: an alias, account holder,
 * account number, notes, an icon, two putout ids, a putout value and a sort order. The
 * parameterless constructor leaves every field at its default. The DataRow and DataSet
 * constructors pass a single row to LoadFromRow, which copies each non-null column into the
 * matching property. LoadFromRow then casts the row's PersistStatus value into the status kept by
 * ModelBase.
 */
using System;
namespace PelneLor.Model
{
	/// <summary>
	/// 表名:BankAccount，主键：BC_Id
	/// 描述:PelneLor_银行帐号管理表
	/// </summary>
	public class BankAccount:ModelBase
	{
		#region private 属性
        private int _bc_id;
        private string _bc_name;
        private string _bc_bankac;
        private string _bc_account;
        private string _bc_number;
        private string _bc_diagram;
        private string _bc_icon;
        private int _bc_putout;
		/// <summary>
		/// Set to 0 explicitly, so an account whose BC_OrderNum column is DBNull keeps 0 as its
		/// sort value.
		/// </summary>
		private int _BC_OrderNum = 0;
		public int BC_OrderNum 
		{
			get{ return _BC_OrderNum;}
			set{ _BC_OrderNum=value;}
		}
        public int BC_Id
        {
            set { _bc_id = value; }
            get { return _bc_id; }
        }
        public int BC_Putout
        {
            set { _bc_putout = value; }
            get { return _bc_putout; }
        }
        public string BC_Icon
        {
            set { _bc_icon = value; }
            get { return _bc_icon; }
        }
		#endregion

        #region public 属性/方法
        /// <summary>
        /// 帐号别名
        /// </summary>
        public string BC_Name
        {
            set{ _bc_name=value;}
            get{return _bc_name;}
        }
        /// <summary>
        /// 银行帐户
        /// </summary>
        public string BC_Bankac
        {
            set{ _bc_bankac=value;}
            get{return _bc_bankac;}
        }
        /// <summary>
        /// 银行开户名
        /// </summary>
        public string BC_Account
        {
            set{ _bc_account=value;}
            get{return _bc_account;}
        }
        /// <summary>
        /// 银行帐号
        /// </summary>
        public string BC_Number
        {
            set{ _bc_number=value;}
            get{return _bc_number;}
        }
        /// <summary>
        /// 注意事项
        /// </summary>
        public string BC_Diagram
        {
            set{ _bc_diagram=value;}
            get{return _bc_diagram;}
        }
	    /// <summary>
	    /// Both ids default to 0 and stay 0 when their columns are DBNull, so 0 also stands for "no
	    /// value" here.
	    /// </summary>
	    private int bc_PutoutID;
        private int bc_PutoutTypeID;
        /// <summary>
        /// 配送方式ID
        /// </summary>
        public int BC_PutoutID
        {
            set { bc_PutoutID = value; }
            get { return bc_PutoutID; }
        }
        /// <summary>
        /// 配送类型ID
        /// </summary>
        public int BC_PutoutTypeID
        {
            set { bc_PutoutTypeID = value; }
            get { return bc_PutoutTypeID; }
        }
        #region Function
        /// <summary>
        /// 构造函数
        /// </summary>
        public BankAccount()
		{}
        /// <summary>
		/// 用DataRow加载记录
		/// </summary>
		/// <param name="row"></param>
		public BankAccount(System.Data.DataRow row)
		{
			LoadFromRow(row); 
		}
		/// <summary>
		/// Only the first row of the first table is read. An empty table returns early, which
		/// leaves every property at its default and PersistStatus unset. A DataSet with no tables
		/// makes Tables[0] throw.
		/// </summary>
		public BankAccount(System.Data.DataSet ds)
		{
		   if(ds.Tables[0].Rows.Count==0) return;
		   LoadFromRow(ds.Tables[0].Rows[0]); 
		}
		/// <summary>
		/// Every column named below must exist in the row's table, because the DataRow string
		/// indexer throws for an unknown name. A DBNull column skips its assignment, so reloading a
		/// used instance keeps that property's earlier value. If an int column holds a decimal such
		/// as 2.5, Convert.ToInt32 rounds it to even and gives 2.
		/// </summary>
		public void LoadFromRow(System.Data.DataRow row)
		{
			if(!row["BC_Id"].Equals(DBNull.Value))
				BC_Id = Convert.ToInt32(row["BC_Id"]);
			if(!row["BC_Name"].Equals(DBNull.Value))
				BC_Name = Convert.ToString(row["BC_Name"]);
			if(!row["BC_Icon"].Equals(DBNull.Value))
				BC_Icon = Convert.ToString(row["BC_Icon"]);
			if(!row["BC_Bankac"].Equals(DBNull.Value))
				BC_Bankac = Convert.ToString(row["BC_Bankac"]);
			if(!row["BC_Account"].Equals(DBNull.Value))
				BC_Account = Convert.ToString(row["BC_Account"]);
			if(!row["BC_Number"].Equals(DBNull.Value))
				BC_Number = Convert.ToString(row["BC_Number"]);
			if(!row["BC_Diagram"].Equals(DBNull.Value))
				BC_Diagram = Convert.ToString(row["BC_Diagram"]);
			if(!row["BC_Putout"].Equals(DBNull.Value))
				BC_Putout = Convert.ToInt32(row["BC_Putout"]);
            if (!row["BC_PutoutID"].Equals(DBNull.Value))
                BC_PutoutID = Convert.ToInt32(row["BC_PutoutID"]);
            if (!row["BC_PutoutTypeID"].Equals(DBNull.Value))
                BC_PutoutTypeID = Convert.ToInt32(row["BC_PutoutTypeID"]);
			if(!row["BC_OrderNum"].Equals(DBNull.Value))
				BC_OrderNum = Convert.ToInt32(row["BC_OrderNum"]);
			// This is an unboxing cast, so the column must hold a non-null value of the enum type
			// or its underlying integer type. A DBNull value makes the cast throw.
			PersistStatus = (EnumPersistStatus)row["PersistStatus"];
		}
        #endregion
        #endregion
	}
}
