/*
 * Declares PelneLor_OutOfStock storage with create, amend, a model lookup by int id and a paged
 * where-string list.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// 接口层YXShop_OutOfStock
    /// </summary>
    public interface IYXShop_OutOfStock
    {
        #region  基本方法


        int Create(PelneLor.Model.PelneLor_OutOfStock model);
        void Amend(PelneLor.Model.PelneLor_OutOfStock model);
        /// <summary>
        /// Del takes OOS_ID as a string, unlike GetModel's int key.
        /// </summary>
        int Del(string OOS_ID);
        PelneLor.Model.PelneLor_OutOfStock GetModel(int OOS_ID);
        List<PelneLor.Model.PelneLor_OutOfStock> GetList(string strWhere, int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        #endregion  基本方法
    }
}
