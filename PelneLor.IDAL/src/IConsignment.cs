/*
 * Contract for Consignment records keyed by an int ID, with the usual write calls and list reads
 * filtered by a strWhere string.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// Consignment数据层接口（SQLServerDAL.Consignment实现）
    /// </summary>
    public interface IConsignment
    {
        bool Exists(int ID);
        int Add(PelneLor.Model.Consignment model);
        void Update(PelneLor.Model.Consignment model);
        void Delete(int ID);
        PelneLor.Model.Consignment GetModel(int ID);
        System.Collections.Generic.List<PelneLor.Model.Consignment> GetList(string strWhere);
    }
}
