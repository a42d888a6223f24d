using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{
	/// <summary>
	/// LoginLog
	/// </summary>
	public class LoginLog
	{
        /// <summary>
        /// Login-log records; every method forwards to this data-access object.
        /// </summary>
        PelneLor.IDAL.ILoginLog CO = PelneLor.DALFactory.DataAccess.CreateLoginLog();

		/// <summary>
		/// 增加一条数据
		/// </summary>

        public int Create(PelneLor.Model.LoginLog ll)
		{
            return CO.Create(ll);
		}

        /// <summary>
        /// 修改参数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public int Amend(int id, string columnName, object value)
        {
            return CO.Amend(id, columnName, value);
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>

        public int Delect(PelneLor.Model.LoginLog ll)
		{
            return CO.Delete(ll);
		}

		/// <summary>
		/// 获取全部
		/// </summary>
		/// <returns></returns>
        public List<PelneLor.Model.LoginLog> GetAll()
		{
            return CO.GetAll();
		}

        /// <summary>
        /// 获得数据列表LogClassName
        /// </summary>
        public List<PelneLor.Model.LoginLog> GetListByColumn(string columnName, object value)
        {
            return CO.GetListByColumn(columnName, value);
        }
    }
}
