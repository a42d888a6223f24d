/*
 * Declares access to Provinces records, with three GetListByColumn overloads (column and value,
 * condition string, or top count plus condition) and four Amend overloads.
 */
using System.Data;
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    public interface IProvinces
    {
        List<Provinces> GetListByColumn(string columnName, object value);
        int Create(Provinces mo);
        int Delete(Provinces mo);
        int Amend(Provinces mo);
        int Amend(int id, string columnName, object value);
        int GetValue(string dataType, Provinces model);
        /// <summary>
        /// Returns an open IDataReader rather than a list, so the caller should dispose it once
        /// read.
        /// </summary>
        IDataReader GetajaxsProvinceList(string ParentId);
        List<Provinces> GetListByColumn(string condition);
        int Amend(string condition, string columnName, object value);
        int Amend(int ID);
        List<Provinces> GetListByColumn(int top, string condition);
    }
}
