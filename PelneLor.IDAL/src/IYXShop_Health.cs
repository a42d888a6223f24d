/*
 * Offers three read paths, an unfiltered list, a column-and-value filter with or without paging,
 * and a where-string page, alongside model writes and a column amend by id.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    /// <summary>
    /// Data-access contract for PelneLor_Health records.
    /// </summary>
    public interface IYXShop_Health
    {
        List<PelneLor_Health> GetList();
        List<PelneLor_Health> GetListByColumn(string columnName, object value);
        List<PelneLor_Health> GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        /// <summary>
        /// Takes the where string first, then paging, and fills record and page totals through the
        /// out parameters.
        /// </summary>
        List<PelneLor_Health> GetPages(string whereStr, int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        int Create(PelneLor_Health mo);
        int Delete(PelneLor_Health mo);
        int Amend(PelneLor_Health mo);
        int Amend(int id, string columnName, object value);
    }
}
