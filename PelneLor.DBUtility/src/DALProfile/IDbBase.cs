/*
 * Factory for the four ADO.NET objects DbHelper needs, letting a single provider be swapped in for
 * every query.
 */
using System.Data.Common;

namespace PelneLor.DALProfile
{
    /// <summary>
    /// 数据库提供者接口：为DbHelper创建连接、命令、适配器和参数（SQLServerDAL.DbBase实现它）。
    /// </summary>
    public interface IDbBase
    {
        DbCommand CreateCommand();
        DbConnection CreateConnection();
        DbDataAdapter CreateDataAdapter();
        DbParameter CreateParameter();
    }
}
