/*
 * Holds one account note, a member's request to move an amount to a bank card, filled either
 * through its setters or from a DataRow by column name. All fields except the ID are nullable, so
 * a database null can stay null.
 */
using System;
using System.Data;
namespace PelneLor.Model
{
	/// <summary>
    /// AccountNote:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
    public class AccountNote
	{
        public AccountNote()
		{}
		#region Model
		/// <summary>
		/// Plain int, so unlike the other fields it cannot hold null and reads 0 until set.
		/// </summary>
		private int _an_id;
		private DateTime? _an_time;
		private int? _u_id;
		private decimal? _an_money;
		private string _an_card;
		private int? _an_isauditing;
		private int? _an_type;
		public int AN_ID
		{
			set{ _an_id=value;}
			get{return _an_id;}
		}
		/// <summary>
		/// 时间
		/// </summary>
		public DateTime? AN_Time
		{
			set{ _an_time=value;}
			get{return _an_time;}
		}
		/// <summary>
		/// 注册会员
		/// </summary>
		public int? U_ID
		{
			set{ _u_id=value;}
			get{return _u_id;}
		}
		/// <summary>
		/// 要转账金额
		/// </summary>
		public decimal? AN_Money
		{
			set{ _an_money=value;}
			get{return _an_money;}
		}
		/// <summary>
		/// 要转入的银行卡
		/// </summary>
		public string AN_Card
		{
			set{ _an_card=value;}
			get{return _an_card;}
		}
		/// <summary>
		/// 状态
		/// </summary>
		public int? AN_IsAuditing
		{
			set{ _an_isauditing=value;}
			get{return _an_isauditing;}
		}
		/// <summary>
		/// 类型：0:余额转银行卡
		/// </summary>
		public int? AN_Type
		{
			set{ _an_type=value;}
			get{return _an_type;}
		}
		#endregion Model
        #region 构造函数
        /// <summary>
        /// 从DataRow 加载数据
        /// </summary>
        public AccountNote(System.Data.DataRow dRow)
        {
            // Loads all seven columns at construction, while the parameterless constructor leaves
            // every property at its default.
            LoadFromDataRow(dRow);
        }
        /// <summary>
        /// 从DataRow加载数据
        /// </summary>
        public void LoadFromDataRow(System.Data.DataRow dRow)
        {
            // Each column is copied only when it is not DBNull, so a null column leaves the
            // property as it was: null for nullable ones, 0 for AN_ID on a new object. A column
            // missing from the row's table makes the indexer throw.
            if (!dRow["AN_ID"].Equals(DBNull.Value)) AN_ID = Convert.ToInt32(dRow["AN_ID"]);
            if (!dRow["AN_Time"].Equals(DBNull.Value)) AN_Time = Convert.ToDateTime(dRow["AN_Time"]);
            if (!dRow["U_ID"].Equals(DBNull.Value)) U_ID = Convert.ToInt32(dRow["U_ID"]);
            if (!dRow["AN_Money"].Equals(DBNull.Value)) AN_Money = Convert.ToDecimal(dRow["AN_Money"]);
            if (!dRow["AN_Card"].Equals(DBNull.Value)) AN_Card = dRow["AN_Card"].ToString();
            if (!dRow["AN_IsAuditing"].Equals(DBNull.Value)) AN_IsAuditing = Convert.ToInt32(dRow["AN_IsAuditing"]);
            if (!dRow["AN_Type"].Equals(DBNull.Value)) AN_Type = Convert.ToInt32(dRow["AN_Type"]);
        }
        #endregion
    }
}
