/*
 * Represents one return record (退货) as plain properties: contact details, the order and product
 * involved, quantity, price and state. A second constructor fills these properties from a DataRow.
 * LoadFromDataRow parses numeric and date columns only when their text is non-empty, and it copies
 * text columns as strings. The parameterless constructor leaves everything at its default, which
 * for addtime is null.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    //退货
	public class Backtradingpro
	{
        public Backtradingpro()
		{     }
  

        #region 实体属性
        private int _btid;
        private int _bttype;
        private string _name;
        private string _address;
        private string _phone;
        private string _mobilephone;
        private string _orderid;
        private int _proid;
        private string _proname;
        private string _probatchnumber;
        private string _prospec;
        private string _prounit;
        private int _procount;
        private decimal _proprice;
        private string _btinfo;
        /// <summary>
        /// _addtime is nullable, so a record without an add time stays null instead of
        /// DateTime.MinValue. The int and decimal fields fall back to 0 instead.
        /// </summary>
        private DateTime? _addtime;
        private int _btstate;

        public int btid
        {
            get { return _btid; }
            set { _btid = value; }
        }

        public int btType
        {
            get { return _bttype; }
            set { _bttype = value; }
        }

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string address
        {
            get { return _address; }
            set { _address = value; }
        }

        public string phone
        {
            get { return _phone; }
            set { _phone = value; }
        }

        public string mobilephone
        {
            get { return _mobilephone; }
            set { _mobilephone = value; }
        }

        public string orderid
        {
            get { return _orderid; }
            set { _orderid = value; }
        }

        public int proid
        {
            get { return _proid; }
            set { _proid = value; }
        }

        public string proname
        {
            get { return _proname; }
            set { _proname = value; }
        }

        public string probatchnumber
        {
            get { return _probatchnumber; }
            set { _probatchnumber = value; }
        }

        public string prospec
        {
            get { return _prospec; }
            set { _prospec = value; }
        }

        public string prounit
        {
            get { return _prounit; }
            set { _prounit = value; }
        }

        public int procount
        {
            get { return _procount; }
            set { _procount = value; }
        }

        public decimal proprice
        {
            get { return _proprice; }
            set { _proprice = value; }
        }

        public string btinfo
        {
            get { return _btinfo; }
            set { _btinfo = value; }
        }

        public DateTime? addtime
        {
            get { return _addtime; }
            set { _addtime = value; }
        }

        public int btstate
        {
            get { return _btstate; }
            set { _btstate = value; }
        }

        #endregion
        /// <summary>
        /// Requires every column that LoadFromDataRow reads; a missing column name throws
        /// ArgumentException from the DataRow indexer.
        /// </summary>
        public Backtradingpro(DataRow dRow)
        {
            LoadFromDataRow(dRow);
        }
        /// <summary>
        /// A DBNull column has empty ToString text, so the guards skip it and leave the field at
        /// its default. Non-empty text that does not parse throws FormatException and aborts
        /// construction.
        /// </summary>
        private void LoadFromDataRow(DataRow dRow)
        {
            if (dRow["btid"].ToString() != "")
            {
                this.btid = int.Parse(dRow["btid"].ToString());
            }
            if (dRow["btType"].ToString() != "")
            {
                this.btType = int.Parse(dRow["btType"].ToString());
            }
            // Text columns are copied without a guard, so DBNull ends up as "" and none of these
            // strings is null after loading.
            this.name = dRow["name"].ToString();
            this.address = dRow["address"].ToString();
            this.phone = dRow["phone"].ToString();
            this.mobilephone = dRow["mobilephone"].ToString();
            this.orderid = dRow["orderid"].ToString();
            if (dRow["proid"].ToString() != "")
            {
                this.proid = int.Parse(dRow["proid"].ToString());
            }
            this.proname = dRow["proname"].ToString();
            this.probatchnumber = dRow["probatchnumber"].ToString();
            this.prospec = dRow["prospec"].ToString();
            this.prounit = dRow["prounit"].ToString();
            if (dRow["procount"].ToString() != "")
            {
                this.procount = int.Parse(dRow["procount"].ToString());
            }
            if (dRow["proprice"].ToString() != "")
            {
                // decimal.Parse uses the current culture, the same one that ToString used. A price
                // of 12.50 therefore round-trips as 12.50, with its scale kept.
                this.proprice = decimal.Parse(dRow["proprice"].ToString());
            }
            this.btinfo = dRow["btinfo"].ToString();
            if (dRow["addtime"].ToString() != "")
            {
                // addtime is assigned only when text is present, so it stays null for a DBNull
                // column. ToString drops fractions of a second, so the parsed time loses them.
                this.addtime = DateTime.Parse(dRow["addtime"].ToString());
            }
            if (dRow["btstate"].ToString() != "")
            {
                this.btstate = int.Parse(dRow["btstate"].ToString());
            }
           
        }
  
	}
}
