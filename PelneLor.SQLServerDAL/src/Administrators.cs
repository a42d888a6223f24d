/*
 * Maps two SQL Server tables, PelneLor_Administrators and PelneLor_ShopThemes, to model objects.
 * It builds parameterised command text and runs it through SqlHelper against
 * Configuration.ConnectionString. Each class pairs a cached select prefix and a key filter string
 * with two builders: ValueParas turns every model field into a typed parameter, and UpdateParas
 * supplies only the key. Writes send one of those parameter sets alongside statements that use the
 * same parameter names. Reads fill a DataSet and pass each row of its first table to the model's
 * DataRow constructor through LoadListFromDataTable. No connection or transaction is kept between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

using PelneLor.Model;

namespace PelneLor.SQLServerDAL
{
    [Serializable]
    public class Administrators : IDAL.IAdministrators
    {
        #region Sequel String
        private string selectSequel = string.Empty;
        protected string SelectSequel
        {
            get
            {
                // Filled on first read. The constant column 1 named PersistStatus is appended so
                // every row handed to the model carries it alongside the table columns. Assigning
                // an empty string through the setter makes the next read restore this default
                // text.
                if (selectSequel == string.Empty) selectSequel = "Select	[Admin_ID], [Admin_Name], [Admin_PassWord], [Admin_Popedom], [Admin_LastLoginTime], [Admin_LastLoginIP], [Admin_State], [Admin_ManageStartTime], [Admin_ManageEndTime], [Admin_Power], [Admin_Radion1], [Admin_Radion2], [Admin_isLogin],Admin_Role, 1 PersistStatus  From [PelneLor_Administrators] ";
                return selectSequel;
            }
            set { selectSequel = value; }
        }

        protected string UpdateWhereSequel
        {
            // Shared by Delete and both Amend overloads, so each of them must supply an @Admin_ID
            // parameter.
            get { return " Where [Admin_ID] = @Admin_ID"; }
        }
        #endregion

        #region Create & Update & Delete
        public int Create(PelneLor.Model.Administrators mo)
        {
            string sql = "Insert into [PelneLor_Administrators](";
            sql += "[Admin_Name], [Admin_PassWord], [Admin_Popedom], [Admin_LastLoginTime], [Admin_LastLoginIP], [Admin_State], [Admin_ManageStartTime], [Admin_ManageEndTime],[Admin_Power],[Admin_Radion1],[Admin_Radion2],[Admin_isLogin],[Admin_Role])";
            sql += "Values(";
            sql += "@Admin_Name, @Admin_PassWord, @Admin_Popedom, @Admin_LastLoginTime, @Admin_LastLoginIP, @Admin_State, @Admin_ManageStartTime, @Admin_ManageEndTime, @Admin_Power, @Admin_Radion1, @Admin_Radion2, @Admin_isLogin, @Admin_Role) Select scope_IDENTITY() ";

            SqlParameter[] parameters = (SqlParameter[])ValueParas(mo);

            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, parameters));
        }

        /// <summary>
        /// Removes the row whose Admin_ID matches the model, using only the key parameter from
        /// UpdateParas, and returns what ExecuteNonQuery reports as the affected row count.
        /// </summary>
        public int Delete(PelneLor.Model.Administrators mo)
        {
            string cmdText = string.Empty;
            cmdText = "Delete From [PelneLor_Administrators]" + this.UpdateWhereSequel;

            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, cmdText, (SqlParameter[])this.UpdateParas(mo));
        }

        public int Amend(PelneLor.Model.Administrators mo)
        {
            string cmdText = "Update [PelneLor_Administrators] set ";
            cmdText += "[Admin_Name] =@Admin_Name ,  [Admin_PassWord] =@Admin_PassWord ,  [Admin_Popedom] =@Admin_Popedom ,  [Admin_LastLoginTime] =@Admin_LastLoginTime ,  [Admin_LastLoginIP] =@Admin_LastLoginIP ,  [Admin_State] =@Admin_State ,  [Admin_ManageStartTime] =@Admin_ManageStartTime ,  [Admin_ManageEndTime] =@Admin_ManageEndTime,Admin_Power=@Admin_Power,Admin_Radion1=@Admin_Radion1,Admin_Radion2=@Admin_Radion2,Admin_isLogin=@Admin_isLogin,Admin_Role=@Admin_Role";
            cmdText += this.UpdateWhereSequel;

            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, cmdText, (SqlParameter[])this.ValueParas(mo)));
        }

        /// <summary>
        /// 修改用户对应栏目的值
        /// </summary>
        /// <param name="id"></param>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public int Amend(int id, string columnName, object value)
        {
            string cmdText = "Update [PelneLor_Administrators] set ";
            // The column name goes inside square brackets with every ] doubled, so a name such as
            // a]b becomes [a]]b] and stays a single identifier; a null name yields []. The new
            // value travels as a parameter, not as text.
            cmdText += "[" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value";
            cmdText += this.UpdateWhereSequel;
            // No DbType is set here, so both parameter types are inferred from the runtime types
            // of value and id.
            IDbDataParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@Value",value),
				new SqlParameter("@Admin_ID",id)
			};
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, cmdText, (SqlParameter[])parameters));
        }
        #endregion

        #region Search
        public List<PelneLor.Model.Administrators> GetList()
        {
            // A fresh instance supplies the select text, so any value assigned through the
            // SelectSequel setter on this instance is not used here.
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, new PelneLor.SQLServerDAL.Administrators().SelectSequel);
            DataTable dt = ds.Tables[0];

            return this.LoadListFromDataTable(dt.DefaultView);
        }

        public List<PelneLor.Model.Administrators> GetListByColumn(string columnName, object value)
        {
            // Returns rows whose named column equals value, with the name bracketed and ] doubled
            // as in Amend.
            string cmdText = new PelneLor.SQLServerDAL.Administrators().SelectSequel + " Where [" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value ";
            SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@Value",value)
			};

            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, cmdText, parameters);
            DataTable dt = ds.Tables[0];

            return this.LoadListFromDataTable(dt.DefaultView);
        }


        public List<PelneLor.Model.Administrators> GetListpd(string columnName, object value)
        {
            // Same as GetListByColumn but compares with <>, so it returns rows whose column
            // differs from value. Under the default ANSI null handling, rows where that column is
            // NULL match neither query.
            string cmdText = new PelneLor.SQLServerDAL.Administrators().SelectSequel + " Where [" + (columnName ?? string.Empty).Replace("]", "]]") + "] <>@Value ";
            SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@Value",value)
			};

            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, cmdText, parameters);
            DataTable dt = ds.Tables[0];

            return this.LoadListFromDataTable(dt.DefaultView);
        }

        protected List<PelneLor.Model.Administrators> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.Administrators> list = new List<PelneLor.Model.Administrators>();
            // Walks the view by index in its current order, building one model per row. An empty
            // view yields an empty list, never null.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                list.Add(new PelneLor.Model.Administrators(dv[i].Row));
            }

            return list;
        }
        #endregion

        #region Update & Where Update ParameterSet ValueSet
        public IDbDataParameter[] ValueParas(PelneLor.Model.Administrators mo)
        {
            IDbDataParameter[] paras = new SqlParameter[]{
				new SqlParameter("@Admin_ID",mo.Admin_ID),
				new SqlParameter("@Admin_Name",mo.Admin_Name==string.Empty?(object)DBNull.Value:mo.Admin_Name),
				new SqlParameter("@Admin_PassWord",mo.Admin_PassWord==string.Empty?(object)DBNull.Value:mo.Admin_PassWord),
				new SqlParameter("@Admin_Popedom",mo.Admin_Popedom==string.Empty?(object)DBNull.Value:mo.Admin_Popedom),
				new SqlParameter("@Admin_LastLoginTime",mo.Admin_LastLoginTime),
				new SqlParameter("@Admin_LastLoginIP",mo.Admin_LastLoginIP==string.Empty?(object)DBNull.Value:mo.Admin_LastLoginIP),
				new SqlParameter("@Admin_State",mo.Admin_State),
                    new SqlParameter("@Admin_ManageStartTime",mo.Admin_ManageStartTime),
				new SqlParameter("@Admin_ManageEndTime",mo.Admin_ManageEndTime),
                new SqlParameter("@Admin_Power",mo.Admin_Power),
                new SqlParameter("@Admin_Radion1",mo.Admin_Radion1),
                new SqlParameter("@Admin_Radion2",mo.Admin_Radion2),
                new SqlParameter("@Admin_isLogin",mo.Admin_isLogin),
                new SqlParameter("@Admin_Role",mo.Admin_Role==string.Empty?(object)DBNull.Value:mo.Admin_Role)
			};

            // Overrides the inferred types by position. Adding or reordering a parameter above
            // means shifting these indexes too, or a value would be sent with another parameter's
            // type.
            paras[0].DbType = DbType.Int32;
            paras[1].DbType = DbType.String;
            paras[2].DbType = DbType.String;
            paras[3].DbType = DbType.String;
            paras[4].DbType = DbType.DateTime;
            paras[5].DbType = DbType.String;
            paras[6].DbType = DbType.Int32;
            paras[7].DbType = DbType.DateTime;
            paras[8].DbType = DbType.DateTime;
            paras[9].DbType = DbType.Int32;
            paras[10].DbType = DbType.Int32;
            paras[11].DbType = DbType.Int32;
            paras[12].DbType = DbType.Int32;
            paras[13].DbType = DbType.String;

            return paras;
        }

        /// <summary>
        /// Supplies only the key, for statements whose sole parameter is the Admin_ID filter.
        /// </summary>
        public IDbDataParameter[] UpdateParas(PelneLor.Model.Administrators mo)
        {
            SqlParameter[] paras = new SqlParameter[]{
				new SqlParameter("@Admin_ID",mo.Admin_ID)
			};

            paras[0].DbType = DbType.String;

            return paras;
        }
        #endregion
    }


    /// <summary>
    /// Follows the same pattern as Administrators for the PelneLor_ShopThemes table, keyed by TID,
    /// but derives from DbBase. Its writes use ExecuteNonQuery, so Create and both Amend overloads
    /// return affected row counts rather than a new key.
    /// </summary>
    public class PelneLor_ShopThemes : DbBase, PelneLor.IDAL.IYXShop_ShopThemes
    {
        #region Sequel String
        private string selectSequel = string.Empty;
        protected string SelectSequel
        {
            get
            {
                // Selects every column with *, so the model receives whatever columns the table
                // has plus the constant PersistStatus of 1.
                if (selectSequel == string.Empty) selectSequel = "Select	*,1 PersistStatus  From [PelneLor_ShopThemes] ";
                return selectSequel;
            }
            set { selectSequel = value; }
        }

        protected string UpdateWhereSequel
        {
            get { return " Where [TID] = @TID"; }
        }
        #endregion

        #region 增，删，改
        public int Create(PelneLor.Model.PelneLor_ShopThemes mo)
        {
            string sql = "Insert into [PelneLor_ShopThemes](";
            sql += "[TName], [TInfo], [TDec], [TState])";
            sql += "Values(@TName,@TInfo,@TDec,@TState)";

            SqlParameter[] parameters = (SqlParameter[])ValueParas(mo);

            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sql, parameters));
        }

        public int Delete(PelneLor.Model.PelneLor_ShopThemes mo)
        {
            string cmdText = string.Empty;
            cmdText = "Delete From [PelneLor_ShopThemes]" + this.UpdateWhereSequel;

            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, cmdText, (SqlParameter[])this.UpdateParas(mo));
        }

        /// <summary>
        /// Returns the number of rows updated, which is 0 when no row has the model's TID.
        /// </summary>
        public int Amend(PelneLor.Model.PelneLor_ShopThemes mo)
        {
            string cmdText = "Update [PelneLor_ShopThemes] set ";
            cmdText += "[TName]=@TName, [TInfo]=@TInfo, [TDec]=@TDec, [TState]=@TState";
            cmdText += this.UpdateWhereSequel;

            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, cmdText, (SqlParameter[])this.ValueParas(mo)));
        }

        /// <summary>
        /// 修改用户对应栏目的值
        /// </summary>
        /// <param name="id"></param>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public int Amend(int id, string columnName, object value)
        {
            string cmdText = "Update [PelneLor_ShopThemes] set ";
            // The column name is bracketed with ] doubled, and @TID from the shared filter picks
            // the row.
            cmdText += "[" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value";
            cmdText += this.UpdateWhereSequel;
            IDbDataParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@Value",value),
				new SqlParameter("@TID",id)
			};
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, cmdText, (SqlParameter[])parameters));
        }
        #endregion

        #region 查找
        public List<PelneLor.Model.PelneLor_ShopThemes> GetListByColumn(string columnName, object value)
        {
            // Matches rows where the named column equals value, reading the select text from a
            // fresh instance as Administrators does.
            string cmdText = new PelneLor.SQLServerDAL.PelneLor_ShopThemes().SelectSequel + " Where [" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value ";
            SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@Value",value)
			};

            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, cmdText, parameters);
            DataTable dt = ds.Tables[0];

            return this.LoadListFromDataTable(dt.DefaultView);
        }

        /// <summary>
        /// Overload with no filter that returns every theme. The null is cast so the call binds to
        /// the SqlHelper overload that takes a SqlParameter array.
        /// </summary>
        public List<PelneLor.Model.PelneLor_ShopThemes> GetListByColumn()
        {
            string cmdText = new PelneLor.SQLServerDAL.PelneLor_ShopThemes().SelectSequel;

            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, cmdText, (SqlParameter[])null);
            DataTable dt = ds.Tables[0];

            return this.LoadListFromDataTable(dt.DefaultView);
        }

        protected List<PelneLor.Model.PelneLor_ShopThemes> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.PelneLor_ShopThemes> list = new List<PelneLor.Model.PelneLor_ShopThemes>();
            // One model per view row in view order; an empty table gives an empty list.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                list.Add(new PelneLor.Model.PelneLor_ShopThemes(dv[i].Row));
            }

            return list;
        }
        #endregion

        #region Update & Where Update ParameterSet ValueSet
        public IDbDataParameter[] ValueParas(PelneLor.Model.PelneLor_ShopThemes mo)
        {
            // The index order here must match the DbType assignments below. TName, TInfo and TDec
            // are sent as DBNull when they are empty strings.
            IDbDataParameter[] paras = new SqlParameter[]{
				new SqlParameter("@TID",mo.TID),
				new SqlParameter("@TName",mo.TName==string.Empty?(object)DBNull.Value:mo.TName),
				new SqlParameter("@TInfo",mo.TInfo==string.Empty?(object)DBNull.Value:mo.TInfo),
				new SqlParameter("@TDec",mo.TDec==string.Empty?(object)DBNull.Value:mo.TDec),
				new SqlParameter("@TState",mo.TState)
			};

            paras[0].DbType = DbType.Int32;
            paras[1].DbType = DbType.String;
            paras[2].DbType = DbType.String;
            paras[3].DbType = DbType.String;
            paras[4].DbType = DbType.Int32;

            return paras;
        }

        public IDbDataParameter[] UpdateParas(PelneLor.Model.PelneLor_ShopThemes mo)
        {
            // Supplies only @TID, the one parameter the Delete statement needs.
            SqlParameter[] paras = new SqlParameter[]{
				new SqlParameter("@TID",mo.TID)
			};

            paras[0].DbType = DbType.String;

            return paras;
        }
        #endregion
    }
}
