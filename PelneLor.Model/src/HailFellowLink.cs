/*
 * Holds one link-site record as a ModelBase data object and fills it from a DataRow. The DataRow
 * constructor calls LoadFromRow, which copies each non-DBNull column into the property of the same
 * name and then unboxes the PersistStatus column into EnumPersistStatus. A column holding DBNull
 * leaves its field at the initial value: PutoutID and PutoutTyID stay null, Aread stays empty, the
 * other strings stay null and ID stays 0. The row's table must contain every column the loader
 * names, PersistStatus included.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
	/// <summary>
	/// 实体类YXShop_HailFellowLink 。
	/// </summary>
	public class HailFellowLink:ModelBase
	{
        /// <summary>
        /// Null until a row supplies a non-null PutoutID, so callers must check HasValue before
        /// reading Value.
        /// </summary>
        private Nullable<int> _PutoutID = null;
        private Nullable<int> _PutoutTyID = null;
        /// <summary>
        /// Starts as an empty string rather than null, so DBNull in Aread yields "" here while the
        /// other string properties yield null.
        /// </summary>
        private string _Aread = string.Empty;

        public HailFellowLink()
		{}
        /// <summary>
        /// Loading happens straight from the row. If the row's table lacks any column that
        /// LoadFromRow names, the DataRow indexer throws.
        /// </summary>
        public HailFellowLink(DataRow row)
        {
            this.LoadFromRow(row);
        }
        public Nullable<int> PutoutID
        {
            set { this._PutoutID = value; }
            get { return this._PutoutID; }
        }
        public Nullable<int> PutoutTyID
        {
            set { this._PutoutTyID = value; }
            get { return this._PutoutTyID; }
        }
        public string Aread
        {
            set { this._Aread = value; }
            get { return this._Aread; }
        }
		#region Model
		/// <summary>
		/// A plain int, so a DBNull ID leaves 0 rather than null, unlike the nullable numeric
		/// fields below.
		/// </summary>
		private int id;
		private string siteName;
		private string siteUrl;
		private string siteLogo;
		private int? siteLevel;
		private string siteContent;
		private int? siteLinkType;
		private int? siteState;
		private int? siteOnClicke;
		private DateTime? update;
		public int ID
		{
			set{ id=value;}
			get{return id;}
		}
		/// <summary>
		/// 站点名称
		/// </summary>
		public string SiteName
		{
			set{ siteName=value;}
			get{return siteName;}
		}
		/// <summary>
		/// 站点地址
		/// </summary>
		public string SiteUrl
		{
			set{ siteUrl=value;}
			get{return siteUrl;}
		}
		/// <summary>
		/// 站点logo
		/// </summary>
		public string SiteLogo
		{
			set{ siteLogo=value;}
			get{return siteLogo;}
		}
		/// <summary>
		/// 站点级别
		/// </summary>
		public int? SiteLevel
		{
			set{ siteLevel=value;}
			get{return siteLevel;}
		}
		/// <summary>
		/// 站点简介
		/// </summary>
		public string SiteContent
		{
			set{ siteContent=value;}
			get{return siteContent;}
		}
		/// <summary>
		/// 站点类别
		/// </summary>
		public int? SiteLinkType
		{
			set{ siteLinkType=value;}
			get{return siteLinkType;}
		}
		/// <summary>
		/// 站点状态
		/// </summary>
		public int? SiteState
		{
			set{ siteState=value;}
			get{return siteState;}
		}
		/// <summary>
		/// 站点访问次数
		/// </summary>
		public int? SiteOnClick
		{
			// The field is spelled siteOnClicke, while the property and the column it is loaded
			// from are both SiteOnClick.
			set{ siteOnClicke=value;}
			get{return siteOnClicke;}
		}
		/// <summary>
		/// 修改时间
		/// </summary>
		public DateTime? Update
		{
			set{ update=value;}
			get{return update;}
		}
		#endregion Model

		/// <summary>
		/// Each column is compared to DBNull.Value before it is converted, because Convert.ToInt32
		/// and Convert.ToDateTime throw on DBNull. A skipped column keeps whatever value the field
		/// already held. Example: SiteLevel is DBNull and SiteState is 1, so SiteLevel stays null
		/// and SiteState becomes 1.
		/// </summary>
		protected void LoadFromRow(DataRow row)
		{
			if(!row["ID"].Equals(DBNull.Value))
				this.ID=Convert.ToInt32(row["ID"]);
			if(!row["SiteName"].Equals(DBNull.Value))
				this.SiteName=Convert.ToString(row["SiteName"]);
			if(!row["SiteUrl"].Equals(DBNull.Value))
				this.SiteUrl=Convert.ToString(row["SiteUrl"]);
			if(!row["SiteLogo"].Equals(DBNull.Value))
				this.SiteLogo=Convert.ToString(row["SiteLogo"]);
			if(!row["SiteLevel"].Equals(DBNull.Value))
				this.SiteLevel=Convert.ToInt32(row["SiteLevel"]);
			if(!row["SiteContent"].Equals(DBNull.Value))
				this.SiteContent=Convert.ToString(row["SiteContent"]);
			if(!row["SiteLinkType"].Equals(DBNull.Value))
				this.SiteLinkType=Convert.ToInt32(row["SiteLinkType"]);
			if(!row["SiteState"].Equals(DBNull.Value))
				this.SiteState=Convert.ToInt32(row["SiteState"]);
			if(!row["SiteOnClick"].Equals(DBNull.Value))
				this.SiteOnClick=Convert.ToInt32(row["SiteOnClick"]);
			if(!row["Update"].Equals(DBNull.Value))
				this.Update=Convert.ToDateTime(row["Update"]);
            if (!row["PutoutID"].Equals(DBNull.Value))
                this.PutoutID = Convert.ToInt32(row["PutoutID"]);
            if (!row["PutoutTyID"].Equals(DBNull.Value))
                this.PutoutTyID = Convert.ToInt32(row["PutoutTyID"]);
            if (!row["Aread"].Equals(DBNull.Value))
                this.Aread = Convert.ToString(row["Aread"]);
			// This column is cast without a DBNull check. The cast is an unboxing, so the row must
			// hold a boxed value of the enum's own underlying type here, or an
			// InvalidCastException is thrown.
			this.PersistStatus=(EnumPersistStatus)row["PersistStatus"];
		}
	}
}
