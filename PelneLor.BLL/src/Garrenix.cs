/*
 * Business-layer pass-through for Garrenix records. Create, full or single-column update, delete
 * and list queries all go to one factory-created data-access object, and the affected-row counts
 * or lists it produces are returned as they are.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
    /// <summary>
    /// Garrenix 的摘要说明
    /// </summary>
    public class Garrenix
    {
        private readonly IGarrenix sp = DataAccess.CreateGarrenix();
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="mo">PelneLor.Model.Garrenix</param>
        /// <returns>受影响行数</returns>
        public int Create(PelneLor.Model.Garrenix mo)
        {
            return sp.Create(mo);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="mo">PelneLor.Model.Garrenix</param>
        /// <returns>受影响行数</returns>
        public int Amend(PelneLor.Model.Garrenix mo)
        {
            return sp.Amend(mo);
        }
        /// <summary>
        /// 修改(单个字段)
        /// </summary>
        /// <param name="id">记录ID值</param>
        /// <param name="columnName">列名</param>
        /// <param name="value">列值</param>
        /// <returns>受影响行数</returns>
        public int Amend(int id, string columnName, object value)
        {
            // Targets only the named column of the row with this id; the column name is passed
            // through without checking.
            return sp.Amend(id, columnName, value);
        }
        /// <summary>
        /// Spelled Delect here but calls the data layer's Delete, passing the whole model rather
        /// than an ID.
        /// </summary>
        public int Delect(PelneLor.Model.Garrenix mo)
        {
            return sp.Delete(mo);
        }
        public List<PelneLor.Model.Garrenix> GetAll()
        {
            return sp.GetAll();
        }
        /// <summary>
        /// 获取对象属性列表
        /// </summary>
        /// <returns></returns>
        public List<PelneLor.Model.Garrenix> GetListByColumn(string columnName, object value)
        {
            return sp.GetListByColumn(columnName, value);
        }
    }
}
