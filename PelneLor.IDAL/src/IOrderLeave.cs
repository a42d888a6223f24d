/*
 * Declares an Exists/Add/Update/Delete/GetModel/GetList contract for OrderLeave keyed by int ID.
 * Only Add returns an int, and GetList filters by a where string.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// OrderLeave数据层接口（SQLServerDAL.OrderLeave实现）
    /// </summary>
    public interface IOrderLeave
    {
        bool Exists(int ID);
        int Add(PelneLor.Model.OrderLeave model);
        void Update(PelneLor.Model.OrderLeave model);
        void Delete(int ID);
        PelneLor.Model.OrderLeave GetModel(int ID);
        List<PelneLor.Model.OrderLeave> GetList(string strWhere);
    }
}
