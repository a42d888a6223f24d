/*
 * Represents a redeemable gift: id, name, images, an optional price, points needed, a quantity and
 * a description. LoadFromRow copies each non-null column and then casts PersistStatus into
 * ModelBase's state. FillDataRow writes the same seven columns plus PersistStatus back into a row.
 * Price, points and quantity are nullable, so a gift loaded from DBNull columns keeps null for
 * them.
 */
using System;
namespace PelneLor.Model
{
	/// <summary>
	/// 表名:Pro_Gift，主键：ProG_ID
	/// 描述:PelneLor_礼品兑换
	/// </summary>
	public class Pro_Gift:ModelBase
	{
		#region private 属性
		private int _prog_id;
        private string _prog_name;
        private string _prog_images;
        /// <summary>
        /// A nullable price lets a gift with no price stay null, distinct from a price of 0.
        /// </summary>
        private decimal? _prog_price;
        private decimal? _prog_ingegral;
        private int? _prog_number;
        private string _prog_descriptoin;
		#endregion
		
		#region public 属性/方法
		/// <summary>
		/// 构造函数
		/// </summary>
		public Pro_Gift()
		{}
		/// <summary>
		/// 礼品ID
		/// </summary>
		public int ProG_ID
		{
			set{ _prog_id=value;}
			get{return _prog_id;}
		}
		/// <summary>
		/// 礼品名称
		/// </summary>
		public string ProG_Name
		{
			set{ _prog_name=value;}
			get{return _prog_name;}
		}
		/// <summary>
		/// 礼品图片
		/// </summary>
		public string ProG_Images
		{
			set{ _prog_images=value;}
			get{return _prog_images;}
		}
		/// <summary>
		/// 礼品价格
		/// </summary>
		public decimal? ProG_Price
		{
			set{ _prog_price=value;}
			get{return _prog_price;}
		}
		/// <summary>
		/// 兑换积分
		/// </summary>
		public decimal? ProG_Ingegral
		{
			set{ _prog_ingegral=value;}
			get{return _prog_ingegral;}
		}
		/// <summary>
		/// 礼品增加数量
		/// </summary>
		public int? ProG_Number
		{
			set{ _prog_number=value;}
			get{return _prog_number;}
		}
		/// <summary>
		/// 礼品描述
		/// </summary>
		public string ProG_Descriptoin
		{
			set{ _prog_descriptoin=value;}
			get{return _prog_descriptoin;}
		}
		/// <summary>
		/// 用DataRow加载记录
		/// </summary>
		/// <param name="row"></param>
		public Pro_Gift(System.Data.DataRow row)
		{
			LoadFromRow(row); 
		}
		/// <summary>
		/// 用DataRow加载记录
		/// </summary>
		/// <param name="row"></param>
		public void LoadFromRow(System.Data.DataRow row)
		{
			if(!row["ProG_ID"].Equals(DBNull.Value))
				ProG_ID = Convert.ToInt32(row["ProG_ID"]);
			if(!row["ProG_Name"].Equals(DBNull.Value))
				ProG_Name = Convert.ToString(row["ProG_Name"]);
			if(!row["ProG_Images"].Equals(DBNull.Value))
				ProG_Images = Convert.ToString(row["ProG_Images"]);
			// Convert.ToDecimal keeps the column's full precision. A money value of 12.50 loads as
			// 12.50.
			if(!row["ProG_Price"].Equals(DBNull.Value))
				ProG_Price = Convert.ToDecimal(row["ProG_Price"]);
			if(!row["ProG_Ingegral"].Equals(DBNull.Value))
				ProG_Ingegral = Convert.ToDecimal(row["ProG_Ingegral"]);
			if(!row["ProG_Number"].Equals(DBNull.Value))
				ProG_Number = Convert.ToInt32(row["ProG_Number"]);
			if(!row["ProG_Descriptoin"].Equals(DBNull.Value))
				ProG_Descriptoin = Convert.ToString(row["ProG_Descriptoin"]);
			PersistStatus = (EnumPersistStatus)row["PersistStatus"];
		}
		/// <summary>
		/// 用实体数据填充DataRow
		/// </summary>
		/// <param name="newRow"></param>
		public void FillDataRow(System.Data.DataRow newRow)
		{
			newRow["PersistStatus"] = PersistStatus;
			newRow["ProG_ID"] = ProG_ID;
			newRow["ProG_Name"] = ProG_Name;
			newRow["ProG_Images"] = ProG_Images;
			// A null ProG_Price, ProG_Ingegral or ProG_Number boxes to a null reference, not
			// DBNull.Value. Set values are stored as boxed decimal or int.
			newRow["ProG_Price"] = ProG_Price;
			newRow["ProG_Ingegral"] = ProG_Ingegral;
			newRow["ProG_Number"] = ProG_Number;
			newRow["ProG_Descriptoin"] = ProG_Descriptoin;
		}
		#endregion
	}
}
