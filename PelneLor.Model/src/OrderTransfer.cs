/*
 * Holds one order transfer record and fills itself from a DataRow by reading every column as text.
 * Numeric and date columns are parsed only when their text is non-empty, and text columns are
 * copied as they are. Unlike the ModelBase-derived models, it carries no persistence status.
 */
using System;
using System.Data;
namespace PelneLor.Model
{
	/// <summary>
	/// OrderTransfer:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class OrderTransfer
	{
		public OrderTransfer()
		{
		}
		#region Model
		private int? _id;
		private string _orderid;
		private string _username;
		private string _transfername;
		private decimal? _poundage;
		private string _poundagepaymentperson;
		private string _remark;
		private DateTime? _notedate;
		private string _notename;
		private DateTime? _update;
		public int? ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string OrderID
		{
			set{ _orderid=value;}
			get{return _orderid;}
		}
		public string UserName
		{
			set{ _username=value;}
			get{return _username;}
		}
		public string TransferName
		{
			set{ _transfername=value;}
			get{return _transfername;}
		}
		public decimal? Poundage
		{
			set{ _poundage=value;}
			get{return _poundage;}
		}
		public string PoundagePaymentPerson
		{
			set{ _poundagepaymentperson=value;}
			get{return _poundagepaymentperson;}
		}
		public string Remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
		public DateTime? NoteDate
		{
			set{ _notedate=value;}
			get{return _notedate;}
		}
		public string NoteName
		{
			set{ _notename=value;}
			get{return _notename;}
		}
		public DateTime? Update
		{
			set{ _update=value;}
			get{return _update;}
		}
		#endregion Model

        public OrderTransfer(DataRow dRow)
        {
            LoadFromDataRow(dRow);
        }
        /// <summary>
        /// DBNull.ToString() yields an empty string, so a null ID, Poundage, NoteDate or Update
        /// column leaves that property null, while a null text column becomes "" rather than null.
        /// Values are parsed back from text in the current culture: a Poundage of 12.50 is
        /// formatted and read back as 12.50 under the same culture. Non-numeric or non-date text
        /// throws FormatException, and every named column must exist in the row.
        /// </summary>
        private void LoadFromDataRow(DataRow dRow)
        {
            if (dRow["ID"].ToString() != "")
            {
                this.ID = int.Parse(dRow["ID"].ToString());
            }
            this.OrderID = dRow["OrderID"].ToString();
            this.UserName = dRow["UserName"].ToString();
            this.TransferName = dRow["TransferName"].ToString();
            if (dRow["Poundage"].ToString() != "")
            {
                this.Poundage = decimal.Parse(dRow["Poundage"].ToString());
            }
            this.PoundagePaymentPerson = dRow["PoundagePaymentPerson"].ToString();
            this.Remark = dRow["Remark"].ToString();
            if (dRow["NoteDate"].ToString() != "")
            {
                this.NoteDate = DateTime.Parse(dRow["NoteDate"].ToString());
            }
            this.NoteName = dRow["NoteName"].ToString();
            if (dRow["Update"].ToString() != "")
            {
                this.Update = DateTime.Parse(dRow["Update"].ToString());
            }
        }
	}
}
