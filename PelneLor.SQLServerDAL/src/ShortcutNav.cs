/*
 * Reads and writes the shortcutNav table, a tree of navigation links in which a node's children
 * have a navPath equal to the node's own navPath plus "," and the node's id. Add and the
 * single-row Update take their parameters from GetParams. Delete and the selection Update each run
 * two statements in one transaction, so a failure rolls both back. Subtree reads and deletes find
 * node N's descendants by matching against N's navPath plus ",N". Every call opens its own
 * connection from Configuration.ConnectionString, and no state is kept between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.DBUtility;
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:ShortcutNav
	/// </summary>
	public class ShortcutNav:DbBase,  PelneLor.IDAL.IShortcutNav
    {
		public ShortcutNav()
        { }

		/// <summary>
		/// 是否存在记录，根据快捷导航菜单名和链接
		/// </summary>
		/// <returns></returns>
		public bool Exists(PelneLor.Model.ShortcutNav model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select [id] from shortcutNav where navName=@navName and navUrl=@navUrl");
            SqlParameter[] parameters = {
					new SqlParameter("@navName",model.navName),
					new SqlParameter("@navUrl",model.navUrl)};
            parameters[0].DbType = DbType.String;
            parameters[1].DbType = DbType.String;

			// ExecuteScalar reads the first column of the first row, so any match yields an id and
			// true; no matching row yields null and false.
			object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
			if (obj != null)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

        /// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PelneLor.Model.ShortcutNav model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into shortcutNav(");
			strSql.Append("navName,navUrl,parid,depth,isSelect,navPath,describe)");
			strSql.Append(" values (");
			strSql.Append("@navName,@navUrl,@parid,@depth,@isSelect,@navPath,@describe)");
			// SELECT @@IDENTITY in the same batch returns the identity just generated on this
			// connection, and Add returns it; -1 comes back only when the scalar is null.
			strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = this.GetParams(model, "add");
			object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
			if (obj != null)
			{
				return Convert.ToInt32(obj);
			}
			else
			{
				return -1;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(PelneLor.Model.ShortcutNav model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update shortcutNav set ");
			strSql.Append("navName=@navName,");
			strSql.Append("navUrl=@navUrl,");
			strSql.Append("parid=@parid,");
			strSql.Append("depth=@depth,");
            strSql.Append("isSelect=@isSelect,");
			strSql.Append("navPath=@navPath,");
			strSql.Append("describe=@describe");
			strSql.Append(" where id=@id ");
            // The "update" variant adds @id for the where clause; the result is the affected-row
            // count, 0 when no row has that id.
            SqlParameter[] parameters = this.GetParams(model, "update");
			return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int id)
		{
            int rows = 0;
            using (SqlConnection con = new SqlConnection(Configuration.ConnectionString))
            {
                con.Open();
                SqlCommand cmd = con.CreateCommand();
                // Both deletes share this transaction, so the node and its subtree are removed
                // together or not at all.
                SqlTransaction trans = con.BeginTransaction("delthisandchildren");
                cmd.Connection = con;
                cmd.Transaction = trans;
                try
                {
                    //打开会话模式，删除子分类
                    cmd.CommandText = "delete shortcutNav where navPath=(select navPath from shortcutNav where [id]=" + id + ")+',"+id+"' or navPath like (select navPath from shortcutNav where [id]=" + id + ")+',"+id+",%'";
                    // The command above removes the subtree first: children have navPath equal to
                    // the node's navPath plus ",id", and deeper descendants start with that plus
                    // ",". For id 5 with navPath "0,1", this matches "0,1,5" and "0,1,5,9". It
                    // must run before the node's own delete, because its subqueries read the
                    // node's navPath. rows keeps the descendant count.
                    rows = cmd.ExecuteNonQuery();
                    //删除本分类
                    cmd.CommandText="delete shortcutNav where [id]="+id;
                    cmd.ExecuteNonQuery();
                    trans.Commit();
                }
                catch { try { trans.Rollback(); } catch { } rows = -1; }
            }
            // The node's own delete is not counted, so one is added for it: 3 descendants give 4.
            // On any failure rows is set to -1, so the result is 0.
            return rows+1;
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PelneLor.Model.ShortcutNav GetModel(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 [id],navName,navUrl,parid,depth,isSelect,navPath,describe from shortcutNav ");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)
			};
			parameters[0].Value = id;

			PelneLor.Model.ShortcutNav model=null;
			DataSet ds=SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
			// With no matching row the model stays null, so callers must check for null.
			if(ds.Tables[0].Rows.Count>0)
			{
                model = new PelneLor.Model.ShortcutNav(ds.Tables[0].Rows[0]);
			}
			return model;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public List<PelneLor.Model.ShortcutNav> GetList(string strWhere)
		{

			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,navName,navUrl,parid,depth,isSelect,navPath,describe ");
			strSql.Append(" FROM shortcutNav ");
			// strWhere is appended as raw SQL after where, so it must not be null and must be a
			// complete condition; blank text selects every row.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			DataSet ds=SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.Text, strSql.ToString());
            // The list stays null, not empty, when no rows match.
            List<PelneLor.Model.ShortcutNav> modellist = null;
            if (ds.Tables[0].Rows.Count > 0)
			{
                modellist = new List<PelneLor.Model.ShortcutNav>();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    modellist.Add(new PelneLor.Model.ShortcutNav(dr));
                }               
            }
            return modellist;
		}
        public List<PelneLor.Model.ShortcutNav> GetList(int parID, bool bl)
        {
            List<PelneLor.Model.ShortcutNav> modellist = new List<PelneLor.Model.ShortcutNav>();
            string param = "";
            //检索列
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select [id],navName,navUrl,parid,depth,isSelect,navPath,describe ");
            strSql.Append("from shortcutNav ");
            //定义过滤条件
            if (parID > 0)
            {
                // This uses the same subtree test as Delete, built around parID. @parid feeds both
                // subqueries, while parID is also written into the text.
                strSql.Append("where (navPath=(select navPath from shortcutNav where id=@parid)+'," + parID + "' or navPath like (select navPath from shortcutNav where id=@parid)+'," + parID + ",%')");
            }
            //排序规则
            strSql.Append(" order by navPath");
            //参数
            SqlParameter[] parameters = { 
                                 new SqlParameter("@parid",SqlDbType.Int)
			};
            // Ordering by navPath lists each node after its ancestors, because an ancestor's path
            // is a prefix of its descendants' paths and a prefix sorts first. With parID 0 or less
            // there is no filter, and the whole table is returned.
            parameters[0].Value = parID;

            // When bl is true, the parID row itself goes first, ahead of its subtree; with parID 0
            // or less it finds a row only if one has that id.
            if (bl == true)
            {
                param = "select [id],navName,navUrl,parid,depth,isSelect,navPath,describe from shortcutNav where id=@parid";
                DataSet ds1 = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, param, parameters);
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    modellist.Add(new PelneLor.Model.ShortcutNav(ds1.Tables[0].Rows[0]));
                }
            }
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    modellist.Add(new PelneLor.Model.ShortcutNav(dr));
                }
            }
            return modellist;
        }

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public List<PelneLor.Model.ShortcutNav> GetPages(int pageIndex, int pageSize, out int pageRecords,out int pageCount,string whereStr)
		{
          List<PelneLor.Model.ShortcutNav>modellist=new List<PelneLor.Model.ShortcutNav>();
			StringBuilder strSql=new StringBuilder();
            pageRecords = 0;
            pageCount = 0;
            string strWhere = "";
            if (!string.IsNullOrEmpty(whereStr))
                  strWhere = " where " + whereStr+" order by navPath";

            //如果是首页，省去一些执行语句
            if (pageIndex==1)
            {
                //先计算当前查询到了多少页
                string sqlCount = "select count(id) from shortcutNav" + (string.IsNullOrEmpty(whereStr) ? "" : " where " + whereStr);
                // Totals are computed only for page 1. On later pages pageRecords and pageCount
                // stay 0, so callers keep the values from the first page.
                object o = SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sqlCount);
                if (o != null)
                {
                    pageRecords = Convert.ToInt32(o);
                    // The page count rounds up: 23 records with pageSize 10 give 2.3, so 3 pages.
                    // pageSize must be above 0, or the decimal division throws.
                    pageCount = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(pageRecords) / pageSize));
                }
                strSql.Append(string.Format("select top {0} * from shortcutNav", pageSize));
                strSql.Append(strWhere);
                DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        modellist.Add(new PelneLor.Model.ShortcutNav(dr));
                    }
 
                }
            }
            else
            {
                strSql.Remove(0, strSql.Length);
                // Later pages skip by id. The derived table takes the first (pageIndex-1)*pageSize
                // ids under the same filter and order, and this page returns up to pageSize rows
                // whose id exceeds their maximum. For page 3 of size 10, that is the rows after
                // the largest of the top 20 ids.
                strSql.Append("select top " + pageSize + " * from shortcutNav");
                strSql.Append(" where (id>");
                strSql.Append("( select max(id) from");
                strSql.Append("( select top " + ((pageIndex - 1) * pageSize) + " id from shortcutNav" + strWhere + ") as TempTB)");
                strSql.Append(")");
                strWhere = strWhere.Replace("where", "and");
                strSql.Append(strWhere);
                DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        modellist.Add(new PelneLor.Model.ShortcutNav(dr));
                    }
 
                }
           
            }
            return modellist;

		}

        /// <summary>
        /// 更新选中状态
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        public bool Update(string idList)
        {
            // Returns true only after both statements commit; it stays false if either statement
            // throws and the work is rolled back.
            bool bl = false;
            using (SqlConnection conn = new SqlConnection(Configuration.ConnectionString))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                SqlTransaction trans = conn.BeginTransaction("updateShortcutNav");
                cmd.Connection = conn;
                cmd.Transaction = trans;
                try
                {
                    //把所有选中标志清零
                    cmd.CommandText = "update shortcutNav set isSelect=0";                 
                    // Clearing every row first means ids missing from idList end up unselected; a
                    // null or empty idList leaves all rows cleared.
                    cmd.ExecuteNonQuery();
                    //把满足条件的标志设为1，逗号分隔
                    string[] ids = (idList ?? string.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    List<string> names = new List<string>();
                    // Each id gets its own parameter. "3, 7,,9" splits into three entries with the
                    // empty one dropped, which are trimmed to @id0='3', @id1='7' and @id2='9',
                    // giving "id in(@id0,@id1,@id2)". SQL Server converts these strings to int for
                    // the comparison, so a non-numeric entry makes the statement fail and the work
                    // roll back.
                    for (int n = 0; n < ids.Length; n++)
                    {
                        names.Add("@id" + n);
                        cmd.Parameters.AddWithValue("@id" + n, ids[n].Trim());
                    }
                    cmd.CommandText = string.Format("update shortcutNav set isSelect=1 where id in({0})", string.Join(",", names.ToArray()));                 
                    // An empty in() list is not valid SQL, so the second statement runs only when
                    // there is at least one id.
                    if (names.Count > 0)
                        cmd.ExecuteNonQuery();
                    trans.Commit();
                    bl = true;
                }
                catch 
                {
                    try
                    {
                        trans.Rollback(); 
                        bl = false;
                    }
                    catch
                    {
                    }
                
                }
 
            }
            return bl;
        }
		/// <summary>
		/// 自用获取参数
		/// </summary>
        private SqlParameter[] GetParams(PelneLor.Model.ShortcutNav model, string type)
        {
            // The eight slots are in a fixed order, and the DbType lines below address them by
            // index. Only "update" fills slot 7 with @id.
            SqlParameter[] param = new SqlParameter[8];
            param[0] = new SqlParameter("@navName", model.navName);
            param[1] = new SqlParameter("@navUrl", model.navUrl);
            param[2] = new SqlParameter("@parid", model.parid);
            param[3] = new SqlParameter("@depth", model.depth);
            param[4] = new SqlParameter("@navPath", string.IsNullOrEmpty(model.navPath) ? (object)DBNull.Value : model.navPath);
            param[5] = new SqlParameter("@describe", string.IsNullOrEmpty(model.describe) ? (object)DBNull.Value : model.describe);
            param[6] = new SqlParameter("@isSelect", model.IsSelect);
            param[0].DbType = DbType.String;
            param[1].DbType = DbType.String;
            param[2].DbType = DbType.Int32;
            param[3].DbType = DbType.Int16;
            param[4].DbType = DbType.String;
            param[5].DbType = DbType.String;
            param[6].DbType = DbType.Int16;
            if (type == "update")
            {
                param[7] = new SqlParameter("@id", model.id);
                param[7].DbType = DbType.Int32;
            }
            return param;
        }
	}
}
