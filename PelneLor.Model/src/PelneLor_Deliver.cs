/*
 * Describes one delivery method: a first-weight price and weight, stepped extra-weight pricing, a
 * value-bound price string, cash-on-delivery and special-region flags, an in-use flag and two
 * putout ids. Most numeric fields are nullable, so a DBNull column stays null and can be told
 * apart from a stored 0. LoadFromRow reads the putout ids inside a try that swallows errors and
 * then reads the D_ columns without protection. Rows from queries that lack the putout columns
 * still load, but any missing D_ column throws.
 */
namespace PelneLor.Model
{
	
	/// <summary>
	/// PelneLor_Deliver的实体类
	/// </summary>
	public class PelneLor_Deliver 
	{
		#region 变量声明
		private int _d_id;
		private string _d_name;
		/// <summary>
		/// Nullable, so a method with no first-weight price stays null after loading instead of
		/// becoming 0.
		/// </summary>
		private decimal? _d_inceptprice;
		private decimal? _d_inceptweight;
		private int? _d_arrivepay;
		private string _d_description;
		private decimal? _d_addpriceladder;
		private decimal? _d_addweightladder;
		/// <summary>
		/// D_BoundPrice is a plain string copied as-is. Nothing here parses it into numbers.
		/// </summary>
		private string _d_boundprice;
		private int? _d_isspecial;
		private int? _d_isused;
		/// <summary>
		/// These ids come from an optional part of the row. See the try block in LoadFromRow.
		/// </summary>
		private int? _PutoutID;
		private int? _PutoutTyID;
		#endregion
		
		/// <summary>
		/// 构造函数
		/// </summary>
		public PelneLor_Deliver()
		{
		}
		
		#region 属性
		public int? PutoutID
		{
			get { return _PutoutID; }
			set { _PutoutID = value; }
		}
		
		
		public int? PutoutTyID
		{
			get { return _PutoutTyID; }
			set { _PutoutTyID = value; }
		}
		
		
		/// <summary>
		/// <br />
		/// 对应数据库字段:D_ID
		/// </summary>
		public int D_ID
		{
			get { return _d_id; }
			set { _d_id = value; }
		}
		
		
		/// <summary>
		/// 配送方式名称<br />
		/// 对应数据库字段:D_Name
		/// </summary>
		public string D_Name
		{
			get { return _d_name; }
			set { _d_name = value; }
		}
		
		
		/// <summary>
		/// 首重价格，单位:元<br />
		/// 对应数据库字段:D_InceptPrice
		/// </summary>
		public decimal? D_InceptPrice
		{
			get { return _d_inceptprice; }
			set { _d_inceptprice = value; }
		}
		
		
		/// <summary>
		/// 首重，单位:Kg<br />
		/// 对应数据库字段:D_InceptWeight
		/// </summary>
		public decimal? D_InceptWeight
		{
			get { return _d_inceptweight; }
			set { _d_inceptweight = value; }
		}
		
		
		/// <summary>
		/// 是否可以货到付款：0不在配送范围;1可以;2不可以<br />
		/// 对应数据库字段:D_ArrivePay
		/// </summary>
		public int? D_ArrivePay
		{
			get { return _d_arrivepay; }
			set { _d_arrivepay = value; }
		}
		
		
		/// <summary>
		/// 描述说明<br />
		/// 对应数据库字段:D_Description
		/// </summary>
		public string D_Description
		{
			get { return _d_description; }
			set { _d_description = value; }
		}
		
		
		/// <summary>
		/// 续重阶梯价格，单位:元<br />
		/// 对应数据库字段:D_AddPriceLadder
		/// </summary>
		public decimal? D_AddPriceLadder
		{
			get { return _d_addpriceladder; }
			set { _d_addpriceladder = value; }
		}
		
		
		/// <summary>
		/// 增重阶梯，单位:Kg<br />
		/// 对应数据库字段:D_AddWeightLadder
		/// </summary>
		public decimal? D_AddWeightLadder
		{
			get { return _d_addweightladder; }
			set { _d_addweightladder = value; }
		}
		
		
		/// <summary>
		/// 价值界限阶梯价格,单位:元<br />
		/// 对应数据库字段:D_BoundPrice
		/// </summary>
		public string D_BoundPrice
		{
			get { return _d_boundprice; }
			set { _d_boundprice = value; }
		}
		
		
		/// <summary>
		/// 是否为特容：0是、1为否注：作为地域的特殊情况，可对本省、市、区等与现有价格方式中不一样<br />
		/// 对应数据库字段:D_IsSpecial
		/// </summary>
		public int? D_IsSpecial
		{
			get { return _d_isspecial; }
			set { _d_isspecial = value; }
		}
		
		
		/// <summary>
		/// 是否使用，0不使用，1使用<br />
		/// 对应数据库字段:D_IsUsed
		/// </summary>
		public int? D_IsUsed
		{
			get { return _d_isused; }
			set { _d_isused = value; }
		}
		#endregion
		
