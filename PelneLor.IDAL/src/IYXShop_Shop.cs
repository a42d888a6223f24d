/*
 * Declares PelneLor_Shop storage with model writes, three Amend overloads, several column list
 * reads, and paged reads that return either typed lists or untyped DataSet and DataTable results
 * with totals through out parameters.
 */
using System.Data;
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    public interface IYXShop_Shop
    {
        int Create(PelneLor_Shop mo);
        int Delete(PelneLor_Shop mo);
        int Amend(PelneLor_Shop mo);
        int Amend(int id, string columnName, object value);
        /// <summary>
        /// Like the id amend but keyed by UID and with an extra int type argument.
        /// </summary>
        int Amend(int UID, string columnName, object value, int type);
        List<PelneLor_Shop> GetListByColumn(string columnName, object value);
        List<PelneLor_Shop> GetListByColumn(string columnName, object value, int PageIndex,
                                          int PageSize, out int RecordCount, out int PageCount);
        List<PelneLor_Shop> GetList();
        List<PelneLor_Shop> GetPages(string whereStr, int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        List<PelneLor_Shop> GetListByColumnByIsUse(string columnName, object value);

        /// <summary>
        /// Overloads the typed GetPages with an Order string and returns a DataSet instead of a
        /// list.
        /// </summary>
        DataSet GetPages(string whereStr, int PageIndex, int PageSize, out int RecordCount,
            out int PageCount, string Order);

        /// <summary>
        /// Takes field, condition, table and order-by strings directly, so the caller shapes the
        /// whole query.
        /// </summary>
        DataTable SalesPromotion(string Field, string Condition, string Table, string OrderBy,
            int PageIndex, int PageSize, out int RecordCount, out int PageCount); 

        DataTable GetSearch(string strWhere, string OrderBy, int PageIndex, int PageSize, out int RecordCount, out int PageCount);

     
    }
}
