/*
 * Declares data access for GarrenixEstablish records, mixing whole-model writes, single-column
 * updates by id, id-based delete and lookup, several where-string lists, and two paged reads that
 * hand back totals through out parameters.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    /// <summary>
    /// Data-access contract for GarrenixEstablish records.
    /// </summary>
    public interface IGarrenixEstablish
    {
        int Create(GarrenixEstablish mo);
        int Amend(GarrenixEstablish mo);
        int Amend(int id, string columnName, object value);
        List<GarrenixEstablish> GetListByColumn(string columnName, object value);
        List<GarrenixEstablish> GetAllq();
        int Delete(int id);
        GarrenixEstablish GetId(int uID);
        /// <summary>
        /// Paged read: the caller supplies page index and size and receives the record and page
        /// totals through the two out parameters, alongside the returned list.
        /// </summary>
        List<GarrenixEstablish> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        List<GarrenixEstablish> GetListtj(string strWhere);
        List<GarrenixEstablish> GetListqz(string strWhere);
        List<GarrenixEstablish> GetListpx(string strWhere);
        /// <summary>
        /// Filters by a raw condition string rather than a column and value pair, then pages the
        /// same way as GetAll.
        /// </summary>
        List<GarrenixEstablish> GetListByColumnb(string Condition, int PageIndex, int PageSize, out int RecordCount, out int PageCount);

    }
}
