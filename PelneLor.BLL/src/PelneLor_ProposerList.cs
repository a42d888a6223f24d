/*
 * Business-layer wrapper for proposer list records, forwarding max ID, existence, insert, update,
 * delete, lookup and paged queries to a factory-created data-access object. Add and the
 * single-argument Update return nothing, while the two-argument Update returns the data layer's
 * int.
 */
using System.Data;
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
	/// <summary>
	/// PelneLor_ProposerList。
	/// </summary>
	public class PelneLor_ProposerList
	{
        private readonly IYXShop_ProposerList dal = DataAccess.CreateProposerList();
        public PelneLor_ProposerList(){}
        #region BasicMethod
        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int id)
		{
			return dal.Exists(id);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(PelneLor.Model.PelneLor_ProposerList model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(PelneLor.Model.PelneLor_ProposerList model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			
			dal.Delete(id);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PelneLor.Model.PelneLor_ProposerList GetModel(int id)
		{
			
			return dal.GetModel(id);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<PelneLor.Model.PelneLor_ProposerList> GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
		/// <summary>
		/// 获得全部数据列表
		/// </summary>
		public List<PelneLor.Model.PelneLor_ProposerList> GetAllList()
		{
			// Goes through GetList with an empty filter string, so it follows GetList's handling
			// of that condition.
			return GetList("");
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataTable GetPages(int PageSize, int PageIndex, out int PageRecords, out int PageSizes, string strWhere)
        {
            // Here PageSize comes before PageIndex and the where string comes last, the reverse of
            // GetAll in AuctionPrice. Both are ints, so swapping them still compiles.
            return dal.GetPages(PageSize, PageIndex, out PageRecords, out PageSizes, strWhere);
        }
        /// <summary>
        /// 更新产品推荐状态
        /// </summary>
        public int Update(PelneLor.Model.PelneLor_ProposerList model, string strWhere)
        {
            return dal.Update(model, strWhere);
        }

		#endregion  BasicMethod
	}
}
