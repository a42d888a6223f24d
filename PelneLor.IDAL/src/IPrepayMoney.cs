/*
 * Declares PrepayMoney data access, mirroring IPaymentMoney. It has int-ID and string-order-ID
 * overloads for delete and lookup, a DataTable by order ID, and filtered lists.
 */
using System.Collections.Generic;
using System.Data;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// PrepayMoney数据层接口（SQLServerDAL.PrepayMoney实现）
    /// </summary>
    public interface IPrepayMoney
    {
        bool Exists(int ID);
        /// <summary>
        /// Unlike IPaymentMoney.Add, this returns nothing, so the caller gets no value back from
        /// it.
        /// </summary>
        void Add(PelneLor.Model.PrepayMoney model);
        void Update(PelneLor.Model.PrepayMoney model);
        int UpdateMoney(PelneLor.Model.PrepayMoney model);
        void Delete(int ID);
        int Delete(string orderID);
        PelneLor.Model.PrepayMoney GetModel(int ID);
        PelneLor.Model.PrepayMoney GetModel(string orderID);
        DataTable GetDT(string orderID);
        List<PelneLor.Model.PrepayMoney> GetList(string strWhere);
    }
}
