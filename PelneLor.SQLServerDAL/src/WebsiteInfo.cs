/*
 * Reads and writes site settings rows in SQL Server, mostly through stored procedures run by
 * SqlHelper against Configuration.ConnectionString. Create and Amend turn a model into a
 * SqlParameter array (ValueParas for insert, UpdateWherePara for update). Delete and GetId send
 * only the key. Reads take the first result table and build one model per row from its DataRow,
 * via LoadListFromDataTable for lists or directly in GetModel. The methods share no state between
 * calls, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using PelneLor.Model;
using PelneLor.DBUtility;
namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 站点信息管理
    /// </summary>
    [Serializable]
    public class WebsiteInfo: PelneLor.IDAL.IWebsiteInfo
    {
        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="Proc">实体类</param>
        /// <returns></returns>
        public int Create(PelneLor.Model.WebsiteInfo Proc)
        {
            // The cast back to SqlParameter[] works because ValueParas builds a SqlParameter array
            // behind the IDbDataParameter[] return type.
            SqlParameter[] prams = (SqlParameter[])this.ValueParas(Proc);
            // The new row's result is whatever scalar the procedure returns, converted to int; a
            // null scalar converts to 0.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_WebsiteInfo_ADD", prams));
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Proc">实体类</param>
        /// <returns></returns>
        public int Delete(PelneLor.Model.WebsiteInfo Proc)
        {
            SqlParameter[] prams = 
			{
			    new SqlParameter("@WI_ID", Proc.WI_ID) 
			};
            // Only @WI_ID is sent, so the model needs nothing but its key set; the int returned is
            // SqlHelper's ExecuteNonQuery result.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_WebsiteInfo_Delete", prams));
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="Proc">实体类</param>
        /// <returns></returns>
        public int Amend(PelneLor.Model.WebsiteInfo Proc)
        {
            // Update parameters include @WI_ID and @WI_GeldMode on top of the insert set, each
            // with an explicit DbType.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_WebsiteInfo_Update", (SqlParameter[])this.UpdateWherePara(Proc)));
        }

        /// <summary>
        /// 使用主键Id查询系统配置信息
        /// </summary>
        /// <param name="yx_ID"></param>
        /// <returns></returns>
        public List<PelneLor.Model.WebsiteInfo> GetId(int yx_ID)
        {
            SqlParameter[] prams = 
			{
			    new SqlParameter("@WI_ID", yx_ID) 
			};
            // Only the first result table is read; any further result sets from the procedure are
            // ignored.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_WebsiteInfo_GetModel", prams).Tables[0];
            // A key with no matching row yields an empty list rather than null.
            return this.LoadListFromDataTable(dt.DefaultView);
        }

        /// <summary>
        /// 数据表格转内存表
        /// </summary>
        /// <param name="dv">数据表格</param>
        /// <returns></returns>
        protected List<PelneLor.Model.WebsiteInfo> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.WebsiteInfo> modelList = new List<PelneLor.Model.WebsiteInfo>();
            // Walks the view in its own order (unsorted DefaultView means table order); a view
            // with Count 0 skips the loop and returns an empty list.
            for (int n = 0; n <= dv.Count - 1; n++)
            {
                // dv[n].Row is the underlying DataRow, so the model constructor sees every column
                // of the table, not just the view's columns.
                modelList.Add(new PelneLor.Model.WebsiteInfo(dv[n].Row));
            }
            return modelList;
        }
        /// <summary>
        /// 获取所有行
        /// </summary>
        /// <returns></returns>
        public List<PelneLor.Model.WebsiteInfo> GetAll()
        {
            // Same first-table and row mapping path as GetId, but the procedure gets no
            // parameters.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_WebsiteInfo_GetList").Tables[0];
            return this.LoadListFromDataTable(dt.DefaultView);
        }

        /// <summary>
        /// 更新条件
        /// </summary>
        protected string UpdateWhereSequel { get { return " Where [WI_ID] = @WI_ID"; } }

        /// <summary>
        /// 添加为系统产生的参数
        /// </summary>
        protected IDbDataParameter[] ValueParas(PelneLor.Model.WebsiteInfo Proc)
        {
            // Stored-procedure parameters bind by name, so each name must match the procedure's
            // declaration; the array order here does not matter.
            SqlParameter[] para ={ 
		                        new SqlParameter("@WI_StoreId", Proc.WI_StoreId),
                                new SqlParameter("@WI_Gm", Proc.WI_Gm),
                                new SqlParameter("@WI_Spyhlx", Proc.WI_Spyhlx),
                                new SqlParameter("@WI_Msslsz", Proc.WI_Msslsz == null? (object)DBNull.Value :Proc.WI_Msslsz),
                                new SqlParameter("@WI_Ddhqz",Proc.WI_Ddhqz==string.Empty?(object)DBNull.Value:Proc.WI_Ddhqz),
                                new SqlParameter("@WI_Dh",Proc.WI_Dh==string.Empty?(object)DBNull.Value:Proc.WI_Dh),
                                new SqlParameter("@WI_Dq",Proc.WI_Dq==string.Empty?(object)DBNull.Value:Proc.WI_Dq),
                                new SqlParameter("@WI_Yzbm",Proc.WI_Yzbm==string.Empty?(object)DBNull.Value:Proc.WI_Yzbm),
                                new SqlParameter("@WI_DJ", Proc.WI_DJ),   
                                new SqlParameter("@WI_Slxz", Proc.WI_Slxz),
                                new SqlParameter("@WI_Yh", Proc.WI_Yh),
                                new SqlParameter("@WI_Yst", Proc.WI_Yst),
                                new SqlParameter("@WI_Sy", Proc.WI_Sy),
                                new SqlParameter("@WI_Tsysy", Proc.WI_Tsysy),
                                new SqlParameter("@WI_Wz",Proc.WI_Wz==string.Empty?(object)DBNull.Value:Proc.WI_Wz)};
            return para;
        }

        protected IDbDataParameter[] UpdateWherePara(PelneLor.Model.WebsiteInfo Proc)
        {
            SqlParameter[] para ={
                                 new SqlParameter("@WI_ID", Proc.WI_ID),   
		                        new SqlParameter("@WI_StoreId", Proc.WI_StoreId),
                                new SqlParameter("@WI_Gm", Proc.WI_Gm),
                                new SqlParameter("@WI_Spyhlx", Proc.WI_Spyhlx),
                                new SqlParameter("@WI_Msslsz", Proc.WI_Msslsz == null? (object)DBNull.Value :Proc.WI_Msslsz),
                                new SqlParameter("@WI_Ddhqz",Proc.WI_Ddhqz==string.Empty?(object)DBNull.Value:Proc.WI_Ddhqz),
                                new SqlParameter("@WI_Dh",Proc.WI_Dh==string.Empty?(object)DBNull.Value:Proc.WI_Dh),
                                new SqlParameter("@WI_Dq",Proc.WI_Dq==string.Empty?(object)DBNull.Value:Proc.WI_Dq),
                                new SqlParameter("@WI_Yzbm",Proc.WI_Yzbm==string.Empty?(object)DBNull.Value:Proc.WI_Yzbm),
                                new SqlParameter("@WI_DJ", Proc.WI_DJ),   
                                new SqlParameter("@WI_Slxz", Proc.WI_Slxz),
                                new SqlParameter("@WI_Yh", Proc.WI_Yh),
                                new SqlParameter("@WI_Yst", Proc.WI_Yst),
                                new SqlParameter("@WI_Sy", Proc.WI_Sy),
                                new SqlParameter("@WI_Tsysy", Proc.WI_Tsysy),
                                new SqlParameter("@WI_Wz",Proc.WI_Wz==string.Empty?(object)DBNull.Value:Proc.WI_Wz),
                                new SqlParameter("@WI_GeldMode",Proc.WI_GeldMode)
                                };
            // Types are set by array index, so inserting or reordering an entry above shifts every
            // index and assigns the wrong type; e.g. index 4 must stay @WI_Msslsz.
            para[0].DbType = DbType.Int32;
            para[1].DbType = DbType.Int32;
            para[2].DbType = DbType.Int32;
            para[3].DbType = DbType.Int32;
            // Fixing the type here keeps it independent of the value, which matters when the value
            // is DBNull.Value and gives no type to infer from.
            para[4].DbType = DbType.Decimal;
            para[5].DbType = DbType.String;
            para[6].DbType = DbType.String;
            para[7].DbType = DbType.String;
            para[8].DbType = DbType.String;
            para[9].DbType = DbType.Int32;
            para[10].DbType = DbType.Int32;
            para[11].DbType = DbType.Int32;
            para[12].DbType = DbType.Int32;
            para[13].DbType = DbType.Int32;
            para[14].DbType = DbType.Int32;
            para[15].DbType = DbType.String;
            // Index 16 is @WI_GeldMode, the last entry of the initializer.
            para[16].DbType = DbType.Int32;
            return para;
        }

        /// <summary>
        /// 得到一个对象实体，查询系统的配置信息
        /// </summary>
        public PelneLor.Model.WebsiteInfo GetModel()
        {
            string strSql = string.Empty;
            // Inline SQL rather than a procedure; PersistStatus=1 adds a constant column so every
            // returned row carries that value for the model constructor.
            strSql = "select top 1 *,PersistStatus=1 from PelneLor_WebsiteInfo";
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql).Tables[0];

            // An empty table returns null, so callers must check for null before using the
            // settings.
            if (dt.Rows.Count > 0)
                return new PelneLor.Model.WebsiteInfo(dt.Rows[0]);
            else
                return null;

        }
        private string selectSequel = string.Empty;

    }
}
