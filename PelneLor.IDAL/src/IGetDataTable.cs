/*
 * Contract for running raw SQL text into a DataSet or a bool result, plus two calls that take a
 * url and return a bool.
 */
using System.Data;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// GetDataTable数据层接口（SQLServerDAL.GetDataTable实现）
    /// </summary>
    public interface IGetDataTable
    {
        DataSet ExecSqlForDataSet(string sql);
        bool ExecSqlForNoResult(string sql);
        bool ExecSqlForBKData(string url);
        bool ExecSqlForReBkData(string url);
    }
}
