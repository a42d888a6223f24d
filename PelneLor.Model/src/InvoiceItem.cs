/*
 * Holds one invoice row as properties and fills them from a DataRow, so that rows fetched by the
 * data layer can become objects. Each property only passes its value to and from its private
 * field. The DataRow constructor is the only path that reads columns, and it does so through
 * LoadFromRow. Every value-type field is nullable, so a DBNull column leaves the matching property
 * null, and an object made with the parameterless constructor starts with every property null. The
 * PersistStatus inherited from ModelBase is set only when the row carries that column.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    /// <summary>
    /// 发票记录 (table PelneLor_InvoiceItem)
    /// </summary>
    public class InvoiceItem : ModelBase
    {
        #region Model
        private int? _id;
        /// <summary>
        /// String fields are null until set or loaded. On load, a DBNull cell leaves them null and
        /// an empty string in the row stays empty. On Add and Update, the data layer writes an
        /// empty string back as DBNull.
        /// </summary>
        private string _orderid;
        private string _username;
        /// <summary>
        /// Nullable date fields become DBNull on insert and update when unset, and stay null when
        /// their column is DBNull on load.
        /// </summary>
        private DateTime? _invoicedate;
        private string _invoicecontent;
        /// <summary>
        /// Read through Convert.ToDecimal. It is null when the InvoiceMoney cell is DBNull.
        /// </summary>
        private decimal? _invoicemoney;
        private string _invoicename;
        private string _invoicetype;
        private string _invoicenumber;
        private string _invoicerise;
        private string _bosomnote;
        private string _informmode;
        private DateTime? _notedate;
        private string _notename;

        /// <summary>
        /// Leaves every property null, ready to be filled before a call to the data layer's Add.
        /// </summary>
        public InvoiceItem()
        { }

        /// <summary>
        /// 从数据行读取
        /// </summary>
        public InvoiceItem(DataRow row)
        {
            // Reads every column in one pass. A row missing any of the fourteen named columns
            // makes the DataRow indexer throw ArgumentException before the object is returned.
            LoadFromRow(row);
        }
        /// <summary>
        /// 编号
        /// </summary>
        public int? ID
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
        /// 开票日期
        /// </summary>
        public DateTime? InvoiceDate
        {
            set { _invoicedate = value; }
            get { return _invoicedate; }
        }
        /// <summary>
        /// 发票内容
        /// </summary>
        public string InvoiceContent
        {
            set { _invoicecontent = value; }
            get { return _invoicecontent; }
        }
        /// <summary>
        /// 发票金额
        /// </summary>
        public decimal? InvoiceMoney
        {
            set { _invoicemoney = value; }
            get { return _invoicemoney; }
        }
        /// <summary>
        /// 开票人
        /// </summary>
        public string InvoiceName
        {
            set { _invoicename = value; }
            get { return _invoicename; }
        }
        /// <summary>
        /// 发票类型
        /// </summary>
        public string InvoiceType
        {
            set { _invoicetype = value; }
            get { return _invoicetype; }
        }
        /// <summary>
        /// 发票号
        /// </summary>
        public string InvoiceNumber
        {
            set { _invoicenumber = value; }
            get { return _invoicenumber; }
        }
        /// <summary>
        /// 发票抬头
        /// </summary>
        public string InvoiceRise
        {
            set { _invoicerise = value; }
            get { return _invoicerise; }
        }
        /// <summary>
        /// 内部记录
        /// </summary>
        public string BosomNote
        {
            set { _bosomnote = value; }
            get { return _bosomnote; }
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
            // Each cell is compared with DBNull.Value before conversion, because Convert.ToInt32,
            // ToDecimal and ToDateTime throw InvalidCastException on DBNull. For example, a row
            // whose InvoiceMoney is DBNull leaves InvoiceMoney null instead of failing.
            if (!row["ID"].Equals(DBNull.Value))
                this.ID = Convert.ToInt32(row["ID"]);
            if (!row["OrderID"].Equals(DBNull.Value))
                this.OrderID = Convert.ToString(row["OrderID"]);
            if (!row["UserName"].Equals(DBNull.Value))
                this.UserName = Convert.ToString(row["UserName"]);
            if (!row["InvoiceDate"].Equals(DBNull.Value))
                this.InvoiceDate = Convert.ToDateTime(row["InvoiceDate"]);
            if (!row["InvoiceContent"].Equals(DBNull.Value))
                this.InvoiceContent = Convert.ToString(row["InvoiceContent"]);
            if (!row["InvoiceMoney"].Equals(DBNull.Value))
                this.InvoiceMoney = Convert.ToDecimal(row["InvoiceMoney"]);
            if (!row["InvoiceName"].Equals(DBNull.Value))
                this.InvoiceName = Convert.ToString(row["InvoiceName"]);
            if (!row["InvoiceType"].Equals(DBNull.Value))
                this.InvoiceType = Convert.ToString(row["InvoiceType"]);
            if (!row["InvoiceNumber"].Equals(DBNull.Value))
                this.InvoiceNumber = Convert.ToString(row["InvoiceNumber"]);
            if (!row["InvoiceRise"].Equals(DBNull.Value))
                this.InvoiceRise = Convert.ToString(row["InvoiceRise"]);
            if (!row["BosomNote"].Equals(DBNull.Value))
                this.BosomNote = Convert.ToString(row["BosomNote"]);
            if (!row["InformMode"].Equals(DBNull.Value))
                this.InformMode = Convert.ToString(row["InformMode"]);
            if (!row["NoteDate"].Equals(DBNull.Value))
                this.NoteDate = Convert.ToDateTime(row["NoteDate"]);
            if (!row["NoteName"].Equals(DBNull.Value))
                this.NoteName = Convert.ToString(row["NoteName"]);
            // The cast unboxes the cell directly, so the column must hold a value boxed as the
            // enum's underlying type. A DBNull or a differently typed number here throws
            // InvalidCastException.
            if (row.Table.Columns.Contains("PersistStatus"))
                this.PersistStatus = (ModelBase.EnumPersistStatus)row["PersistStatus"];
        }
    }
}
