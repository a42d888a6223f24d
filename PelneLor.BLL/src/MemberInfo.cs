/*
 * Gathers member-record operations and routes each to one data-access object from
 * DataAccess.CreateMemberInfo. These cover several update forms, create, delete, lookups by column
 * or name, quick search, balance top-up and paged listing. Nothing is computed here: every
 * argument, return value and out parameter passes through as the data layer gives it. Reads come
 * back as model lists or as DataTable objects depending on the overload, so callers choose the
 * overload by the shape they need.
 */
using System.Data;
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{
	/// <summary>
	/// MemberInfo
	/// </summary>
	public class MemberInfo
	{
		/// <summary>
		/// Set only by this initializer, so every method of an instance uses the same data-access
		/// object.
		/// </summary>
		private readonly PelneLor.IDAL.IMemberInfo dal=PelneLor.DALFactory.DataAccess.CreateMemberInfo();
		public MemberInfo()
		{}
		#region  ExtensionMethod
        /// <summary>
        /// 后台全部修改
        /// </summary>
        /// <param name="UID"></param>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <param name="columnName1"></param>
        /// <param name="value1"></param>
        /// <returns></returns>
        public int Amend(string UID, string columnName, object value, string columnName1, object value1)
        {
            // Forwards the two column/value pairs in the order given. The record is keyed by the
            // string UID, unlike the three-argument Amend below, which uses an int id.
            return dal.Amend(UID, columnName, value, columnName1, value1);
        }

        /// <summary>
        /// 实例参数修改
        /// </summary>
        /// <param name="id"></param>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public int Amend(int id, string columnName, object value)
        {
            return dal.Amend(id, columnName, value);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="mi">实体对象</param>
        /// <returns>长度</returns>
        public int Amend(PelneLor.Model.MemberInfo mi)
        {
            return dal.Amend(mi);
        }

        /// <summary>
        /// Amenddj, Amendhyz, Amendje and Amendrq each take a whole MemberInfo and call the
        /// data-layer method of the same name. Which fields each one writes is decided there, not
        /// here.
        /// </summary>
        public int Amenddj(PelneLor.Model.MemberInfo mi)
        {
            return dal.Amenddj(mi);
        }

        public int Amendhyz(PelneLor.Model.MemberInfo mi)
        {
            return dal.Amendhyz(mi);
        }

        public int Amendje(PelneLor.Model.MemberInfo mi)
        {
            return dal.Amendje(mi);
        }

        public int Amendrq(PelneLor.Model.MemberInfo mi)
        {
            return dal.Amendrq(mi);
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public int Create(PelneLor.Model.MemberInfo mi)
		{
            return dal.Create(mi);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int id)
		{
            return dal.Delete(id);
		}

        /// <summary>
        /// 获取全部
        /// </summary>
        /// <returns></returns>
        public DataTable GetAll()
        {
            return dal.GetAll();
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <param name="columnName1"></param>
        /// <param name="searchKey"></param>
        /// <returns></returns>
        public DataTable GetListByColumn(string columnName, object value, string columnName1, string searchKey)
        {
            return dal.GetListByColumn(columnName, value,columnName1,searchKey);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<PelneLor.Model.MemberInfo> GetListByColumn(string columnName, object value)
        {
            return dal.GetListByColumn(columnName, value);
        }

        /// <summary>
        /// 双条件获取
        /// </summary>
        public DataTable GetListByColumns(string columnName, object value, string columnName1, object value1)
        {
            return dal.GetListByColumns(columnName, value, columnName1, value1);
        }

        /// <summary>
        /// 快速查询
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="searchKey"></param>
        /// <returns></returns>
        public List<PelneLor.Model.MemberInfo> QuickSearch(string columnName, string searchKey)
        {
            return dal.QuickSearch(columnName, searchKey);
        }

        /// <summary>
        ///为用户充值
        /// </summary>
        public int addUserMoney(int userID, decimal money)
        {
            // Forwards the amount unchanged as a decimal, so no precision is lost before the data
            // layer. The int returned is whatever that layer reports.
            return dal.addUserMoney(userID, money);
        }

        /// <summary>
        /// 添加心愿清单（根据Name获取Id）
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <returns>UID</returns>
        public int getUserIDByName(string userName)
        {
            return dal.getUserIDByName(userName);
        }

        /// <summary>
        /// 判断信息是否存在
        /// </summary>
        public bool userExist(string userName)
        {
            return dal.userExist(userName);
        }

        public PelneLor.Model.MemberInfo Getpd(string UID)
        {
            return dal.Getpd(UID);
        }

        public List<PelneLor.Model.MemberInfo> Gethy(int id)
        {
            return dal.Gethy(id);
        }

        /// <summary>
        /// 获取全部
        /// </summary>
        /// <returns></returns>
        public DataTable GetAll(string UID,string MemberTypeId,int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // This paged overload shares the name GetAll with the parameterless one. RecordCount
            // and PageCount come back exactly as the data layer assigns them.
            return dal.GetAll(UID, MemberTypeId, PageIndex, PageSize, out RecordCount, out PageCount);
        }

		#endregion  ExtensionMethod

        #region 原始作废的方法，为了兼容性，暂时保留

        public DataTable GetId(string UID)
        {
            return dal.GetId(UID);
        }
        /// <summary>
        /// Overloads Create(MemberInfo), so passing a string selects this void form, which returns
        /// no count to the caller.
        /// </summary>
        public void Create(string ID)
        {
            dal.Create(ID);
        }

        #endregion
	}
}
