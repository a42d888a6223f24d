/*
 * Declares PelneLor_GroupBuy1 storage with Exists, Add, Update, Delete and GetModel by Id, a
 * where-string list, two bool-returning calls, and a paged DataTable read that takes page size
 * before page index, the reverse of most contracts here.
 */
using System.Data;
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
	/// <summary>
	/// 接口层YXShop_GroupBuy1
	/// </summary>
    public interface IYXShop_GroupBuy1
    {
        int GetMaxId();
         
        #region  基本方法
		bool Exists(int Id);
		int Add(PelneLor.Model.PelneLor_GroupBuy1 model);
		void Update(PelneLor.Model.PelneLor_GroupBuy1 model);
		void Delete(int Id);
		PelneLor.Model.PelneLor_GroupBuy1 GetModel(int Id);
		List<PelneLor.Model.PelneLor_GroupBuy1> GetList(string strWhere);
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        DataTable GetPages(int PageSize, int PageIndex, out int PageRecords, out int PageSizes, string strWhere);
        /// <summary>
        /// 添加团购人数
        /// </summary>
        bool AddPers(int id, int num, bool bl);
        /// <summary>
        /// Takes a where string, a bool flag and an int type, and reports the outcome as a bool.
        /// </summary>
        bool UpdateState(string strWhere,bool bl,int type);
        #endregion  基本方法

	}
}
