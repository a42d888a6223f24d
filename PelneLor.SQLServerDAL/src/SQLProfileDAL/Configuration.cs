/*
 * Routes the profile data layer to the main data layer's connection string, reading it through on
 * every access so the two always match, and supplies a SqlHelper that inherits
 * PelneLor.DBUtility.SqlHelper.
 */
namespace PelneLor.SQLProfileDAL
{
    /// <summary>
    /// 用户配置（Profile）数据层的配置：与商城共用一个数据库（connectionStrings中的SQLConnString）
    /// </summary>
    public class Configuration
    {
        public static string ConnectionString { get { return PelneLor.SQLServerDAL.Configuration.ConnectionString; } }
    }

    /// <summary>
    /// 用户配置数据层使用的SqlHelper：即PelneLor.DBUtility.SqlHelper
    /// </summary>
    public abstract class SqlHelper : PelneLor.DBUtility.SqlHelper
    {
    }
}
