/*
 * Holds one prepayment request, with its requested amount and approval fields, and fills itself
 * from a DataRow only through the row constructor, since the loader is private. Each column is
 * turned into text and, for the numeric and date fields, parsed back from that text.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    public class PrepayMoney
    {
        #region ---------- model define ----------
        private int? _id;
        private string _orderid;
        private string _username;
        private decimal? _payoutmoney;
        private string _remark;
        private string _bosomnote;
        private DateTime? _notedate;
        private string _notename;

        public PrepayMoney() { }

        public int? ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 订单ID
        /// </summary>
        public string OrderID
        {
            get { return _orderid; }
            set { _orderid = value; }
        }

        /// <summary>
        /// 申请人
        /// </summary>
        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }

        /// <summary>
        /// 申请预支金额
        /// </summary>
        public decimal? PayoutMoney
        {
            get { return _payoutmoney; }
            set { _payoutmoney = value; }
        }

        /// <summary>
        /// 备注说明
        /// </summary>
        public string ReMark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// 审批备注
        /// </summary>
        public string BosomNote
        {
            get { return _bosomnote; }
            set { _bosomnote = value; }
        }

        /// <summary>
        /// 审批时间
        /// </summary>
        public DateTime? NoteDate
        {
            get { return _notedate; }
            set { _notedate = value; }
        }

        /// <summary>
        /// 审批人
        /// </summary>
        public string NoteName
        {
            get { return _notename; }
            set { _notename = value; }
        }
        #endregion model define

        /// <summary>
        /// The row must contain all eight columns read by LoadFromDataRow; a missing one makes the
        /// indexer throw ArgumentException.
        /// </summary>
        public PrepayMoney(DataRow dRow)
        {
            LoadFromDataRow(dRow);
        }

        /// <summary>
        /// 从数据集合装载数据
        /// </summary>
        /// <param name="dRow">数据集合</param>
        private void LoadFromDataRow(DataRow dRow)
        {
            // DBNull.Value.ToString() is the empty string, so this test skips null columns and
            // leaves ID null; any other text must parse as an int or int.Parse throws.
            if (dRow["ID"].ToString() != "")
            {
                this.ID = int.Parse(dRow["ID"].ToString());
            }
            // String columns are not null-checked: a DBNull column becomes an empty string, so
            // after loading these properties are never null.
            this.OrderID = dRow["OrderID"].ToString();
            this.UserName = dRow["UserName"].ToString();
            if (dRow["PayoutMoney"].ToString() != "")
            {
                // The amount round-trips through ToString and decimal.Parse, both using the
                // current culture, so 12.50 becomes "12.50" and parses back to 12.50.
                this.PayoutMoney = decimal.Parse(dRow["PayoutMoney"].ToString());
            }
            this.ReMark = dRow["ReMark"].ToString();
            this.BosomNote = dRow["BosomNote"].ToString();
            if (dRow["NoteDate"].ToString() != "")
            {
                // Same text round-trip as the amount: the stored DateTime is formatted and
                // reparsed with the current culture, so any precision the formatted text omits is
                // not kept.
                this.NoteDate = DateTime.Parse(dRow["NoteDate"].ToString());
            }
            this.NoteName = dRow["NoteName"].ToString();
        }
    }
}
