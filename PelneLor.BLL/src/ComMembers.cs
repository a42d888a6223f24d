/*
 * Forwards ComMembers operations to one data-access object from the factory and adds no logic of
 * its own. There are two Amend forms: one saves a whole model, and the other sets a single named
 * column on the row with the given id.
 */
using System.Collections.Generic;
using PelneLor.Model;

namespace PelneLor.BLL
{
    #region ComMembers
    /// <summary>
    /// 会员资料
    /// </summary>
    public class ComMembers
    {
        /// <summary>
        /// Created once per instance by the field initializer.
        /// </summary>
        private PelneLor.IDAL.IComMembers ICM = PelneLor.DALFactory.DataAccess.CreateComMembers();

        /// <summary>
        /// 添加
        /// </summary>
        public int Create(PelneLor.Model.ComMembers uc)
        {
            return ICM.Create(uc);
        }
        /// <summary>
        /// 修改
        /// </summary>
        public int Amend(PelneLor.Model.ComMembers uc)
        {
            return ICM.Amend(uc);
        }
        public int Amend(int id, string columnName, object value)
        {
            // columnName and value reach the data layer exactly as passed, with no check here.
            return ICM.Amend(id, columnName, value);
        }
        /// <summary>
        /// 删除
        /// </summary>
        public int Delete(int id)
        {
            return ICM.Delete(id);
        }

        #region 根据ID查询表
        public PelneLor.Model.ComMembers GetId(int uID)
        {
            return ICM.GetId(uID);
        }
        #endregion

        #region 查询所有
        public List<PelneLor.Model.ComMembers> GetAll()
        {
            return ICM.GetAll();
        }
        #endregion

        #region 自定义查询
        /// <summary>
        /// 自定义查询
        /// </summary>
        public List<PelneLor.Model.ComMembers> GetListByColumn(string columnName, object value)
        {
            return ICM.GetListByColumn(columnName, value);
        }
        #endregion
    }
    #endregion
}
