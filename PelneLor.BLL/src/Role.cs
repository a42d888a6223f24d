/*
 * Business-layer pass-through for role records, forwarding create, update, delete and list queries
 * to a factory-created data-access object.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
    /// <summary>
    /// Role 的摘要说明
    /// </summary>
    public class Role
    {
        /// <summary>
        /// Not readonly; obtained per instance from CreateRole.
        /// </summary>
        private IRole CO = DataAccess.CreateRole();
        public int Create(PelneLor.Model.Role mr)
        {
            return CO.Create(mr);
        }
        public int Amend(PelneLor.Model.Role mr)
        {
            return CO.Amend(mr);
        }
        /// <summary>
        /// Deletes by passing the whole model.
        /// </summary>
        public int Delect(PelneLor.Model.Role mr)
        {
            return CO.Delete(mr);
        }
        public List<PelneLor.Model.Role> GetAll()
        {
            return CO.GetAll();
        }
        /// <summary>
        /// 获取会员等级<strong>单个字段</strong>的列表（仅ID和Name）
        /// </summary>
        /// <returns>会员等级列表</returns>
        public List<PelneLor.Model.Role> GetAlllist()
        {
            return CO.GetAlllist();
        }
        /// <summary>
        /// The column name and value go to the data layer unchecked, and the returned list is
        /// passed back as it is.
        /// </summary>
        public List<PelneLor.Model.Role> GetListByColumn(string columnName, object value)
        {
            return CO.GetListByColumn(columnName, value);
        }
    }
}
