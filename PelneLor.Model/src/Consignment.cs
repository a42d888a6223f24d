/*
 * Turns one shipment row of a DataTable into an object whose fields are all nullable values or
 * strings. Only the DataRow constructor fills it, through the private LoadFromDataRow. That method
 * detects database nulls by a column's text being empty, not by comparing with DBNull. Unlike the
 * ModelBase entities, it carries no persistence status.
 */
using System;
using System.Data;


namespace PelneLor.Model
{
	//Consignment 的摘要说明
	public class Consignment
	{

		#region "模型"
        /// <summary>
        /// Nullable value fields stay null when their column is DBNull or empty text, so callers
        /// can tell an absent date or number apart from zero.
        /// </summary>
        private int? _id;
        private string _orderid;
        private string _username;
        private DateTime? _consignmentdate;
        private string _expresscompany;
        private string _expressoddnumbers;
        private string _consignmentpeople;
        private string _remark;
        private string _bosomnote;
        private string _informmode;
        private DateTime? _notedate;
        private string _notename;
        private int? _received;
        private string _constype;
        private int ? _consignmenttype;
		/// <summary>
		/// 
		/// </summary>
        public int? ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string OrderID
		{
			set{ _orderid=value;}
			get{return _orderid;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string UserName
		{
			set{ _username=value;}
			get{return _username;}
		}
		/// <summary>
		/// 
		/// </summary>
		public DateTime? ConsignmentDate
		{
			set{ _consignmentdate=value;}
			get{return _consignmentdate;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string ExpressCompany
		{
			set{ _expresscompany=value;}
			get{return _expresscompany;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string ExpressOddNumbers
		{
			set{ _expressoddnumbers=value;}
			get{return _expressoddnumbers;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string ConsignmentPeople
		{
			set{ _consignmentpeople=value;}
			get{return _consignmentpeople;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string Remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string BosomNote
		{
			set{ _bosomnote=value;}
			get{return _bosomnote;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string InformMode
		{
			set{ _informmode=value;}
			get{return _informmode;}
		}
		/// <summary>
		/// 
		/// </summary>
		public DateTime? NoteDate
		{
			set{ _notedate=value;}
			get{return _notedate;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string NoteName
		{
			set{ _notename=value;}
			get{return _notename;}
		}
		/// <summary>
		/// 
		/// </summary>
		public int? Received
		{
			set{ _received=value;}
			get{return _received;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string ConsType
		{
			set{ _constype=value;}
			get{return _constype;}
		}
		/// <summary>
		/// 
		/// </summary>
		public int? ConsignmentType
		{
			set{ _consignmenttype=value;}
			get{return _consignmenttype;}
		}
		#endregion "模型"

        #region "方法"
        public Consignment()
        { }
        /// <summary>
        /// 用指定DataRow为当前对象的属性赋值
        /// </summary>
        /// <param name="dRow">待转换的DataRow</param>
        public Consignment(DataRow dRow)
        {
            LoadFromDataRow(dRow);
        }
        /// <summary>
        /// 用指定DataRow为当前对象的属性赋值
        /// </summary>
        /// <param name="dRow">待转换的DataRow</param>
        private void LoadFromDataRow(DataRow dRow)
        {
            // DBNull converts to an empty string, so this test skips nulls. Any other text must
            // parse as an integer, or int.Parse throws.
            if (dRow["ID"].ToString() != "")
            {
                this.ID = int.Parse(dRow["ID"].ToString());
            }
            // String columns are copied as text with no null check, so a DBNull column becomes an
            // empty string rather than null.
            this.OrderID = dRow["OrderID"].ToString();
            this.UserName = dRow["UserName"].ToString();
            if (dRow["ConsignmentDate"].ToString() != "")
            {
                // The value is turned into text with the current culture and parsed back with the
                // same culture, so a DateTime column round-trips through its general text form.
                this.ConsignmentDate = DateTime.Parse(dRow["ConsignmentDate"].ToString());
            }
            this.ExpressCompany = dRow["ExpressCompany"].ToString(); 
            this.ExpressOddNumbers = dRow["ExpressOddNumbers"].ToString();
            this.ConsignmentPeople = dRow["ConsignmentPeople"].ToString();
            this.Remark = dRow["Remark"].ToString();
            this.BosomNote = dRow["BosomNote"].ToString();
            this.InformMode = dRow["InformMode"].ToString();
            if (dRow["NoteDate"].ToString() != "")
            {
                this.NoteDate = DateTime.Parse(dRow["NoteDate"].ToString());
            } 
            this.NoteName = dRow["NoteName"].ToString();
            if (dRow["Received"].ToString() != "")
            {
                // Received is parsed from the column's text: a stored 1 becomes 1, and DBNull
                // leaves it null.
                this.Received = int.Parse(dRow["Received"].ToString());
            }
            this.ConsType = dRow["ConsType"].ToString();
            if (dRow["ConsignmentType"] != null)
            {
                // IsNullOrEmpty gives the same test as the empty-text checks above, so DBNull
                // leaves ConsignmentType null.
                if (!string.IsNullOrEmpty(dRow["ConsignmentType"].ToString()))
                {
                    this.ConsignmentType = int.Parse(dRow["ConsignmentType"].ToString());
                }
            }
        } 
        #endregion
    }
}
