/*
 * Maps one order message row from a DataTable onto an object holding a member id, an order id,
 * text content, a creation time and a state.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
	public class OrderLeave
	{
		#region Model
		private int? _id;
		private int? _memberid;
		private string _orderid;
		private string _content;
		private DateTime? _createdate;
		private int? _state;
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
		public int? MemberID
		{
			set{ _memberid=value;}
			get{return _memberid;}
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
		public string Content
		{
			set{ _content=value;}
			get{return _content;}
		}
		/// <summary>
		/// 
		/// </summary>
		public DateTime? CreateDate
		{
			set{ _createdate=value;}
			get{return _createdate;}
		}
		/// <summary>
		/// 
		/// </summary>
		public int? State
		{
			set{ _state=value;}
			get{return _state;}
		}
		#endregion Model
        #region  BasicMethod

        public OrderLeave()
        { }
        public OrderLeave(DataRow dRow)
        {
            LoadFromDataRow(dRow);
        }
        /// <summary>
        /// The method is public, so it can refill an existing object. A DBNull or empty column is
        /// skipped and leaves the old value in place, while string columns are always overwritten,
        /// with empty text for DBNull.
        /// </summary>
        public void LoadFromDataRow(DataRow dRow)
        {
            if (dRow["ID"].ToString() != "")
            {
                this.ID = int.Parse(dRow["ID"].ToString());
            }
            if (dRow["MemberID"].ToString() != "")
            {
                this.MemberID = int.Parse(dRow["MemberID"].ToString());
            }
            this.OrderID = dRow["OrderID"].ToString();
            this.Content = dRow["Content"].ToString();
            // CreateDate is formatted and parsed back with the current culture.
            if (dRow["CreateDate"].ToString() != "")
            {
                this.CreateDate = DateTime.Parse(dRow["CreateDate"].ToString());
            }
            // State, like ID and MemberID, is parsed from its text, so non-numeric content throws
            // FormatException.
            if (dRow["State"].ToString() != "")
            {
                this.State = int.Parse(dRow["State"].ToString());
            }
        }
        #endregion
	}
}
