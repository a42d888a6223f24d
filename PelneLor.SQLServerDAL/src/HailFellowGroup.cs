/*
 * Reads and writes rows of the PelneLor_HailFellowGroup table through SqlHelper, with each public
 * method building one parameterized SQL text command and running it on
 * Configuration.ConnectionString. Writes go through ExecuteScalar with a trailing SELECT. Create
 * therefore yields the new identity, while Delete and the Amend overloads yield a row count. Reads
 * start from SelectSequel or SelectSequela, may add a WHERE on a caller-named column, and pass the
 * first result table's default view to LoadListFromDataTable, which builds one model object per
 * row. Values travel as parameters built by ValueParas and UpdateParas; only column names are
 * spliced into the text, after EscapeColumn.
 */
namespace PelneLor.SQLServerDAL
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using IDAL;
    using PelneLor.Model;
    using PelneLor.DBUtility;

    /// <summary>
    /// 数据访问类。
	/// </summary>
	[Serializable]
    public class HailFellowGroup : IHailFellowGroup
    {
        #region Create

        /// <summary>
        /// 创建
        /// </summary>
        /// <returns>受影响的行数</returns>
        public int Create(PelneLor.Model.HailFellowGroup mi)
        {
            // The column list leaves out ID. The INSERT is followed in the same batch by SELECT
            // SCOPE_IDENTITY(), so the scalar returned is the identity value created for this row,
            // not a count of affected rows.
            string commandSequel = "Insert into [PelneLor_HailFellowGroup](";
            commandSequel += "[MemberId],[GroupName],[CreateDate],[State])";
            commandSequel += "Values(";
            commandSequel += "@MemberId,@GroupName,@CreateDate,@State) Select scope_IDENTITY() ";
            // ValueParas alone is enough here because the INSERT text has no @ID placeholder.
            SqlParameter[] myParms = (SqlParameter[])ValueParas(mi);
            // SCOPE_IDENTITY() comes back as a SQL numeric value, and Convert.ToInt32 narrows it,
            // e.g. 42 as numeric becomes the int 42.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, commandSequel, myParms));
        }
        #endregion

        #region Delete

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns>受影响的行数</returns>
        public int Delete(PelneLor.Model.HailFellowGroup mi)
        {
            string commandSequel = string.Empty;
            // SELECT @@ROWCOUNT runs directly after the DELETE and reports how many rows it
            // removed, so the scalar is 0 when no row has the given ID.
            commandSequel = "Delete From [PelneLor_HailFellowGroup]" + UpdateWhereSequel + " Select @@ROWCOUNT";
            // Only mi.ID is read, through UpdateParas; the other fields of mi have no effect on
            // which row is deleted.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, commandSequel, (SqlParameter[])UpdateParas(mi)));
        }
        #endregion

        #region Update

        /// <summary>
        /// 修改
        /// </summary>
        /// <returns>受影响的行数</returns>
        public int Amend(PelneLor.Model.HailFellowGroup mi)
        {
            string commandSequel = "Update [PelneLor_HailFellowGroup] set ";
            // Every data column is overwritten. A field that is an empty string or a nullable
            // without a value on mi is therefore written as NULL by ValueParas.
            commandSequel += "[MemberId] = @MemberId,[GroupName] = @GroupName,[CreateDate] = @CreateDate,[State] = @State";
            commandSequel += UpdateWhereSequel + " Select @@ROWCOUNT";
            // ValueParas supplies the SET values and UpdateParas supplies @ID for the WHERE.
            // SqlClient binds text-command parameters by name, so the order of the two groups in
            // the list does not matter.
            List<SqlParameter> myParms = new List<SqlParameter>((SqlParameter[])ValueParas(mi));
            myParms.AddRange((SqlParameter[])UpdateParas(mi));
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, commandSequel, myParms.ToArray()));
        }
        #endregion

        #region Update

        /// <summary>
        /// 修改
        /// </summary>
        /// <returns>受影响的行数</returns>
        public int Amend(int id, string columnName, object value)
        {
            string commandSequel = "Update [PelneLor_HailFellowGroup] set ";
            // Only the column name is spliced into the text. Escaping keeps it one bracketed
            // identifier, e.g. "a]b" becomes [a]]b], while the value stays a parameter.
            commandSequel += "[" + EscapeColumn(columnName) + "] =@Value";
            commandSequel += UpdateWhereSequel + " Select @@ROWCOUNT";
            // @ID is built inline, so no model object is needed. For example, id 7, column State
            // and value 0 run "set [State] =@Value Where [ID] = @ID" with @Value 0 and @ID 7.
            SqlParameter[] myParms ={ 
                                             new SqlParameter("@Value", value),
                                             new SqlParameter("@ID", id),
                                     };
            // The scalar is the @@ROWCOUNT of the UPDATE.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, commandSequel, myParms));
        }

        /// <summary>
        /// 按会员修改两列
        /// </summary>
        /// <returns>受影响的行数</returns>
        public int Amend(string userName, string columnName, object value, string columnName1, object value1)
        {
            string commandSequel = "Update [PelneLor_HailFellowGroup] set ";
            // Each of the two column names is escaped on its own before being bracketed.
            commandSequel += "[" + EscapeColumn(columnName) + "] =@Value, [" + EscapeColumn(columnName1) + "] =@Value1";
            // This overload filters on MemberId, not ID, so every row with that MemberId is
            // changed and the count can be above 1. userName is bound to @MemberId as given.
            commandSequel += " where MemberId=@MemberId Select @@ROWCOUNT";
            SqlParameter[] myParms ={ 
                                             new SqlParameter("@Value", value),
                                             new SqlParameter("@Value1", value1),
                                             new SqlParameter("@MemberId", userName),
                                     };
            // Returns the number of rows the UPDATE touched, read from @@ROWCOUNT.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, commandSequel, myParms));
        }
        #endregion

        #region GetAll

        /// <summary>
        /// 获取所有列表
        /// </summary>
        /// <returns>所有的列表</returns>
        public List<PelneLor.Model.HailFellowGroup> GetAll()
        {
            // A fresh instance is created only to read its lazily built SelectSequel. The default
            // query text is used here even if SelectSequel was set on this instance.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, new HailFellowGroup().SelectSequel).Tables[0];
            // Tables[0] is the first result set; an empty table gives an empty list.
            return LoadListFromDataTable(dt.DefaultView);
        }
        #endregion

        #region GetListByColumn

        /// <summary>
        /// 获取按某列作为条件筛选的相应的属性列表
        /// </summary>
        /// <param name="columnName">属性列名</param>
        /// <param name="value">参数</param>
        /// <returns>列表</returns>
        public List<PelneLor.Model.HailFellowGroup> GetListByColumn(string columnName, object value)
        {
            // The WHERE follows the trailing space already in SelectSequel, and the match is a
            // single equality on one column.
            string commandSequel = new HailFellowGroup().SelectSequel + " Where [" + EscapeColumn(columnName) + "] =@Value ";
            SqlParameter[] myParms ={ new SqlParameter("@Value", value) };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, commandSequel, myParms).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }

        /// <summary>
        /// 获取按某列作为条件筛选的相应的属性列表
        /// </summary>
        /// <param name="columnName">属性列名</param>
        /// <param name="value">参数</param>
        /// <returns>列表</returns>
        public List<PelneLor.Model.HailFellowGroup> GetListByColumna(string columnName, object value)
        {
            // This uses the view-based SelectSequela. columnName is matched against the view's own
            // columns, since SQL Server evaluates WHERE before the select-list aliases such as
            // MemberId.
            string commandSequel = new HailFellowGroup().SelectSequela + " Where [" + EscapeColumn(columnName) + "] =@Value ";
            SqlParameter[] myParms ={ new SqlParameter("@Value", value) };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, commandSequel, myParms).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        #endregion

        #region LoadListFromDataTable

        /// <summary>
        /// 将DATATABLE加载到实体类
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        protected List<PelneLor.Model.HailFellowGroup> LoadListFromDataTable(DataView dv)
        {
            // The result list starts empty, so a view with no rows returns an empty list.
            List<PelneLor.Model.HailFellowGroup> yxMenu = new List<PelneLor.Model.HailFellowGroup>();
            // Indexes run from 0 to Count - 1, so rows keep the view's order, which is the table
            // order when no Sort is set. A Count of 0 skips the loop.
            for (int i = 0; i <= dv.Count - 1; i++)
                yxMenu.Add(new PelneLor.Model.HailFellowGroup(dv[i].Row));
            return yxMenu;
        }
        #endregion

        #region sql
        /// <summary>
        /// 用来存放selectSequel的内容
        /// </summary>
        private string selectSequel = string.Empty;

        /// <summary>
        /// Cache for the view-based query text, filled on the first read of SelectSequela.
        /// </summary>
        private string selectSequela = string.Empty;
        /// <summary>
        /// selectSequela属性
        /// </summary>
        protected string SelectSequela
        {
            get
            {
                // string.Empty marks "not built". Assigning string.Empty through the setter brings
                // the default text back on the next read.
                if (selectSequela == string.Empty)
                    selectSequela = "Select\t[sl] as [MemberId] ,[GroupName],[CreateDate], 1 PersistStatus From [VIW_HailFellowGroup] ";
                return selectSequela;
            }
            set { selectSequela = value; }
        }

        /// <summary>
        /// selectSequel属性
        /// </summary>
        protected string SelectSequel
        {
            get
            {
                // Each row also gets a constant column named PersistStatus with value 1, along
                // with ID and State, which the view query does not select.
                if (selectSequel == string.Empty)
                    selectSequel = "Select\t[ID],[MemberId],[GroupName],[CreateDate],[State], 1 PersistStatus  From [PelneLor_HailFellowGroup] ";
                return selectSequel;
            }
            set { selectSequel = value; }
        }

        /// <summary>
        /// 修改条件
        /// </summary>
        protected string UpdateWhereSequel
        {
            get
            {
                // The shared WHERE for Delete and the id-based updates requires a parameter named
                // @ID, supplied by UpdateParas or built inline.
                return " Where [ID] = @ID";
            }
        }

        /// <summary>
        /// 转义列名中的右方括号
        /// </summary>
        private static string EscapeColumn(string columnName)
        {
            // SQL Server escapes ] inside a bracketed name by doubling it. A null name returns
            // null, which the callers' concatenation turns into [].
            return columnName == null ? null : columnName.Replace("]", "]]");
        }

        #region Create

        /// <summary>
        /// 创建设置参数
        /// </summary>
        /// <param name="mi"></param>
        /// <returns></returns>
        public IDbDataParameter[] ValueParas(PelneLor.Model.HailFellowGroup mi)
        {
            // Empty strings and nullables without a value are sent as DBNull so they are stored as
            // NULL; MemberId is passed as is.
            SqlParameter[] myParms = new SqlParameter[]{
                    new SqlParameter("@MemberId",mi.MemberId),	
                    new SqlParameter("@GroupName",mi.GroupName==string.Empty?(object)DBNull.Value:mi.GroupName),	
                    new SqlParameter("@CreateDate",!mi.CreateDate.HasValue?(object)DBNull.Value:mi.CreateDate),	
                    new SqlParameter("@State",!mi.State.HasValue?(object)DBNull.Value:mi.State)	
            };
            // DbType is set after construction and replaces the type SqlParameter inferred from
            // each value. The indexes follow the array order above: 0 MemberId, 1 GroupName, 2
            // CreateDate, 3 State.
            myParms[0].DbType = DbType.Int32;
            myParms[1].DbType = DbType.String; myParms[2].DbType = DbType.String; myParms[3].DbType = DbType.Int32;
            return myParms;
        }
        #endregion

        #region UpdateParas
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="mi"></param>
        /// <returns></returns>
        public IDbDataParameter[] UpdateParas(PelneLor.Model.HailFellowGroup mi)
        {
            // Only the key is needed, because every WHERE here is UpdateWhereSequel on [ID].
            SqlParameter[] myParms = new SqlParameter[] {
					new SqlParameter("@ID", mi.ID)
			};
            myParms[0].DbType = DbType.Int32;
            return myParms;
        }
        #endregion

        #endregion

    }
}
