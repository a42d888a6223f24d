using System.Data.SqlClient; 
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{
	/// <summary>
	/// UserCommon
	/// </summary>
	public class UserCommon
	{
		/// <summary>
		/// The factory method is CreateMember, though the interface is IUserCommon.
		/// </summary>
		PelneLor.IDAL.IUserCommon IOS=PelneLor.DALFactory.DataAccess.CreateMember();
		public UserCommon()
		{}
		#region  自定义模块

		/// <summary>
		/// 增加一条数据
		/// </summary>
        /// <param name="uc"></param>
        /// <returns></returns>
        public int Create(PelneLor.Model.UserCommon uc)
		{
            return IOS.Create(uc);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
        /// <param name="uc">实体类</param>
        /// <returns></returns>
        public int Amend(PelneLor.Model.UserCommon uc)
		{
            return IOS.Amend(uc);
		}

        /// <summary>
        /// 参数修改
        /// </summary>
        /// <param name="id"></param>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public int Amend(int id, string columnName, object value)
        {
            return IOS.Amend(id, columnName, value);
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delect(int id)
		{
			return IOS.Delete(id);
		}

        /// <summary>
        /// 获取ID
        /// </summary>
        /// <param name="uID">会员编号</param>
        /// <returns></returns>
        public PelneLor.Model.UserCommon GetId(int uID)
        {
            return IOS.GetId(uID);
        }
        /// <summary>
        /// 获取全部
        /// </summary>
        /// <returns></returns>
        public List<PelneLor.Model.UserCommon> GetAll()
        {
            return IOS.GetAll();
        }

        /// <summary>
        /// 根据其他字段查询
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public List<PelneLor.Model.UserCommon> GetListByColumn(string columnName, object value)
        {
            return IOS.GetListByColumn(columnName, value);
        }

        /// <summary>
        /// 根据其他字段查询
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public List<PelneLor.Model.UserCommon> GetListByColumns(string columnName, object value,string columnName1, object value1)
        {
            return IOS.GetListByColumns(columnName, value, columnName1, value1);
        }

        /// <summary>
        /// 用户登录
        /// </summary>
        /// <returns></returns>
        public PelneLor.Model.UserCommon UserLogin(string userName, string userPwd)
        {
            return IOS.UserLogin(userName, userPwd);
        }
        
        /// <summary>
        /// 会员登录
        /// </summary>
        /// <param name="wt">会员账号</param>
        /// <param name="hd">会员密码</param>
        /// <returns></returns>
        public List<PelneLor.Model.UserCommon> Getwt(string wt, string hd, string name)
        {
            return IOS.Getwt(wt, hd, name);
        }

        /// <summary>
        /// 根据会员ID获取用户备注名
        /// </summary>
        public SqlDataReader GetRealName(int UID)
        {
            return IOS.GetRealName(UID);
        }
        /// <summary>
        /// 根据会员账户获取用户备注名
        /// </summary>
        public SqlDataReader GetRealName(string UserName)
        {
            return IOS.GetRealName(UserName);
        }

		#endregion  ExtensionMethod
	}
}
