/*
 * Declares PaymentMoney data access in the Exists/Add/Update/Delete/GetModel/GetList pattern. It
 * uses int ID keys, plus overloads that address rows by a string order ID instead.
 */
using System.Collections.Generic;
using System.Data;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// PaymentMoney数据层接口（SQLServerDAL.PaymentMoney实现）
    /// </summary>
    public interface IPaymentMoney
    {
        bool Exists(int ID);
        int Add(PelneLor.Model.PaymentMoney model);
        void Update(PelneLor.Model.PaymentMoney model);
        /// <summary>
        /// Unlike Update, which returns nothing, this returns an int.
        /// </summary>
        int UpdateMoney(PelneLor.Model.PaymentMoney model);
        void Delete(int ID);
        int Delete(string orderID);
        PelneLor.Model.PaymentMoney GetModel(int ID);
        PelneLor.Model.PaymentMoney GetModel(string orderID);
        DataTable GetDT(string orderID);
        List<PelneLor.Model.PaymentMoney> GetList(string strWhere);
    }
}