		/// <summary>
		/// 根据数据记录创建实体类对象
		/// </summary>
		/// <param name="dRow">数据记录</param>
		public PelneLor_Deliver(System.Data.DataRow dRow)
		{
			LoadFromRow(dRow);
		}
		
		/// <summary>
		/// 根据数据记录创建实体类对象
		/// </summary>
		/// <param name="dRow">数据记录</param>
		public void LoadFromRow(System.Data.DataRow dRow)
		{
			// A missing PutoutID or PutoutTyID column, or a failed conversion, is swallowed and
			// leaves both ids null. If PutoutID converts but PutoutTyID is missing, only PutoutID
			// is set.
			try
			{
				if(!dRow["PutoutID"].Equals(System.DBNull.Value))
					PutoutID = System.Convert.ToInt32(dRow["PutoutID"]);
			
				if(!dRow["PutoutTyID"].Equals(System.DBNull.Value))
					PutoutTyID = System.Convert.ToInt32(dRow["PutoutTyID"]);
			}
			catch
			{
			}
			
			// 续重阶梯价格，单位:元
			if(!dRow["D_AddPriceLadder"].Equals(System.DBNull.Value))
				D_AddPriceLadder = System.Convert.ToDecimal(dRow["D_AddPriceLadder"]);
			
			// 增重阶梯，单位:Kg
			if(!dRow["D_AddWeightLadder"].Equals(System.DBNull.Value))
				D_AddWeightLadder = System.Convert.ToDecimal(dRow["D_AddWeightLadder"]);
			
			// 是否可以货到付款：0不在配送范围;1可以;2不可以
			if(!dRow["D_ArrivePay"].Equals(System.DBNull.Value))
				D_ArrivePay = System.Convert.ToInt32(dRow["D_ArrivePay"]);
			
			// 价值界限阶梯价格,单位:元
			if(!dRow["D_BoundPrice"].Equals(System.DBNull.Value))
				D_BoundPrice = dRow["D_BoundPrice"].ToString();
			
			// 描述说明
			if(!dRow["D_Description"].Equals(System.DBNull.Value))
				D_Description = dRow["D_Description"].ToString();
			
			// The columns outside the try must all exist. An exception here leaves the properties
			// assigned earlier in this method set and the later ones untouched. Called through the
			// constructor, it means no object is created.
			if(!dRow["D_ID"].Equals(System.DBNull.Value))
				D_ID = System.Convert.ToInt32(dRow["D_ID"]);
			
			// 首重价格，单位:元
			if(!dRow["D_InceptPrice"].Equals(System.DBNull.Value))
				D_InceptPrice = System.Convert.ToDecimal(dRow["D_InceptPrice"]);
			
			// 首重，单位:Kg
			if(!dRow["D_InceptWeight"].Equals(System.DBNull.Value))
				D_InceptWeight = System.Convert.ToDecimal(dRow["D_InceptWeight"]);
			
			// 是否为特容：0是、1为否注：作为地域的特殊情况，可对本省、市、区等与现有价格方式中不一样
			if(!dRow["D_IsSpecial"].Equals(System.DBNull.Value))
				D_IsSpecial = System.Convert.ToInt32(dRow["D_IsSpecial"]);
			
			// 是否使用，0不使用，1使用
			if(!dRow["D_IsUsed"].Equals(System.DBNull.Value))
				D_IsUsed = System.Convert.ToInt32(dRow["D_IsUsed"]);
			
			// 配送方式名称
			if(!dRow["D_Name"].Equals(System.DBNull.Value))
				D_Name = dRow["D_Name"].ToString();
			
		}
	}
}
