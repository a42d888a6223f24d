/*
 * Stores pairs of role ID and operation code in PelneLor_Roles_Permissions, with single-row
 * writes, batch writes and several filtered reads. The batch methods Add and Del open their own
 * connection and run one parameterised statement per list item inside a single transaction. They
 * commit only after every item has affected a row. The other methods go through SqlHelper with
 * Configuration.ConnectionString, and reads turn each row of the first returned table into a model
 * through its DataRow constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;

using PelneLor.Model;

namespace PelneLor.SQLServerDAL
{
    [Serializable]
    public class Roles_Permissions : IDAL.IRoles_Permissions
    {
        #region Sequel String
        private string selectSequel = string.Empty;
        protected string SelectSequel
        {
            get
            {
                // Adds a constant PersistStatus column of 1 to every row read through this text.
                if (selectSequel == string.Empty) selectSequel = "Select	[RoleID],[OperateCode], 1 PersistStatus  From [PelneLor_Roles_Permissions] ";
                return selectSequel;
            }
            set { selectSequel = value; }
        }

        protected string UpdateWhereSequel
        {
            // Filters on RoleID alone, so any statement using it touches every permission row of
            // that role.
            get { return " Where [RoleID] = @RoleID"; }
        }
        #endregion

        #region Create & Update & Delete
        /// <summary>
        /// The insert is followed by SELECT scope_IDENTITY(), whose value is converted to int and
        /// returned.
        /// </summary>
        public int Create(PelneLor.Model.Roles_Permissions mi)
        {
            string sql = "Insert into [PelneLor_Roles_Permissions](";
            sql += "[RoleID],[OperateCode])";
            sql += "Values(";
            sql += "@RoleID,@OperateCode) Select scope_IDENTITY() ";

            SqlParameter[] parameters = (SqlParameter[])ValueParas(mi);

            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, parameters));
        }
        /// <summary>
        /// 批量插入
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public int Add(List<PelneLor.Model.Roles_Permissions> list)
        {
            // i counts items whose insert affected at least one row. It is returned only when the
            // whole batch commits.
            int i = 0;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Insert into [PelneLor_Roles_Permissions]");
            strSql.Append("([RoleID],[OperateCode])");
            strSql.Append("Values");
            strSql.Append("(@RoleID,@OperateCode) Select scope_IDENTITY()");
            // The parameter pair is built once and its values are overwritten for each item, so
            // every command in the loop reuses the same SqlParameter objects.
            SqlParameter[] parameters ={
					new SqlParameter("@RoleID", SqlDbType.Int),
					new SqlParameter("@OperateCode", SqlDbType.Int)};
            SqlConnection Conn = new SqlConnection(Configuration.ConnectionString);
            try
            {
                Conn.Open();
                // All inserts share this transaction, so either every item is committed or a
                // rollback discards the ones already written.
                SqlTransaction trans = Conn.BeginTransaction("AmdinRoles");
                foreach (PelneLor.Model.Roles_Permissions mi in list)
                {
                    // SqlTransaction.Connection becomes null once the transaction has been
                    // committed or rolled back, and that state ends the loop.
                    if (trans.Connection == null)
                    {
                        trans = null;
                        break;
                    }
                    parameters[0].Value = mi.RoleID;
                    parameters[1].Value = mi.OperateCode;
                    try
                    {
                        int n = SqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString(), parameters);
                        // An insert that affects no row rolls back the whole batch, and the method
                        // returns 0. With an empty list the loop never runs, an empty transaction
                        // commits and 0 is also returned, so the result alone cannot tell these
                        // cases apart. For example, three items that all insert return 3.
                        if (n < 1)
                        {
                            trans.Rollback();
                            return 0;
                        }
                        else
                            i++;
                    }
                    catch
                    {
                        // On an exception the batch is rolled back and the exception is rethrown
                        // to the caller.
                        if (trans != null)
                        {
                            trans.Rollback();
                            trans.Dispose();
                        }
                        trans.Dispose();
                        throw;
                    }

                }

                try
                {
                    trans.Commit();
                }
                catch
                {
                    if (trans != null)
                    {
                        trans.Rollback();
                        trans.Dispose();
                    }
                    throw;
                }
            }
            finally
            {
                // Runs on every exit, including the early return and the rethrows, so the
                // connection opened above is always closed.
                Conn.Close();
                Conn.Dispose();
            }
            return i;
        }

        public int Delete(PelneLor.Model.Roles_Permissions mi)
        {
            string cmdText = string.Empty;
            cmdText = "Delete From [PelneLor_Roles_Permissions]" + this.UpdateWhereSequel;

            // Deletes every permission of the model's role, not a single code, because the filter
            // uses RoleID only.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, cmdText, (SqlParameter[])this.UpdateParas(mi)));
        }

        /// <summary>
        /// Removes each exact RoleID and OperateCode pair in one transaction. If any pair matches
        /// no row, nothing from the batch is deleted and 0 is returned; otherwise the result is the
        /// number of pairs removed.
        /// </summary>
        public int Del(List<PelneLor.Model.Roles_Permissions> list)
        {
            int i = 0;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Delete From [PelneLor_Roles_Permissions]");
            strSql.Append(" Where ");
            strSql.Append("[RoleID]=@RoleID and [OperateCode]=@OperateCode");
            SqlParameter[] parameters ={
					new SqlParameter("@RoleID", SqlDbType.Int),
					new SqlParameter("@OperateCode", SqlDbType.Int)};
            SqlConnection Conn = new SqlConnection(Configuration.ConnectionString);
            try
            {
                Conn.Open();
                SqlTransaction trans = Conn.BeginTransaction("AmdinRoles");
                foreach (PelneLor.Model.Roles_Permissions mi in list)
                {
                    if (trans.Connection == null)
                    {
                        trans = null;
                        break;
                    }
                    parameters[0].Value = mi.RoleID;
                    parameters[1].Value = mi.OperateCode;
                    try
                    {
                        int n = SqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString(), parameters);
                        // A pair that is already absent counts as a failure here and undoes the
                        // deletes done earlier in the loop.
                        if (n < 1)
                        {
                            trans.Rollback();
                            return 0;
                        }
                        else
                            i++;
                    }
                    catch
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                            trans.Dispose();
                        }
                        throw;
                    }

                }

                try
                {
                    // Commit happens only after every item succeeded, making the whole list one
                    // unit of work.
                    trans.Commit();
                }
                catch
                {
                    if (trans != null)
                    {
                        trans.Rollback();
                        trans.Dispose();
                    }
                    throw;
                }
            }
            finally
            {
                Conn.Close();
                Conn.Dispose();
            }
            return i;
        }
        #endregion

        #region Search
        public List<PelneLor.Model.Roles_Permissions> GetAll()
        {
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, new PelneLor.SQLServerDAL.Roles_Permissions().SelectSequel);
            DataTable dt = ds.Tables[0];

            return this.LoadListFromDataTable(dt.DefaultView);
        }

        public List<PelneLor.Model.Roles_Permissions> GetListByColumn(string columnName, object value)
        {
            // Results are ordered by OperateCode, and the column name is bracketed with ] doubled
            // as elsewhere.
            string cmdText = new PelneLor.SQLServerDAL.Roles_Permissions().SelectSequel + " Where [" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value order by OperateCode";
            SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@Value",value)
			};

            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, cmdText, parameters);
            DataTable dt = ds.Tables[0];

            return this.LoadListFromDataTable(dt.DefaultView);
        }

        protected List<PelneLor.Model.Roles_Permissions> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.Roles_Permissions> list = new List<PelneLor.Model.Roles_Permissions>();
            // Builds one model per view row in order; an empty view gives an empty list.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                list.Add(new PelneLor.Model.Roles_Permissions(dv[i].Row));
            }

            return list;
        }
        #endregion

        #region Update & Where Update ParameterSet ValueSet
        public IDbDataParameter[] ValueParas(PelneLor.Model.Roles_Permissions mi)
        {
            IDbDataParameter[] paras = new SqlParameter[]{
				new SqlParameter("@RoleID",mi.RoleID),
                new SqlParameter("@OperateCode",mi.OperateCode)
			};

            paras[0].DbType = DbType.Int32;
            paras[1].DbType = DbType.String;

            return paras;
        }

        public IDbDataParameter[] UpdateParas(PelneLor.Model.Roles_Permissions mi)
        {
            SqlParameter[] paras = new SqlParameter[]{
				new SqlParameter("@RoleID",mi.RoleID)
			};

            paras[0].DbType = DbType.Int32;

            return paras;
        }
        #endregion

        #region IRoles_Permissions 成员


        /// <summary>
        /// type 1 keeps rows whose OperateCode is one character long, and any other type keeps
        /// longer codes. For example, a code of 7 has len 1 and falls under type 1, while 705 has
        /// len 3 and falls under the other. A non-empty whereStr is appended after and as raw SQL
        /// text, so it must be a complete condition.
        /// </summary>
        public List<PelneLor.Model.Roles_Permissions> GetList(string whereStr, int type)
        {
            List<PelneLor.Model.Roles_Permissions> list = null;
            StringBuilder strSql = new StringBuilder();
            // distinct applies to the whole selected row, so each operatecode and roleid pair
            // appears once, and PersistStatus=1 names the constant column the model reads.
            strSql.Append("select distinct(operatecode),roleid,PersistStatus=1 from PelneLor_Roles_Permissions ");
            if (type == 1)
            {
                strSql.Append(" where len(OperateCode)=1 ");
            }
            else
            {
                strSql.Append(" where len(OperateCode)>1 ");
            }
            if (!string.IsNullOrEmpty(whereStr))
            {
                strSql.Append(" and " + whereStr);
            }
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            // Returns null when the query yields no table, and an empty list when the table has no
            // rows.
            if (ds.Tables.Count > 0)
            {
                list = new List<PelneLor.Model.Roles_Permissions>();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    list.Add(new PelneLor.Model.Roles_Permissions(dr));
                }
            }
            return list;
        }

        #endregion
    }
}
