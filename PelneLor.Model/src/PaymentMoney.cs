/*
 * Holds one cash payment row as nullable properties filled from a DataRow: the amount received, a
 * PresentTicket amount and entry metadata. The DataRow constructor passes the row to LoadFromRow,
 * which copies each non-DBNull column through a Convert call. PersistStatus is set only if the
 * row's table has that column. A DBNull column or the parameterless constructor leaves a
 * value-type field null instead of zero.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    /// <summary>
    /// 现金支付记录 (table PelneLor_PaymentMoney)
    /// </summary>
    public class PaymentMoney : ModelBase
    {
        #region Model
        private int? _id;
        private string _orderid;
        private string _username;
        private DateTime? _gatheringdate;
        /// <summary>
        /// GatheringMoney and PresentTicket are separate decimals. Nothing here ties one to the
        /// other or checks their sign.
        /// </summary>
        private decimal? _gatheringmoney;
        private decimal? _presentticket;
        private string _remark;
        /// <summary>
        /// Null until set or loaded. LoadFromRow converts the cell with Convert.ToDateTime, so a
        /// string cell is parsed with the current culture.
        /// </summary>
        private DateTime? _notedate;
        private string _notename;

        /// <summary>
        /// Leaves all properties null.
        /// </summary>
        public PaymentMoney()
        { }

        /// <summary>
        /// 从数据行读取
        /// </summary>
        public PaymentMoney(DataRow row)
        {
            // All nine named columns must exist in the row's table, or the indexer in LoadFromRow
            // throws ArgumentException. Only PersistStatus may be absent.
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
        /// 付款人
        /// </summary>
        public string UserName
        {
            set { _username = value; }
            get { return _username; }
        }
        /// <summary>
        /// 收款日期
        /// </summary>
        public DateTime? GatheringDate
        {
            set { _gatheringdate = value; }
            get { return _gatheringdate; }
        }
        /// <summary>
        /// 收款金额
        /// </summary>
        public decimal? GatheringMoney
        {
            set { _gatheringmoney = value; }
            get { return _gatheringmoney; }
        }
        /// <summary>
        /// 赠送点券
        /// </summary>
        public decimal? PresentTicket
        {
            set { _presentticket = value; }
            get { return _presentticket; }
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
            // DBNull is tested before conversion because Convert.ToInt32, ToDecimal and ToDateTime
            // throw InvalidCastException on DBNull.Value. For example, a row with GatheringDate
            // DBNull keeps GatheringDate null.
            if (!row["ID"].Equals(DBNull.Value))
                this.ID = Convert.ToInt32(row["ID"]);
            if (!row["OrderID"].Equals(DBNull.Value))
                this.OrderID = Convert.ToString(row["OrderID"]);
            if (!row["UserName"].Equals(DBNull.Value))
                this.UserName = Convert.ToString(row["UserName"]);
            if (!row["GatheringDate"].Equals(DBNull.Value))
                this.GatheringDate = Convert.ToDateTime(row["GatheringDate"]);
            if (!row["GatheringMoney"].Equals(DBNull.Value))
                this.GatheringMoney = Convert.ToDecimal(row["GatheringMoney"]);
            if (!row["PresentTicket"].Equals(DBNull.Value))
                this.PresentTicket = Convert.ToDecimal(row["PresentTicket"]);
            if (!row["Remark"].Equals(DBNull.Value))
                this.Remark = Convert.ToString(row["Remark"]);
            if (!row["NoteDate"].Equals(DBNull.Value))
                this.NoteDate = Convert.ToDateTime(row["NoteDate"]);
            if (!row["NoteName"].Equals(DBNull.Value))
                this.NoteName = Convert.ToString(row["NoteName"]);
            // This is an unboxing cast, so the cell must be boxed as the enum's underlying type.
            // DBNull in an existing PersistStatus column throws InvalidCastException.
            if (row.Table.Columns.Contains("PersistStatus"))
                this.PersistStatus = (ModelBase.EnumPersistStatus)row["PersistStatus"];
        }
    }
}
