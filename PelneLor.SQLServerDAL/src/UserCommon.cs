/*
 * Maps rows of the PelneLor_UserCommon table to and from PelneLor.Model.UserCommon objects through
 * parameterized SQL text that is sent via SqlHelper using the connection string from
 * Configuration. Create, Amend and Delete build their statements from fixed fragments plus the
 * shared " Where [UID] = @UID" tail, and whole-object writes take their parameters from
 * ValueParas. The read methods either build model objects from DataSet rows or return an open
 * SqlDataReader over a join with PelneLor_MemberInfo. Caller-supplied column names pass through
 * QuoteName before they are spliced between brackets.
 */
using PelneLor.DBUtility;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelneLor.IDAL;
using System.Collections.Generic;
using PelneLor.Profile;

namespace PelneLor.SQLServerDAL
{
    [Serializable]
    public class UserCommon : PelneLor.IDAL.IUserCommon
    {
        #region Create

        /// <summary>
        /// 创建(ap_UserCommon)
        /// </summary>
        public int Create(PelneLor.Model.UserCommon uc)
        {
            string sql = "Insert into [PelneLor_UserCommon](";
            sql += "[UserType], [UserName], [PassWord],[UQuestion],[USolution],[UEmail],[UCeateDate],[UState])";
            sql += "Values(";
            // The trailing SELECT scope_IDENTITY() makes the scalar result the identity value
            // generated by this insert, which Convert.ToInt32 turns into the returned id.
            sql += "@UserType, @UserName, @PassWord,@UQuestion,@USolution,@UEmail,@UCeateDate,@UState) Select scope_IDENTITY() ";
            // ValueParas supplies all eleven parameters, including ones this INSERT does not
            // reference.
            SqlParameter[] paras = (SqlParameter[])ValueParas(uc);
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, paras));
        }
        #endregion

        #region Delete
        /// <summary>
        /// 删除(ap_UserCommon)
        /// </summary>
        public int Delete(int id)
        {
            string sql = string.Empty;
            // The WHERE tail references @UID, so the parameter below must carry that exact name.
            sql = "Delete From [PelneLor_UserCommon] " + UpdateWhereSequel;
            SqlParameter[] parameters = { new SqlParameter("@UID", id) };
            parameters[0].DbType = System.Data.DbType.Int32;
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, parameters));
        }
        #endregion

        #region Amend
        /// <summary>
        /// 修改(ap_UserCommon)
        /// </summary>
        public int Amend(PelneLor.Model.UserCommon uc)
        {
            string sql = "Update [PelneLor_UserCommon] set ";
            sql += "[UserType] =@UserType,[UserName] =@UserName ,[PassWord] =@PassWord ,[UQuestion]=@UQuestion ,[USolution] =@USolution ,[UEmail] =@UEmail ,[UCeateDate] =@UCeateDate,[UUpdate] =@UUpdate,[UState]=@UState";
            // The @UID parameter needed by this WHERE tail is element 0 of the ValueParas array.
            sql += UpdateWhereSequel;
            // Every listed column is overwritten, so an empty string or a DateTime.MinValue date
            // on the model is written as NULL rather than left unchanged.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, (SqlParameter[])ValueParas(uc)));
        }
        /// <summary>
        /// 修改某个字段值(ap_UserCommon)
        /// </summary>
        public int Amend(int uID, string columnName, object value)
        {
            PelneLor.Model.UserCommon uc = new PelneLor.Model.UserCommon();
            uc.UID = uID;
            string sql = "Update [PelneLor_UserCommon] set ";
            // QuoteName doubles any ']' so the name cannot end the bracketed identifier early; for
            // example "a]b" becomes [a]]b].
            sql += "[" + QuoteName(columnName) + "] =@value ";
            sql += UpdateWhereSequel;
            SqlParameter[] paras = new SqlParameter[]{
                new SqlParameter("@Value",value),
				new SqlParameter("@UID",uID)
			};
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, paras));
        }
        #endregion


        #region  核心程序
        /// <summary>
        /// 用户登陆
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="userPwd">密码</param>
        public PelneLor.Model.UserCommon UserLogin(string userName, string userPwd)
        {
            PelneLor.Model.UserCommon uc = null;

            StringBuilder strSql = new StringBuilder();
            // The constant column "1 PersistStatus" is added to every row so the model built from
            // it receives that column along with the table's own.
            strSql.Append("select *, 1 PersistStatus from [PelneLor_UserCommon] where userName=@UserName and password=@password");
            SqlParameter[] parameters = {
					new SqlParameter("@UserName", userName),
					new SqlParameter("@password", userPwd)
					};
            parameters[0].DbType = System.Data.DbType.String;
            parameters[1].DbType = System.Data.DbType.String;

            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
            // With no matching row the method returns null; if several rows match, only the first
            // is used.
            if (ds.Tables[0].Rows.Count > 0)
            {
                uc = new PelneLor.Model.UserCommon(ds.Tables[0].Rows[0]);
            }
            return uc;
        }
        /// <summary>
        /// 根据提示问题和提示答案查找用户
        /// </summary>
        public List<PelneLor.Model.UserCommon> Getwt(string wt, string hd, string name)
        {
            List<PelneLor.Model.UserCommon> cols = new List<PelneLor.Model.UserCommon>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT *, 1 PersistStatus ");
            strSql.Append("FROM PelneLor_UserCommon ");
            // All three values must match, and the result is a list that is empty rather than null
            // when nothing matches.
            strSql.Append("WHERE UQuestion = @uQuestion and USolution = @uAnswer and UserName=@uUserName");
            SqlParameter[] parameters = {
					new SqlParameter("@uQuestion", wt),
					new SqlParameter("@uAnswer", hd),
                    new SqlParameter("@uUserName",name)};
            parameters[0].DbType = System.Data.DbType.String;
            parameters[1].DbType = System.Data.DbType.String;
            parameters[2].DbType = System.Data.DbType.String;
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters).Tables[0];
            foreach (DataRow row in dt.Rows)
            {
                cols.Add(new PelneLor.Model.UserCommon(row));
            }
            return cols;
        }
        #endregion
        #region GetRealName
        /// <summary>
        /// 获取会员信息
        /// </summary>
        public SqlDataReader GetRealName(string UserName)
        {
            StringBuilder strSql = new StringBuilder();
            // Only a subset of the UserCommon columns is taken, followed by every MemberInfo
            // column.
            strSql.Append("select dbo.PelneLor_UserCommon.UserName,dbo.PelneLor_UserCommon.UEmail,dbo.PelneLor_UserCommon.UCeateDate,dbo.PelneLor_UserCommon.UserType,dbo.PelneLor_UserCommon.UUpdate,dbo.PelneLor_UserCommon.USolution,dbo.PelneLor_UserCommon.UQuestion,dbo.PelneLor_MemberInfo.* from ");
            // Because this is an inner join, a user without a PelneLor_MemberInfo row produces no
            // rows.
            strSql.Append("dbo.PelneLor_UserCommon inner join dbo.PelneLor_MemberInfo on dbo.PelneLor_UserCommon.UID=dbo.PelneLor_MemberInfo.UID ");
            strSql.Append("where dbo.PelneLor_UserCommon.UserName=@UserName");
            // A null user name is sent as an empty string instead.
            SqlParameter[] parameters = { new SqlParameter("@UserName", (object)UserName ?? string.Empty) };
            parameters[0].DbType = System.Data.DbType.String;
            // The reader is returned without being closed here, so disposing it is the caller's
            // job.
            return SqlHelper.ExecuteReader(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }
        /// <summary>
        /// 获取会员信息
        /// </summary>
        public SqlDataReader GetRealName(int UID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select dbo.PelneLor_UserCommon.UserName,dbo.PelneLor_UserCommon.UEmail,dbo.PelneLor_UserCommon.UCeateDate,dbo.PelneLor_UserCommon.UserType,dbo.PelneLor_UserCommon.UUpdate,dbo.PelneLor_UserCommon.USolution,dbo.PelneLor_UserCommon.UQuestion,dbo.PelneLor_MemberInfo.* from ");
            strSql.Append("dbo.PelneLor_UserCommon inner join dbo.PelneLor_MemberInfo on dbo.PelneLor_UserCommon.UID=dbo.PelneLor_MemberInfo.UID ");
            // The id is written into the SQL text as a quoted literal rather than as a parameter.
            strSql.Append("where dbo.PelneLor_UserCommon.UID='" + UID + "'");
            return SqlHelper.ExecuteReader(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
        }
        #endregion

        #region GetId
        /// <summary>
        /// 得到一个对象(ap_UserCommon)
        /// </summary>
        public PelneLor.Model.UserCommon GetId(int uID)
        {
            // UID is set before the query, so when no row matches the caller receives an otherwise
            // default object that carries the requested id, never null.
            PelneLor.Model.UserCommon uc = new PelneLor.Model.UserCommon();
            uc.UID = uID;
            string sql = SelectSequel + UpdateWhereSequel;
            SqlParameter[] paras = { new SqlParameter("@UID", uID) };
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql, paras);
            if (ds.Tables[0].Rows.Count == 0) return uc;
            uc.LoadFromRow(ds.Tables[0].Rows[0]);
            return uc;
        }
        #endregion

        #region GetAll
        /// <summary>
        /// 得到所有对象(ap_UserCommon)
        /// </summary>
        public List<PelneLor.Model.UserCommon> GetAll()
        {
            // The query text is taken from a fresh instance, so it is always the default SELECT
            // and never a value assigned to this instance's SelectSequel.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, new PelneLor.SQLServerDAL.UserCommon().SelectSequel).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }

        /// <summary>
        /// 根据一个值获取(ap_UserCommon)
        /// </summary>
        public List<PelneLor.Model.UserCommon> GetListByColumn(string columnName, object value)
        {
            // The single value is bound as @Value, and QuoteName brackets the column name as in
            // the one-column Amend.
            string sql = new PelneLor.SQLServerDAL.UserCommon().SelectSequel + " Where [" + QuoteName(columnName) + "] =@Value ";
            SqlParameter[] paras = { new SqlParameter("@Value", value) };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql, paras).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }

        /// <summary>
        /// 根据二个值获取(ap_UserCommon)
        /// </summary>
        public List<PelneLor.Model.UserCommon> GetListByColumns(string columnName, object value, string columnName1, object value1)
        {
            string sql = new PelneLor.SQLServerDAL.UserCommon().SelectSequel;
            // "[UID]= [UID]" holds for every row whose UID is not NULL; the two bracketed column
            // filters that follow do the real filtering.
            sql = sql + " Where [UID]= [UID] and [" + QuoteName(columnName) + "] =@Value and [" + QuoteName(columnName1) + "] =@Value1";
            SqlParameter[] paras = { new SqlParameter("@Value", value), new SqlParameter("@Value1", value1) };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql, paras).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }

        /// <summary>
        /// 通过DataView返回数据集
        /// </summary>
        protected List<PelneLor.Model.UserCommon> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.UserCommon> lst = new List<PelneLor.Model.UserCommon>();
            // Rows are read in the view's order; the DefaultView passed in by the callers here has
            // no sort or filter, so that is the table's order.
            for (int i = 0; i <= dv.Count - 1; i++)
                lst.Add(new PelneLor.Model.UserCommon(dv[i].Row));
            return lst;
        }
        #endregion

        #region property

        /// <summary>
        /// An empty string marks the default query as not yet built.
        /// </summary>
        private string selectSequel = string.Empty;

        protected string SelectSequel
        {
            get
            {
                // Building the text is deferred until first read; assigning an empty string
                // through the setter brings back the default on the next read.
                if (selectSequel == string.Empty)
                    selectSequel = "Select	[UID], [UserType], [UserName], [PassWord],[UQuestion],[USolution],[UEmail],[UCeateDate],[UUpdate],[UState],[UIP], 1 PersistStatus  From [PelneLor_UserCommon] ";
                return selectSequel;
            }
            set
            {
                selectSequel = value;
            }
        }

        protected string UpdateWhereSequel
        {
            get
            {
                // Every statement that appends this tail needs a parameter named @UID.
                return " Where [UID] = @UID";
            }
        }

        private static string QuoteName(string name)
        {
            // Null is treated as an empty name, which yields the identifier [].
            return (name ?? string.Empty).Replace("]", "]]");
        }


        #region GetParameters

        public IDbDataParameter[] ValueParas(PelneLor.Model.UserCommon uc)
        {
            // Element positions matter, because the DbType assignments below address the
            // parameters by index and Amend depends on @UID being present.
            SqlParameter[] parameters = 
			{
				new SqlParameter("@UID", uc.UID),
				new SqlParameter("@UserType",  uc.UserType !=null ? (object)uc.UserType.Value:System.DBNull.Value),
				new SqlParameter("@UserName", uc.UserName == string.Empty ? System.DBNull.Value : (object)uc.UserName),
				new SqlParameter("@PassWord", uc.PassWord == string.Empty ? System.DBNull.Value : (object)uc.PassWord),
				new SqlParameter("@UQuestion", uc.UQuestion == string.Empty ? System.DBNull.Value : (object)uc.UQuestion),
				new SqlParameter("@USolution", uc.USolution == string.Empty ? System.DBNull.Value : (object)uc.USolution),
				new SqlParameter("@UEmail", uc.UEmail == string.Empty ? System.DBNull.Value : (object)uc.UEmail),
                new SqlParameter("@UCeateDate", (uc.UCeateDate == null || uc.UCeateDate == DateTime.MinValue)?System.DBNull.Value:(object)uc.UCeateDate),
				new SqlParameter("@UUpdate",  (uc.UUpdate == null || uc.UUpdate == DateTime.MinValue)?System.DBNull.Value:(object)uc.UUpdate),
				new SqlParameter("@UState",uc.UState),
                new SqlParameter("@uip",uc.UIP)
			};
            // Each index here lines up with the array above: 0 @UID and 1 @UserType are Int32, 2
            // to 6 are the strings, 7 and 8 are the dates, 9 @UState is Int32 and 10 @uip is
            // String.
            parameters[0].DbType = System.Data.DbType.Int32;
            parameters[1].DbType = System.Data.DbType.Int32;
            parameters[2].DbType = System.Data.DbType.String;
            parameters[3].DbType = System.Data.DbType.String;
            parameters[4].DbType = System.Data.DbType.String;
            parameters[5].DbType = System.Data.DbType.String;
            parameters[6].DbType = System.Data.DbType.String;
            parameters[7].DbType = System.Data.DbType.DateTime;
            parameters[8].DbType = System.Data.DbType.DateTime;
            parameters[9].DbType = System.Data.DbType.Int32;
            parameters[10].DbType = System.Data.DbType.String;
            return parameters;
        }

        public IDbDataParameter[] UpdateParas(PelneLor.Model.UserCommon uc)
        {
            // Only the key is included, which matches the UpdateWhereSequel tail.
            SqlParameter[] parameters = 
			{
				new SqlParameter("@UID", uc.UID)
			};
            parameters[0].DbType = System.Data.DbType.Int32;

            return parameters;
        }
        #endregion

        #endregion
    }
}
