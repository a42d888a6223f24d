/*
 * Runs raw SQL text against the database named in Configuration.ConnectionString, and backs up or
 * restores that whole database, handing every statement to SqlHelper. The backup and restore
 * methods each work out the database name by scanning the connection string, then pass the file
 * path as the @Path parameter. The class keeps no fields, so its methods need no particular call
 * order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
namespace PelneLor.SQLServerDAL
{
	///<summary>
	/// 数据库表操作 数据访问接口实现
	///</summary>
    public class GetDataTable : PelneLor.IDAL.IGetDataTable
    {
        #region 自定义方法
        public DataSet ExecSqlForDataSet(string sql)
        {
            // Runs the text exactly as given, with no parameters, and returns the DataSet that
            // SqlHelper fills.
            return SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql, (SqlParameter[])null);
        }
        /// <summary>
        /// 执行无返回操作
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public bool ExecSqlForNoResult(string sql)
        {
            int f = SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sql);
            // Only a positive affected-row count counts as success; zero or any negative count
            // returns false.
            if (f > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 备份数据库
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public bool ExecSqlForBKData(string url)
        {
            bool result = false;
            string bkSql = string.Empty;

            // Lower-cases the connection string and takes the first ';'-separated segment that
            // names the catalog, e.g. "Data Source=.;Initial Catalog=Shop" yields "initial
            // catalog=shop", so the database name used below is lower-case.
            string[] conNodes = Configuration.ConnectionString.ToLower().Split(';');
            string dbStr = string.Empty;
            for (int i = 0; i < conNodes.Length; i++)
            {
                if (conNodes[i].IndexOf("initial catalog", 0) > -1 || conNodes[i].IndexOf("database", 0) > -1)
                {
                    dbStr = conNodes[i];
                    break;
                }
            }
            string[] dbEqules = dbStr.Split('=');
            // Only a segment with exactly one '=' produces SQL; with no matching segment dbStr
            // stays empty, Split gives one element, and the method returns false without touching
            // the database.
            if(dbEqules.Length == 2)
            {
                bkSql = string.Format("backup database {0} to disk=@Path WITH FORMAT", dbEqules[1]);
            }
            if (!string.IsNullOrEmpty(bkSql))
            {
                SqlParameter[] parameters = { new SqlParameter("@Path", url) };
                int c = SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, bkSql, parameters);
                // Success is taken to be -1, the count ADO.NET reports for statements such as
                // BACKUP that affect no rows.
                if (c == -1) result = true;
            }
            return result;
        }
        /// <summary>
        /// 恢复数据库
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public bool ExecSqlForReBkData(string url)
        {
            bool result = false;
            string rebkSql = string.Empty;

            string[] conNodes = Configuration.ConnectionString.ToLower().Split(';');
            string dbStr = string.Empty;
            for (int i = 0; i < conNodes.Length; i++)
            {
                if (conNodes[i].IndexOf("initial catalog", 0) > -1 || conNodes[i].IndexOf("database", 0) > -1)
                {
                    dbStr = conNodes[i];
                    break;
                }
            }
            string[] dbEqules = dbStr.Split('=');
            if (dbEqules.Length == 2)
            {

                // Switches to master first so this connection is not using the target database,
                // forces the database offline while rolling back other sessions' open
                // transactions, then restores from @Path WITH RECOVERY to bring it back online.
                rebkSql = string.Format("use Master;ALTER DATABASE {0} SET OFFLINE WITH ROLLBACK IMMEDIATE;RESTORE DATABASE {0} from disk=@Path WITH RECOVERY;", dbEqules[1]);
            }
            if (!string.IsNullOrEmpty(rebkSql))
            {
                SqlParameter[] parameters = { new SqlParameter("@Path", url) };
                int c = SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, rebkSql, parameters);
                // As with the backup, only a -1 result is reported as success.
                if (c == -1) result = true;
            }
            return result;
        }
        #endregion
    }
}
