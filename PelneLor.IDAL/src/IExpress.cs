/*
 * Contract for Express records keyed by an int EX_Id, with GetMaxId alongside the add, update,
 * delete and read calls.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// Express数据层接口（SQLServerDAL.Express实现）
    /// </summary>
    public interface IExpress
    {
        int GetMaxId();
        bool Exists(int EX_Id);
        int Add(PelneLor.Model.Express model);
        void Update(PelneLor.Model.Express model);
        void Delete(int EX_Id);
        PelneLor.Model.Express GetModel(int EX_Id);
        List<PelneLor.Model.Express> GetList();
    }
}
