using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
    /// <summary>
    /// HailFellowGroup 的摘要说明
    /// </summary>
    public class HailFellowGroup
    {
        /// <summary>
        /// The group data access is created once for each instance through the factory.
        /// </summary>
        private IHailFellowGroup CO = DataAccess.CreateHailFellowGroup();
        /// <summary>
        /// 添加黑名单
        /// </summary>
        /// <param name="mo">Model</param>
        /// <returns>受影响行数</returns>
        public int Create(PelneLor.Model.HailFellowGroup mo)
        {
            return CO.Create(mo);
        }
        /// <summary>
        /// 修改黑名单
        /// </summary>
        /// <param name="mo">Model</param>
        /// <returns>受影响行数</returns>
        public int Amend(PelneLor.Model.HailFellowGroup mo)
        {
            return CO.Amend(mo);
        }
        /// <summary>
        /// 修改(单个字段)
        /// </summary>
        /// <param name="id">记录ID值</param>
        /// <param name="columnName">字段名</param>
        /// <param name="value">字段值</param>
        /// <returns>受影响行数</returns>
        public int Amend(int id, string columnName, object value)
        {
            // Updates one named column for the record with this ID; the column is passed through
            // unchecked.
            return CO.Amend(id, columnName, value);
        }
        /// <summary>
        /// 通过用户名查找修改黑名单表字段的值
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="columnName">字段名</param>
        /// <param name="value">字段值</param>
        /// <returns>受影响行数</returns>
        public int Amend(string userName, string columnName, object value, string columnName1, object value1)
        {
            // Finds rows by user name, then sets two column and value pairs at once.
            return CO.Amend(userName, columnName, value, columnName1, value1);
        }
        /// <summary>
        /// 删除黑名单
        /// </summary>
        /// <param name="mo">Model</param>
        /// <returns>受影响行数</returns>
        public int Delect(PelneLor.Model.HailFellowGroup mo)
        {
            // The model must carry the key the data layer uses to delete.
            return CO.Delete(mo);
        }
        /// <summary>
        /// 获取黑名单列表
        /// </summary>
        /// <returns>黑名单列表</returns>
        public List<PelneLor.Model.HailFellowGroup> GetAll()
        {
            // Returns every record, with no paging.
            return CO.GetAll();
        }
        /// <summary>
        /// 获取对象属性列表
        /// </summary>
        /// <returns></returns>
        public List<PelneLor.Model.HailFellowGroup> GetListByColumn(string columnName, object value)
        {
            return CO.GetListByColumn(columnName, value);
        }
        /// <summary>
        /// A second single-column lookup; how it differs from GetListByColumn is set in the data
        /// layer.
        /// </summary>
        public List<PelneLor.Model.HailFellowGroup> GetListByColumna(string columnName, object value)
        {
            return CO.GetListByColumna(columnName, value);
        }
    }
}
