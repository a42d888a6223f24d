/*
 * Holds one order as a ModelBase data object: the buyer, the consignee's contact details, payment
 * and pricing, status codes and carriage. Orders(DataRow) calls LoadFromRow, which copies each
 * non-DBNull column into the property of the same name and ends by unboxing PersistStatus.
 * LoadFromRow is public, so a caller can also reload an existing instance, and columns that are
 * DBNull then keep whatever the instance already held. On a new instance, nullable dates and
 * prices stay null, plain int status fields stay 0, and ConsigneeEmail, WhetherCouAndinte and
 * Remark stay as empty strings instead of null.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
	/// <summary>
	/// 实体类Orders 
	/// </summary>
	public class Orders:ModelBase
	{
		public Orders()
		{}
		#region Model
		/// <summary>
		/// The order key is held as a string, not a number, and is read with Convert.ToString.
		/// </summary>
		private string orderId;
		private string userid;
		private DateTime? shopDate;
		private DateTime? orderdate;
		private string consigneeRealName;
		private string consigneeName;
		private string consigneePhone;
		private string consigneeProvince;
		private string consigneeAddress;
		private string consigneeZip;
		private string consigneeTel;
		private string consigneeFax;
		/// <summary>
		/// Initialized to empty, so an order built with the parameterless constructor, or from a
		/// row whose ConsigneeEmail is DBNull, reports "" rather than null.
		/// </summary>
		private string consigneeEmail=string.Empty;
		private string whetherCouAndinte=string.Empty;
		/// <summary>
		/// A nullable decimal that stays null when the row's ParvalueAndInte column is DBNull.
		/// </summary>
		private decimal? parvalueAndInte;
		private string payment;
		private string courier;
		private decimal? totalPrice;
		private decimal? factPrice;
		private int? invoice;
		private string remark=string.Empty;
		/// <summary>
		/// These type, status and seller fields are plain ints. DBNull in the row leaves them at 0,
		/// so a missing value cannot be told apart from a stored 0.
		/// </summary>
		private int paymentType;
		private int orderStatus;
		private int paymentStatus;
		/// <summary>
		/// The field and property are spelled Ogistics, and LoadFromRow looks up a column spelled
		/// the same way, "OgisticsStatus".
		/// </summary>
		private int ogisticsStatus;
		private int saleUserID;
		private int saleUserType;
		private decimal? carriage;

		/// <summary>
		/// The parameterless constructor is declared above the fields. This one fills the new
		/// instance through LoadFromRow, so the row needs every column that method reads.
		/// </summary>
		public Orders(DataRow row)
		{
			this.LoadFromRow(row);
		}

		public string OrderId
		{
			set{ orderId=value;}
			get{return orderId;}
		}
		/// <summary>
		/// 会员编号
		/// </summary>
		public string UserId
		{
			set{ userid=value;}
			get{return userid;}
		}
		/// <summary>
		/// 下单时间
		/// </summary>
		public DateTime? ShopDate
		{
			set{ shopDate=value;}
			get{return shopDate;}
		}
		public DateTime? OrderDate
		{
			set{ orderdate=value;}
			get{return orderdate;}
		}
		public string ConsigneeRealName
		{
			set{ consigneeRealName=value;}
			get{return consigneeRealName;}
		}
		public string ConsigneeName
		{
			set{ consigneeName=value;}
			get{return consigneeName;}
		}
		public string ConsigneePhone
		{
			set{ consigneePhone=value;}
			get{return consigneePhone;}
		}
		public string ConsigneeProvince
		{
			set{ consigneeProvince=value;}
			get{return consigneeProvince;}
		}
		public string ConsigneeAddress
		{
			set{ consigneeAddress=value;}
			get{return consigneeAddress;}
		}
		public string ConsigneeZip
		{
			set{ consigneeZip=value;}
			get{return consigneeZip;}
		}
		public string ConsigneeTel
		{
			set{ consigneeTel=value;}
			get{return consigneeTel;}
		}
		public string ConsigneeFax
		{
			set{ consigneeFax=value;}
			get{return consigneeFax;}
		}
		public string ConsigneeEmail
		{
			set{ consigneeEmail=value;}
			get{return consigneeEmail;}
		}
		public string WhetherCouAndinte
		{
			set{ whetherCouAndinte=value;}
			get{return whetherCouAndinte;}
		}
		public decimal? ParvalueAndInte
		{
			set{ parvalueAndInte=value;}
			get{return parvalueAndInte;}
		}
		public string Payment
		{
			set{ payment=value;}
			get{return payment;}
		}
		public string Courier
		{
			set{ courier=value;}
			get{return courier;}
		}
		public decimal? TotalPrice
		{
			set{ totalPrice=value;}
			get{return totalPrice;}
		}
		public decimal? FactPrice
		{
			set{ factPrice=value;}
			get{return factPrice;}
		}
		/// <summary>
		/// 发票
		/// </summary>
		public int? Invoice
		{
			set{ invoice=value;}
			get{return invoice;}
		}
		public string Remark
		{
			set{ remark=value;}
			get{return remark;}
		}
		public int PaymentType
		{
			set{ paymentType=value;}
			get{return paymentType;}
		}
		/// <summary>
		/// 订单状态
		/// </summary>
		public int OrderStatus
		{
			set{ orderStatus=value;}
			get{return orderStatus;}
		}
		/// <summary>
		/// 物流状态
		/// </summary>
		public int OgisticsStatus
		{
			set{ ogisticsStatus=value;}
			get{return ogisticsStatus;}
		}
		/// <summary>
		/// 付款状态
		/// </summary>
		public int PaymentStatus
		{
			set{ paymentStatus=value;}
			get{return paymentStatus;}
		}
		public int SaleUserID
		{
			set{ saleUserID=value;}
			get{return saleUserID;}
		}
		public int SaleUserType
		{
			set{ saleUserType=value;}
			get{return saleUserType;}
		}
		/// <summary>
		/// 运费
		/// </summary>
		public decimal? Carriage
		{
			set{ carriage=value;}
			get{return carriage;}
		}
		#endregion Model 
	
		/// <summary>
		/// Every column named here must exist in the row's table, or the indexer throws. Each value
		/// is checked against DBNull.Value first because Convert.ToDateTime, ToDecimal and ToInt32
		/// throw on DBNull. Example: TotalPrice 120.50 with FactPrice DBNull sets TotalPrice to
		/// 120.50 and leaves FactPrice unchanged, which is null on a new instance.
		/// </summary>
		public void LoadFromRow(DataRow row)
		{
			if(!row["OrderId"].Equals(DBNull.Value))
				this.OrderId=Convert.ToString(row["OrderId"]);
			if(!row["UserId"].Equals(DBNull.Value))
				this.UserId=Convert.ToString(row["UserId"]);
			// ShopDate and OrderDate come from separate columns, and either one may be null on its
			// own.
			if(!row["ShopDate"].Equals(DBNull.Value))
				this.ShopDate=Convert.ToDateTime(row["ShopDate"]);
			if(!row["OrderDate"].Equals(DBNull.Value))
				this.OrderDate=Convert.ToDateTime(row["OrderDate"]);
			if(!row["ConsigneeRealName"].Equals(DBNull.Value))
				this.ConsigneeRealName=Convert.ToString(row["ConsigneeRealName"]);
			if(!row["ConsigneeName"].Equals(DBNull.Value))
				this.ConsigneeName=Convert.ToString(row["ConsigneeName"]);
			if(!row["ConsigneePhone"].Equals(DBNull.Value))
				this.ConsigneePhone=Convert.ToString(row["ConsigneePhone"]);
			if(!row["ConsigneeProvince"].Equals(DBNull.Value))
				this.ConsigneeProvince=Convert.ToString(row["ConsigneeProvince"]);
			if(!row["ConsigneeAddress"].Equals(DBNull.Value))
				this.ConsigneeAddress=Convert.ToString(row["ConsigneeAddress"]);
			if(!row["ConsigneeZip"].Equals(DBNull.Value))
				this.ConsigneeZip=Convert.ToString(row["ConsigneeZip"]);
			if(!row["ConsigneeTel"].Equals(DBNull.Value))
				this.ConsigneeTel=Convert.ToString(row["ConsigneeTel"]);
			if(!row["ConsigneeFax"].Equals(DBNull.Value))
				this.ConsigneeFax=Convert.ToString(row["ConsigneeFax"]);
			if(!row["ConsigneeEmail"].Equals(DBNull.Value))
				this.ConsigneeEmail=Convert.ToString(row["ConsigneeEmail"]);
			if(!row["WhetherCouAndinte"].Equals(DBNull.Value))
				this.WhetherCouAndinte=Convert.ToString(row["WhetherCouAndinte"]);
			// Convert.ToDecimal accepts any IConvertible value, so a stored int or double column
			// is converted to decimal here.
			if(!row["ParvalueAndInte"].Equals(DBNull.Value))
				this.ParvalueAndInte=Convert.ToDecimal(row["ParvalueAndInte"]);
			if(!row["Payment"].Equals(DBNull.Value))
				this.Payment=Convert.ToString(row["Payment"]);
			if(!row["Courier"].Equals(DBNull.Value))
				this.Courier=Convert.ToString(row["Courier"]);
			if(!row["TotalPrice"].Equals(DBNull.Value))
				this.TotalPrice=Convert.ToDecimal(row["TotalPrice"]);
			if(!row["FactPrice"].Equals(DBNull.Value))
				this.FactPrice=Convert.ToDecimal(row["FactPrice"]);
			if(!row["Invoice"].Equals(DBNull.Value))
				this.Invoice=Convert.ToInt32(row["Invoice"]);
			if(!row["Remark"].Equals(DBNull.Value))
				this.Remark=Convert.ToString(row["Remark"]);
			if(!row["PaymentType"].Equals(DBNull.Value))
				this.PaymentType=Convert.ToInt32(row["PaymentType"]);
			if(!row["OrderStatus"].Equals(DBNull.Value))
				this.OrderStatus=Convert.ToInt32(row["OrderStatus"]);
			if(!row["PaymentStatus"].Equals(DBNull.Value))
				this.PaymentStatus=Convert.ToInt32(row["PaymentStatus"]);
			if(!row["OgisticsStatus"].Equals(DBNull.Value))
				this.OgisticsStatus=Convert.ToInt32(row["OgisticsStatus"]);
			if(!row["SaleUserID"].Equals(DBNull.Value))
				this.SaleUserID=Convert.ToInt32(row["SaleUserID"]);
			if(!row["SaleUserType"].Equals(DBNull.Value))
				this.SaleUserType=Convert.ToInt32(row["SaleUserType"]);
			if(!row["Carriage"].Equals(DBNull.Value))
				this.Carriage=Convert.ToDecimal(row["Carriage"]);
			// Read last and without a DBNull check. The unboxing cast needs a boxed value of the
			// enum's underlying type, so DBNull here throws InvalidCastException.
			this.PersistStatus=(EnumPersistStatus)row["PersistStatus"];
		}
	}
}
