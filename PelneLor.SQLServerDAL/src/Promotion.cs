/*
 * Reads and writes promotion records through stored procedures on the database named by
 * Configuration.ConnectionString. Create and Amend pass a Model.Promotion to CreateParams or
 * UpadateParams, which build SqlParameter arrays, and hand them with the procedure name to
 * SqlHelper.ExecuteNonQuery, returning its result unchanged. Delete sends only the id. GetAll and
 * GetById take the first table of the returned DataSet and build one Model.Promotion per row
 * through its DataRow constructor. The class keeps no state, so each call is independent of the
 * others.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.Model;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// Has no fields, so an instance carries nothing from one call to the next.
    /// </summary>
    public class Promotion:IPromotion
    {
        #region IPromotion 成员

        /// <summary>
        /// 创建促销
        /// </summary>
        public int Create(Model.Promotion prom)
        {
            // The procedure gets the twelve values from CreateParams, and no id is among them.
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure
               , "UP_PelneLor_SalesPromotion_ADD"
               , CreateParams(prom));
        }
        /// <summary>
        /// 编辑促销
        /// </summary>
        public int Amend(Model.Promotion prom)
        {
           // Same path as Create, but UpadateParams adds @SP_Id from prom.SP_ID, which is what the
           // update procedure is given to pick the row.
           return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure
               , "UP_PelneLor_SalesPromotion_Update"
               , UpadateParams(prom));
        }

        /// <summary>
        /// 删除
        /// </summary>
        public int Delete(int Id)
        {
            // Only the key is sent, and the return value comes straight from
            // SqlHelper.ExecuteNonQuery.
            SqlParameter[] parms = { new SqlParameter("@SP_Id", SqlDbType.Int) };
            parms[0].Value = Id;
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "UP_PelneLor_SalesPromotion_Delete", parms);
        }

        /// <summary>
        /// 获取全部
        /// </summary>
        public List<PelneLor.Model.Promotion> GetAll()
        {
            List<Model.Promotion> prom = new List<Model.Promotion>();
            // The parameter list is null because the list procedure takes none. Tables[0] is the
            // first result set; if it has no rows, the method returns an empty list, not null.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "UP_PelneLor_SalesPromotion_GetList", null).Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                // How columns map to properties is decided by Model.Promotion's DataRow
                // constructor.
                prom.Add(new Model.Promotion(dr));
            }
            return prom;

        }
        //获取一条记录
        public List<PelneLor.Model.Promotion> GetById(int id)
        {
            // Returns a list, not a single object: an unknown id gives an empty list, and each
            // matching row becomes one item.
            List<Model.Promotion> prom = new List<Model.Promotion>();
            SqlParameter[] param = { new SqlParameter("@SP_Id", SqlDbType.Int) };
            param[0].Value = id;
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "UP_PelneLor_SalesPromotion_GetModel", param).Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                prom.Add(new Model.Promotion(dr));
            }
            return prom;
        }

        /// <summary>
        /// SqlClient binds stored-procedure parameters by name, so the order here only has to agree
        /// with the index assignments below; a new parameter needs a new entry in both places at
        /// the same index.
        /// </summary>
        private SqlParameter[] CreateParams(PelneLor.Model.Promotion prom)
        {
            SqlParameter[] param ={
                                  new SqlParameter("@SP_Name",SqlDbType.VarChar),
                                  new SqlParameter("@SP_StartTime",SqlDbType.DateTime),
                                  new SqlParameter("@SP_EndTime",SqlDbType.DateTime),
                                  new SqlParameter("@SP_UserRank",SqlDbType.VarChar),
                                  new SqlParameter("@SP_ProList",SqlDbType.VarChar),
                                  new SqlParameter("@SP_MinConsume",SqlDbType.Float),
                                  new SqlParameter("@SP_MaxConsume",SqlDbType.Float),
                                  new SqlParameter("@SP_Fashion",SqlDbType.Int),
                                  new SqlParameter("@SP_GifiList",SqlDbType.VarChar),
                                  new SqlParameter("@SP_Explain",SqlDbType.VarChar),
                                   new SqlParameter("@SP_M",SqlDbType.Float),
                                    new SqlParameter("@SP_P",SqlDbType.Float)
                                  };
            // The VarChar parameters are declared without a size, so each size is inferred from
            // the value assigned.
            param[0].Value = prom.SP_Name;
            param[1].Value = prom.SP_StartTime;
            param[2].Value = prom.SP_EndTime;
            param[3].Value = prom.SP_UserRank;
            param[4].Value = prom.SP_ProList;
            param[5].Value = prom.SP_MinConsume;
            param[6].Value = prom.SP_MaxConsume;
            param[7].Value = prom.SP_Fashion;
            param[8].Value = prom.SP_GifiList;
            param[9].Value = prom.SP_Explain;
            param[10].Value = prom.SP_M;
            param[11].Value = prom.SP_P;
            return param;
        }

        private SqlParameter[] UpadateParams(PelneLor.Model.Promotion prom)
        {
            SqlParameter[] param ={
                                   new SqlParameter("@SP_Name",SqlDbType.VarChar),
                                  new SqlParameter("@SP_StartTime",SqlDbType.DateTime),
                                  new SqlParameter("@SP_EndTime",SqlDbType.DateTime),
                                  new SqlParameter("@SP_UserRank",SqlDbType.VarChar),
                                  new SqlParameter("@SP_ProList",SqlDbType.VarChar),
                                  new SqlParameter("@SP_MinConsume",SqlDbType.Float),
                                  new SqlParameter("@SP_MaxConsume",SqlDbType.Float),
                                  new SqlParameter("@SP_Fashion",SqlDbType.Int),
                                  new SqlParameter("@SP_GifiList",SqlDbType.VarChar),
                                  new SqlParameter("@SP_Explain",SqlDbType.VarChar),
                                   new SqlParameter("@SP_Id",SqlDbType.Int),
                                    new SqlParameter("@SP_M",SqlDbType.Float),
                                    new SqlParameter("@SP_P",SqlDbType.Float)
                                  };
            param[0].Value = prom.SP_Name;
            param[1].Value = prom.SP_StartTime;
            param[2].Value = prom.SP_EndTime;
            param[3].Value = prom.SP_UserRank;
            param[4].Value = prom.SP_ProList;
            param[5].Value = prom.SP_MinConsume;
            param[6].Value = prom.SP_MaxConsume;
            param[7].Value = prom.SP_Fashion;
            param[8].Value = prom.SP_GifiList;
            param[9].Value = prom.SP_Explain;
            // Index 10 is @SP_Id here, so prom.SP_ID must be filled in before Amend is called.
            param[10].Value = prom.SP_ID;
            param[11].Value = prom.SP_M;
            param[12].Value = prom.SP_P;
            return param;
        }
        #endregion
}

}
