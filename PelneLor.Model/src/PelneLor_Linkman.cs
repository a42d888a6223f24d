/*
 * Holds one contact record's fields as plain properties, filled by hand or from a DataRow. The
 * DataRow constructor delegates to LoadFromDataRow. That method can also be called again on an
 * existing instance to overwrite its eleven string fields. The two id fields are never read from
 * the row. Field defaults, such as "0" for city and county, only last for objects built with the
 * parameterless constructor or not yet loaded.
 */
using System.Data;
namespace PelneLor.Model
{
	/// <summary>
	/// Linkman。
	/// </summary>
    public class PelneLor_Linkman
    {
        public PelneLor_Linkman()
        { }
        #region Model
        /// <summary>
        /// Neither cConnectId nor uUserID is set by LoadFromDataRow, so both stay 0 after loading
        /// from a row until assigned separately.
        /// </summary>
        private int _cconnectid;
		private int _uuserid;
		private string _cconnectname=null;
		private string _cusername;
		private string _cmobile;
		private string _state;
		/// <summary>
		/// Objects built with the parameterless constructor start with "0" here and in county
		/// rather than null. A later row load replaces both values.
		/// </summary>
		private string _city="0";
		private string _county="0";
		private string _addr;
		private string _zip;
		private string _cconnectphone;
		private string _cconnectfax;
		private string _cemail;
        public int cConnectId
        {
            set { _cconnectid = value; }
            get { return _cconnectid; }
        }
        public int uUserID
        {
            set { _uuserid = value; }
            get { return _uuserid; }
        }
        public string cConnectName
        {
            set { _cconnectname = value; }
            get { return _cconnectname; }
        }
        public string cUserName
        {
            set { _cusername = value; }
            get { return _cusername; }
        }
        public string cMobile
        {
            set { _cmobile = value; }
            get { return _cmobile; }
        }
        public string state
        {
            set { _state = value; }
            get { return _state; }
        }
        public string city
        {
            set { _city = value; }
            get { return _city; }
        }
        public string county
        {
            set { _county = value; }
            get { return _county; }
        }
        public string addr
        {
            set { _addr = value; }
            get { return _addr; }
        }
        public string zip
        {
            set { _zip = value; }
            get { return _zip; }
        }
        public string cConnectPhone
        {
            set { _cconnectphone = value; }
            get { return _cconnectphone; }
        }
        public string cConnectFax
        {
            set { _cconnectfax = value; }
            get { return _cconnectfax; }
        }
        public string cEmail
        {
            set { _cemail = value; }
            get { return _cemail; }
        }
        #endregion Model

        public PelneLor_Linkman(DataRow dRow)
        {
            LoadFromDataRow(dRow);
        }
        /// <summary>
        /// Each column goes through object.ToString with no DBNull check, so a DBNull column
        /// becomes an empty string rather than null. For example, a DBNull zip leaves zip equal to
        /// "". A missing column name makes the indexer throw ArgumentException.
        /// </summary>
        public void LoadFromDataRow(DataRow dRow)
        {
            this.cConnectName = dRow["cConnectName"].ToString();
            this.cUserName = dRow["cUserName"].ToString();
            this.cMobile = dRow["cMobile"].ToString();
            this.state = dRow["state"].ToString();
            this.city = dRow["city"].ToString();
            this.county = dRow["county"].ToString();
            this.addr = dRow["addr"].ToString();
            this.zip = dRow["zip"].ToString();
            this.cConnectPhone = dRow["cConnectPhone"].ToString();
            this.cConnectFax = dRow["cConnectFax"].ToString();
            this.cEmail = dRow["cEmail"].ToString();
        }

    }
}
