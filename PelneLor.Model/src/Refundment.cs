/*
 * Holds one refund row filled from a DataRow: the refund date, fee, amount, refund mode and entry
 * metadata. The DataRow constructor hands the row to LoadFromRow, which skips DBNull columns and
 * converts the rest with Convert calls. It then reads PersistStatus only when the table has that
 * column. Unlike the other fields, ID is a plain int, so a fresh object or a row whose ID is
 * DBNull reports 0 rather than null.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    /// <summary>
    /// 退款记录 (table PelneLor_Refundment)
    /// </summary>
    public class Refundment : ModelBase
    {
        #region Model
        /// <summary>
        /// Non-nullable, so an ID that was never set reads as 0 and cannot be told apart from a
        /// stored 0.
        /// </summary>
        private int _id;
        private string _orderid;
        private string _username;
        /// <summary>
        /// Null unless set or read from a non-DBNull PaymentDate cell.
        /// </summary>
        private DateTime? _paymentdate;
        /// <summary>
        /// Poundage and RefundmentMoney are independent decimals. No code here computes one from
        /// the other or checks their sign.
        /// </summary>
        private decimal? _poundage;
        private decimal? _refundmentmoney;
        private string _refundmentmode;
        private string _remark;
        private string _informmode;
        private DateTime? _notedate;
        private string _notename;

        /// <summary>
        /// Leaves ID at 0 and every other property null.
        /// </summary>
        public Refundment()
        { }

        /// <summary>
        /// 从数据行读取
        /// </summary>
        public Refundment(DataRow row)
        {
            // The row must contain all eleven named columns, or the DataRow indexer throws
            // ArgumentException. PersistStatus alone may be absent.
            LoadFromRow(row);
        }
        /// <summary>
        /// 编号
        /// </summary>
        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderID
        {
            set { _orderid = value; }
            get { return _orderid; }
        }
        /// <summary>
        /// 会员名
        /// </summary>
        public string UserName
        {
            set { _username = value; }
            get { return _username; }
        }
        /// <summary>
        /// 退款日期
        /// </summary>
        public DateTime? PaymentDate
        {
            set { _paymentdate = value; }
            get { return _paymentdate; }
        }
        /// <summary>
        /// 手续费
        /// </summary>
        public decimal? Poundage
        {
            set { _poundage = value; }
            get { return _poundage; }
        }
        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal? RefundmentMoney
        {
            set { _refundmentmoney = value; }
            get { return _refundmentmoney; }
        }
        /// <summary>
        /// 退款方式
        /// </summary>
        public string RefundmentMode
        {
            set { _refundmentmode = value; }
            get { return _refundmentmode; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        /// <summary>
        /// 通知方式
        /// </summary>
        public string InformMode
        {
            set { _informmode = value; }
            get { return _informmode; }
        }
        /// <summary>
        /// 录入时间
        /// </summary>
        public DateTime? NoteDate
        {
            set { _notedate = value; }
            get { return _notedate; }
        }
        /// <summary>
        /// 录入者
        /// </summary>
        public string NoteName
        {
            set { _notename = value; }
            get { return _notename; }
        }
        #endregion Model

        /// <summary>
        /// DBNull leaves the property as it was. Some queries of this table select no PersistStatus
        /// column, so it is read only when the row has one.
        /// </summary>
        protected void LoadFromRow(DataRow row)
        {
            // Converting only non-DBNull cells avoids the InvalidCastException that
            // Convert.ToInt32 and Convert.ToDecimal throw for DBNull.Value. When ID is DBNull, ID
            // stays 0.
            if (!row["ID"].Equals(DBNull.Value))
                this.ID = Convert.ToInt32(row["ID"]);
            if (!row["OrderID"].Equals(DBNull.Value))
                this.OrderID = Convert.ToString(row["OrderID"]);
            if (!row["UserName"].Equals(DBNull.Value))
                this.UserName = Convert.ToString(row["UserName"]);
            if (!row["PaymentDate"].Equals(DBNull.Value))
                this.PaymentDate = Convert.ToDateTime(row["PaymentDate"]);
            if (!row["Poundage"].Equals(DBNull.Value))
                this.Poundage = Convert.ToDecimal(row["Poundage"]);
            if (!row["RefundmentMoney"].Equals(DBNull.Value))
                this.RefundmentMoney = Convert.ToDecimal(row["RefundmentMoney"]);
            if (!row["RefundmentMode"].Equals(DBNull.Value))
                this.RefundmentMode = Convert.ToString(row["RefundmentMode"]);
            if (!row["Remark"].Equals(DBNull.Value))
                this.Remark = Convert.ToString(row["Remark"]);
            if (!row["InformMode"].Equals(DBNull.Value))
                this.InformMode = Convert.ToString(row["InformMode"]);
            if (!row["NoteDate"].Equals(DBNull.Value))
                this.NoteDate = Convert.ToDateTime(row["NoteDate"]);
            if (!row["NoteName"].Equals(DBNull.Value))
                this.NoteName = Convert.ToString(row["NoteName"]);
            // The cast unboxes directly. A PersistStatus cell holding DBNull, or a type other than
            // the enum's underlying type, throws InvalidCastException.
            if (row.Table.Columns.Contains("PersistStatus"))
                this.PersistStatus = (ModelBase.EnumPersistStatus)row["PersistStatus"];
        }
    }
}
