/*
 * Stores and reads visitor messages in the PelneLor_LeaveWord table, with methods to add, update,
 * delete, fetch one row, and list rows whole, filtered or by page. Text fields are bound as
 * SqlParameters. Numeric fields, ids, the revert time and caller-supplied where clauses are
 * written straight into the SQL text. GetModel maps a single row by hand, while list methods pass
 * each DataRow to the Model.PelneLor_LeaveWord constructor. Amend uses the [LW_ID] = @UID filter
 * from UpdateWhereSequel, and SelectSequel caches the select text used by GetAllq.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PelneLor.DALProfile;
using PelneLor.Model;
using PelneLor.IDAL;
using System.Collections.Generic;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// Implements IYXShop_LeaveWord and holds no state except the cached select text.
    /// </summary>
    public class PelneLor_LeaveWord : DbBase, IYXShop_LeaveWord
    {
        public PelneLor_LeaveWord()
        { }
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PelneLor.Model.PelneLor_LeaveWord model)
        {
            // LW_Type, LW_IsRegUser and LW_StoreID are concatenated into the text as literals,
            // while every text field is bound as a parameter. Null text is stored as an empty
            // string rather than NULL. Columns not listed, such as LW_Time and LW_IsRead, are left
            // out of the insert.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PelneLor_LeaveWord(");
            strSql.Append("LW_Type,LW_UserName,LW_Telephone,LW_QQ,LW_MSN,LW_Email,LW_Title,LW_IP,LW_IsRegUser,LW_Content,LW_StoreID");
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append("" + model.LW_Type + ",");
            strSql.Append("@LW_UserName,");
            strSql.Append("@LW_Telephone,");
            strSql.Append("@LW_QQ,");
            strSql.Append("@LW_MSN,");
            strSql.Append("@LW_Email,");
            strSql.Append("@LW_Title,");
            strSql.Append("@LW_IP,");
            strSql.Append("" + model.LW_IsRegUser + ",");
            strSql.Append("@LW_Content,");
            strSql.Append("" + model.LW_StoreID);
            strSql.Append(")");
            SqlParameter[] parameters = {
                                      new SqlParameter("@LW_UserName", model.LW_UserName ?? string.Empty),
                                      new SqlParameter("@LW_Telephone", model.LW_Telephone ?? string.Empty),
                                      new SqlParameter("@LW_QQ", model.LW_QQ ?? string.Empty),
                                      new SqlParameter("@LW_MSN", model.LW_MSN ?? string.Empty),
                                      new SqlParameter("@LW_Email", model.LW_Email ?? string.Empty),
                                      new SqlParameter("@LW_Title", model.LW_Title ?? string.Empty),
                                      new SqlParameter("@LW_IP", model.LW_IP ?? string.Empty),
                                      new SqlParameter("@LW_Content", model.LW_Content ?? string.Empty)
                                  };
            // Returns 1 whenever the statement runs without an exception; the affected-row count
            // is not checked. Any failure propagates to the caller.
            try
            {
                SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
                return 1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(PelneLor.Model.PelneLor_LeaveWord model)
        {
            // Only the type, read flag, revert content, revert flag, revert time and auditing flag
            // are changed. LW_RevertContent is the one bound parameter; the rest are literals.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PelneLor_LeaveWord set ");
            strSql.Append("LW_Type=" + model.LW_Type + ",");
            strSql.Append("LW_IsRead=" + model.LW_IsRead + ",");
            strSql.Append("LW_RevertContent=@LW_RevertContent,");
            strSql.Append("LW_IsRevert=" + model.LW_IsRevert + ",");
            // The revert time is written as a quoted literal taken from the DateTime's string
            // form.
            strSql.Append("LW_RevertTime='" + model.LW_RevertTime + "',");
            strSql.Append("LW_IsAuditing=" + model.LW_IsAuditing);
            // The row is picked by LW_ID written as a literal. An id with no matching row updates
            // nothing and raises no error.
            strSql.Append(" where LW_ID=" + model.LW_ID + " ");
            SqlParameter[] parameters = { new SqlParameter("@LW_RevertContent", model.LW_RevertContent ?? string.Empty) };
            try
            {
                SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// 按照值的列名修改信息
        /// </summary>
        public int Amend(int uID, string columnName, object value)
        {
            Model.PelneLor_LeaveWord _mo = new Model.PelneLor_LeaveWord();
            _mo.LW_ID = uID;
            string _sql = "Update [PelneLor_LeaveWord] set ";
            // The column name is bracket-quoted with each ] doubled, as in the other Amend
            // methods, and only the value is bound.
            _sql += "[" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@value ";
            // Appending select @@ROWCOUNT makes the scalar the number of rows the update touched,
            // so the result is the count of rows with that LW_ID and 0 when there are none.
            _sql += UpdateWhereSequel + "; select @@ROWCOUNT";
            SqlParameter[] _Parameters = { 
                                      new SqlParameter("@Value", value),
                                      new SqlParameter("@UID", uID),
                                  };
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, _sql, _Parameters));
        }
        protected string UpdateWhereSequel
        {
            // The filter binds @UID, not @ID, so any query using it must name its id parameter
            // @UID.
            get { return " Where [LW_ID] = @UID"; }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int LW_ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete PelneLor_LeaveWord ");
            // The id is an int, so this literal can only hold digits and a sign.
            strSql.Append(" where LW_ID=" + LW_ID + " ");
            try
            {
                SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PelneLor.Model.PelneLor_LeaveWord GetModel(int LW_ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select   ");
            strSql.Append(" LW_ID,LW_Type,LW_UserName,LW_Telephone,LW_QQ,LW_MSN,LW_Email,LW_Title,LW_IP,LW_IsRegUser,LW_Content,LW_Time,LW_IsRead,LW_RevertContent,LW_IsRevert,LW_RevertTime,LW_IsAuditing ");
            strSql.Append(" from PelneLor_LeaveWord ");
            strSql.Append(" where LW_ID=" + LW_ID + " ");
            PelneLor.Model.PelneLor_LeaveWord model = new PelneLor.Model.PelneLor_LeaveWord();
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            // Returns null when no row matches. Each numeric or date column is parsed only when
            // its text is non-empty, so a NULL value, whose ToString is empty, leaves the model's
            // default in place. Text columns turn NULL into an empty string. LW_StoreID is not
            // selected, so it stays at its default.
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["LW_ID"].ToString() != "")
                {
                    model.LW_ID = int.Parse(ds.Tables[0].Rows[0]["LW_ID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["LW_Type"].ToString() != "")
                {
                    model.LW_Type = int.Parse(ds.Tables[0].Rows[0]["LW_Type"].ToString());
                }
                model.LW_UserName = ds.Tables[0].Rows[0]["LW_UserName"].ToString();
                model.LW_Telephone = ds.Tables[0].Rows[0]["LW_Telephone"].ToString();
                model.LW_QQ = ds.Tables[0].Rows[0]["LW_QQ"].ToString();
                model.LW_MSN = ds.Tables[0].Rows[0]["LW_MSN"].ToString();
                model.LW_Email = ds.Tables[0].Rows[0]["LW_Email"].ToString();
                model.LW_Title = ds.Tables[0].Rows[0]["LW_Title"].ToString();
                model.LW_IP = ds.Tables[0].Rows[0]["LW_IP"].ToString();
                if (ds.Tables[0].Rows[0]["LW_IsRegUser"].ToString() != "")
                {
                    model.LW_IsRegUser = int.Parse(ds.Tables[0].Rows[0]["LW_IsRegUser"].ToString());
                }
                model.LW_Content = ds.Tables[0].Rows[0]["LW_Content"].ToString();
                if (ds.Tables[0].Rows[0]["LW_Time"].ToString() != "")
                {
                    model.LW_Time = DateTime.Parse(ds.Tables[0].Rows[0]["LW_Time"].ToString());
                }
                if (ds.Tables[0].Rows[0]["LW_IsRead"].ToString() != "")
                {
                    model.LW_IsRead = int.Parse(ds.Tables[0].Rows[0]["LW_IsRead"].ToString());
                }
                model.LW_RevertContent = ds.Tables[0].Rows[0]["LW_RevertContent"].ToString();
                if (ds.Tables[0].Rows[0]["LW_IsRevert"].ToString() != "")
                {
                    model.LW_IsRevert = int.Parse(ds.Tables[0].Rows[0]["LW_IsRevert"].ToString());
                }
                if (ds.Tables[0].Rows[0]["LW_RevertTime"].ToString() != "")
                {
                    model.LW_RevertTime = DateTime.Parse(ds.Tables[0].Rows[0]["LW_RevertTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["LW_IsAuditing"].ToString() != "")
                {
                    model.LW_IsAuditing = int.Parse(ds.Tables[0].Rows[0]["LW_IsAuditing"].ToString());
                }
                return model;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select LW_ID,LW_Type,LW_UserName,LW_Telephone,LW_QQ,LW_MSN,LW_Email,LW_Title,LW_IP,LW_IsRegUser,LW_Content,LW_Time,LW_IsRead,LW_RevertContent,LW_IsRevert,LW_RevertTime,LW_IsAuditing,LW_StoreID ");
            strSql.Append(" FROM PelneLor_LeaveWord ");
            // A blank or whitespace strWhere returns every row; otherwise the text is appended as
            // it is after where. A null strWhere throws when Trim is called.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
        }
        /// <summary>
        /// 获得数据列表，实现翻页功能
        /// </summary>
        public DataTable GetPages(int pageIndex, int pageSize, out int pageCount, out int pageRecords)
        {
            StringBuilder strSql = new StringBuilder();

            string strSql1 = ""; //针对第一页查询的SQL
            pageRecords = 0; //总笔数
            pageCount = 0; //总页数

            // Counts all rows; a null scalar leaves the total at 0.
            object objCount = SqlHelper.ExecuteScalar(Configuration.ConnectionString, System.Data.CommandType.Text, "select count(lw_id) from pelnelor_leaveword");
            if (objCount != null)
            {
                pageRecords = Convert.ToInt32(objCount);
            }
            //总页数
            pageCount = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(pageRecords) / pageSize));

            // pageCount is the row total divided by pageSize, rounded up: 23 rows at 10 per page
            // gives 2.3 and so 3 pages. A pageSize of 0 makes that decimal division throw.
            // pageIndex is then clamped to 1..pageCount, and with no rows pageCount is 0, so
            // pageIndex ends at 1.
            if (pageIndex > pageCount) pageIndex = pageCount;
            if (pageIndex < 1) pageIndex = 1;

            //构造其他页的查询
            strSql.AppendFormat("select top {0} * from pelnelor_leaveword ", pageSize);
            // Later pages take pageSize rows whose lw_id is below the smallest lw_id among the
            // first (pageIndex-1)*pageSize rows ordered by lw_time descending. For page 3 at 10
            // per page, the inner query takes the top 20 ids.
            strSql.Append("where lw_id<(select min(lw_id) from ");
            strSql.Append(string.Format("(select top {0} lw_id from pelnelor_leaveword order by lw_time desc ) as temp) order by lw_time desc", (pageIndex - 1) * pageSize));

            //构造第1页的查询
            if (pageIndex == 1)
            {
                // Page 1 skips nothing, so it uses a plain top query; every other page uses the
                // text built above.
                strSql1 = string.Format("select top {0} * from pelnelor_leaveword order by lw_time desc", pageSize);
            }
            else
            {
                strSql1 = strSql.ToString();
            }
            // Returns only the page's rows; the totals come back through pageCount and
            // pageRecords.
            return SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql1).Tables[0];
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public List<PelneLor.Model.PelneLor_LeaveWord> GetListtj(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select *  ");
            strSql.Append(" from PelneLor_LeaveWord");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            List<PelneLor.Model.PelneLor_LeaveWord> list = new List<PelneLor.Model.PelneLor_LeaveWord>();
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            // Each row is handed to the model constructor, and with no rows the list comes back
            // empty. strWhere follows the same rules as in GetList.
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    list.Add(new PelneLor.Model.PelneLor_LeaveWord(row));

                }
            }
            return list;
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public List<PelneLor.Model.PelneLor_LeaveWord> GetListtop(string strWhere, string top)
        {
            int topCount;
            // A top value that does not parse leaves topCount at 0, so the query asks for top 0
            // and the list is empty. Rows come newest LW_Time first.
            int.TryParse(top, out topCount);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top  " + topCount + "  *  ");
            strSql.Append(" from PelneLor_LeaveWord");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append("  order by LW_time desc");
            List<PelneLor.Model.PelneLor_LeaveWord> list = new List<PelneLor.Model.PelneLor_LeaveWord>();
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    list.Add(new PelneLor.Model.PelneLor_LeaveWord(row));

                }
            }
            return list;
        }

        /// <summary>
        /// 返回Model集合
        /// </summary>
        /// <param name="Field">字段列表</param>
        /// <param name="Condition">字段条件</param>
        /// <param name="PageIndex">页码</param>
        /// <param name="PageSize">分页大小</param>
        /// <param name="RecordCount">总记录数</param>
        /// <param name="PageCount">总页数</param>
        /// <returns>Model集合</returns>
        public List<Model.PelneLor_LeaveWord> GetListByColumn(string Field, string Condition, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // The caller's field list gets the constant PersistStatus column appended. The
            // condition text is placed raw after where inside the table-name argument. A null or
            // empty condition pages over every row, newest LW_Time first.
            string _Fields = Field + ", 1 PersistStatus";
            string _TableName = "PelneLor_LeaveWord ";
            if (!string.IsNullOrEmpty(Condition))
            {
                _TableName += " where " + Condition;
            }
            string _PrimaryKey = "LW_ID"; //主键
            string _Where = "order by LW_Time Desc"; //条件

            DataTable _dt = DbHelper.ExecutePage(_Fields, _TableName, _PrimaryKey, _Where, PageIndex, PageSize, out RecordCount, out PageCount);

            return LoadListFromDataTable(_dt.DefaultView);
        }
        public List<Model.PelneLor_LeaveWord> GetAllq()
        {
            // Reads every row with the cached SelectSequel text, without paging.
            DataTable _dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, this.SelectSequel).Tables[0];

            return LoadListFromDataTable(_dt.DefaultView);
        }
        /// <summary>
        /// load a list from any dataview
        /// </summary>
        protected List<Model.PelneLor_LeaveWord> LoadListFromDataTable(DataView dv)
        {
            List<Model.PelneLor_LeaveWord> l = new List<Model.PelneLor_LeaveWord>();
            // Keeps the view's order; an empty view gives an empty list.
            for (int idx = 0; idx <= dv.Count - 1; idx++)
            {
                l.Add(new Model.PelneLor_LeaveWord(dv[idx].Row));
            }
            return l;
        }
        /// <summary>
        /// the select statement
        /// </summary>
        private string selectSequel = string.Empty;
        protected string SelectSequel
        {
            get
            {
                // Built on the first read and cached. Setting it back to an empty string restores
                // the default text on the next read.
                if (selectSequel == string.Empty)
                    selectSequel = "Select *" + " ,1 PersistStatus " + " From [PelneLor_LeaveWord] ";
                return selectSequel;
            }
            set
            {
                selectSequel = value;
            }
        }


        #endregion  BasicMethod
    }
}
