/*
 * Holds one user income or expense record and fills itself from a DataRow by converting each
 * column's text. Nullable numbers and dates are parsed only when their text is non-empty, and text
 * columns are copied as they are. The member name in namej comes from a uUserName column, which is
 * read only when a user ID is present. The class does not derive from ModelBase and tracks no
 * persistence status.
 */
using System;
using System.Data;
namespace PelneLor.Model
{
	/// <summary>
	/// UserInAndExp:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class UserInAndExp
	{
		public UserInAndExp()
		{
		}
		#region Model
		private int? _id;
		private int? _userid;
		private DateTime? _adsummoneydate;
		private decimal? _adsummoney;
		private decimal? _presentticket;
		private int? _remitjoinmode;
		private string _remitjoinBank;
		private string _remark;
		private string _informmode;
		private string _bosomnote;
		private DateTime? _notedate;
		private string _notename;
		private int? _incomeandexpstatus;
		private int? _status;

		/// <summary>
		/// Only the loader sets this, and only when UserID is non-empty; otherwise it stays null.
		/// </summary>
		private string  _namej;
		public int? ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int? UserID
		{
			set{ _userid=value;}
			get{return _userid;}
		}
		public DateTime? AdsumMoneyDate
		{
			set{ _adsummoneydate=value;}
			get{return _adsummoneydate;}
		}
		public decimal? AdsumMoney
		{
			set{ _adsummoney=value;}
			get{return _adsummoney;}
		}
		public decimal? PresentTicket
		{
			set{ _presentticket=value;}
			get{return _presentticket;}
		}
		public int? RemitJoinMode
		{
			set{ _remitjoinmode=value;}
			get{return _remitjoinmode;}
		}
		public string RemitJoinBank
		{
			set{ _remitjoinBank=value;}
			get{return _remitjoinBank;}
		}
		public string Remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
		public string InformMode
		{
			set{ _informmode=value;}
			get{return _informmode;}
		}
		public string BosomNote
		{
			set{ _bosomnote=value;}
			get{return _bosomnote;}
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
		public int? incomeAndExpStatus
		{
			set{ _incomeandexpstatus=value;}
			get{return _incomeandexpstatus;}
		}
		public int? Status
		{
			set{ _status=value;}
			get{return _status;}
		}
        /// <summary>
        /// 会员名称
        /// </summary>
        public string namej
        {
            set { _namej = value; }
            get { return _namej; }
        }
		#endregion Model
        public UserInAndExp(DataRow dRow)
        {
            LoadFromDataRow(dRow);
        }

        /// <summary>
        /// DBNull.ToString() is "", so null numeric or date columns leave their properties null,
        /// while null text columns become "". Values are parsed back from text in the current
        /// culture: an AdsumMoney of 100.5, formatted and parsed under the same culture, yields
        /// 100.5. Non-numeric text throws FormatException.
        /// </summary>
        private void LoadFromDataRow(DataRow dRow)
        {
            if (dRow["ID"].ToString() != "")
            {
                this.ID = int.Parse(dRow["ID"].ToString());
            }
            // uUserName is read only inside this branch, so a row with a null UserID never touches
            // that column.
            if (!string.IsNullOrEmpty(dRow["UserID"].ToString()))
            {
                this.UserID = int.Parse(dRow["UserID"].ToString());
                // The uUserName column may be absent from the row's table. The lookup then throws,
                // and the catch sets namej to "" so the rest of the load still runs.
                try
                {
                    this.namej = dRow["uUserName"].ToString();
                }
                catch
                {
                    this.namej = "";
                }
            }
            if (dRow["AdsumMoneyDate"].ToString() != "")
            {
                this.AdsumMoneyDate = DateTime.Parse(dRow["AdsumMoneyDate"].ToString());
            }
            if (dRow["AdsumMoney"].ToString() != "")
            {
                this.AdsumMoney = decimal.Parse(dRow["AdsumMoney"].ToString());
            }
            if (dRow["PresentTicket"].ToString() != "")
            {
                this.PresentTicket = decimal.Parse(dRow["PresentTicket"].ToString());
            }
            if (dRow["RemitJoinMode"].ToString() != "")
            {
                this.RemitJoinMode = int.Parse(dRow["RemitJoinMode"].ToString());
            }
            // RemitJoinBank through BosomNote are read without any check, so each of these columns
            // must exist in the row.
            this.RemitJoinBank = dRow["RemitJoinBank"].ToString();
            this.Remark = dRow["Remark"].ToString();
            this.InformMode = dRow["InformMode"].ToString();
            this.BosomNote = dRow["BosomNote"].ToString();
            if (dRow["NoteDate"].ToString() != "")
            {
                this.NoteDate = DateTime.Parse(dRow["NoteDate"].ToString());
            }
            this.NoteName = dRow["NoteName"].ToString();
            if (dRow["incomeAndExpStatus"].ToString() != "")
            {
                this.incomeAndExpStatus = int.Parse(dRow["incomeAndExpStatus"].ToString());
            }
            if (dRow["Status"].ToString() != "")
            {
                this.Status = int.Parse(dRow["Status"].ToString());
            }
        }
	}
}
