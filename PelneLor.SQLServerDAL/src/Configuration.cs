/*
 * Supplies static settings shared by every caller of the SQL Server data layer: a date format
 * string, the connection string and a settable database type.
 */
using System.Configuration;
using PelneLor.DBUtility;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 一些常用的配置字符
    /// </summary>
    public class Configuration
    {
        public static string DateFormat
        {
            get {
                // Read from the connectionStrings entry named DateFormat on every access. It falls
                // back to the built-in format when that entry is absent.
                ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["DateFormat"];
                string connstr = setting == null ? null : setting.ConnectionString;
                if (connstr == null)
                    return "yy/MM/dd HH:mm";
                else
                    return connstr; }
        }

        /// <summary>
        /// Read once, when the class is first used. If SQLConnString is missing, reading
        /// ConnectionString on the null entry throws, and every later use of Configuration fails
        /// with TypeInitializationException.
        /// </summary>
        private static readonly string mConnectionString = ConfigurationManager.ConnectionStrings["SQLConnString"].ConnectionString;


        public static string ConnectionString { get { return Configuration.mConnectionString; } }

        private static EnumNetDbType mDbType = EnumNetDbType.Sql;
        public static EnumNetDbType DbType { get { return Configuration.mDbType; } set { Configuration.mDbType = value; } }

        public static int getOracleSequenceNextvalue(string sequenceName)
        {
            return 0;
        }
    }
}
