/*
 * Reads and writes rows of the PelneLor_LoginLog table through SqlHelper, always on
 * Configuration.ConnectionString. Inserts take their values from ValueParas. Deletes and
 * single-column updates share the ID filter from UpdateWhereSequel. Reads run the SelectSequel
 * query, and LoadListFromDataTable turns each returned row into a PelneLor.Model.LoginLog. Column
 * values always travel as SQL parameters, while the column names given to Amend and
 * GetListByColumn are written into the command text inside square brackets.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.DBUtility;//Please add references
namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:LoginLog
	/// </summary>
	[Serializable]
	public class LoginLog:ILoginLog
	{

        /// <summary>
        /// Inserts one row with five values and returns its new identity: the trailing Select
        /// scope_IDENTITY() makes the batch yield the ID generated in this scope, which
        /// ExecuteScalar hands back and Convert.ToInt32 turns into an int. ID, LoginInTime and
        /// LoginOutTime are not supplied by this insert.
        /// </summary>
        public int Create(PelneLor.Model.LoginLog hfl)
        {
            string strSql = "Insert into [PelneLor_LoginLog](";
            strSql += "[UserName], [Password], [LoginIP], [HostComputerName], [OperateNote])";
            strSql += "Values(";
            strSql += "@UserName, @Password, @LoginIP, @HostComputerName, @OperateNote) Select scope_IDENTITY() ";
            SqlParameter[] paras = ValueParas(hfl) as SqlParameter[];

            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql, paras));
        }

        public int Delete(PelneLor.Model.LoginLog hfl)
        {
            string strSql = string.Empty;
            strSql = "Delete From [PelneLor_LoginLog]" + this.UpdateWhereSequel;

            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql, UpdateParas(hfl) as SqlParameter[]);
        }

        public int Amend(int id, string columnName, object value)
        {
            string strSql = "Update [PelneLor_LoginLog] set ";
            strSql += "[" + columnName + "] =@Value";
            strSql += this.UpdateWhereSequel;
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@Value", value), new SqlParameter("@ID", id) };
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql, paras);
        }

        public List<PelneLor.Model.LoginLog> GetAll()
        {
            // A new instance is used, so the query is always the built-in one, even if this
            // instance's SelectSequel setter was given another.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, new LoginLog().SelectSequel).Tables[0];

            return LoadListFromDataTable(dt.DefaultView);
        }

        //根据一列查询，列名id除外
        public List<PelneLor.Model.LoginLog> GetListByColumn(string columnName, object value)
        {
            string strSql = new LoginLog().SelectSequel + " Where [" + columnName + "] =@Value ";
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@Value", value) };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql, paras).Tables[0];

            return LoadListFromDataTable(dt.DefaultView);
        }

        /// <summary>
        /// Builds one model per row visible in the view, in view order; an empty view gives an
        /// empty list.
        /// </summary>
        protected List<PelneLor.Model.LoginLog> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.LoginLog> hflList = new List<PelneLor.Model.LoginLog>();

            for (int i = 0; i <= dv.Count - 1; i++)
            {
                hflList.Add(new PelneLor.Model.LoginLog(dv[i].Row));
            }

            return hflList;
        }

        /// <summary>
        /// SQL查询命令
        /// </summary>
        private string selectSequel = string.Empty;
        /// <summary>
        /// Built on the first read while the field is still empty, then cached; the constant 1
        /// PersistStatus column is added to every row read.
        /// </summary>
        protected string SelectSequel
        {
            get
            {
                if (this.selectSequel == string.Empty)

                    this.selectSequel = "Select\t[ID], [UserName], [Password], [LoginInTime], [LoginOutTime], [LoginIP], [HostComputerName], [OperateNote], 1 PersistStatus "
                        + " From [PelneLor_LoginLog] ";

                return this.selectSequel;
            }
            set
            {
                this.selectSequel = value;
            }
        }

        protected string UpdateWhereSequel
        {
            get
            {
                return " Where [ID] = @ID";
            }
        }

        /// <summary>
        /// Slots 0 to 5 hold ID, UserName, Password, LoginIP, HostComputerName and OperateNote in
        /// that order; a string equal to "" is sent as DBNull, so an empty value is stored as NULL.
        /// </summary>
        public IDbDataParameter[] ValueParas(PelneLor.Model.LoginLog hfl)
		{
			SqlParameter[] paras = new SqlParameter[22];

			paras[0] = new SqlParameter("@ID", hfl.ID);
			paras[1] = new SqlParameter("@UserName", hfl.UserName != string.Empty ? (object)hfl.UserName : System.DBNull.Value);
			paras[2] = new SqlParameter("@Password", hfl.Password != string.Empty ? (object)hfl.Password : System.DBNull.Value);
			paras[3] = new SqlParameter("@LoginIP", hfl.LoginIP != string.Empty ? (object)hfl.LoginIP : System.DBNull.Value);
			paras[4] = new SqlParameter("@HostComputerName", hfl.HostComputerName != string.Empty ? (object)hfl.HostComputerName : System.DBNull.Value);
			paras[5] = new SqlParameter("@OperateNote", hfl.OperateNote != string.Empty ? (object)hfl.OperateNote : System.DBNull.Value);

            paras[0].DbType = System.Data.DbType.Int32;
            paras[1].DbType = System.Data.DbType.String;
            paras[2].DbType = System.Data.DbType.String;
            paras[3].DbType = System.Data.DbType.String;
            paras[4].DbType = System.Data.DbType.String;
            paras[5].DbType = System.Data.DbType.String;

			return paras;
		}

        public IDbDataParameter[] UpdateParas(PelneLor.Model.LoginLog hfl)
		{
			SqlParameter[] paras = new SqlParameter[]
			 
			{
					new SqlParameter("@ID", hfl.ID)
			};

            paras[0].DbType = System.Data.DbType.String;
			return paras;
		}
		
	}
}
