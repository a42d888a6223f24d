/*
 * Contract for Friend records. Writes take a model, an id, or a userName with column name and
 * value pairs. Reads return all records or lists filtered through GetListByColumn,
 * GetListByColumnhya and GetListByColumnhy.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// Friend数据层接口（SQLServerDAL.Friend实现）
    /// </summary>
    public interface IFriend
    {
        int Create(PelneLor.Model.Friend mi);
        int Delete(PelneLor.Model.Friend mi);
        int Deletez(PelneLor.Model.Friend mi);
        int Amend(PelneLor.Model.Friend mi);
        int Amend(int id, string columnName, object value);
        int Amend(string userName, string columnName, object value, string columnName1, object value1);
        List<PelneLor.Model.Friend> GetAll();
        List<PelneLor.Model.Friend> GetListByColumn(string columnName, object value);
        List<PelneLor.Model.Friend> GetListByColumnhya(string columnName, object value);
        List<PelneLor.Model.Friend> GetListByColumnhy(string columnName, object value, string columnName1, object value1);
    }
}
