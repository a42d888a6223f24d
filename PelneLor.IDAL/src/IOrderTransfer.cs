/*
 * Declares the same Exists/Add/Update/Delete/GetModel/GetList pattern as IOrderLeave, here for
 * OrderTransfer rows keyed by int ID. GetList is filtered by a where string.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// OrderTransfer数据层接口（SQLServerDAL.OrderTransfer实现）
    /// </summary>
    public interface IOrderTransfer
    {
        bool Exists(int ID);
        int Add(PelneLor.Model.OrderTransfer model);
        void Update(PelneLor.Model.OrderTransfer model);
        void Delete(int ID);
        PelneLor.Model.OrderTransfer GetModel(int ID);
        List<PelneLor.Model.OrderTransfer> GetList(string strWhere);
    }
}
