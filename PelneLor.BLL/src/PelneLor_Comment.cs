/*
 * Business-layer pass-through for comment records. Create, update, single and batch operations,
 * delete and several queries all go to a factory-created data-access object, whose results are
 * returned unchanged.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
    public class PelneLor_Comment
    {
        /// <summary>
        /// Typed as IYXShop_Comment though obtained from CreatePelneLor_Comment; readonly and fixed
        /// per instance.
        /// </summary>
        private readonly IYXShop_Comment dal = DALFactory.DataAccess.CreatePelneLor_Comment();
        public PelneLor_Comment()
        { }

        public int Create(PelneLor.Model.PelneLor_Comment model)
        {
            return dal.Create(model);
        }

        public int Amend(PelneLor.Model.PelneLor_Comment model)
        {
            return dal.Amend(model);
        }
        public int operateComment(string act, int cmt_ID)
        {
            return dal.operateComment(act, cmt_ID);
        }

        public int Delete(int Cmt_ID)
        {
            return dal.Delete(Cmt_ID);
        }


        public PelneLor.Model.PelneLor_Comment GetModel(int Cmt_Type, int Cmt_CommentedID)
        {
            return dal.GetModel(Cmt_Type, Cmt_CommentedID);
        }


        public List<PelneLor.Model.PelneLor_Comment> GetListByProID(int Cmt_CommentedID)
        {
            return dal.GetListByProID(Cmt_CommentedID);
        }
        /// <summary>
        /// The where string goes to the data layer as it is, and both out counts are filled in
        /// there.
        /// </summary>
        public List<PelneLor.Model.PelneLor_Comment> GetAll(string strWhere, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            return dal.GetAll(strWhere, PageIndex, PageSize, out RecordCount, out PageCount);
        }
        public List<PelneLor.Model.PelneLor_Comment> GetListByWhere(string where)
        {
            return dal.GetListByWhere(where);
        }

        /// <summary>
        /// Batch form of operateComment: the same act string is passed along with a string of
        /// comment IDs instead of a single int ID.
        /// </summary>
        public int operateCom(string act,string cmtIDList)
        {
            return dal.operateCom(act, cmtIDList);
        }
    }
}
