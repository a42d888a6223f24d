/*
 * Declares the Exists/Add/Update/Delete/GetModel/GetList pattern for PayOnLine records, all keyed
 * by the int Pol_ID, with GetList filtered by a where string.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// PayOnLine数据层接口（SQLServerDAL.PayOnLine实现）
    /// </summary>
    public interface IPayOnLine
    {
        bool Exists(int Pol_ID);
        int Add(PelneLor.Model.PayOnLine model);
        void Update(PelneLor.Model.PayOnLine model);
        void Delete(int Pol_ID);
        PelneLor.Model.PayOnLine GetModel(int Pol_ID);
        List<PelneLor.Model.PayOnLine> GetList(string strWhere);
    }
}
