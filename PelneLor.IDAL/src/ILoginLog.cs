/*
 * Declares LoginLog data access: model-based create and delete, a single-column amend addressed by
 * int ID, and typed list reads.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// LoginLog数据层接口（SQLServerDAL.LoginLog实现）
    /// </summary>
    public interface ILoginLog
    {
        int Create(PelneLor.Model.LoginLog hfl);
        int Delete(PelneLor.Model.LoginLog hfl);
        /// <summary>
        /// Only the named column is set, to value; no model is needed.
        /// </summary>
        int Amend(int id, string columnName, object value);
        List<PelneLor.Model.LoginLog> GetAll();
        List<PelneLor.Model.LoginLog> GetListByColumn(string columnName, object value);
    }
}
