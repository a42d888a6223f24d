/*
 * Stores and reads records of SMTP server, port, email and password fields, entirely through
 * stored procedures named PelneLor_MailEstablish_* run by SqlHelper. ValueParas supplies the
 * insert parameters, and UpdateWherePara supplies the same fields plus @MS_ID for updates; both
 * store empty strings as NULL. Reads go through LoadListFromDataTable, which wraps each row in a
 * model.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.DBUtility;
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:MailEstablish
	/// </summary>
	[Serializable]
	public class MailEstablish: IMailEstablish
	{
		#region SQL 命令定义 /SqlCommands
		private string selectSequel = string.Empty;
		#endregion

		/// <summary>
		/// 新增一条记录
		/// </summary>
        public int Create(Model.MailEstablish Proc)
        {
           // Converts the first value returned by the insert procedure to int. Convert.ToInt32
           // gives 0 when nothing comes back.
           return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_MailEstablish_ADD",(SqlParameter[])ValueParas(Proc)));		}

		/// <summary>
		/// 删除一条记录
		/// </summary>
        public int Delete(Model.MailEstablish Proc)
        {
             SqlParameter[] parameters = {
					new SqlParameter("@MS_ID",Proc.MS_ID)				};
             // Only MS_ID is sent. The result is whatever count ExecuteNonQuery reports for the
             // procedure call.
             return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_MailEstablish_Delete", parameters));

        }
        public int Amend(Model.MailEstablish Proc)
        {
            // Updates the record chosen by MS_ID with all four fields from UpdateWherePara and
            // returns the count reported by ExecuteNonQuery.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_MailEstablish_Update", (SqlParameter[])UpdateWherePara(Proc)));		
		}
		#region 使用指定的SQL语句查询数据/Get The Data Use Sql commands primary

        /// <summary>
        /// Returns a list rather than a single model. The list is empty when the id is unknown, and
        /// otherwise holds every row the procedure returns for that id.
        /// </summary>
        public  List<Model.MailEstablish> GetId(int yx_ID)
		{ 
              SqlParameter[] parameters = {
					new SqlParameter("@MS_ID",yx_ID)				};
              DataTable dt=SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_MailEstablish_GetModel",parameters).Tables[0];
              return LoadListFromDataTable(dt.DefaultView);
        }
        /// <summary>
        /// Walks the view by index from 0 to Count-1 and builds each model from the view row's
        /// underlying DataRow. The view therefore decides order and membership, and an empty view
        /// gives an empty list.
        /// </summary>
        protected List<Model.MailEstablish> LoadListFromDataTable(DataView dv)
        {
            List<Model.MailEstablish> modelList = new List<Model.MailEstablish>();
            for (int c = 0; c <= dv.Count - 1; c++)
            {
                modelList.Add(new Model.MailEstablish(dv[c].Row));
            }
            return modelList;
        }		
        /// <summary>
        /// Loads all records through the list procedure, in the order the procedure returns them.
        /// </summary>
        public List<Model.MailEstablish> GetAll()
        {
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_MailEstablish_GetList").Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
		#endregion  Get The Data Use Sql commands primary

		#region 其他方法/Other
		protected string UpdateWhereSequel
		{
			get
			{
				return " Where [MS_ID] = @MS_ID";
			}
		}
        /// <summary>
        /// The insert parameters get no explicit DbType, so ADO.NET infers the types from the
        /// values, unlike UpdateWherePara. Null field values are passed through, not converted to
        /// DBNull.
        /// </summary>
        protected IDbDataParameter[] ValueParas(Model.MailEstablish Proc)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@Ms_ServerSmtp", Proc.Ms_ServerSmtp==string.Empty?(object)(System.DBNull.Value):Proc.Ms_ServerSmtp),
					new SqlParameter("@Ms_Port", Proc.Ms_Port==string.Empty?(object)(System.DBNull.Value):Proc.Ms_Port),
					new SqlParameter("@Ms_Email", Proc.Ms_Email==string.Empty?(object)(System.DBNull.Value):Proc.Ms_Email),
					new SqlParameter("@Ms_Pwd", Proc.Ms_pwd==string.Empty?(object)(System.DBNull.Value):Proc.Ms_pwd)			};
            return parameters;
        }
        protected IDbDataParameter[] UpdateWherePara(Model.MailEstablish Proc)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@MS_ID", Proc.MS_ID),
					new SqlParameter("@Ms_ServerSmtp", Proc.Ms_ServerSmtp==string.Empty?(object)(System.DBNull.Value):Proc.Ms_ServerSmtp),
					new SqlParameter("@Ms_Port", Proc.Ms_Port==string.Empty?(object)(System.DBNull.Value):Proc.Ms_Port),
					new SqlParameter("@Ms_Email", Proc.Ms_Email==string.Empty?(object)(System.DBNull.Value):Proc.Ms_Email),
					new SqlParameter("@Ms_Pwd", Proc.Ms_pwd==string.Empty?(object)(System.DBNull.Value):Proc.Ms_pwd)			};
            // Types are assigned by position: index 0 is @MS_ID and indexes 1 to 4 are the four
            // string fields, matching the initialiser order.
            parameters[0].DbType=DbType.Int32;
            parameters[1].DbType = DbType.String;
            parameters[2].DbType = DbType.String;
            parameters[3].DbType = DbType.String;
            parameters[4].DbType = DbType.String;
            return parameters;
        }
		#endregion  Other
	} //MailEstablish
}
