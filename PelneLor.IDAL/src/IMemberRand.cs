/*
 * Declares MemberRand data access: model-based writes, an int-returning ts call that takes an ID,
 * and list reads by ID through GetId or GetzId, or of all rows.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// MemberRand数据层接口（SQLServerDAL.MemberRand实现）
    /// </summary>
    public interface IMemberRand
    {
        int Create(PelneLor.Model.MemberRand Mr);
        int Delete(PelneLor.Model.MemberRand Mr);
        int Amend(PelneLor.Model.MemberRand Mr);
        int ts(int id);
        List<PelneLor.Model.MemberRand> GetId(int id);
        List<PelneLor.Model.MemberRand> GetzId(int id);
        List<PelneLor.Model.MemberRand> GetAll();
    }
}
