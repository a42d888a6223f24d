namespace PelneLor.Model
{
	
	/// <summary>
	/// PelneLor_Express的实体类
	/// </summary>
	public class Express 
	{
		#region 变量声明
		/// <summary>
		/// This class does not derive from ModelBase and has no PersistStatus, so a row for it
		/// needs only the seven EX_ columns.
		/// </summary>
		private int _ex_id;
		private string _ex_name;
		private string _ex_fullname;
		private string _ex_address;
		private string _ex_phone;
		private string _ex_person;
		private string _ex_numstr;
		#endregion
		
		/// <summary>
		/// 构造函数
		/// </summary>
		public Express()
		{
		}
		
		#region 属性
		/// <summary>
		/// 物流公司编号<br />
		/// 对应数据库字段:EX_Id
		/// </summary>
		public int EX_Id
		{
			get { return _ex_id; }
			set { _ex_id = value; }
		}
		
		
		/// <summary>
		/// 物流公司名称<br />
		/// 对应数据库字段:EX_Name
		/// </summary>
		public string EX_Name
		{
			get { return _ex_name; }
			set { _ex_name = value; }
		}
		
		
		/// <summary>
		/// 物流公司名称全称<br />
		/// 对应数据库字段:EX_FullName
		/// </summary>
		public string EX_FullName
		{
			get { return _ex_fullname; }
			set { _ex_fullname = value; }
		}
		
		
		/// <summary>
		/// 物流公司地址<br />
		/// 对应数据库字段:EX_Address
		/// </summary>
		public string EX_Address
		{
			get { return _ex_address; }
			set { _ex_address = value; }
		}
		
		
		/// <summary>
		/// 物流公司联系电话<br />
		/// 对应数据库字段:EX_Phone
		/// </summary>
		public string EX_Phone
		{
			get { return _ex_phone; }
			set { _ex_phone = value; }
		}
		
		
		/// <summary>
		/// 物流公司联系人<br />
		/// 对应数据库字段:EX_Person
		/// </summary>
		public string EX_Person
		{
			get { return _ex_person; }
			set { _ex_person = value; }
		}
		
		
		/// <summary>
		/// 快递单号格式<br />
		/// 对应数据库字段:EX_NumStr
		/// </summary>
		public string EX_NumStr
		{
			get { return _ex_numstr; }
			set { _ex_numstr = value; }
		}
		#endregion
		
		/// <summary>
		/// 根据数据记录创建实体类对象
		/// </summary>
		/// <param name="dRow">数据记录</param>
		public Express(System.Data.DataRow dRow)
		{
			// Every EX_ column must exist in the row, or the indexer throws ArgumentException. A
			// DBNull column leaves the property at its default: zero for EX_Id, null for the
			// strings. Nothing in this class writes the values back to a row.
			LoadFromRow(dRow);
		}
		
		/// <summary>
		/// 根据数据记录创建实体类对象
		/// </summary>
		/// <param name="dRow">数据记录</param>
		public void LoadFromRow(System.Data.DataRow dRow)
		{
			// 物流公司编号
			if(!dRow["EX_Id"].Equals(System.DBNull.Value))
				EX_Id = System.Convert.ToInt32(dRow["EX_Id"]);
			
			// 物流公司名称
			if(!dRow["EX_Name"].Equals(System.DBNull.Value))
				EX_Name = dRow["EX_Name"].ToString();
			
			// 物流公司名称全称
			if(!dRow["EX_FullName"].Equals(System.DBNull.Value))
				EX_FullName = dRow["EX_FullName"].ToString();
			
			// 物流公司地址
			if(!dRow["EX_Address"].Equals(System.DBNull.Value))
				EX_Address = dRow["EX_Address"].ToString();
			
			// 物流公司联系电话
			if(!dRow["EX_Phone"].Equals(System.DBNull.Value))
				EX_Phone = dRow["EX_Phone"].ToString();
			
			// 物流公司联系人
			if(!dRow["EX_Person"].Equals(System.DBNull.Value))
				EX_Person = dRow["EX_Person"].ToString();
			
			// 快递单号格式
			if(!dRow["EX_NumStr"].Equals(System.DBNull.Value))
				EX_NumStr = dRow["EX_NumStr"].ToString();
			
		}
	}
}
