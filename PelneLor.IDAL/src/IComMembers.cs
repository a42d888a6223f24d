/*
 * Contract for ComMembers records: writes by model, delete by int id, Amend by one column name and
 * value, and reads by uID, all records or a column filter.
 */
using System;
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// ComMembers数据层接口（SQLServerDAL.ComMembers实现）
    /// </summary>
    public interface IComMembers
    {
        int Create(PelneLor.Model.ComMembers cm);
        int Delete(int id);
        int Amend(PelneLor.Model.ComMembers cm);
        int Amend(int uID, string columnName, object value);
        PelneLor.Model.ComMembers GetId(int uID);
        List<PelneLor.Model.ComMembers> GetAll();
        List<PelneLor.Model.ComMembers> GetListByColumn(string columnName,Object value);
    }
}
