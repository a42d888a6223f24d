/*
 * Declares data access for GarrenixHy records: model-based create and amend, a column amend keyed
 * by id, id-based delete and lookup, and unpaged, paged and where-string lists.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    /// <summary>
    /// Data-access contract for GarrenixHy records.
    /// </summary>
    public interface IGarrenixHy
    {
        int Create(GarrenixHy mo);
        int Amend(GarrenixHy mo);
        int Amend(int id, string columnName, object value);
        List<GarrenixHy> GetListByColumn(string columnName, object value);
        List<GarrenixHy> GetAllq();
        int Delete(int id);
        /// <summary>
        /// Deleteq has the same signature as Delete, so callers choose between them only by name.
        /// </summary>
        int Deleteq(int id);
        GarrenixHy GetId(int uID);
        List<GarrenixHy> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        List<GarrenixHy> GetListtj(string strWhere);

    }
}
