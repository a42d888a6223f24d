/*
 * Contract for Administrators records whose write calls return an int. Writes take a whole model,
 * or an id with one column name and value, and reads return whole or column-filtered lists through
 * GetListByColumn and GetListpd.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// Administrators数据层接口（SQLServerDAL.Administrators实现）
    /// </summary>
    public interface IAdministrators
    {
        int Create(PelneLor.Model.Administrators mo);
        int Delete(PelneLor.Model.Administrators mo);
        int Amend(PelneLor.Model.Administrators mo);
        int Amend(int id, string columnName, object value);
        List<PelneLor.Model.Administrators> GetList();
        List<PelneLor.Model.Administrators> GetListByColumn(string columnName, object value);
        List<PelneLor.Model.Administrators> GetListpd(string columnName, object value);
    }
}
