/*
 * Holds one temporary cart row: user and product ids, product name, price, points, quantity and
 * the time it was added. The only row-based constructor calls the private loader. The loader
 * converts each column through ToString() and parses the text back, skipping columns whose text is
 * empty. The row's columns must carry the _tm suffix, for example UserID_tm.
 */
namespace PelneLor.Model
{
	
	/// <summary>
	/// 临时表实体类
	/// </summary>
	public class Temporarily
	{
		#region 变量声明
		private int? _userid_tm;
		private int? _productid_tm;
		private string _productname_tm;
		private decimal? _productprice_tm;
		private int? _itegral_tm;
		private int? _scalar_tm;
		private System.DateTime? _indate_tm;
		#endregion
		
		/// <summary>
		/// 构造函数
		/// </summary>
		public Temporarily()
		{
		}
		
		#region 属性
		/// <summary>
		/// 外键<br />
		/// 对应数据库字段:UserID
		/// </summary>
		public int? UserID_tm
		{
			get { return _userid_tm; }
			set { _userid_tm = value; }
		}
		
		
		/// <summary>
		/// 外键<br />
		/// 对应数据库字段:ProductID
		/// </summary>
		public int? ProductID_tm
		{
			get { return _productid_tm; }
			set { _productid_tm = value; }
		}
		
		
		/// <summary>
		/// 商品名<br />
		/// 对应数据库字段:ProductName
		/// </summary>
		public string ProductName_tm
		{
			get { return _productname_tm; }
			set { _productname_tm = value; }
		}
		
		
		/// <summary>
		/// 商品价格<br />
		/// 对应数据库字段:ProductPrice
		/// </summary>
		public decimal? ProductPrice_tm
		{
			get { return _productprice_tm; }
			set { _productprice_tm = value; }
		}
		
		
		/// <summary>
		/// 商品积分<br />
		/// 对应数据库字段:Itegral
		/// </summary>
		public int? Itegral_tm
		{
			get { return _itegral_tm; }
			set { _itegral_tm = value; }
		}
		
		
		/// <summary>
		/// 购物数量<br />
		/// 对应数据库字段:scalar
		/// </summary>
		public int? scalar_tm
		{
			get { return _scalar_tm; }
			set { _scalar_tm = value; }
		}
		
		
		/// <summary>
		/// 添加时间<br />
		/// 对应数据库字段:inDate
		/// </summary>
		public System.DateTime? inDate_tm
		{
			get { return _indate_tm; }
			set { _indate_tm = value; }
		}
		#endregion
		
		/// <summary>
		/// 根据数据记录创建实体类对象
		/// </summary>
		/// <param name="dRow">数据记录</param>
		public Temporarily(System.Data.DataRow dRow)
		{
			// The loader is private, so this constructor is the only way to fill an instance from
			// a row. An existing instance cannot be reloaded.
			LoadFromDataRow(dRow);
		}
		
		/// <summary>
		/// 根据数据记录创建实体类对象
		/// </summary>
		/// <param name="dRow">数据记录</param>
		private void LoadFromDataRow(System.Data.DataRow dRow)
		{
			// 外键
			if(dRow["UserID_tm"].ToString() != "")
			{
				// DBNull.Value.ToString() returns an empty string, so a null column fails the
				// check above and leaves the property null. A stored empty string is skipped the
				// same way, and any other non-numeric text makes int.Parse throw FormatException.
				UserID_tm = int.Parse(dRow["UserID_tm"].ToString());
			}
			
			// 外键
			if(dRow["ProductID_tm"].ToString() != "")
			{
				ProductID_tm = int.Parse(dRow["ProductID_tm"].ToString());
			}
			
			// 商品名
			ProductName_tm = dRow["ProductName_tm"].ToString();
			
			// 商品价格
			if(dRow["ProductPrice_tm"].ToString() != "")
			{
				// The value is turned to text and parsed back using the current culture. Under one
				// culture, 12.50 survives the round trip as 12.50.
				ProductPrice_tm = decimal.Parse(dRow["ProductPrice_tm"].ToString());
			}
			
			// 商品积分
			if(dRow["Itegral_tm"].ToString() != "")
			{
				Itegral_tm = int.Parse(dRow["Itegral_tm"].ToString());
			}
			
			// 购物数量
			if(dRow["scalar_tm"].ToString() != "")
			{
				scalar_tm = int.Parse(dRow["scalar_tm"].ToString());
			}
			
			// 添加时间
			if(dRow["inDate_tm"].ToString() != "")
			{
				// The date is formatted and parsed under the current culture. Fractions of a
				// second that the default format drops are lost, so 10:00:00.750 loads as
				// 10:00:00.
				inDate_tm = System.DateTime.Parse(dRow["inDate_tm"].ToString());
			}
			
		}
	}
}
