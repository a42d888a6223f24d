/*
 * Contract for HailFellowGroup records: writes by model, by id, or by userName with column name
 * and value pairs, and reads returning all records or lists from GetListByColumn and
 * GetListByColumna.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// HailFellowGroup数据层接口（SQLServerDAL.HailFellowGroup实现）
    /// </summary>
    public interface IHailFellowGroup
    {
        int Create(PelneLor.Model.HailFellowGroup mi);
        int Delete(PelneLor.Model.HailFellowGroup mi);
        int Amend(PelneLor.Model.HailFellowGroup mi);
        int Amend(int id, string columnName, object value);
        int Amend(string userName, string columnName, object value, string columnName1, object value1);
        List<PelneLor.Model.HailFellowGroup> GetAll();
        List<PelneLor.Model.HailFellowGroup> GetListByColumn(string columnName, object value);
        List<PelneLor.Model.HailFellowGroup> GetListByColumna(string columnName, object value);
    }
}
