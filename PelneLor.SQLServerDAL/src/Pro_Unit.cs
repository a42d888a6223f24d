/*
 * Writes Pro_Unit records through the stored procedures PelneLor_ProUnit_ADD,
 * PelneLor_ProUnit_Update and PelneLor_ProUnit_Delete. It reads them through two further
 * procedures or through one text query on the PelneLor_Unit table, all via SqlHelper on
 * Configuration.ConnectionString. ValueParas builds the name and order parameters for the insert,
 * and UpdateWherePara adds the key in front of them for the update. Every read passes the first
 * result table's default view to LoadListFromDataTable, which builds one model object per row.
 */
namespace PelneLor.SQLServerDAL
{
    #region PelneLor_Menu

    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using PelneLor.IDAL;
    using PelneLor.Model;
    using PelneLor.DBUtility;


    /// <summary>
    /// 数据访问类。
	/// </summary>
	[Serializable]
    public class Pro_Unit : IProUnitAdd
    {

        #region union

        #region Create

        /// <summary>
        /// 创建
        /// </summary>
        /// <returns>受影响的行数</returns>
        public int Create(PelneLor.Model.Pro_Unit Proc)
        {
            // The insert procedure receives only name and order; no key parameter is sent.
            SqlParameter[] myParms = (SqlParameter[])ValueParas(Proc);

            // ExecuteScalar returns the first column of the first row the procedure produces,
            // converted to int.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_ProUnit_ADD", myParms));
        }
        #endregion

        #region Delete

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns>受影响的行数</returns>
        public int Delete(PelneLor.Model.Pro_Unit Proc)
        {
            // Only the key is sent, as @ProU_ID; the other fields of Proc are ignored.
            SqlParameter[] myParms =
            {
             new SqlParameter("@ProU_ID", Proc.ProU_ID),
            };
            // ExecuteNonQuery already returns an int, so Convert.ToInt32 leaves the affected-row
            // count unchanged.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_ProUnit_Delete", myParms));
        }
        #endregion

        #region Update

        /// <summary>
        /// 修改
        /// </summary>
        /// <returns>受影响的行数</returns>
        public int Amend(PelneLor.Model.Pro_Unit Proc)
        {
            // UpdateWherePara supplies the key, name and order together in one parameter array.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_ProUnit_Update", (SqlParameter[])UpdateWherePara(Proc)));
        }
        #endregion

        #region GetListByColumn

        /// <summary>
        /// 按某列作为条件筛选列表
        /// </summary>
        /// <returns>列表</returns>
        public List<PelneLor.Model.Pro_Unit> GetListByColumn(string columnName, object value)
        {
            // A text query, unlike the other members. The column name is escaped and bracketed,
            // the value is bound as @Value, and every column of PelneLor_Unit is returned for the
            // model constructor.
            string commandSequel = "Select * from PelneLor_Unit Where [" + EscapeColumn(columnName) + "] =@Value ";
            SqlParameter[] myParms ={ 
                                             new SqlParameter("@Value", value)
                                     };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, commandSequel, myParms).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        #endregion



        #region GetMyv_v

        /// <summary>
        /// 按编号获取列表
        /// </summary>
        /// <returns>列表</returns>
        public List<PelneLor.Model.Pro_Unit> GetId(int yx_ID)
        {
            // The id is sent as @ProU_ID, yet the result is still a list built from every row the
            // procedure returns.
            SqlParameter[] myParms =
            {
             new SqlParameter("@ProU_ID", yx_ID),
            };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_getProUnit", myParms).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        #endregion

        #region LoadListFromDataTable

        /// <summary>
        /// 将DATATABLE加载到实体类
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        protected List<PelneLor.Model.Pro_Unit> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.Pro_Unit> yxMenu = new List<PelneLor.Model.Pro_Unit>();
            // Rows are read by index in the view's order; an empty view gives an empty list.
            for (int i = 0; i <= dv.Count - 1; i++)
                yxMenu.Add(new PelneLor.Model.Pro_Unit(dv[i].Row));
            return yxMenu;
        }
        #endregion


        #region GetAll

        /// <summary>
        /// 获取所有列表
        /// </summary>
        /// <returns>所有的列表</returns>
        public List<PelneLor.Model.Pro_Unit> GetAll()
        {
            // This procedure is called with no parameters.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_getProUnit1").Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        #endregion

        #endregion

        #region sql
        /// <summary>
        /// 用来存放selectSequel的内容
        /// </summary>
        private string selectSequel = string.Empty;

        /// <summary>
        /// 修改条件
        /// </summary>
        protected string UpdateWhereSequel
        {
            get
            {
                return " Where [ProU_ID] = @ProU_ID";
            }
        }

        /// <summary>
        /// 转义列名中的右方括号
        /// </summary>
        private static string EscapeColumn(string columnName)
        {
            // Doubles ] so the column name stays one bracketed identifier; null comes back as
            // null.
            return columnName == null ? null : columnName.Replace("]", "]]");
        }

        #region CreateParas

        /// <summary>
        /// 创建设置参数
        /// </summary>
        /// <param name="Proc"></param>
        /// <returns></returns>
        protected IDbDataParameter[] ValueParas(PelneLor.Model.Pro_Unit Proc)
        {
            // An empty ProU_Name or an ProU_Order without a value is sent as DBNull, so the
            // procedure receives NULL.
            SqlParameter[] myParms = new SqlParameter[]{
                    new SqlParameter("@ProU_Name",Proc.ProU_Name==string.Empty?(object)DBNull.Value:Proc.ProU_Name),	
				    new SqlParameter("@ProU_Order",!Proc.ProU_Order.HasValue?(object)DBNull.Value:Proc.ProU_Order)	
            };
            // The indexes follow the array above: 0 is the name and 1 is the order.
            myParms [0].DbType = DbType.String;
            myParms [1].DbType = DbType.Int32;
            return myParms;
        }
        #endregion


        #region UpdateParas
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="Proc"></param>
        /// <returns></returns>
        protected IDbDataParameter[] UpdateWherePara(PelneLor.Model.Pro_Unit Proc)
        {
            // Index 0 is the key, so name and order sit at 1 and 2, one place later than in
            // ValueParas. The DbType lines below follow this layout.
            SqlParameter[] myParms = new SqlParameter[] {
					new SqlParameter("@ProU_ID", Proc.ProU_ID),
			        new SqlParameter("@ProU_Name",Proc.ProU_Name==string.Empty?(object)DBNull.Value:Proc.ProU_Name),	
				    new SqlParameter("@ProU_Order",!Proc.ProU_Order.HasValue?(object)DBNull.Value:Proc.ProU_Order)	
            };
            myParms [0].DbType = DbType.Int32;
            myParms [1].DbType = DbType.String;
            myParms [2].DbType = DbType.Int32;
            return myParms;
        }
        #endregion

        #endregion
    }
    #endregion

}
