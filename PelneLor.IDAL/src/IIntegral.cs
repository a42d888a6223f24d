/*
 * Contract for Integral records: model-based and id-based writes, reads of all records or by one
 * or two column pairs, and QuickSearch by a column name and a search key.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// Integral数据层接口（SQLServerDAL.Integral实现）
    /// </summary>
    public interface IIntegral
    {
        int Create(PelneLor.Model.Integral mo);
        int Delete(PelneLor.Model.Integral mo);
        int Amend(PelneLor.Model.Integral mo);
        int Amend(int id, string columnName, object value);
        List<PelneLor.Model.Integral> GetAll();
        List<PelneLor.Model.Integral> GetListByColumn(string columnName, object value);
        List<PelneLor.Model.Integral> GetListByColumn(string columnName, object value, string columnName1, object value1);
        List<PelneLor.Model.Integral> QuickSearch(string columnName, string searchKey);
    }
}
