using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{
	/// <summary>
	/// PelneLor_Tag
	/// </summary>
	public class PelneLor_Tag
	{
		/// <summary>
		/// Each instance gets its own data-access object from the factory, so this class holds no
		/// state beyond it.
		/// </summary>
		private readonly PelneLor.IDAL.IYXShop_Tag dal = PelneLor.DALFactory.DataAccess.CreatePelneLor_Tag();
		public PelneLor_Tag()
		{}
		#region  ExtensionMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PelneLor.Model.PelneLor_Tag model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(PelneLor.Model.PelneLor_Tag model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int Tag_ID)
		{
			dal.Delete(Tag_ID);
		}

        /// <summary>
        /// 星型删除
        /// </summary>
        public int DeleteAll(string Tag_ID)
        {
            return dal.DeleteAll(Tag_ID);
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PelneLor.Model.PelneLor_Tag GetModel(int Tag_ID)
		{			
			return dal.GetModel(Tag_ID);
		}

        
        /// <summary>
        /// 根据条件获得数据列表
        /// </summary>
        public List<PelneLor.Model.PelneLor_Tag> GetTagListByWhere(string where)
        {
            return dal.GetTagListByWhere(where);
        }

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <param name="PageIndex">当前页码</param>
		/// <param name="PageSize">每页显示条数</param>
		/// <param name="RecordCount">总记录数</param>
		/// <param name="PageCount">总页数</param>
        /// <returns>List</returns>
        public List<PelneLor.Model.PelneLor_Tag> GetList(string strWhere, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
		{
            return dal.GetList(strWhere, PageIndex, PageSize, out RecordCount, out PageCount);
		}
		#endregion  ExtensionMethod
	}
}
