/*
 * Reads and writes rows of the PelneLor_backtradingpro table through SqlHelper, always using
 * Configuration.ConnectionString. Create and Update build parameterised SQL text and get their
 * parameter arrays from AddParams and UpParams, which store the model's empty strings as database
 * NULLs. GetModel and GetList pass each returned DataRow to the model's row constructor.
 * UpdateState changes only the btstate column of one row, while Update overwrites every column.
 * The class keeps no fields, so its methods can be called in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.DBUtility;
using System.Collections.Generic;
namespace PelneLor.SQLServerDAL
{
	/// <summary>
    /// 数据访问类:Backtradingpro
	/// </summary>
    public class Backtradingpro : IBacktradingpro
	{
		#region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Create(PelneLor.Model.Backtradingpro model)
        {
            // Inserts one row from the model and returns its new btid. btid is not in the column
            // list, because the table assigns the key itself.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PelneLor_backtradingpro(");
            strSql.Append("btType,name,address,phone,mobilephone,orderid,proid,proname,probatchnumber,prospec,prounit,procount,proprice,btinfo,addtime,btstate)");
            strSql.Append(" values (");
            strSql.Append("@btType,@name,@address,@phone,@mobilephone,@orderid,@proid,@proname,@probatchnumber,@prospec,@prounit,@procount,@proprice,@btinfo,@addtime,@btstate)");
            // The second statement in the same batch reads @@IDENTITY, the last identity value
            // created in this session, so ExecuteScalar returns the new key rather than a row
            // count.
            strSql.Append(";select @@IDENTITY");
            // The parameter names from AddParams must match the sixteen placeholders in the values
            // list. SQL Server matches them by name, but AddParams sets each DbType by position in
            // its array.
            SqlParameter[] parameters = AddParams(model);
            object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
            if (obj == null)
            {
                return 1;
            }
            else
            {
                // SELECT @@IDENTITY yields a decimal, so Convert.ToInt32 narrows it; an identity
                // of 42 comes back as the int 42.
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(PelneLor.Model.Backtradingpro model)
        {
            // Overwrites all sixteen data columns of the row whose btid equals model.btid, so any
            // field the caller did not fill in replaces the stored value.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PelneLor_backtradingpro set ");
            strSql.Append("btType=@btType,");
            strSql.Append("name=@name,");
            strSql.Append("address=@address,");
            strSql.Append("phone=@phone,");
            strSql.Append("mobilephone=@mobilephone,");
            strSql.Append("orderid=@orderid,");
            strSql.Append("proid=@proid,");
            strSql.Append("proname=@proname,");
            strSql.Append("probatchnumber=@probatchnumber,");
            strSql.Append("prospec=@prospec,");
            strSql.Append("prounit=@prounit,");
            strSql.Append("procount=@procount,");
            strSql.Append("proprice=@proprice,");
            strSql.Append("btinfo=@btinfo,");
            strSql.Append("addtime=@addtime,");
            strSql.Append("btstate=@btstate");
            // btid is the only key used. If no row matches, nothing changes, and the void
            // signature gives the caller no count.
            strSql.Append(" where btid=@btid ");
            // UpParams puts @btid first, followed by the same sixteen fields that AddParams
            // builds.
            SqlParameter[] parameters = UpParams(model);
            SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int btid)
        {
            // Removes the row with the given btid. An id that does not exist raises no error and
            // leaves the table unchanged.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete PelneLor_backtradingpro ");
            strSql.Append(" where btid=@btid ");
            SqlParameter[] parameters = {
					new SqlParameter("@btid", SqlDbType.Int,4)			};
            // The parameter was declared as a 4-byte SqlDbType.Int before its value is set, so the
            // id is sent typed as int.
            parameters[0].Value = btid;

            SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PelneLor.Model.Backtradingpro GetModel(int btid)
        {
            // Looks up a single row by btid and returns it as a model, or null when the id does
            // not exist, so callers must check for null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 btid,btType,name,address,phone,mobilephone,orderid,proid,proname,probatchnumber,prospec,prounit,procount,proprice,btinfo,addtime,btstate from PelneLor_backtradingpro ");
            strSql.Append(" where btid=@btid ");
            SqlParameter[] parameters = {
					new SqlParameter("@btid", SqlDbType.Int,4)			};
            parameters[0].Value = btid;

            PelneLor.Model.Backtradingpro model = null;
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Only the first row of the first result table is turned into a model.
                model = new PelneLor.Model.Backtradingpro(ds.Tables[0].Rows[0]);
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Model.Backtradingpro> GetList(string strWhere)
        {
            // Returns every row matching strWhere, which is appended verbatim after "where". An
            // empty or whitespace-only string applies no filter and returns the whole table.
            // strWhere must not be null, since Trim is called on it. When no rows come back, the
            // result is an empty list, never null.
            List<Model.Backtradingpro> modelList = new List<Model.Backtradingpro>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select btid,btType,name,address,phone,mobilephone,orderid,proid,proname,probatchnumber,prospec,prounit,procount,proprice,btinfo,addtime,btstate ");
            strSql.Append(" FROM PelneLor_backtradingpro ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // No parameters are passed here, so any values in the condition must already be
            // written into strWhere.
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    modelList.Add(new Model.Backtradingpro(row));
                }
            }
            return modelList;
        }
        #region 参数

        private SqlParameter[] UpParams(PelneLor.Model.Backtradingpro model)
        {
            // Empty strings become DBNull so they are stored as NULL. A null string does not equal
            // string.Empty and is passed through unchanged. addtime is sent as DBNull when it has
            // no value.
            SqlParameter[] parameters = {
					new SqlParameter("@btid", model.btid),
					new SqlParameter("@btType", model.btType),
					new SqlParameter("@name", model.name==string.Empty?(object)(System.DBNull.Value):model.name),
					new SqlParameter("@address", model.address==string.Empty?(object)(System.DBNull.Value):model.address),
					new SqlParameter("@phone", model.phone==string.Empty?(object)(System.DBNull.Value):model.phone),
					new SqlParameter("@mobilephone", model.mobilephone==string.Empty?(object)(System.DBNull.Value):model.mobilephone),
					new SqlParameter("@orderid", model.orderid==string.Empty?(object)(System.DBNull.Value):model.orderid),
					new SqlParameter("@proid", model.proid),
					new SqlParameter("@proname", model.proname==string.Empty?(object)(System.DBNull.Value):model.proname),
					new SqlParameter("@probatchnumber", model.probatchnumber==string.Empty?(object)(System.DBNull.Value):model.probatchnumber),
					new SqlParameter("@prospec", model.prospec==string.Empty?(object)(System.DBNull.Value):model.prospec),
					new SqlParameter("@prounit", model.prounit==string.Empty?(object)(System.DBNull.Value):model.prounit),
					new SqlParameter("@procount", model.procount),
					new SqlParameter("@proprice", model.proprice),
					new SqlParameter("@btinfo", model.btinfo==string.Empty?(object)(System.DBNull.Value):model.btinfo),
					new SqlParameter("@addtime", model.addtime.HasValue?(object)model.addtime:System.DBNull.Value),
					new SqlParameter("@btstate", model.btstate)	};
            // DbType is set by array position, so these indexes must follow the order of the
            // initialiser above. Inserting a parameter without shifting these lines would give the
            // later parameters the wrong types. Index 0 is @btid and index 16 is @btstate.
            parameters[0].DbType = DbType.Int32;
            parameters[1].DbType = DbType.Int32;
            parameters[2].DbType = DbType.String;
            parameters[3].DbType = DbType.String;
            parameters[4].DbType = DbType.String;
            parameters[5].DbType = DbType.String;
            parameters[6].DbType = DbType.String;
            parameters[7].DbType = DbType.Int32;
            parameters[8].DbType = DbType.String;
            parameters[9].DbType = DbType.String;
            parameters[10].DbType = DbType.String;
            parameters[11].DbType = DbType.String;
            parameters[12].DbType = DbType.Int32;
            parameters[13].DbType = DbType.Int32;
            parameters[14].DbType = DbType.String;

            parameters[15].DbType = DbType.String;

            parameters[16].DbType = DbType.Int32;
            return parameters;
        }
        private SqlParameter[] AddParams(PelneLor.Model.Backtradingpro model)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@btType", model.btType),
					new SqlParameter("@name", model.name==string.Empty?(object)(System.DBNull.Value):model.name),
					new SqlParameter("@address", model.address==string.Empty?(object)(System.DBNull.Value):model.address),
					new SqlParameter("@phone", model.phone==string.Empty?(object)(System.DBNull.Value):model.phone),
					new SqlParameter("@mobilephone", model.mobilephone==string.Empty?(object)(System.DBNull.Value):model.mobilephone),
					new SqlParameter("@orderid", model.orderid==string.Empty?(object)(System.DBNull.Value):model.orderid),
					new SqlParameter("@proid", model.proid),
					new SqlParameter("@proname", model.proname==string.Empty?(object)(System.DBNull.Value):model.proname),
					new SqlParameter("@probatchnumber", model.probatchnumber==string.Empty?(object)(System.DBNull.Value):model.probatchnumber),
					new SqlParameter("@prospec", model.prospec==string.Empty?(object)(System.DBNull.Value):model.prospec),
					new SqlParameter("@prounit", model.prounit==string.Empty?(object)(System.DBNull.Value):model.prounit),
					new SqlParameter("@procount", model.procount),
					new SqlParameter("@proprice", model.proprice),
					new SqlParameter("@btinfo", model.btinfo==string.Empty?(object)(System.DBNull.Value):model.btinfo),
					new SqlParameter("@addtime", model.addtime.HasValue?(object)model.addtime:System.DBNull.Value),
					new SqlParameter("@btstate", model.btstate)	};
            // Types are set by position as in UpParams, but index 0 is now @btType and index 15 is
            // @btstate. Both lists must be edited together when a column is added.
            parameters[0].DbType = DbType.Int32;
            parameters[1].DbType = DbType.String;
            parameters[2].DbType = DbType.String;
            parameters[3].DbType = DbType.String;
            parameters[4].DbType = DbType.String;
            parameters[5].DbType = DbType.String;
            parameters[6].DbType = DbType.Int32;
            parameters[7].DbType = DbType.String;
            parameters[8].DbType = DbType.String;
            parameters[9].DbType = DbType.String;
            parameters[10].DbType = DbType.String;
            parameters[11].DbType = DbType.Int32;
            parameters[12].DbType = DbType.Int32;
            parameters[13].DbType = DbType.String;
            parameters[14].DbType = DbType.String;
            parameters[15].DbType = DbType.Int32;
            return parameters;
        }
        #endregion
        /// <summary>
        /// 更新退换货申请单状态 2014-09-19
        /// </summary>
        /// <param name="value">值：1是通过，2是不通过</param>
        /// <param name="btid">要修改的申请单ID</param>
        /// <returns>影响的行数</returns>
        public int UpdateState(int value, int btid)
        {
            // Sets only btstate for one row and leaves every other column untouched, unlike
            // Update.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PelneLor_backtradingpro set ");
            strSql.Append("btstate=@btstate");
            strSql.Append(" where btid=@btid ");
            SqlParameter[] parameters = {
					new SqlParameter("@btstate", value),
                    new SqlParameter("@btid", btid)		
                                        };
            parameters[0].DbType = DbType.Int32;
            parameters[1].DbType = DbType.Int32;
            // Returns the row count from ExecuteNonQuery, which is 0 when no row has that btid.
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }
		#endregion  BasicMethod
	}
}
