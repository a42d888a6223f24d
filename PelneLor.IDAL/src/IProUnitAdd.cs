/*
 * Declares Pro_Unit data access: whole-model create, delete and amend returning an int, and list
 * reads by one column value, by int ID, or of all rows.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// Pro_Unit数据层接口（SQLServerDAL.Pro_Unit实现）
    /// </summary>
    public interface IProUnitAdd
    {
        int Create(PelneLor.Model.Pro_Unit Proc);
        int Delete(PelneLor.Model.Pro_Unit Proc);
        int Amend(PelneLor.Model.Pro_Unit Proc);
        List<PelneLor.Model.Pro_Unit> GetListByColumn(string columnName, object value);
        List<PelneLor.Model.Pro_Unit> GetId(int yx_ID);
        List<PelneLor.Model.Pro_Unit> GetAll();
    }
}
