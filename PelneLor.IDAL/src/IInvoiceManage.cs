/*
 * Declares the data-layer contract for InvoiceManage records: create, delete and amend each take a
 * whole model and return an int, and two lookups return lists.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// InvoiceManage数据层接口（SQLServerDAL.InvoiceManage实现）
    /// </summary>
    public interface IInvoiceManage
    {
        int Create(PelneLor.Model.InvoiceManage Proc);
        int Delete(PelneLor.Model.InvoiceManage Proc);
        int Amend(PelneLor.Model.InvoiceManage Proc);
        List<PelneLor.Model.InvoiceManage> GetId(int yx_ID);
        List<PelneLor.Model.InvoiceManage> GetAll();
    }
}
