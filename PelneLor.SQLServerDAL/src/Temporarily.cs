/*
 * Stores per-user product rows in PelneLor_Temporarily using parameterised SQL text instead of
 * stored procedures. Add and Update share GetParams, whose seven parameters cover every column.
 * Update rewrites the five non-key columns of the row matched by UserID_tm and ProductID_tm.
 * Delete takes its parameters from GetDelParams and removes either every row of a user or one
 * user–product pair; the same bool drives both choices. The two GetList overloads filter on one or
 * two caller-named columns and turn each row into a model.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.DBUtility;//Please add references
using System.Text;
using System.Collections.Generic;
using PelneLor.Model;
using PelneLor.DALProfile;
namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 数据访问类:Temporarily
    /// </summary>
    public class Temporarily : ITemporarily
    {
        #region params

        /// <summary>
        /// 返回SqlParameter数组
        /// </summary>
        private SqlParameter[] GetParams(PelneLor.Model.Temporarily model)
        {

            // Nullable fields without a value, and a ProductName_tm equal to string.Empty, become
            // DBNull, so the column is stored as NULL.
            SqlParameter[] parms ={
					new SqlParameter("@UserID_tm", model.UserID_tm.HasValue?model.UserID_tm:(object)DBNull.Value),
					new SqlParameter("@ProductID_tm", model.ProductID_tm.HasValue?model.ProductID_tm:(object)DBNull.Value),
					new SqlParameter("@ProductName_tm",model.ProductName_tm==string.Empty?(object)DBNull.Value:model.ProductName_tm),
					new SqlParameter("@ProductPrice_tm", model.ProductPrice_tm.HasValue?model.ProductPrice_tm:(object)DBNull.Value),
					new SqlParameter("@Itegral_tm", model.Itegral_tm.HasValue?model.Itegral_tm:(object)DBNull.Value),
					new SqlParameter("@scalar_tm", model.scalar_tm.HasValue?model.scalar_tm:(object)DBNull.Value),
					new SqlParameter("@inDate_tm", model.inDate_tm.HasValue?model.inDate_tm:(object)DBNull.Value)};
            // The index order must match the array above: 0 and 1 are the ids, 2 the name, 3 the
            // price, 4 and 5 integers, and 6 the date.
            parms[0].DbType = DbType.Int32;
            parms[1].DbType = DbType.Int32;
            parms[2].DbType = DbType.String;
            parms[3].DbType = DbType.Decimal;
            parms[4].DbType = DbType.Int32;
            parms[5].DbType = DbType.Int32;
            parms[6].DbType = DbType.DateTime;
            return parms;
        }

        /// <summary>
        /// 返回删除数组
        /// </summary>
        private SqlParameter[] GetDelParams(PelneLor.Model.Temporarily model,bool bl)
        {
            // With bl true only the user id is built, matching the user-wide WHERE clause in
            // Delete; otherwise the product id is added to target a single row.
            if (bl)
            {
                SqlParameter[] parms ={
					new SqlParameter("UserID_tm", model.UserID_tm.HasValue?model.UserID_tm:(object)DBNull.Value)};
                parms[0].DbType = DbType.Int32;
                return parms;
            }
            else
            {
                SqlParameter[] parms ={
					new SqlParameter("UserID_tm", model.UserID_tm.HasValue?model.UserID_tm:(object)DBNull.Value),
					new SqlParameter("@ProductID_tm", model.ProductID_tm.HasValue?model.ProductID_tm:(object)DBNull.Value)
                                      };
                parms[0].DbType = DbType.Int32;
                parms[1].DbType = DbType.Int32;
                return parms;

            }

        }


        #endregion
        #region BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PelneLor.Model.Temporarily model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PelneLor_Temporarily(");
            strSql.Append("UserID_tm,ProductID_tm,ProductName_tm,ProductPrice_tm,Itegral_tm,scalar_tm,inDate_tm)");
            strSql.Append(" values (");
            strSql.Append("@UserID_tm,@ProductID_tm,@ProductName_tm,@ProductPrice_tm,@Itegral_tm,@scalar_tm,@inDate_tm)");

            SqlParameter[] parms = this.GetParams(model);
            // Returns whatever SqlHelper.ExecuteNonQuery reports for the insert.
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parms);        
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(PelneLor.Model.Temporarily model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PelneLor_Temporarily set ");
            strSql.Append("ProductName_tm=@ProductName_tm,");
            strSql.Append("ProductPrice_tm=@ProductPrice_tm,");
            strSql.Append("Itegral_tm=@Itegral_tm,");
            strSql.Append("scalar_tm=@scalar_tm,");
            strSql.Append("inDate_tm=@inDate_tm");
            // UserID_tm and ProductID_tm are only matched, never set, so their values from
            // GetParams choose the row. A pair with no matching row changes nothing.
            strSql.Append(" where UserID_tm=@UserID_tm and ProductID_tm=@ProductID_tm");

            SqlParameter[] parms = this.GetParams(model);
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parms);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(PelneLor.Model.Temporarily model,bool bl)
        {
            StringBuilder strSql = new StringBuilder();
            // The parameters are built from the same bl that picks the WHERE clause below, so the
            // parameter list and the SQL text stay in step.
            SqlParameter[] parms = GetDelParams(model,bl);
            strSql.Append("delete PelneLor_Temporarily ");
            strSql.Append(" where ");
            if (bl)
            {
                // Removes every row of this user; for example, with user 7 all of that user's
                // products are deleted.
                strSql.Append("UserID_tm = @UserID_tm");
            }
            else
            { strSql.Append("UserID_tm = @UserID_tm and ProductID_tm=@ProductID_tm"); }

            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parms);        
        }

        /// <summary>
        /// 获取数据列表一个参数
        /// </summary>
        public List<PelneLor.Model.Temporarily> GetList(string colName, object colValue)
        {
            IList<PelneLor.Model.Temporarily> list = new List<PelneLor.Model.Temporarily>();
            StringBuilder strSql = new StringBuilder();
                strSql.Append("select UserID_tm,ProductID_tm,ProductName_tm,ProductPrice_tm,Itegral_tm,scalar_tm,inDate_tm from PelneLor_Temporarily ");
                strSql.Append(" where ");
                // The column name is bracketed with each ] doubled, so "a]b" becomes [a]]b]; a
                // null name gives []. The value is always passed as a parameter.
                strSql.Append(string.Format("[{0}]=@colValue", (colName ?? string.Empty).Replace("]", "]]")));
                // A null colValue is sent as an empty string, so the query never tests for NULL.
                SqlParameter[] parms = {
                    new SqlParameter("@colValue", colValue ?? string.Empty)};

                DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parms);
                
                // A missing result set and an empty table both leave the list empty.
                if(ds.Tables.Count>0)
                if(ds.Tables[0].Rows.Count>0)
                foreach(DataRow dr in ds.Tables[0].Rows)
               {
                  list.Add(new PelneLor.Model.Temporarily(dr));
                }
                // The cast succeeds because list was created as a List.
                return (List<PelneLor.Model.Temporarily>)list;
        }

        /// <summary>
        /// 获取数据对列表
        /// </summary>
        public List<PelneLor.Model.Temporarily> GetList(string colName1,object colValue1,string colName2,object colValue2)
        {
            IList<PelneLor.Model.Temporarily> list = new List<PelneLor.Model.Temporarily>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select UserID_tm,ProductID_tm,ProductName_tm,ProductPrice_tm,Itegral_tm,scalar_tm,inDate_tm from PelneLor_Temporarily ");
            strSql.Append(" where ");
            // Both names are bracketed and ]-doubled as in the one-column overload, and the two
            // conditions are joined with AND.
            strSql.Append(string.Format("[{0}]=@colValue1 and [{1}]=@colValue2", (colName1 ?? string.Empty).Replace("]", "]]"), (colName2 ?? string.Empty).Replace("]", "]]")));
            SqlParameter[] parms = {
                new SqlParameter("@colValue1", colValue1 ?? string.Empty),
                new SqlParameter("@colValue2", colValue2 ?? string.Empty)};

            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parms);

            if (ds.Tables.Count > 0)
                if (ds.Tables[0].Rows.Count > 0)
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        list.Add(new PelneLor.Model.Temporarily(dr));
                    }
            return (List<PelneLor.Model.Temporarily>)list;
        }

        #endregion  BasicMethod
    }
}
