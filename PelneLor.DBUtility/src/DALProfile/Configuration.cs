/*
 * Reads the SQLConnString connection string once, on first use, and exposes it read-only; a
 * missing entry throws at that point.
 */
using System.Configuration;

namespace PelneLor.DALProfile
{
    /// <summary>
    /// DbHelper使用的配置：商城数据库连接字符串（web.config的connectionStrings中的SQLConnString）
    /// </summary>
    public class Configuration
    {
        private static readonly string mConnectionString = ConfigurationManager.ConnectionStrings["SQLConnString"].ConnectionString;

        public static string ConnectionString { get { return Configuration.mConnectionString; } }
    }
}
