/*
 * Business-layer pass-through for GarrenixRelease records. It forwards create, update, delete,
 * single lookup and several list queries to a factory-created data-access object. Every method
 * returns the data layer's result untouched, and filter strings, column names and paging values
 * are handed on without validation. The paged methods leave both out counts to the data layer.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
    /// <summary>
    /// GarrenixRelease 的摘要说明
    /// </summary>
    public class GarrenixRelease
    {
        /// <summary>
        /// Readonly and created per instance, so one instance always talks to the same data-access
        /// object.
        /// </summary>
        private readonly IGarrenixRelease sp = DataAccess.CreateGarrenixRelease();
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="mo">PelneLor.Model.GarrenixRelease</param>
        /// <returns>受影响行数</returns>
        public int Create(PelneLor.Model.GarrenixRelease mo)
        {
            return sp.Create(mo);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="mo">PelneLor.Model.GarrenixRelease</param>
        /// <returns>受影响行数</returns>
        public int Amend(PelneLor.Model.GarrenixRelease mo)
        {
            return sp.Amend(mo);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="id">记录ID值</param>
        /// <param name="columnName">列名</param>
        /// <param name="value">列值</param>
        /// <returns>受影响行数</returns>
        public int Amend(int id, string columnName, object value)
        {
            return sp.Amend(id, columnName, value);
        }
        /// <summary>
        /// Deletes by ID, unlike Garrenix, which deletes by model.
        /// </summary>
        public int Delect(int id)
        {
            return sp.Delete(id);
        }

        /// <summary>
        /// Takes no arguments, so the rows GetAllq returns are decided entirely in the data layer.
        /// </summary>
        public List<PelneLor.Model.GarrenixRelease> GetAllq()
        {
            return sp.GetAllq();
        }
        /// <summary>
        /// 获取对象属性列表
        /// </summary>
        /// <returns></returns>
        public List<PelneLor.Model.GarrenixRelease> GetListByColumn(string columnName, object value)
        {
            return sp.GetListByColumn(columnName, value);
        }
        /// <summary>
        /// 查询单条信息
        /// </summary>
        /// <param name="uID">记录ID值</param>
        /// <returns>单条信息</returns>
        public PelneLor.Model.GarrenixRelease GetId(int uID)
        {
            return sp.GetId(uID);
        }
        public List<PelneLor.Model.GarrenixRelease> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            return sp.GetAll(PageIndex, PageSize, out RecordCount, out PageCount);
        }
        /// <summary>
        /// GetListtj, GetListpx and GetListpx1 share one signature, and each forwards its where
        /// string to the data-layer method of the same name, so callers choose the variant only by
        /// its name.
        /// </summary>
        public List<PelneLor.Model.GarrenixRelease> GetListtj(string strWhere)
        {
            return sp.GetListtj(strWhere);
        }
        public List<PelneLor.Model.GarrenixRelease> GetListpx(string strWhere)
        {
            return sp.GetListpx(strWhere);
        }
        public List<PelneLor.Model.GarrenixRelease> GetListpx1(string strWhere)
        {
            return sp.GetListpx1(strWhere);
        }

    /// <summary>
    /// Paged counterpart of GetListByColumn; RecordCount and PageCount are set by the data layer.
    /// </summary>
    public List<PelneLor.Model.GarrenixRelease> GetListByColumnb(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
    {
        return sp.GetListByColumnb(columnName, value,PageIndex,PageSize,out RecordCount,out PageCount);
    }
    }
}
