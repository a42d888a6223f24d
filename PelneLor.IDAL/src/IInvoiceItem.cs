/*
 * Contract for InvoiceItem records keyed by an int ID, with list reads filtered either by a
 * strWhere string or by a column name and value.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// InvoiceItem数据层接口（SQLServerDAL.InvoiceItem实现）
    /// </summary>
    public interface IInvoiceItem
    {
        bool Exists(int ID);
        int Add(PelneLor.Model.InvoiceItem model);
        void Update(PelneLor.Model.InvoiceItem model);
        void Delete(int ID);
        PelneLor.Model.InvoiceItem GetModel(int ID);
        List<PelneLor.Model.InvoiceItem> GetList(string strWhere);
        List<PelneLor.Model.InvoiceItem> GetListByColumn(string columnName, object value);
    }
}
