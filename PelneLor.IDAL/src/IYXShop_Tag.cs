/*
 * Declares PelneLor_Tag storage with Add, Update and Delete by Tag_ID, a where-string tag list,
 * and a paged where-string list with totals through out parameters.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    public interface IYXShop_Tag
    {
        #region  基本方法
        int Add(PelneLor.Model.PelneLor_Tag model);
        void Update(PelneLor.Model.PelneLor_Tag model);
        void Delete(int Tag_ID);
        /// <summary>
        /// DeleteAll takes Tag_ID as a string, unlike Delete's single int.
        /// </summary>
        int DeleteAll(string Tag_ID);
        PelneLor.Model.PelneLor_Tag GetModel(int Tag_ID);
        List<PelneLor.Model.PelneLor_Tag> GetTagListByWhere(string @where);
        List<PelneLor.Model.PelneLor_Tag> GetList(string strWhere, int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        #endregion 基本方法
    }
}
