using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{ 	
	#region Administrators
	// 管理员表
    public class Administrators
    {
        /// <summary>
        /// readonly data-layer handle for administrators.
        /// </summary>
        private readonly PelneLor.IDAL.IAdministrators dal = PelneLor.DALFactory.DataAccess.CreateAdmin();
        /// <summary>
        /// 添加管理员表
        /// </summary>
        /// <param name="mo"></param>
        /// <returns></returns>
        public int Create(PelneLor.Model.Administrators mo)
		{
			return dal.Create(mo);
		}
        /// <summary>
        /// 更新管理员表
        /// </summary>
        /// <param name="mo"></param>
        /// <returns></returns>
		public int Amend(PelneLor.Model.Administrators mo)
		{
            return dal.Amend(mo);
		}
        /// <summary>
        /// 修改当个列值  0失败 1成功
        /// </summary>
        public int Amend(int id,string columnName,object value)
        {
            return dal.Amend(id, columnName, value);
        }

        /// <summary>
        /// 彻底删除管理员。成功返回:1,不成功返回0
        /// </summary>
        public int Delect(PelneLor.Model.Administrators mo)
        {
            return dal.Delete(mo);
        }

        /// <summary>
        /// 获取管理员信息表
        /// </summary>
        /// <returns></returns>
        public List<PelneLor.Model.Administrators> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 查询指定列
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public List<PelneLor.Model.Administrators> GetListByColumn(string columnName,object value)
        {
            return dal.GetListByColumn(columnName, value);
        }

        /// <summary>
        /// 判断用户名是否存在
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public List<PelneLor.Model.Administrators> GetListpd(string columnName,object value)
        {
            return dal.GetListpd(columnName, value);
        }
	}
	#endregion

}
