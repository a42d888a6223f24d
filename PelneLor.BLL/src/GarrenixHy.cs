/*
 * Forwards GarrenixHy operations to one data-access object from the factory, and keeps no state
 * besides it. Delect and Delectq call different delete methods, and GetAll and GetAllq call
 * different queries. Choosing the suffixed name therefore changes which data-layer method runs.
 */
using System.Collections.Generic;
using PelneLor.Model;

namespace PelneLor.BLL
{
    #region GarrenixHy
    /// <summary>
    /// 积分转成会员观察表
    /// </summary>
    public class GarrenixHy
    {
        /// <summary>
        /// Initialized once per instance at construction.
        /// </summary>
        private readonly PelneLor.IDAL.IGarrenixHy sp = PelneLor.DALFactory.DataAccess.CreateGarrenixHy();

        /// <summary>
        /// 添加
        /// </summary>
        public int Create(PelneLor.Model.GarrenixHy mo)
        {
            return sp.Create(mo);
        }
        /// <summary>
        /// 修改
        /// </summary>
        public int Amend(PelneLor.Model.GarrenixHy mo)
        {
            return sp.Amend(mo);
        }
        public int Amend(int id, string columnName, object value)
        {
            return sp.Amend(id, columnName, value);
        }
        /// <summary>
        /// 删除
        /// </summary>
        public int Delect(int id)
        {
            return sp.Delete(id);
        }
        /// <summary>
        /// 删除
        /// </summary>
        public int Delectq(int id)
        {
            // Calls Deleteq, not Delete, although both take only the id.
            return sp.Deleteq(id);
        }
        /// <summary>
        /// 查询
        /// </summary>
        public List<PelneLor.Model.GarrenixHy> GetAllq()
        {
            return sp.GetAllq();
        }
        #region 自定义查询
        /// <summary>
        /// 自定义查询
        /// </summary>
        public List<PelneLor.Model.GarrenixHy> GetListByColumn(string columnName, object value)
        {
            return sp.GetListByColumn(columnName, value);
        }
        #endregion
        #region 根据ID查询表
        public PelneLor.Model.GarrenixHy GetId(int uID)
        {
            return sp.GetId(uID);
        }
        #endregion
        #region 查询所有
        public List<PelneLor.Model.GarrenixHy> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // Returns one page as a list. The data call sets RecordCount and PageCount through the
            // out parameters.
            return sp.GetAll(PageIndex, PageSize, out RecordCount, out PageCount);
        }
        #endregion
        #region 根据条件查询
        /// <summary>
        /// 根据条件查询
        /// </summary>
        public List<PelneLor.Model.GarrenixHy> GetListtj(string strWhere)
        {
            // strWhere is passed on as raw text. GetListByColumn, by contrast, sends a column name
            // and a value separately.
            return sp.GetListtj(strWhere);
        }
        #endregion
    }
    #endregion
}
