/*
 * Declares the data-layer contract for LineItem rows. It mixes whole-model writes with writes
 * keyed by order ID and product ID, and offers filtered reads that return either typed lists or a
 * DataTable.
 */
using System.Collections.Generic;
using System.Data;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// LineItem数据层接口（SQLServerDAL.LineItem实现）
    /// </summary>
    public interface ILineItem
    {
        int Create(PelneLor.Model.LineItem li);
        int Delete(PelneLor.Model.LineItem li);
        int Amend(PelneLor.Model.LineItem li);
        /// <summary>
        /// Takes the product key, order key and new quantity as separate values, so the caller
        /// needs no LineItem model.
        /// </summary>
        int Update(int ProductID, string OrderID, int Quantity);
        int Del(string orderID, int productID);
        System.Collections.Generic.List<PelneLor.Model.LineItem> GetAll();
        System.Collections.Generic.List<PelneLor.Model.LineItem> GetListByColumn(string columnName, object value);
        /// <summary>
        /// Takes one condition string in place of a column/value pair.
        /// </summary>
        System.Collections.Generic.List<PelneLor.Model.LineItem> GetListByColumn(string Condition);
        System.Collections.Generic.List<PelneLor.Model.LineItem> GetListByColumn(string columnName, object value,string columnName1, object value1);
        /// <summary>
        /// Unlike the other reads, this one takes a page size and returns an untyped DataTable.
        /// </summary>
        DataTable GetAll(int PageSize, string columnName, object value);
        System.Collections.Generic.List<PelneLor.Model.LineItem> QuickSearch(string columnName, string searchKey);
    }
}
