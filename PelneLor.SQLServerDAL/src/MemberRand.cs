/*
 * Runs member-rank records through SQL Server stored procedures and keeps no state between calls.
 * Create, Amend and Delete build a SqlParameter array with CreateParas, UpdatePara or DelPara,
 * pass it with Configuration.ConnectionString to SqlHelper.ExecuteScalar, and return the scalar
 * result as an int. GetId, GetzId and GetAll fill a DataSet, take its first table and turn each
 * row into a model object through LoadListFromDataTable.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using PelneLor.Model;
using PelneLor.DALProfile;
using PelneLor.IDAL;
using System.Collections.Generic;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 数据访问类:MemberRand
    /// </summary>
    [Serializable]
    public class MemberRand : IMemberRand
    {

        /// <summary>
        /// The scalar result goes through Convert.ToInt32, so a null result becomes 0 and a
        /// non-numeric one throws.
        /// </summary>
        public int Create(PelneLor.Model.MemberRand Mr)
        {
            // The cast succeeds because CreateParas builds a SqlParameter[] behind its
            // IDbDataParameter[] return type; if it ever returned another array type, this cast
            // would throw InvalidCastException.
            SqlParameter[] sqlParas = (SqlParameter[])CreateParas(Mr);
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_MemberRankCreate", sqlParas));
        }
        public int Delete(PelneLor.Model.MemberRand Mr)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_MemberRankDel", (SqlParameter[])DelPara(Mr)));

        }
        public int Amend(PelneLor.Model.MemberRand Mr)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_MemberRankModify", (SqlParameter[])UpdatePara(Mr)));

        }
        public int ts(int id)
        {
            SqlParameter[] sqlParas = { new SqlParameter("@NM_MemberID", id) };
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Manage_ts", sqlParas));
        }
        /// <summary>
        /// 根据前台传过来的等级Id取出信息
        /// </summary>
        /// <returns></returns>
        public List<PelneLor.Model.MemberRand> GetId(int id)
        {
            SqlParameter[] sqlParas = { new SqlParameter("@Rank_ID", id) };
            // GetAll calls this same procedure without @Rank_ID; only the first result set is
            // read.
            DataTable table = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_getMemberRank", sqlParas).Tables[0];
            return LoadListFromDataTable(table.DefaultView);
        }
        /// <summary>
        /// 根据等级Id取出等级信息用于修改
        /// </summary>
        /// <returns></returns>
        public List<PelneLor.Model.MemberRand> GetzId(int id)
        {
            SqlParameter[] sqlParas = { new SqlParameter("@Rank_ID", id) };
            // Reads through PelneLor_MemberRank_GetModel rather than the procedure GetId uses; the
            // result is still a list, which is empty when no row matches.
            DataTable table = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_MemberRank_GetModel", sqlParas).Tables[0];
            return LoadListFromDataTable(table.DefaultView);
        }
        /// <summary>
        /// 取出所有等级信息
        /// </summary>
        /// <returns></returns>
        public List<PelneLor.Model.MemberRand> GetAll()
        {
            DataTable table = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_getMemberRank").Tables[0];
            return LoadListFromDataTable(table.DefaultView);
        }
        /// <summary>
        /// 装载dataview中的记录
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        protected List<PelneLor.Model.MemberRand> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.MemberRand> ret = new List<PelneLor.Model.MemberRand>();
            // Walks the view in its own order; an empty view gives an empty list, never null.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                // The model's DataRow constructor must find the columns that the calling procedure
                // returns.
                ret.Add(new PelneLor.Model.MemberRand(dv[i].Row));
            }
            return ret;
        }

        public IDbDataParameter[] CreateParas(PelneLor.Model.MemberRand Mr)
        {
            // Only an empty string becomes DBNull for the two text fields, so a null string is
            // passed through unchanged; every other field becomes DBNull when it is null.
            SqlParameter[] sqlParams ={ 
            new SqlParameter("@Rank_name",Mr.Rank_name==string.Empty ? (Object)System.DBNull.Value:Mr.Rank_name),
            new SqlParameter("@Rank_LogoPic",Mr.Rank_LogoPic==string.Empty ? (Object)System.DBNull.Value:Mr.Rank_LogoPic),
            new SqlParameter("@Rank_Discount",Mr.Rank_Discount == null ? (Object)System.DBNull.Value:Mr.Rank_Discount),
            new SqlParameter("@Rank_MinScore",Mr.Rank_MinScore == null ? (Object)System.DBNull.Value:Mr.Rank_MinScore),
            new SqlParameter("@Rank_MaxScore",Mr.Rank_MaxScore == null ? (Object)System.DBNull.Value:Mr.Rank_MaxScore),
            new SqlParameter("@Rank_Priority",Mr.Rank_Priority == null ? (Object)System.DBNull.Value:Mr.Rank_Priority),
            new SqlParameter("@Rank_IsSpecial",Mr.Rank_IsSpecial == null ? (Object)System.DBNull.Value:Mr.Rank_IsSpecial),
            new SqlParameter("@Rank_IsShowPrice",Mr.Rank_IsShowPrice==null? (Object)System.DBNull.Value:Mr.Rank_IsShowPrice),
            new SqlParameter("@Rank_Article",Mr.Rank_Article==null ? (Object)System.DBNull.Value:Mr.Rank_Article),
            new SqlParameter("@Rank_Product",Mr.Rank_Product==null ? (Object)System.DBNull.Value:Mr.Rank_Product),
            new SqlParameter("@Rank_ArticleAuditing",Mr.Rank_ArticleAuditing==null ? (Object)System.DBNull.Value:Mr.Rank_ArticleAuditing),
            new SqlParameter("@Rank_ProductAuditing",Mr.Rank_ProductAuditing==null ? (Object)System.DBNull.Value:Mr.Rank_ProductAuditing),          
            new SqlParameter("@Rank_MaxMoney",Mr.Rank_MaxMoney==null? (Object)System.DBNull.Value:Mr.Rank_MaxMoney),
            new SqlParameter("@Rank_UpgradeMoney",Mr.Rank_UpgradeMoney==null? (Object)System.DBNull.Value:Mr.Rank_UpgradeMoney),
            new SqlParameter("@Rank_WhetherUpgrade",Mr.Rank_WhetherUpgrade==null? (Object)System.DBNull.Value:Mr.Rank_WhetherUpgrade)
				 };
            // Types are set by position, so these indexes must follow the array order above. An
            // explicit type matters most for DBNull values, which carry no type of their own.
            sqlParams[0].DbType = DbType.String;
            sqlParams[1].DbType = DbType.String;
            sqlParams[2].DbType = DbType.Decimal;
            sqlParams[3].DbType = DbType.Decimal;
            sqlParams[4].DbType = DbType.Decimal;
            sqlParams[5].DbType = DbType.Int32;
            sqlParams[6].DbType = DbType.Int32;
            sqlParams[7].DbType = DbType.Int32;
            sqlParams[8].DbType = DbType.Int32;
            sqlParams[9].DbType = DbType.Int32;
            sqlParams[10].DbType = DbType.Int32;
            sqlParams[11].DbType = DbType.Int32;
            sqlParams[12].DbType = DbType.Decimal;
            sqlParams[13].DbType = DbType.Decimal;
            sqlParams[14].DbType = DbType.Int32;
            return sqlParams;
        }
        public IDbDataParameter[] UpdatePara(PelneLor.Model.MemberRand Mr)
        {
            // Same fields as CreateParas except that @Rank_ID is inserted at index 12, between
            // @Rank_ProductAuditing and @Rank_MaxMoney.
            SqlParameter[] sqlParams ={
            new SqlParameter("@Rank_name",Mr.Rank_name==string.Empty ? (Object)System.DBNull.Value:Mr.Rank_name),
            new SqlParameter("@Rank_LogoPic",Mr.Rank_LogoPic==string.Empty ? (Object)System.DBNull.Value:Mr.Rank_LogoPic),
            new SqlParameter("@Rank_Discount",Mr.Rank_Discount==null ? (Object)System.DBNull.Value:Mr.Rank_Discount),
            new SqlParameter("@Rank_MinScore",Mr.Rank_MinScore==null ? (Object)System.DBNull.Value:Mr.Rank_MinScore),
            new SqlParameter("@Rank_MaxScore",Mr.Rank_MaxScore==null ? (Object)System.DBNull.Value:Mr.Rank_MaxScore),
            new SqlParameter("@Rank_Priority",Mr.Rank_Priority==null ? (Object)System.DBNull.Value:Mr.Rank_Priority),
            new SqlParameter("@Rank_IsSpecial",Mr.Rank_IsSpecial==null ? (Object)System.DBNull.Value:Mr.Rank_IsSpecial),
            new SqlParameter("@Rank_IsShowPrice",Mr.Rank_IsShowPrice==null ? (Object)System.DBNull.Value:Mr.Rank_IsShowPrice),
            new SqlParameter("@Rank_Article",Mr.Rank_Article==null ? (Object)System.DBNull.Value:Mr.Rank_Article),
            new SqlParameter("@Rank_Product",Mr.Rank_Product==null ? (Object)System.DBNull.Value:Mr.Rank_Product),
            new SqlParameter("@Rank_ArticleAuditing",Mr.Rank_ArticleAuditing==null ? (Object)System.DBNull.Value:Mr.Rank_ArticleAuditing),          
            new SqlParameter("@Rank_ProductAuditing",Mr.Rank_ProductAuditing==null ? (Object)System.DBNull.Value:Mr.Rank_ProductAuditing), 
            new SqlParameter("@Rank_ID",Mr.Rank_ID),
            new SqlParameter("@Rank_MaxMoney",Mr.Rank_MaxMoney==null? (Object)System.DBNull.Value:Mr.Rank_MaxMoney),
            new SqlParameter("@Rank_UpgradeMoney",Mr.Rank_UpgradeMoney==null? (Object)System.DBNull.Value:Mr.Rank_UpgradeMoney),
            new SqlParameter("@Rank_WhetherUpgrade",Mr.Rank_WhetherUpgrade==null? (Object)System.DBNull.Value:Mr.Rank_WhetherUpgrade)
				 };
            sqlParams[0].DbType = DbType.String;
            sqlParams[1].DbType = DbType.String;
            sqlParams[2].DbType = DbType.Decimal;
            sqlParams[3].DbType = DbType.Decimal;
            sqlParams[4].DbType = DbType.Decimal;
            sqlParams[5].DbType = DbType.Int32;
            sqlParams[6].DbType = DbType.Int32;
            sqlParams[7].DbType = DbType.Int32;
            sqlParams[8].DbType = DbType.Int32;
            sqlParams[9].DbType = DbType.Int32;
            sqlParams[10].DbType = DbType.Int32;
            sqlParams[11].DbType = DbType.Int32;
            // Index 12 is now @Rank_ID, so the last three shift by one compared with CreateParas:
            // @Rank_MaxMoney is Decimal at 13 here but at 12 there, and @Rank_WhetherUpgrade is
            // Int32 at 15 here but at 14 there.
            sqlParams[12].DbType = DbType.Int32;
            sqlParams[13].DbType = DbType.Decimal;
            sqlParams[14].DbType = DbType.Decimal;
            sqlParams[15].DbType = DbType.Int32;
            return sqlParams;
        }
        public IDbDataParameter[] DelPara(PelneLor.Model.MemberRand Mr)
        {
            SqlParameter[] sqlParams ={
            
            new SqlParameter("@Rank_ID",Mr.Rank_ID)
				 };
            // A single Int32 key is all the delete procedure receives.
            sqlParams[0].DbType = DbType.Int32;
            return sqlParams;
        }
    }
}
