/*
 * Declares PelneLor_ProposerList storage keyed by int id, with GetMaxId, a where-string list, and
 * a paged DataTable read that takes page size before page index.
 */
using System.Data;
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
	/// <summary>
	/// 接口层YXShop_ProposerList
	/// </summary>
	public interface IYXShop_ProposerList
	{
        int GetMaxId();
        #region  基本方法
		bool Exists(int id);
        /// <summary>
        /// Add returns void here, so callers get no key back from it.
        /// </summary>
        void Add(PelneLor.Model.PelneLor_ProposerList model);
        void Update(PelneLor.Model.PelneLor_ProposerList model);
		void Delete(int id);
		PelneLor.Model.PelneLor_ProposerList GetModel(int id);
		List<PelneLor.Model.PelneLor_ProposerList> GetList(string strWhere);
		/// <summary>
		/// This Update overload adds a where string and returns int, beside the void model-only
		/// Update.
		/// </summary>
		int Update(PelneLor.Model.PelneLor_ProposerList model, string strWhere);
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        DataTable GetPages(int PageSize, int PageIndex, out int PageRecords, out int PageSizes, string strWhere);
        #endregion  基本方法

	}
}
