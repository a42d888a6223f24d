/*
 * Declares PelneLor_ShopType storage with model writes, a column amend by id, filtered and
 * unfiltered lists, GetAllq, and a paged read.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    public interface IYXShop_ShopType
    {
        int Create(PelneLor_ShopType mo);
        int Delete(PelneLor_ShopType mo);
        int Amend(PelneLor_ShopType mo);
        int Amend(int id, string columnName, object value);
        List<PelneLor_ShopType> GetListByColumn(string columnName, object value);
        List<PelneLor_ShopType> GetListByColumn();
        /// <summary>
        /// Paged read with no filter, returning totals through Recordes and PageCount.
        /// </summary>
        List<PelneLor_ShopType> GetPages(int pageIndex, int pageSize, out int Recordes, out int PageCount);
        List<PelneLor_ShopType> GetAllq();
    }
}
