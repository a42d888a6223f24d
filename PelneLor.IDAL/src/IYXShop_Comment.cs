/*
 * Declares PelneLor_Comment storage with model create and amend, delete by Cmt_ID, a list by
 * Cmt_CommentedID, a paged where-string list, and action calls driven by an act string.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
	/// <summary>
	/// 接口层YXShop_Comment
	/// </summary>
    public interface IYXShop_Comment
    {

        #region 业务逻辑-评价列表

        int Create(PelneLor.Model.PelneLor_Comment model);
        int Amend(PelneLor.Model.PelneLor_Comment model);
        /// <summary>
        /// operateComment applies act to one comment id, while operateCom takes a list of ids as
        /// one string.
        /// </summary>
        int operateComment(string act, int cmt_ID);
        int Delete(int Cmt_ID);
        /// <summary>
        /// Looks up by type and commented id together, not by Cmt_ID.
        /// </summary>
        PelneLor.Model.PelneLor_Comment GetModel(int Cmt_Type, int Cmt_CommentedID);
        List<PelneLor.Model.PelneLor_Comment> GetListByProID(int Cmt_CommentedID);
		List<PelneLor.Model.PelneLor_Comment> GetAll(string strWhere,int PageIndex, int PageSize,out int RecordCount,out int PageCount);

        #endregion

        List<PelneLor.Model.PelneLor_Comment> GetListByWhere(string @where);
        int operateCom(string act, string cmtIDList);
    }
}
