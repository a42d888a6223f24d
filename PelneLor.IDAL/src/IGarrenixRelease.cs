/*
 * Declares data access for GarrenixRelease records: model writes, column amends by id, id-based
 * delete and lookup, an unpaged list, a paged list with out totals, and several where-string list
 * queries.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    /// <summary>
    /// Data-access contract for GarrenixRelease records.
    /// </summary>
    public interface IGarrenixRelease
    {
        int Create(GarrenixRelease mo);
        int Amend(GarrenixRelease mo);
        int Amend(int id, string columnName, object value);
        List<GarrenixRelease> GetListByColumn(string columnName, object value);
        List<GarrenixRelease> GetAllq();
        int Delete(int id);
        GarrenixRelease GetId(int uID);
        List<GarrenixRelease> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        List<GarrenixRelease> GetListtj(string strWhere);
        List<GarrenixRelease> GetListpx(string strWhere);
        List<GarrenixRelease> GetListpx1(string strWhere);
        /// <summary>
        /// Unlike GarrenixEstablish's condition-string paging, this paged read filters by a single
        /// column name and value and returns record and page totals through the out parameters.
        /// </summary>
        List<GarrenixRelease> GetListByColumnb(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount); 
    }
}
