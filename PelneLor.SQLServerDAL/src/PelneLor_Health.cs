/*
 * Maps the PelneLor_Health table to PelneLor.Model.PelneLor_Health objects. Reads go through
 * SqlHelper or DbHelper.ExecutePage, and LoadListFromDataTable turns each row into a model. Writes
 * share two parameter builders: ValueParas for the full row and UpdateParas for the key. Every
 * update or delete ends with UpdateWhereSequel, so each of those commands must carry an @hid
 * parameter. Every select adds a constant PersistStatus column of 1 to the row data passed to the
 * model constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelneLor.IDAL;
using PelneLor.DALProfile;
using PelneLor.Model;
namespace PelneLor.SQLServerDAL
{
	///<summary>
	/// 健康问答 数据访问接口实现
	///</summary>
	public class PelneLor_Health:DbBase,PelneLor.IDAL.IYXShop_Health
	{
        #region 基本操作

        #region 查询
        /// <summary>
        /// 获取列表，无查询结果时返回空列表
        /// </summary>
        public List<PelneLor.Model.PelneLor_Health> GetList()
        {
            List<PelneLor.Model.PelneLor_Health> mList = new List<PelneLor.Model.PelneLor_Health>();
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, SelectSequel);
            // When the table is empty, the list created above is returned unchanged, so callers
            // never get null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                mList = LoadListFromDataTable(ds.Tables[0].DefaultView);
            }
            return mList;
        }
        /// <summary>
        /// 按条件查询列表
        /// </summary>
        /// <param name="columnName">查询列名</param>
        /// <param name="value">参数</param>
        /// <returns>查询结果列表</returns>
        public List<PelneLor.Model.PelneLor_Health> GetListByColumn(string columnName, object value)
        {
            // A fresh instance is used so that the default select text applies even if this
            // instance's SelectSequel was replaced. Doubling any ] keeps the column name inside
            // one bracketed identifier: a]b becomes [a]]b]. The value itself goes in as @Value.
            string selectSequel = new PelneLor_Health().SelectSequel + " Where [" + columnName.Replace("]", "]]") + "] =@Value ";
            SqlParameter[] parameters = { 
			                           new SqlParameter("@Value", value),
			                       };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, selectSequel, parameters).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        /// <summary>
        /// 按条件及分页参数查询列表
        /// </summary>
        /// <param name="columnName">查询列名</param>
        /// <param name="value">参数</param>
        /// <param name="PageIndex">页数</param>
        /// <param name="PageSize">页面大小</param>
        /// <param name="RecordCount">记录总数</param>
        /// <param name="PageCount">页面数</param>
        /// <returns>查询结果列表</returns>
        public List<PelneLor.Model.PelneLor_Health> GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            string columns = "*,1 PersistStatus";
            // The filter travels inside the table-name argument, so ExecutePage receives
            // "PelneLor_Health where [col] =@Value" and the parameters array must supply @Value.
            // Pages are ordered newest first by AddTime and keyed on hid.
            string tableName = "PelneLor_Health where [" + columnName.Replace("]", "]]") + "] =@Value";
            string primaryKey = "hid";
            string sortField = "order by AddTime Desc";
            SqlParameter[] parameters = { 
			                           new SqlParameter("@Value", value),			                           
			                       };
            DataTable dt = DbHelper.ExecutePage(columns, tableName, primaryKey, sortField, PageIndex, PageSize, out RecordCount, out PageCount, parameters);
            return LoadListFromDataTable(dt.DefaultView);
        }
        /// <summary>
        /// 按条件进行分页查询
        /// </summary>
        public List<PelneLor.Model.PelneLor_Health> GetPages(string whereStr, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            string columns = "*,1 PersistStatus";
            string tableName = "";
            if (string.IsNullOrEmpty(whereStr))
            {
                tableName = " PelneLor_Health ";
            }
            else
            {
                // whereStr is appended as SQL text without parameters, so the caller must pass a
                // complete condition. An empty or null string pages the whole table.
                tableName = " PelneLor_Health where " + whereStr;
            }
            string primaryKey = "hid";
            string sortField = "order by AddTime Desc";
            DataTable dt = DbHelper.ExecutePage(columns, tableName, primaryKey, sortField, PageIndex, PageSize, out RecordCount, out PageCount);
            return LoadListFromDataTable(dt.DefaultView);
        }
        #endregion

        /// <summary>
        /// 数据表填充Model实体
        /// </summary>
        protected List<PelneLor.Model.PelneLor_Health> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.PelneLor_Health> mList = new List<PelneLor.Model.PelneLor_Health>();
            // This walks dv.Table.Rows, the underlying table, so any sort or row filter set on the
            // view does not change the order or content of the result.
            foreach (DataRow row in dv.Table.Rows)
            {
                mList.Add(new PelneLor.Model.PelneLor_Health(row));
            }
            return mList;
        }
        /// <summary>
        /// 增加操作
        /// </summary>
        public int Create(PelneLor.Model.PelneLor_Health mo)
        {
            int result = -1;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PelneLor_Health(");
            strSql.Append("hTitle,hContent,hQ,hA,hConclusion)");
            strSql.Append(" values (");
            strSql.Append("@hTitle,@hContent,@hQ,@hA,@hConclusion)");
            // ValueParas supplies all seven parameters, including @hid and @AddTime, which this
            // insert text does not reference, so hid and AddTime are not written here.
            SqlParameter[] parameters = (SqlParameter[])ValueParas(mo);

            object o = SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
            // The result is the count returned by SqlHelper.ExecuteNonQuery, not the new hid.
            if (o != null)
            {
                result = Convert.ToInt32(o);
            }
            return result;
        }
        /// <summary>
        /// 删除操作
        /// </summary>
        public int Delete(PelneLor.Model.PelneLor_Health mo)
        {
            string commandText = string.Empty;
            commandText = "Delete From [PelneLor_Health]" + UpdateWhereSequel;
            // Deletes by key only: UpdateParas binds mo.hid to @hid, and the other fields of mo
            // are ignored.
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, commandText, (SqlParameter[])UpdateParas(mo));
        }
        /// <summary>
        /// 修改操作
        /// </summary>
        public int Amend(PelneLor.Model.PelneLor_Health mo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PelneLor_Health set ");
            strSql.Append("hTitle=@hTitle,hContent=@hContent,hQ=@hQ,hA=@hA,hConclusion=@hConclusion");
            strSql.Append(UpdateWhereSequel);
            // ValueParas fills @hid from the model for the where clause, so mo.hid must name the
            // row to update. AddTime is not changed by this statement.
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), (SqlParameter[])ValueParas(mo));
        }
        /// <summary>
        /// 更新字段
        /// </summary>
        public int Amend(int id, string columnName, object value)
        {
            string commandText = "Update [PelneLor_Health] set ";
            // Uses the same bracket escaping as GetListByColumn. The id argument is bound as @hid
            // for the shared where clause.
            commandText = commandText + "[" + columnName.Replace("]", "]]") + "] =@Value";
            commandText += UpdateWhereSequel;
            SqlParameter[] parameters = { 
                                       new SqlParameter("@Value", value),
			                           new SqlParameter("@hid", id),
			                       };
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, commandText, parameters);
        }
        /// <summary>
        /// 修改条件
        /// </summary>
        protected string UpdateWhereSequel
        {
            get { return " Where [hid] = @hid"; }
        }
        /// <summary>
        /// 查询语句
        /// </summary>
        protected string SelectSequel
        {
            get
            {
                // An empty value means unset. The default select is built on first read, and
                // assigning an empty string through the setter brings the default back.
                if (selectSequel == string.Empty)
                    selectSequel = "Select\t*,1 PersistStatus  From [PelneLor_Health] ";
                return selectSequel;
            }
            set { selectSequel = value; }
        }
        private string selectSequel = string.Empty;
        /// <summary>
        /// 增删参数
        /// </summary>
        public IDbDataParameter[] ValueParas(PelneLor.Model.PelneLor_Health model)
        {
            // The values below are assigned by index, so adding a parameter means renumbering
            // them. Sizes follow the declared NVarChar lengths, for example 50 for hTitle and 4000
            // for hContent.
            SqlParameter[] values = {
					new SqlParameter("@hid", SqlDbType.Int,4),
					new SqlParameter("@hTitle", SqlDbType.NVarChar,50),
					new SqlParameter("@hContent", SqlDbType.NVarChar,4000),
					new SqlParameter("@hQ", SqlDbType.NVarChar,400),
					new SqlParameter("@hA", SqlDbType.NVarChar,400),
					new SqlParameter("@hConclusion", SqlDbType.NVarChar,4000),
					new SqlParameter("@AddTime", SqlDbType.DateTime)};
            values[0].Value = model.hid;
            values[1].Value = model.hTitle;
            values[2].Value = model.hContent;
            values[3].Value = model.hQ;
            values[4].Value = model.hA;
            values[5].Value = model.hConclusion;
            values[6].Value = model.AddTime;
            return values;
        }
        /// <summary>
        /// 更改条件参数
        /// </summary>
        public IDbDataParameter[] UpdateParas(PelneLor.Model.PelneLor_Health mo)
        {
            // Only the key is bound, matching the single @hid in UpdateWhereSequel.
            SqlParameter[] values = 
			{
                 new SqlParameter("@hid", mo.hid ), 
			};
            values[0].DbType = DbType.Int32;

            return values;
        }
        #endregion
    }
}
