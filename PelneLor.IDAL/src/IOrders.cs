/*
 * Declares order data access in which orders are addressed by a string order ID. It has
 * model-based create and amend, two UpdateOrders forms, and a product-info DataSet selected by a
 * where string. Reads come both plain and paged.
 */
using System.Collections.Generic;
using System.Data;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// 订单数据层接口（SQLServerDAL.Orders实现）
    /// </summary>
    public interface IOrders
    {
        int Create(Orders mo);
        int Amend(Orders mo);
        int Delete(string OrderId);
        List<Orders> GetAll();
        List<Orders> GetListByColumn(string columnName, object value);
        List<Orders> QuickSearch(string columnName, string searchKey);
        /// <summary>
        /// Sets one named column on the order with the given ID, as opposed to the model overload
        /// below it.
        /// </summary>
        int UpdateOrders(string col, object value, string orderID);
        int UpdateOrders(Orders model);
        DataSet GetProductInfo(string whereStr);
        Orders GetId(string OrderId);
        /// <summary>
        /// The paged reads fill RecordCount and PageCount through out parameters, which lets
        /// callers build a pager without a second query.
        /// </summary>
        List<Orders> GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        List<Orders> GetListByColumn(string columnName, object value, string columnName1, object value1, int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        List<Orders> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount);
    }
}
