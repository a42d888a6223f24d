/*
 * Contract for BankAccount records keyed by an int id. Its three paged list reads return totals
 * through out parameters, and GetPages also takes where and order strings. GetUserID and GetTypeID
 * map a name to an int.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// BankAccount数据层接口（SQLServerDAL.BankAccount实现）
    /// </summary>
    public interface IBankAccount
    {
        int Create(PelneLor.Model.BankAccount tm);
        int Delete(int id);
        int Amend(PelneLor.Model.BankAccount tm);
        PelneLor.Model.BankAccount GetId(int ID);
        List<PelneLor.Model.BankAccount> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        List<PelneLor.Model.BankAccount> GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        List<PelneLor.Model.BankAccount> GetPages(int PageIndex, int PageSize, out int RecordCount, out int PageCount, string strWhere, string strOrder);
        int GetUserID(string userName);
        int GetTypeID(string typeName);
    }
}
