/*
 * Persists wholesale price settings for products through five stored procedures, one per
 * operation. Create and Amend take their parameters from CreateParams and UpadateParams. Both map
 * the same four model fields and differ only in the trailing @WS_ID that picks the row to update.
 * Reads return lists of models built by the model's DataRow constructor. Write methods return the
 * count from SqlHelper.ExecuteNonQuery unchanged.
 */
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using PelneLor.DBUtility;
using PelneLor.Model;
using PelneLor.IDAL;
using PelneLor.DALProfile;

namespace PelneLor.SQLServerDAL
{
    public class Wholesale : IWholesale
    {
        #region IWholesale 成员

        /// <summary>
        /// 增加
        /// </summary>
        public int Create(PelneLor.Model.Wholesale whol)
        {
            // The raw ExecuteNonQuery count is returned as is, so the caller decides what a value
            // of 0 means.
            int return1 = SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, System.Data.CommandType.StoredProcedure, "UP_PelneLor_Wholesale_ADD", CreateParams(whol));
            return return1;
        }

        /// <summary>
        /// 修改
        /// </summary>
        public int Amend(PelneLor.Model.Wholesale whol)
        {
            int result = SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, System.Data.CommandType.StoredProcedure, "UP_PelneLor_Wholesale_Update", UpadateParams(whol));
            return result;
        }

        /// <summary>
        /// 删除
        /// </summary>
        public int Delete(int id)
        {
            // Deletion works by key alone, so only @WS_Id is bound and no model is needed.
            SqlParameter[] paramss = new SqlParameter[]
            {
                new SqlParameter("@WS_Id",SqlDbType.Int)
            };
            paramss[0].Value = id;

            int result = SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "UP_PelneLor_Wholesale_Delete", paramss);
            return result;
        }


        /// <summary>
        /// 查询所有
        /// </summary>
        public List<PelneLor.Model.Wholesale> GetAll()
        {
            List<PelneLor.Model.Wholesale> list = new List<PelneLor.Model.Wholesale>();

            // The list procedure takes no parameters, so null is passed for the parameter array.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "UP_PelneLor_Wholesale_GetList", null).Tables[0];

            foreach (DataRow dr in dt.Rows)
            {
                list.Add(new PelneLor.Model.Wholesale(dr));
            }
            return list;
        }


        /// <summary>
        /// 查询根据ID
        /// </summary>
        public List<PelneLor.Model.Wholesale> GetById(int id)
        {
            List<PelneLor.Model.Wholesale> list = new List<PelneLor.Model.Wholesale>();
            SqlParameter[] paramss = new SqlParameter[]
            {
                new SqlParameter("@WS_Id",SqlDbType.Int)
            };
            paramss[0].Value = id;

            // Even a lookup by key returns a list, and no match gives an empty list.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "UP_PelneLor_Wholesale_GetModel",paramss).Tables[0];

            foreach (DataRow dr in dt.Rows)
            {
                list.Add(new PelneLor.Model.Wholesale(dr));
            }
            return list;
        }
        #endregion

        private SqlParameter[] CreateParams(PelneLor.Model.Wholesale whol)
        {
            // The VarChar parameters have no declared size, so SqlClient sizes them from each
            // value, and WS_UserRank and WS_RankPriceList are sent as non-Unicode text.
            SqlParameter[] ps = 
            {
                new SqlParameter("@WS_ProID",SqlDbType.Int),
                new SqlParameter("@WS_UserRank",SqlDbType.VarChar),
                new SqlParameter("@WS_IsUse",SqlDbType.Int),
                new SqlParameter("@WS_RankPriceList",SqlDbType.VarChar)
            };
            ps[0].Value = whol.WS_ProID;
            ps[1].Value = whol.WS_UserRank;
            ps[2].Value = whol.WS_IsUse;
            ps[3].Value = whol.WS_RankPriceList;
            return ps;
        }

        private SqlParameter[] UpadateParams(PelneLor.Model.Wholesale whol)
        {
            SqlParameter[] ps = 
            {
                new SqlParameter("@WS_ProID",SqlDbType.Int),
                new SqlParameter("@WS_UserRank",SqlDbType.VarChar),
                new SqlParameter("@WS_IsUse",SqlDbType.Int),
                new SqlParameter("@WS_RankPriceList",SqlDbType.VarChar),
                new SqlParameter("@WS_ID",SqlDbType.Int)
            };
            ps[0].Value = whol.WS_ProID;
            ps[1].Value = whol.WS_UserRank;
            ps[2].Value = whol.WS_IsUse;
            ps[3].Value = whol.WS_RankPriceList;
            // @WS_ID comes last here, but stored-procedure parameters are matched by name, so its
            // position in the array does not matter.
            ps[4].Value = whol.WS_ID;
            return ps;
        }
    }
}
