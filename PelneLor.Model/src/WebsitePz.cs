/*
 * Holds the settings stored in a single table row and moves them between that row and typed
 * properties. The DataRow and DataSet constructors both end in LoadFromRow, which copies every
 * column that is not DBNull and then reads the inherited PersistStatus. FillDataRow writes the
 * same set of columns, plus PersistStatus, back into a row of the same shape, so loading one row
 * and filling another carries each non-null value across.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
	/// <summary>
	/// WebsitePz:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class WebsitePz : ModelBase
	{
		/// <summary>
		/// Leaves the int properties at 0 and the rest null.
		/// </summary>
		public WebsitePz()
		{}
		#region Model
		private int _wp_id;
		private string _wp_pt;
		private string _wp_dh;
		private string _wp_cz;
		private string _wp_email;
		private string _wp_wzdz;
		private string _wp_logdz;
		private string _wp_wbandz;
		private string _wp_bqxx;
		private string _wp_mgjc;
		private string _wp_nms;
		private int? _wp_ms;
		private int? _wp_gb;
		private string _wp_gbms;
		private int? _wp_gblt;
		private string _wp_gbltms;
		private string _wp_mc;
		private int? _wp_generalid;
        /// <summary>
        /// These five fields carry no WP_ prefix. Their columns are WhetherShop, WhetherSites and
        /// SiteHttp as named, while yongfuxieyi maps to WP_yongfuxieyi and loginMode maps to
        /// WP_LoginMode.
        /// </summary>
        private int whetherShop;
        private int whetherSites;
        private string siteHttp;
        private string yongfuxieyi;
        private int loginMode;
		/// <summary>
		/// 
		/// </summary>
        public int WP_ID
		{
			set{ _wp_id=value;}
			get{return _wp_id;}
		}

        public string WP_yongfuxieyi
        {
            get { return yongfuxieyi; }
            set { yongfuxieyi = value; }
        }

		/// <summary>
		/// 
		/// </summary>
		public string WP_Pt
		{
			set{ _wp_pt=value;}
			get{return _wp_pt;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string WP_Dh
		{
			set{ _wp_dh=value;}
			get{return _wp_dh;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string WP_Cz
		{
			set{ _wp_cz=value;}
			get{return _wp_cz;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string WP_Email
		{
			set{ _wp_email=value;}
			get{return _wp_email;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string WP_Wzdz
		{
			set{ _wp_wzdz=value;}
			get{return _wp_wzdz;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string WP_Logdz
		{
			set{ _wp_logdz=value;}
			get{return _wp_logdz;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string WP_WbanDZ
		{
			set{ _wp_wbandz=value;}
			get{return _wp_wbandz;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string WP_Bqxx
		{
			set{ _wp_bqxx=value;}
			get{return _wp_bqxx;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string WP_Mgjc
		{
			set{ _wp_mgjc=value;}
			get{return _wp_mgjc;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string WP_Nms
		{
			set{ _wp_nms=value;}
			get{return _wp_nms;}
		}
		/// <summary>
		/// 
		/// </summary>
		public int? WP_Ms
		{
			set{ _wp_ms=value;}
			get{return _wp_ms;}
		}
		/// <summary>
		/// 
		/// </summary>
		public int? WP_Gb
		{
			set{ _wp_gb=value;}
			get{return _wp_gb;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string WP_Gbms
		{
			set{ _wp_gbms=value;}
			get{return _wp_gbms;}
		}
		/// <summary>
		/// 
		/// </summary>
		public int? WP_Gblt
		{
			set{ _wp_gblt=value;}
			get{return _wp_gblt;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string WP_Gbltms
		{
			set{ _wp_gbltms=value;}
			get{return _wp_gbltms;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string WP_Mc
		{
			set{ _wp_mc=value;}
			get{return _wp_mc;}
		}
		/// <summary>
		/// 
		/// </summary>
		public int? WP_GeneralID
		{
			set{ _wp_generalid=value;}
			get{return _wp_generalid;}
		}
        public int WhetherSites
        {
            get { return whetherSites; }
            set { whetherSites = value; }
        }

        public int WhetherShop
        {
            get { return whetherShop; }
            set { whetherShop = value; }
        }

        public string SiteHttp
        {
            get { return siteHttp; }
            set { siteHttp = value; }
        }

        public int LoginMode
        {
            get { return loginMode; }
            set { loginMode = value; }
        }
		#endregion Model

        public WebsitePz(DataRow row)
        {
            LoadFromRow(row);
        }
        /// <summary>
        /// Only the first row of the first table is used. An empty first table leaves the object as
        /// the empty constructor would, and the DataSet must have at least one table.
        /// </summary>
        public WebsitePz(DataSet ds)
        {
            if (ds.Tables[0].Rows.Count == 0) return;
            LoadFromRow(ds.Tables[0].Rows[0]);
        }
        /// <summary>
        /// All twenty-three setting columns plus PersistStatus must be present in the row's table,
        /// or the indexer throws partway and the earlier properties keep the values already copied.
        /// </summary>
        public void LoadFromRow(DataRow row)
        {
            // A DBNull column is skipped, so the property keeps its current value, which for WP_ID
            // and the other non-nullable ints is 0 on a new object.
            if (!row["WP_ID"].Equals(DBNull.Value)) WP_ID = Convert.ToInt32(row["WP_ID"]);
            if (!row["WP_Pt"].Equals(DBNull.Value)) WP_Pt = Convert.ToString(row["WP_Pt"]);
            if (!row["WP_Dh"].Equals(DBNull.Value)) WP_Dh = Convert.ToString(row["WP_Dh"]);
            if (!row["WP_Cz"].Equals(DBNull.Value)) WP_Cz = Convert.ToString(row["WP_Cz"]);
            if (!row["WP_Email"].Equals(DBNull.Value)) WP_Email = Convert.ToString(row["WP_Email"]);
            if (!row["WP_Wzdz"].Equals(DBNull.Value)) WP_Wzdz = Convert.ToString(row["WP_Wzdz"]);
            if (!row["WP_Logdz"].Equals(DBNull.Value)) WP_Logdz = Convert.ToString(row["WP_Logdz"]);
            if (!row["WP_WbanDZ"].Equals(DBNull.Value)) WP_WbanDZ = Convert.ToString(row["WP_WbanDZ"]);
            if (!row["WP_Bqxx"].Equals(DBNull.Value)) WP_Bqxx = Convert.ToString(row["WP_Bqxx"]);
            if (!row["WP_Mgjc"].Equals(DBNull.Value)) WP_Mgjc = Convert.ToString(row["WP_Mgjc"]);
            if (!row["WP_Nms"].Equals(DBNull.Value)) WP_Nms = Convert.ToString(row["WP_Nms"]);
            if (!row["WP_Ms"].Equals(DBNull.Value)) WP_Ms = Convert.ToInt32(row["WP_Ms"]);
            if (!row["WP_Gb"].Equals(DBNull.Value)) WP_Gb = Convert.ToInt32(row["WP_Gb"]);
            if (!row["WP_Gbms"].Equals(DBNull.Value)) WP_Gbms = Convert.ToString(row["WP_Gbms"]);
            if (!row["WP_Gblt"].Equals(DBNull.Value)) WP_Gblt = Convert.ToInt32(row["WP_Gblt"]);
            if (!row["WP_Gbltms"].Equals(DBNull.Value)) WP_Gbltms = Convert.ToString(row["WP_Gbltms"]);
            if (!row["WP_GeneralID"].Equals(DBNull.Value)) WP_GeneralID = Convert.ToInt32(row["WP_GeneralID"]);
            if (!row["WP_Mc"].Equals(DBNull.Value)) WP_Mc = Convert.ToString(row["WP_Mc"]);
            if (!row["WhetherShop"].Equals(DBNull.Value)) WhetherShop = Convert.ToInt32(row["WhetherShop"]);
            if (!row["WhetherSites"].Equals(DBNull.Value)) WhetherSites = Convert.ToInt32(row["WhetherSites"]);
            if (!row["SiteHttp"].Equals(DBNull.Value)) SiteHttp = Convert.ToString(row["SiteHttp"]);
            if (!row["WP_yongfuxieyi"].Equals(DBNull.Value)) WP_yongfuxieyi = Convert.ToString(row["WP_yongfuxieyi"]);
            if (!row["WP_LoginMode"].Equals(DBNull.Value)) LoginMode = Convert.ToInt32(row["WP_LoginMode"]);
            // The cast has no DBNull check, so the row must carry a non-null PersistStatus.
            PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }
       

        /// <summary>
        /// Writes the settings into a row whose table has these columns.
        /// </summary>
        public void FillDataRow(DataRow newRow)
        {
            // The row's table must have all twenty-three setting columns and PersistStatus.
            // PersistStatus is written first, so a missing setting column throws after it has
            // already been set. The row is only written to, not added to any table, so the caller
            // must still add it.
            newRow["PersistStatus"] = this.PersistStatus;
            newRow["WP_ID"] = this.WP_ID;
            newRow["WP_Pt"] = this.WP_Pt;
            newRow["WP_Dh"] = this.WP_Dh;
            newRow["WP_Cz"] = this.WP_Cz; ;
            newRow["WP_Email"] = this.WP_Email;
            newRow["WP_Wzdz"] = this.WP_Wzdz;
            newRow["WP_Logdz"] = this.WP_Logdz;
            newRow["WP_WbanDZ"] = this.WP_WbanDZ;
            newRow["WP_Bqxx"] = this.WP_Bqxx;
            newRow["WP_Mgjc"] = this.WP_Mgjc;
            newRow["WP_Nms"] = this.WP_Nms;
            newRow["WP_Ms"] = this.WP_Ms;
            newRow["WP_Gb"] = this.WP_Gb;
            newRow["WP_Gbms"] = this.WP_Gbms;
            newRow["WP_Gblt"] = this.WP_Gblt;
            newRow["WP_Gbltms"] = this.WP_Gbltms;
            newRow["WP_GeneralID"] = this.WP_GeneralID;
            newRow["WP_Mc"] = this.WP_Mc;
            newRow["SiteHttp"] = this.SiteHttp;
            newRow["WP_yongfuxieyi"] = this.WP_yongfuxieyi;
            // WhetherShop, WhetherSites and LoginMode are plain ints, so a column that was DBNull
            // when loaded is written back as 0. For example, a row loaded with WhetherShop as
            // DBNull fills a new row with WhetherShop 0.
            newRow["WhetherShop"] = this.WhetherShop;
            newRow["WhetherSites"] = this.WhetherSites;
            newRow["WP_LoginMode"] = this.LoginMode;
        }

	
	}
}
