/*
 * Maps InvoiceManage model objects onto stored procedures for adding, deleting, updating, fetching
 * one record by id and fetching all records. Each public method builds a SqlParameter array, with
 * ValueParas for inserts and UpdateWherePara for updates. It passes that array to SqlHelper along
 * with the connection string from Configuration. Result sets come back as a DataTable and are
 * turned into model lists by LoadListFromDataTable. No call depends on an earlier one.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 数据层发票管理类
    /// </summary>
	[Serializable]
	public class InvoiceManage : PelneLor.IDAL.IInvoiceManage
    {
        #region 基本方法
			private string selectSequel = string.Empty;

        /// <summary>
        /// 创建方法
        /// </summary>
        /// <param name="Proc"></param>
        /// <returns></returns>
        public  int Create(PelneLor.Model.InvoiceManage Proc)
        {
            // ValueParas builds its array as SqlParameter instances, so the cast back from
            // IDbDataParameter[] holds. Only tax and type are sent, and the result is whatever
            // single value the add procedure selects, converted to int.
            SqlParameter[] parameters = (SqlParameter[])ValueParas(Proc);
           return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_InvoiceManage_ADD", parameters));
        }
        /// <summary>
        /// 删除方法
        /// </summary>
        /// <param name="Proc"></param>
        public int Delete(PelneLor.Model.InvoiceManage Proc)
        {
            SqlParameter[] parameters ={
                                         new SqlParameter("@IM_ID", Proc.IM_ID)
                                     };
            // Only IM_ID identifies the row; the int returned is the count
            // SqlHelper.ExecuteNonQuery reports.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_InvoiceManage_Delete", parameters));
        }

        public int Amend(PelneLor.Model.InvoiceManage Proc)
        {
            // Sends id, tax and type as built by UpdateWherePara and returns the count
            // SqlHelper.ExecuteNonQuery reports.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_InvoiceManage_Update", (SqlParameter[])UpdateWherePara(Proc)));

        }
        /// <summary>
        /// 根据编号获取信息
        /// </summary>
        /// <param name="yx_ID"></param>
        /// <returns></returns>
        public List<PelneLor.Model.InvoiceManage> GetId(int yx_ID)
        {
            SqlParameter[] parameters ={new SqlParameter("@IM_ID",yx_ID)};
            // Tables[0] requires the procedure to return at least one result set, even when no row
            // matches.
            DataTable Model = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_InvoiceManage_GetModel", parameters).Tables[0];
            // A list comes back even for a single id; it is empty when no row has that IM_ID.
            return LoadListFromDataTable(Model.DefaultView);
        }
        protected List<PelneLor.Model.InvoiceManage> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.InvoiceManage> tempLst = new List<PelneLor.Model.InvoiceManage>();
            // Walks the view from index 0 to Count - 1, so an empty view yields an empty list;
            // each row is turned into a model by the constructor that takes a DataRow.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                tempLst.Add(new PelneLor.Model.InvoiceManage(dv[i].Row));
            }
            return tempLst;
        }
        /// <summary>
        /// 获得发票管理记录
        /// </summary>
        /// <returns></returns>
        public List<PelneLor.Model.InvoiceManage> GetAll()
        {

            // The list procedure takes no parameters and is mapped the same way as GetId.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_InvoiceManage_GetList").Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        #endregion

        /// <summary>
        /// 数据层UpdateWhereSequel方法
        /// </summary>
        protected string UpdateWhereSequel
        {
            get { return " Where [IM_ID] = @IM_ID"; }
        }

        /// <summary>
        /// 数据层ValueParas方法，用于插入数据
        /// </summary>
        /// <param name="Proc"></param>
        /// <returns></returns>
        protected IDbDataParameter[] ValueParas(PelneLor.Model.InvoiceManage Proc)
        {
            // Only an exact empty string becomes DBNull; a null string is not equal to
            // string.Empty and is passed through as is.
            SqlParameter[] parameters = new SqlParameter[2] {				
                
					new SqlParameter("@IM_Tax", Proc.IM_Tax==string.Empty ? DBNull.Value : (object)Proc.IM_Tax),
					new SqlParameter("@IM_Type", Proc.IM_Type==string.Empty ? DBNull.Value : (object)Proc.IM_Type)};

            return parameters;
        }

        /// <summary>
        /// 数据层UpdateWherePara方法
        /// </summary>
        /// <param name="Proc"></param>
        /// <returns></returns>
        protected IDbDataParameter[] UpdateWherePara(PelneLor.Model.InvoiceManage Proc)
        {
            // Position matters here, because the DbType lines below address the parameters by
            // index: 0 is the id, 1 is tax and 2 is type.
            SqlParameter[] parameters = new SqlParameter[3] {				
                    
					new SqlParameter("@IM_Id",Proc.IM_ID),
					new SqlParameter("@IM_Tax", Proc.IM_Tax==string.Empty ? DBNull.Value : (object)Proc.IM_Tax),
					new SqlParameter("@IM_Type", Proc.IM_Type==string.Empty ? DBNull.Value : (object)Proc.IM_Type)};
            //指定类型
            parameters[0].DbType = System.Data.DbType.Int32;
            // The conditional yields a plain object, so the string type is set explicitly rather
            // than left to inference.
            parameters[1].DbType = System.Data.DbType.String;
            parameters[2].DbType = System.Data.DbType.String;


            return parameters;
        }
    }
}
