/*
 * Runs SQL through whichever IDbBase provider is registered, so the same calls work for any
 * ADO.NET database. Each public method opens a fresh connection through CreateConnection and
 * builds the command with CreateCommand. It then either fills a DataTable through Fill or hands
 * back a reader that owns the connection. ExecutePage runs a count query and then a top-n page
 * query on one command with one set of parameters, using IndexOfWhere to split the caller's table
 * clause. The static provider is shared by every caller in the process and falls back to SqlClient
 * when none has been set.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;

namespace PelneLor.DALProfile
{
    /// <summary>
    /// 与数据库类型无关的数据访问帮助类：连接、命令等由Provider（IDbBase）创建。
    /// 提供分页查询ExecutePage、ExecuteTable和ExecuteReader。
    /// </summary>
    public static class DbHelper
    {
        #region Provider
        /// <summary>
        /// Process-wide provider shared by all threads; assigning null makes the getter fall back
        /// to a new SqlClient provider on its next read.
        /// </summary>
        private static IDbBase mProvider;

        /// <summary>
        /// 数据库提供者；SQLServerDAL.DbBase的构造函数把自己登记在这里。
        /// 尚无登记时使用SqlClient。
        /// </summary>
        public static IDbBase Provider
        {
            get
            {
                // Created lazily on first read, so a provider assigned before the first query
                // replaces the default without a SqlClient one ever being made.
                if (mProvider == null)
                    mProvider = new SqlClientBase();
                return mProvider;
            }
            set { mProvider = value; }
        }

        /// <summary>
        /// 默认的SqlClient提供者
        /// </summary>
        private class SqlClientBase : IDbBase
        {
            /// <summary>
            /// Returns bare objects; the connection string, command text and parameters are filled
            /// in later by CreateConnection and CreateCommand.
            /// </summary>
            public DbCommand CreateCommand() { return new SqlCommand(); }
            public DbConnection CreateConnection() { return new SqlConnection(); }
            public DbDataAdapter CreateDataAdapter() { return new SqlDataAdapter(); }
            public DbParameter CreateParameter() { return new SqlParameter(); }
        }
        #endregion

        #region ExecuteTable
        /// <summary>
        /// 用默认连接执行命令，返回DataTable
        /// </summary>
        public static DataTable ExecuteTable(CommandType commandType, string commandText, params DbParameter[] parameters)
        {
            return ExecuteTable(Configuration.ConnectionString, commandType, commandText, parameters);
        }

        /// <summary>
        /// 执行命令，返回DataTable
        /// </summary>
        public static DataTable ExecuteTable(string connectionString, CommandType commandType, string commandText, params DbParameter[] parameters)
        {
            // The using block closes the connection once Fill has buffered every row, so the
            // returned table stays usable afterwards.
            using (DbConnection conn = CreateConnection(connectionString))
            {
                DbCommand cmd = CreateCommand(conn, commandType, commandText, parameters);
                DataTable dt = Fill(cmd);
                // Detaches the caller's parameter objects so they can be added to another command
                // later; ADO.NET rejects a parameter that already belongs to a collection.
                cmd.Parameters.Clear();
                return dt;
            }
        }
        #endregion

        #region ExecuteReader
        /// <summary>
        /// 用默认连接执行命令，返回DataReader；关闭Reader时同时关闭连接
        /// </summary>
        public static IDataReader ExecuteReader(CommandType commandType, string commandText, params DbParameter[] parameters)
        {
            // No using block here, because on success the connection must outlive this method and
            // the reader closes it.
            DbConnection conn = CreateConnection(Configuration.ConnectionString);
            try
            {
                DbCommand cmd = CreateCommand(conn, commandType, commandText, parameters);
                // CloseConnection ties the connection to the reader, so the caller must close or
                // dispose the reader to release it.
                IDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return rdr;
            }
            catch
            {
                // Only the failure path closes the connection, since no reader exists to do it;
                // the exception is then rethrown unchanged.
                conn.Close();
                throw;
            }
        }
        #endregion

        #region ExecutePage
        /// <summary>
        /// 分页查询：返回 select fields from tables orderBy 的第pageIndex页（从1开始；大于总页数时取最后一页）。
        /// </summary>
        /// <param name="fields">查询字段</param>
        /// <param name="tables">表名（可含join及where条件）</param>
        /// <param name="primaryKey">主键（可带表别名）</param>
        /// <param name="orderBy">排序，需含order by</param>
        /// <param name="pageIndex">页码（从1开始）</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="pageCount">总页数</param>
        /// <param name="parameters">条件中的参数</param>
        public static DataTable ExecutePage(string fields, string tables, string primaryKey, string orderBy, int pageIndex, int pageSize, out int recordCount, out int pageCount, params DbParameter[] parameters)
        {
            // Page numbers start at 1, so zero or a negative value becomes the first page.
            if (pageIndex < 1) pageIndex = 1;
            using (DbConnection conn = CreateConnection(Configuration.ConnectionString))
            {
                // The count and the page statement both run on this one command, so the parameters
                // added here serve the placeholders in tables for both statements.
                DbCommand cmd = CreateCommand(conn, CommandType.Text, "select count(*) from " + tables, parameters);
                recordCount = Convert.ToInt32(cmd.ExecuteScalar());
                // Ceiling division: 23 records with pageSize 10 give (23 + 9) / 10 = 3 pages, and
                // a pageSize of zero or less yields 0 pages.
                pageCount = pageSize > 0 ? (recordCount + pageSize - 1) / pageSize : 0;
                // An index past the end is pulled back to the last page, so page 5 of 3 becomes 3.
                // With no records pageIndex is left as it is, and the query returns no rows.
                if (pageCount > 0 && pageIndex > pageCount) pageIndex = pageCount;

                StringBuilder sql = new StringBuilder();
                sql.AppendFormat("select top {0} {1} from ", pageSize, fields);
                if (pageIndex == 1)
                {
                    sql.Append(tables);
                }
                else
                {
                    // 跳过前面各页的主键：... where (原条件) and 主键 not in (select top n 主键 from ... order by ...)
                    string from = tables, where = null;
                    // Splits the clause at its outermost where so that an extra condition can be
                    // joined to it. For "Orders o where o.State=1", from becomes "Orders o " and
                    // where becomes " o.State=1".
                    int i = IndexOfWhere(tables);
                    if (i >= 0)
                    {
                        from = tables.Substring(0, i);
                        where = tables.Substring(i + 5);
                    }
                    // The original condition is wrapped in parentheses so that an or inside it
                    // cannot escape the added and.
                    sql.Append(from).Append(" where ");
                    if (where != null)
                        sql.Append("(").Append(where).Append(") and ");
                    // For page 3 with pageSize 10, this excludes the first 20 keys in the same
                    // order and takes the next 10. The subquery uses the full tables text, so it
                    // keeps the original filter. primaryKey must be unique for exactly whole pages
                    // to be skipped.
                    sql.AppendFormat("{0} not in (select top {1} {0} from {2} {3})", primaryKey, (pageIndex - 1) * pageSize, tables, orderBy);
                }
                // The outer order must match the subquery's order, or the skipped keys would not
                // be those of the preceding pages.
                sql.Append(" ").Append(orderBy);
                cmd.CommandText = sql.ToString();
                DataTable dt = Fill(cmd);
                cmd.Parameters.Clear();
                return dt;
            }
        }

        /// <summary>
        /// 找出tables中最外层（不在括号或字符串内）的where关键字的位置，没有时返回-1
        /// </summary>
        private static int IndexOfWhere(string tables)
        {
            // depth counts open parentheses and quoted tracks single-quoted literals, so a where
            // inside a subquery or a string is not matched.
            int depth = 0;
            bool quoted = false;
            for (int i = 0; i < tables.Length; i++)
            {
                char c = tables[i];
                // A doubled quote inside a literal toggles twice and so leaves the state
                // unchanged.
                if (c == '\'') quoted = !quoted;
                if (quoted) continue;
                if (c == '(') depth++;
                else if (c == ')') depth--;
                else if (depth == 0 && i + 5 <= tables.Length
                    && string.Compare(tables, i, "where", 0, 5, StringComparison.OrdinalIgnoreCase) == 0
                    && (i == 0 || !IsNameChar(tables[i - 1]))
                    && (i + 5 == tables.Length || !IsNameChar(tables[i + 5])))
                    return i;
            }
            return -1;
        }

        private static bool IsNameChar(char c)
        {
            // A neighbouring name character stops matches inside longer names such as nowhere,
            // [where] or t.where.
            return char.IsLetterOrDigit(c) || c == '_' || c == '[' || c == ']' || c == '@' || c == '.';
        }
        #endregion

        #region 内部方法
        private static DbConnection CreateConnection(string connectionString)
        {
            DbConnection conn = Provider.CreateConnection();
            conn.ConnectionString = connectionString;
            // The connection is opened before it is returned, so every caller receives an open
            // connection, and a bad connection string fails here before any command exists.
            conn.Open();
            return conn;
        }

        /// <summary>
        /// 创建命令并加入参数（值为null的输入参数按DBNull传递）
        /// </summary>
        private static DbCommand CreateCommand(DbConnection conn, CommandType commandType, string commandText, DbParameter[] parameters)
        {
            DbCommand cmd = Provider.CreateCommand();
            cmd.Connection = conn;
            cmd.CommandType = commandType;
            cmd.CommandText = commandText;
            if (parameters != null)
            {
                foreach (DbParameter p in parameters)
                {
                    // Null entries in the params array are skipped rather than added.
                    if (p == null) continue;
                    // A parameter whose Value is null is not sent at all, so null is replaced by
                    // DBNull to send SQL NULL. This changes the caller's own parameter object.
                    if ((p.Direction == ParameterDirection.Input || p.Direction == ParameterDirection.InputOutput) && p.Value == null)
                        p.Value = DBNull.Value;
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }

        private static DataTable Fill(DbCommand cmd)
        {
            // The connection is already open, so Fill leaves it open and the caller's using block
            // closes it.
            DbDataAdapter da = Provider.CreateDataAdapter();
            da.SelectCommand = cmd;
            DataTable dt = new DataTable();
            da.Fill(dt);
            return dt;
        }
        #endregion
    }
}
