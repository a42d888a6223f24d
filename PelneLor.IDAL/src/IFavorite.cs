/*
 * Contract for Favorite records: model-based Create and Delete that return an int, all records,
 * and GetListByColumn overloads that filter by one, two or three column name and value pairs.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// Favorite数据层接口（SQLServerDAL.Favorite实现）
    /// </summary>
    public interface IFavorite
    {
        int Create(PelneLor.Model.Favorite mo);
        int Delete(PelneLor.Model.Favorite mo);
        List<PelneLor.Model.Favorite> GetAll();
        List<PelneLor.Model.Favorite> GetListByColumn(string columnName, object value);
        List<PelneLor.Model.Favorite> GetListByColumn(string columnName, object value, string columnName1, object value1, string columnName2, object value2);
        List<PelneLor.Model.Favorite> GetListByColumn(string columnName, object value, string columnName1, object value1);
    }
}
