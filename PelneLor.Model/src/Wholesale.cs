/*
 * Maps one wholesale pricing row from a DataTable onto an object holding an id, a product id, a
 * WS_UserRank string, an int WS_IsUse and a WS_RankPriceList string. Unlike the ModelBase entities
 * it has no persistence status, so LoadFromRow reads only these five columns.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    /// <summary>
    /// Wholesale：实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class Wholesale
    {
        #region Model
        /// <summary>
        /// The int fields are non-nullable, so 0 stands for both a zero column and a DBNull one.
        /// </summary>
        private int _ws_id;
        private int _ws_proid;
        private string _ws_userrank;
        private int _ws_isuse;
        private string _ws_rankpricelist;
        /// <summary>
        /// 
        /// </summary>
        public int WS_ID
        {
            set { _ws_id = value; }
            get { return _ws_id; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int WS_ProID
        {
            set { _ws_proid = value; }
            get { return _ws_proid; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string WS_UserRank
        {
            set { _ws_userrank = value; }
            get { return _ws_userrank; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int WS_IsUse
        {
            set { _ws_isuse = value; }
            get { return _ws_isuse; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string WS_RankPriceList
        {
            set { _ws_rankpricelist = value; }
            get { return _ws_rankpricelist; }
        }
        #endregion Model

        #region Methods
        /// <summary>
        /// 构造方法
        /// </summary>
        public Wholesale()
        { }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="DRow">DataRow</param>
        public Wholesale(DataRow DRow)
        {
            LoadFromRow(DRow);
        }

        /// <summary>
        /// 用指定DataRow为当前对象的属性赋值
        /// </summary>
        /// <param name="row">DataRow</param>
        public void LoadFromRow(DataRow row)
        {
            if (!row["WS_ID"].Equals(DBNull.Value)) WS_ID = Convert.ToInt32(row["WS_ID"]);
            if (!row["WS_IsUse"].Equals(DBNull.Value)) WS_IsUse = Convert.ToInt32(row["WS_IsUse"]);
            if (!row["WS_ProID"].Equals(DBNull.Value)) WS_ProID = Convert.ToInt32(row["WS_ProID"]);
            if (!row["WS_RankPriceList"].Equals(DBNull.Value)) WS_RankPriceList = row["WS_RankPriceList"].ToString();
            if (!row["WS_UserRank"].Equals(DBNull.Value)) WS_UserRank = row["WS_UserRank"].ToString();
        }
        #endregion
    }
}
