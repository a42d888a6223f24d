namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 数据层使用的SqlHelper：即PelneLor.DBUtility.SqlHelper（继承其全部静态成员）。
    /// </summary>
    public abstract class SqlHelper : PelneLor.DBUtility.SqlHelper
    {
    }
}
