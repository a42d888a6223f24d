/*
 * Contract for Backtradingpro records keyed by an int btid, with reads filtered by a strWhere
 * string and UpdateState taking an int value.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// Backtradingpro数据层接口（SQLServerDAL.Backtradingpro实现）
    /// </summary>
    public interface IBacktradingpro
    {
        int Create(PelneLor.Model.Backtradingpro model);
        void Update(PelneLor.Model.Backtradingpro model);
        void Delete(int btid);
        PelneLor.Model.Backtradingpro GetModel(int btid);
        List<Model.Backtradingpro> GetList(string strWhere);
        int UpdateState(int value, int btid);
    }
}
