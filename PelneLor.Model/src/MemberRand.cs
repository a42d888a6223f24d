/*
 * Maps one member rank database row onto a settable object, where every column except the ID
 * becomes a nullable property. Callers pass either a DataRow or a DataSet whose first table's
 * first row is used, and both paths run LoadFromRow. LoadFromRow copies the values across, leaves
 * properties untouched where the row holds DBNull, and finally restores the inherited
 * PersistStatus from the row. An object built with no arguments keeps null or zero values and
 * status New until properties are set or LoadFromRow is called.
 */
using System;
using System.Data;
using System.Xml.Serialization;
namespace PelneLor.Model
{
    /// <summary>
    /// MemberRand 的摘要说明。
    /// </summary>
    public class MemberRand : ModelBase
    {
        public MemberRand()
		{

		}

        /// <summary>
        /// This field is not nullable, so a row whose Rank_ID is DBNull leaves it at 0; the
        /// nullable fields below stay null when their columns are DBNull.
        /// </summary>
        private int rank_ID;
        private string rank_Name;
        private string rank_LogoPic;
        private decimal? rank_Discount;
        private decimal? rank_MinScore;
        private decimal? rank_MaxScore;
        private int? rank_Priority;
        private int? rank_IsSpecial;
        private int? rank_IsShowPrice;
        private int? rank_Article;
        private int? rank_Product;
        private int? rank_ArticleAuditing;
        private int? rank_ProductAuditing;
        private decimal? rank_MaxMoney;
        private decimal? rank_UpgradeMoney;
        private int? rank_WhetherUpgrade;
        #region 构造函数
        public MemberRand(DataRow row)
        {
            LoadFromRow(row);
        }

        /// <summary>
        /// Only Tables[0] is read, so a DataSet with no tables throws. An empty first table returns
        /// early, leaving every property at its default and the status at New. Rows after the first
        /// are ignored.
        /// </summary>
        public MemberRand(DataSet ds)
        {
            if (ds.Tables[0].Rows.Count ==0  ) return;
            LoadFromRow(ds.Tables[0].Rows[0]);
        }
        #endregion 
        public int Rank_ID
        {
            get { return rank_ID; }
            set { rank_ID = value; }
        }
        public string Rank_name
        {
            get { return rank_Name; }
            set { rank_Name = value; }
        }
        public string Rank_LogoPic
        {
            get { return rank_LogoPic; }
            set { rank_LogoPic = value; }
        }
        public decimal? Rank_Discount
        {
            get { return rank_Discount; }
            set { rank_Discount = value; }
        }
        public decimal? Rank_MinScore
        {
            get { return rank_MinScore; }
            set { rank_MinScore = value; }
        }
        public decimal? Rank_MaxScore
        {
            get { return rank_MaxScore; }
            set { rank_MaxScore = value; }
        }
        public int? Rank_Priority
        {
            get { return rank_Priority; }
            set { rank_Priority = value; }
        }
        public int? Rank_IsSpecial
        {
            get { return rank_IsSpecial; }
            set { rank_IsSpecial = value; }
        }
        public int? Rank_IsShowPrice
        {
            get { return rank_IsShowPrice; }
            set { rank_IsShowPrice = value; }
        }
        public int? Rank_Article
        {
            get { return rank_Article; }
            set { rank_Article = value; }
        }
        public int? Rank_Product
        {
            get { return rank_Product; }
            set { rank_Product = value; }
        }
        public int? Rank_ArticleAuditing
        {
            get { return rank_ArticleAuditing; }
            set { rank_ArticleAuditing = value; }
        }
        public int? Rank_ProductAuditing
        {
            get { return rank_ProductAuditing; }
            set { rank_ProductAuditing = value; }
        }
        public decimal? Rank_MaxMoney
        {
            get { return rank_MaxMoney; }
            set { rank_MaxMoney = value; }
        }
        public decimal? Rank_UpgradeMoney
        {
            get { return rank_UpgradeMoney; }
            set { rank_UpgradeMoney = value; }
        }
        public int? Rank_WhetherUpgrade
        {
            get { return rank_WhetherUpgrade; }
            set { rank_WhetherUpgrade = value; }
        }

        /// <summary>
        /// Each column is checked against DBNull before it is converted, so a null column keeps
        /// whatever value the property already had instead of resetting it; loading two rows into
        /// one object therefore merges them. Every named column must exist in the row's table,
        /// including PersistStatus. That value must unbox to EnumPersistStatus: a boxed int works
        /// because the enum's underlying type is int, and DBNull throws.
        /// </summary>
        public void LoadFromRow(DataRow row)
		{
            if(!row["Rank_ID"].Equals(DBNull.Value))Rank_ID = Convert.ToInt32(row["Rank_ID"]);
            if(!row["Rank_name"].Equals(DBNull.Value))Rank_name = Convert.ToString(row["Rank_name"]);
            if(!row["Rank_LogoPic"].Equals(DBNull.Value))Rank_LogoPic = Convert.ToString(row["Rank_LogoPic"]);
            if(!row["Rank_Discount"].Equals(DBNull.Value))Rank_Discount = Convert.ToDecimal(row["Rank_Discount"]);
            if(!row["Rank_MinScore"].Equals(DBNull.Value))Rank_MinScore = Convert.ToDecimal(row["Rank_MinScore"]);
            if(!row["Rank_MaxScore"].Equals(DBNull.Value))Rank_MaxScore = Convert.ToDecimal(row["Rank_MaxScore"]);
            if(!row["Rank_Priority"].Equals(DBNull.Value))Rank_Priority = Convert.ToInt32(row["Rank_Priority"]);
            if(!row["Rank_IsSpecial"].Equals(DBNull.Value))Rank_IsSpecial = Convert.ToInt32(row["Rank_IsSpecial"]);
            if(!row["Rank_IsShowPrice"].Equals(DBNull.Value))Rank_IsShowPrice = Convert.ToInt32(row["Rank_IsShowPrice"]);
            if(!row["Rank_Article"].Equals(DBNull.Value))Rank_Article = Convert.ToInt32(row["Rank_Article"]);
            if(!row["Rank_Product"].Equals(DBNull.Value))Rank_Product = Convert.ToInt32(row["Rank_Product"]);
            if(!row["Rank_ArticleAuditing"].Equals(DBNull.Value))Rank_ArticleAuditing = Convert.ToInt32(row["Rank_ArticleAuditing"]);
            if(!row["Rank_ProductAuditing"].Equals(DBNull.Value))Rank_ProductAuditing = Convert.ToInt32(row["Rank_ProductAuditing"]);
            if(!row["Rank_MaxMoney"].Equals(DBNull.Value))Rank_MaxMoney = Convert.ToDecimal(row["Rank_MaxMoney"]);
            // This line writes the backing field directly rather than going through the property,
            // which has the same effect because the setter only stores the value.
            if(!row["rank_UpgradeMoney"].Equals(DBNull.Value))rank_UpgradeMoney = Convert.ToDecimal(row["rank_UpgradeMoney"]);
            if(!row["Rank_WhetherUpgrade"].Equals(DBNull.Value))Rank_WhetherUpgrade = Convert.ToInt32(row["Rank_WhetherUpgrade"]);
            // Unlike the columns above, this one has no DBNull check, so whenever it is reached it
            // is read and it overwrites the current status.
            PersistStatus = (EnumPersistStatus)row["PersistStatus"];

		}

    }
}
