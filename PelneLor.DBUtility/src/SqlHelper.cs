/*
 * Wraps SqlClient calls. Every method opens a connection from a connection string or uses a
 * transaction's connection, fills the command through PrepareCommand, runs it, and clears the
 * parameters afterwards. The two connection strings are read from configuration once, when the
 * type is first used. Reader calls leave the connection open until the reader is closed, and all
 * other calls close it before returning. A synchronized parameter cache lets callers store a
 * parameter array once and get independent copies for each call.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace PelneLor.DBUtility
{
    /// <summary>
    /// SqlHelper类：对SqlClient的常用数据访问操作的封装（执行命令、返回DataSet/Reader/标量、缓存参数）。
    /// </summary>
    public abstract class SqlHelper
    {
        #region 连接字符串
        /// <summary>
        /// 商城数据库连接字符串（web.config的connectionStrings中的SQLConnString1）
        /// </summary>
        public static readonly string ConnectionStringLocalTransaction = GetConnectionString("SQLConnString1");

        /// <summary>
        /// 信息/资讯部分数据库连接字符串（web.config的connectionStrings中的SQLConnStringHr）
        /// </summary>
        public static readonly string ConnectionStringLocalTransactionHr = GetConnectionString("SQLConnStringHr");

        /// <summary>
        /// 参数缓存
        /// </summary>
        private static Hashtable parmCache = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// Returns null rather than throwing for an unknown name, so the failure shows up only when
        /// a connection is opened.
        /// </summary>
        private static string GetConnectionString(string name)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            return settings == null ? null : settings.ConnectionString;
        }
        #endregion

        #region ExecuteNonQuery
        /// <summary>
        /// 执行一个不返回结果集的命令（连接字符串）
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        /// <param name="cmdType">命令类型（存储过程、文本等）</param>
        /// <param name="cmdText">存储过程名或T-SQL语句</param>
        /// <param name="commandParameters">命令参数</param>
        /// <returns>受影响的行数</returns>
        public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();
            // Disposing the connection closes it after the call, even when the command throws.
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                int val = cmd.ExecuteNonQuery();
                // Detaches the parameters so the same objects, such as cached copies, can be
                // attached to another command.
                cmd.Parameters.Clear();
                return val;
            }
        }

        /// <summary>
        /// 在事务中执行一个不返回结果集的命令
        /// </summary>
        public static int ExecuteNonQuery(SqlTransaction trans, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();
            // Uses the transaction's own connection and leaves it open; committing or rolling back
            // is up to the caller.
            PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }
        #endregion

        #region ExecuteReader
        /// <summary>
        /// 执行命令并返回SqlDataReader；关闭Reader时同时关闭连接
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection(connectionString);
            try
            {
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                // CloseConnection makes the reader responsible for the connection, so the caller
                // must close the reader.
                SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return rdr;
            }
            catch
            {
                // On failure there is no reader to close the connection, so it is closed here
                // before the exception is rethrown.
                conn.Close();
                throw;
            }
        }
        #endregion

        #region ExecuteScalar
        /// <summary>
        /// 执行命令并返回第一行第一列
        /// </summary>
        public static object ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
                object val = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return val;
            }
        }
        #endregion

        #region ExecuteDataSet
        /// <summary>
        /// 执行命令并返回DataSet
        /// </summary>
        public static DataSet ExecuteDataSet(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
                DataSet ds = new DataSet();
                // Fill buffers every result set into the DataSet while the connection is still
                // open.
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(ds);
                }
                cmd.Parameters.Clear();
                return ds;
            }
        }

        /// <summary>
        /// 执行T-SQL文本并返回DataSet
        /// </summary>
        public static DataSet ExecuteDataSet(string connectionString, string cmdText)
        {
            // Passes a null parameter array, which PrepareCommand skips.
            return ExecuteDataSet(connectionString, CommandType.Text, cmdText, null);
        }
        #endregion

        #region 参数缓存
        /// <summary>
        /// 缓存参数数组
        /// </summary>
        /// <param name="cacheKey">缓存键</param>
        /// <param name="commandParameters">要缓存的参数</param>
        public static void CacheParameters(string cacheKey, params SqlParameter[] commandParameters)
        {
            // Stores the array reference itself, and a repeated key overwrites the previous entry.
            parmCache[cacheKey] = commandParameters;
        }

        /// <summary>
        /// 取得缓存参数的副本（未缓存时返回null）
        /// </summary>
        public static SqlParameter[] GetCachedParameters(string cacheKey)
        {
            SqlParameter[] cachedParms = (SqlParameter[])parmCache[cacheKey];
            if (cachedParms == null)
                return null;
            // Each caller gets clones, so setting Values for one call neither changes the cached
            // template nor clashes with a command that still holds another copy.
            SqlParameter[] clonedParms = new SqlParameter[cachedParms.Length];
            for (int i = 0, j = cachedParms.Length; i < j; i++)
                clonedParms[i] = (SqlParameter)((ICloneable)cachedParms[i]).Clone();
            return clonedParms;
        }
        #endregion

        #region PrepareCommand
        /// <summary>
        /// 准备命令：打开连接，设置事务、命令类型和参数（值为null的输入参数按DBNull传递）
        /// </summary>
        private static void PrepareCommand(SqlCommand cmd, SqlConnection conn, SqlTransaction trans, CommandType cmdType, string cmdText, SqlParameter[] cmdParms)
        {
            // A transaction's connection is already open and is reused as it is; a fresh
            // connection is opened here.
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            if (trans != null)
                cmd.Transaction = trans;
            cmd.CommandType = cmdType;
            if (cmdParms != null)
            {
                foreach (SqlParameter parm in cmdParms)
                {
                    if (parm == null) continue;
                    // A null Value would leave the parameter unsent, so input parameters get
                    // DBNull to send SQL NULL. Output-only and return-value parameters are left
                    // alone.
                    if ((parm.Direction == ParameterDirection.Input || parm.Direction == ParameterDirection.InputOutput) && parm.Value == null)
                        parm.Value = DBNull.Value;
                    cmd.Parameters.Add(parm);
                }
            }
        }
        #endregion
    }
}
