/*
 * Declares OrderInvoice data access. Create, delete and amend take a whole model and return an
 * int, and the reads return all rows, rows matching one column value, or a key search.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// OrderInvoice数据层接口（SQLServerDAL.OrderInvoice实现）
    /// </summary>
    public interface IOrderInvoice
    {
        int Create(PelneLor.Model.OrderInvoice oi);
        int Delete(PelneLor.Model.OrderInvoice oi);
        int Amend(PelneLor.Model.OrderInvoice oi);
        List<PelneLor.Model.OrderInvoice> GetAll();
        List<PelneLor.Model.OrderInvoice> GetListByColumn(string columnName, object value);
        List<PelneLor.Model.OrderInvoice> QuickSearch(string columnName, string searchKey);
    }
}
