/*
 * Maps an invoice-setting record, an id with an invoice title and a type value kept as a string,
 * to and from a DataRow. LoadFromRow skips DBNull columns and then casts PersistStatus.
 * FillDataRow writes PersistStatus followed by the three columns.
 */
using System;
namespace PelneLor.Model
{
	/// <summary>
	/// 表名:InvoiceManage，主键：IM_ID
	/// 描述:PelneLor_发票管理
	/// </summary>
	public class InvoiceManage:ModelBase
	{
		#region private 属性
		private int _im_id;
        private string _im_tax;
        private string _im_type;
		#endregion
		
		#region public 属性/方法
		/// <summary>
		/// 构造函数
		/// </summary>
		public InvoiceManage()
		{}
		/// <summary>
		/// ID
		/// </summary>
		public int IM_ID
		{
			set{ _im_id=value;}
			get{return _im_id;}
		}
		/// <summary>
		/// 发票抬头
		/// </summary>
		public string IM_Tax
		{
			set{ _im_tax=value;}
			get{return _im_tax;}
		}
		/// <summary>
		/// 发票类型id
		/// </summary>
		public string IM_Type
		{
			set{ _im_type=value;}
			get{return _im_type;}
		}
		/// <summary>
		/// 用DataRow加载记录
		/// </summary>
		/// <param name="row"></param>
		public InvoiceManage(System.Data.DataRow row)
		{
			LoadFromRow(row); 
		}
		public InvoiceManage(System.Data.DataSet ds)
		{
		   // Only the first row of the first table is read. An empty table leaves the defaults in
		   // place.
		   if(ds.Tables[0].Rows.Count==0) return;
		   LoadFromRow(ds.Tables[0].Rows[0]); 
		}
		public void LoadFromRow(System.Data.DataRow row)
		{
			if(!row["IM_ID"].Equals(DBNull.Value))
				IM_ID = Convert.ToInt32(row["IM_ID"]);
			if(!row["IM_Tax"].Equals(DBNull.Value))
				IM_Tax = Convert.ToString(row["IM_Tax"]);
			if(!row["IM_Type"].Equals(DBNull.Value))
				IM_Type = Convert.ToString(row["IM_Type"]);
			PersistStatus = (EnumPersistStatus)row["PersistStatus"];
		}
		/// <summary>
		/// 用实体数据填充DataRow
		/// </summary>
		/// <param name="newRow"></param>
		public void FillDataRow(System.Data.DataRow newRow)
		{
			newRow["PersistStatus"] = PersistStatus;
			newRow["IM_ID"] = IM_ID;
			// The strings are written exactly as held. A null title is stored as a null reference,
			// not converted to DBNull.Value.
			newRow["IM_Tax"] = IM_Tax;
			newRow["IM_Type"] = IM_Type;
		}
		#endregion
	}
}
