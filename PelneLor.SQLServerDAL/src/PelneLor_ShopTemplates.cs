/*
 * Reads and writes PelneLor_ShopTemplates rows keyed by STID. ValueParas builds the named
 * parameters shared by Create and the full Amend, and UpdateParas binds only @STID for Delete.
 * UpdateWhereSequel holds the matching [STID] = @STID filter used by Delete and both id-based
 * Amend overloads. Reads use the cached SelectSequel text and turn each row into a
 * Model.PelneLor_ShopTemplates through LoadListFromDataTable.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALProfile;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// PelneLor_ShopTemplates data access class:PelneLor_ShopTemplates
    /// </summary>
    public class PelneLor_ShopTemplates : DbBase, IYXShop_ShopTemplates
    {
        #region GetListByColumn
        public List<Model.PelneLor_ShopTemplates> GetListByColumn(string columnName, object value)
        {
            // Bracket-quotes the column name with each ] doubled and binds the value as @Value,
            // returning every matching row.
            string _sql = this.SelectSequel + " Where [" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value ";
            SqlParameter[] _Parameters = { new SqlParameter("@Value", value) };

            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, _sql, _Parameters).Tables[0];

            return LoadListFromDataTable(dt.DefaultView);
        }
        public List<Model.PelneLor_ShopTemplates> GetListByColumn()
        {
            string _sql = this.SelectSequel;
            // Passes no parameters and returns every template row in a list.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, _sql, null).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        /// <summary>
        /// load a list from any dataview
        /// </summary>
        protected List<Model.PelneLor_ShopTemplates> LoadListFromDataTable(DataView dv)
        {
            List<Model.PelneLor_ShopTemplates> l = new List<Model.PelneLor_ShopTemplates>();
            // Keeps the view's order; an empty view gives an empty list.
            for (int idx = 0; idx <= dv.Count - 1; idx++)
            {
                l.Add(new Model.PelneLor_ShopTemplates(dv[idx].Row));
            }
            return l;
        }
        #endregion
        #region Create
        public int Create(Model.PelneLor_ShopTemplates mo)
        {
            string sql = "Insert into [PelneLor_ShopTemplates](";
            sql += "[TID], [STName], [STContent], [STState],[stPageID])";
            // Returns the affected-row count from ExecuteNonQuery, normally 1, not a new id. STID
            // is not inserted, and the @STID parameter in the array is not used by this statement.
            sql += "Values(@TID,@STName,@STContent,@STState,@stPageID)";

            SqlParameter[] parameters = (SqlParameter[])ValueParas(mo);
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sql, parameters));
        }
        #endregion

        #region Delete
        public int Delete(Model.PelneLor_ShopTemplates mo)
        {
            string sql = string.Empty;
            // UpdateParas binds @STID from the model, so only mo.STID matters here. The result is
            // the number of rows deleted.
            sql = "Delete From [PelneLor_ShopTemplates]" + UpdateWhereSequel;
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sql, (SqlParameter[])UpdateParas(mo));
        }
        #endregion

        #region Amend
        public int Amend(Model.PelneLor_ShopTemplates mo)
        {
            string sql = "Update [PelneLor_ShopTemplates] set ";
            // All five columns are overwritten from the model for the row whose STID matches. The
            // result is the number of rows changed.
            sql += "[TID]=@TID, [STName]=@STName, [STContent]=@STContent, [STState]=@STState,[stPageID]=@stPageID";
            sql += UpdateWhereSequel;
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sql, (SqlParameter[])ValueParas(mo)));
        }

        /// <summary>
        /// 根据列名修改信息
        /// </summary>
        public int Amend(int id, string columnName, object value)
        {
            string _sql = "Update [PelneLor_ShopTemplates] set ";
            _sql += "[" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value";
            _sql += UpdateWhereSequel;
            SqlParameter[] _Parameters = { 
                                      new SqlParameter("@Value", value),
                                      new SqlParameter("@STID", id),
                                  };

            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, _sql, _Parameters));
        }

        /// <summary>
        /// 根据条件修改
        /// </summary>
        public int Amend(string condition, string columnName, object value)
        {
            // The condition is placed raw after where. When it is null or empty, no where clause
            // is added and the column is set on every row of the table.
            if (!string.IsNullOrEmpty(condition))
            {
                condition = " where " + condition;
            }
            string _sql = "Update [PelneLor_ShopTemplates] set ";
            _sql += "[" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value";
            _sql += condition;
            SqlParameter[] _Parameters = { 
                                      new SqlParameter("@Value", value)
                                  };

            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, _sql, _Parameters));
        }

        #endregion

        #region SQL
        protected string UpdateWhereSequel
        {
            // Shared by Delete and both id-based Amend overloads, all of which bind @STID.
            get { return " Where [STID] = @STID"; }
        }
        /// <summary>
        /// the select statement
        /// </summary>
        private string selectSequel = string.Empty;
        protected string SelectSequel
        {
            get
            {
                // Built on the first read and cached until the setter replaces it.
                if (selectSequel == string.Empty)
                    selectSequel = "Select	*,1 PersistStatus  From [PelneLor_ShopTemplates] ";
                return selectSequel;
            }
            set
            {
                selectSequel = value;
            }
        }
        #endregion

        #region ValueParas
        /// <summary>
        /// parameter type array when updating
        /// </summary>
        public IDbDataParameter[] ValueParas(Model.PelneLor_ShopTemplates mo)
        {
            SqlParameter[] _Parameters = new SqlParameter[6];
            _Parameters[0] = new SqlParameter("@STID", mo.STID);
            _Parameters[1] = new SqlParameter("@TID", mo.TID);
            _Parameters[2] = new SqlParameter("@STName", mo.STName);
            // An empty STContent is stored as NULL; the other fields are sent as they are, by
            // name, so one array fits both the insert and the update.
            _Parameters[3] = new SqlParameter("@STContent", mo.STContent == string.Empty ? (object)DBNull.Value : mo.STContent);
            _Parameters[4] = new SqlParameter("@STState", mo.STState);
            _Parameters[5] = new SqlParameter("@stPageID", mo.StPageID);

            _Parameters[0].DbType = DbType.Int32;
            _Parameters[1].DbType = DbType.Int32;
            _Parameters[2].DbType = DbType.String;
            _Parameters[3].DbType = DbType.String;
            _Parameters[4].DbType = DbType.Int32;
            _Parameters[5].DbType = DbType.Int32;
            return _Parameters;
        }
        /// <summary>
        /// parameter type array when updating
        /// </summary>
        public IDbDataParameter[] UpdateParas(Model.PelneLor_ShopTemplates mo)
        {
            SqlParameter[] _Parameters = { new SqlParameter("@STID", mo.STID) };
            _Parameters[0].DbType = DbType.String;
            return _Parameters;
        }
        #endregion
    }
}
