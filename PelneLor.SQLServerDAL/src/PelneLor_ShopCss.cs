/*
 * Reads and writes PelneLor_ShopCss rows with parameterized SQL run through SqlHelper, and every
 * single-row write is chosen by SCID through UpdateWhereSequel. Create and the full Amend share
 * the array from ValueParas. Delete uses UpdateParas, and the one-column Amend builds its own
 * @Value and @SCID pair. Both GetListByColumn overloads filter SelectSequel on one bracketed
 * column, the second also on SCState, and map each row through LoadListFromDataTable. Every write
 * returns the affected-row count from ExecuteNonQuery.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PelneLor.Model;
using PelneLor.DALProfile;
using PelneLor.IDAL;
using PelneLor.DBUtility;
using System.Collections.Generic;

namespace PelneLor.SQLServerDAL
{
    public class PelneLor_ShopCss : DbBase, IYXShop_ShopCss
    {
        #region 自动追加

        public List<PelneLor.Model.PelneLor_ShopCss> GetListByColumn(string columnName, object value)
        {
            SqlParameter[] parameters = {
                    new SqlParameter("@Value", value)};
            // SelectSequel is read from a new instance, so a selectSequel assigned on this
            // instance has no effect here. A ] in the column name is doubled, so a]b becomes
            // [a]]b].
            string sql = new PelneLor_ShopCss().SelectSequel + " Where [" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value ";
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql, parameters).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        public List<PelneLor.Model.PelneLor_ShopCss> GetListByColumn(string columnName, object value, int State)
        {
            SqlParameter[] parameters = {
                    new SqlParameter("@Value", value)};
            // State is an int appended as text, so State 1 adds and SCState=1 after the column
            // filter.
            string sql = new PelneLor_ShopCss().SelectSequel + " Where [" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value and SCState="+State;
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql, parameters).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        protected List<PelneLor.Model.PelneLor_ShopCss> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.PelneLor_ShopCss> modelList = new List<PelneLor.Model.PelneLor_ShopCss>();
            // Walks the view from index 0 to Count - 1, so an empty result gives an empty list.
            for (int n = 0; n <= dv.Count - 1; n++)
            {
                modelList.Add(new PelneLor.Model.PelneLor_ShopCss(dv[n].Row));
            }
            return modelList;
        }
        #endregion

        #region Method
        public int Create(PelneLor.Model.PelneLor_ShopCss mo)
        {
            string sql = "Insert into [PelneLor_ShopCss](";
            sql += "[TID], [SCName], [SCPath], [SCContent], [SCState],SCPic)";
            sql += "Values(@TID,@SCName,@SCPath,@SCContent,@SCState,@SCPic)";
            SqlParameter[] parameters = (SqlParameter[])ValueParas(mo);
            // The insert selects no identity, so the result is the affected-row count, 1 for a
            // single inserted row, and not the new SCID.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sql, parameters));
        }
        public int Delete(PelneLor.Model.PelneLor_ShopCss mo)
        {
            string sql = string.Empty;
            sql = "Delete From [PelneLor_ShopCss]" + UpdateWhereSequel;
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sql, (SqlParameter[])UpdateParas(mo));
        }


        /// <summary>
        /// 更新数据行
        /// </summary>
        /// <param name="mo"></param>
        /// <returns></returns>
        public int Amend(PelneLor.Model.PelneLor_ShopCss mo)
        {
            string sql = "Update [PelneLor_ShopCss] set ";
            // TID is not in the SET list, so a full update leaves a row's TID unchanged even
            // though ValueParas supplies @TID.
            sql += "[SCName]=@SCName, [SCPath]=@SCPath, [SCContent]=@SCContent, [SCState]=@SCState,SCPic=@SCPic";
            sql += UpdateWhereSequel;
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sql, (SqlParameter[])ValueParas(mo)));
        }


        /// <summary>
        /// 根据条件更新数据行
        /// </summary>
        /// <param name="id"></param>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public int Amend(int id, string columnName, object value)
        {
            string sql = "Update [PelneLor_ShopCss] set ";
            // Only the one column named by the caller changes. The name is bracketed with ]
            // doubled, and the value travels as @Value beside an inline @SCID.
            sql += "[" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value";
            sql += UpdateWhereSequel;
            SqlParameter[] parameters ={new SqlParameter("@Value", value),
                                       new SqlParameter("@SCID", id)};
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sql, parameters));
        }

        protected string UpdateWhereSequel
        {
            get { return " Where [SCID] = @SCID"; }
        }
        protected string SelectSequel
        {
            get
            {
                // The select text is built on the first read. Assigning an empty string through
                // the setter makes the next read restore the default.
                if (selectSequel == string.Empty) selectSequel = "Select\t*,1 PersistStatus  From [PelneLor_ShopCss] "; return selectSequel;
            }
            set
            {
                selectSequel = value;
            }
        }
        string selectSequel = string.Empty;
        public IDbDataParameter[] ValueParas(PelneLor.Model.PelneLor_ShopCss mo)
        {
            SqlParameter[] parameters = new SqlParameter[7];
            parameters[0] = new SqlParameter("@SCID", mo.SCID);
            parameters[1] = new SqlParameter("@TID", mo.TID);
            // An empty string is stored as NULL. A null string is not equal to string.Empty, so it
            // is passed on unchanged.
            parameters[2] = new SqlParameter("@SCName", mo.SCName != string.Empty ? mo.SCName : (object)DBNull.Value);
            parameters[3] = new SqlParameter("@SCPath", mo.SCPath != string.Empty ? mo.SCPath : (object)DBNull.Value);
            parameters[4] = new SqlParameter("@SCContent", mo.SCContent != string.Empty ? mo.SCContent : (object)DBNull.Value);
            parameters[5] = new SqlParameter("@SCState", mo.SCState);
            // SCPic has no empty-string check, so an empty picture path is stored as an empty
            // string rather than NULL.
            parameters[6] = new SqlParameter("@SCPic", mo.SCPic);
            parameters[0].DbType = DbType.Int32;
            parameters[1].DbType = DbType.Int32;
            parameters[2].DbType = DbType.String;
            parameters[3].DbType = DbType.String;
            parameters[4].DbType = DbType.String;
            parameters[5].DbType = DbType.Int32;
            parameters[6].DbType = DbType.String;
            return parameters;
        }
        public IDbDataParameter[] UpdateParas(PelneLor.Model.PelneLor_ShopCss mo)
        {
            SqlParameter[] parameters = {
										new SqlParameter("@SCID",mo.SCID)};
            parameters[0].DbType = DbType.String;
            return parameters;
        }
        #endregion

    }
}
