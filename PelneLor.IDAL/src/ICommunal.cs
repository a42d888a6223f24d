/*
 * Contract with a single BatchDelete taking a table name, a field and a string, and returning an
 * int.
 */
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// Communal数据层接口（SQLServerDAL.Communal实现）
    /// </summary>
    public interface ICommunal
    {
        int BatchDelete(string TableName, string Field, string Str);
    }
}
