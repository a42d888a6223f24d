/*
 * Contract for HailFellowLink records: model-based writes and an id-based Amend, each returning an
 * int, plus reads of all records or of lists filtered by one or two column name and value pairs.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// HailFellowLink数据层接口（SQLServerDAL.HailFellowLink实现）
    /// </summary>
    public interface IHailFellowLink
    {
        int Create(PelneLor.Model.HailFellowLink hfl);
        int Delete(PelneLor.Model.HailFellowLink hfl);
        int Amend(PelneLor.Model.HailFellowLink hfl);
        int Amend(int id, string columnName, object value);
        List<PelneLor.Model.HailFellowLink> GetAll();
        List<PelneLor.Model.HailFellowLink> GetListByColumn(string columnName, object value);
        List<PelneLor.Model.HailFellowLink> GetListByColumn(string columnName, object value, string columnName1, object value1);
    }
}
