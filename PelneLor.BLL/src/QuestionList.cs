using System.Collections.Generic;
using PelneLor.Model;

 

namespace PelneLor.BLL
{
    /// <summary>
    /// Survey questions; every call goes to the data-access object made by the factory.
    /// </summary>
    public class QuestionList
    {
        /// <summary>
        /// The factory method here is QuestionList, with no Create prefix as the others have.
        /// </summary>
        PelneLor.IDAL.IQuestionList IL = PelneLor.DALFactory.DataAccess.QuestionList();

        #region 标准模块调用操作

        /// <summary>
        /// 增加
        /// </summary>
        public int Create(PelneLor.Model.QuestionList ql)
        {
            return IL.Create(ql);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="ql"></param>
        /// <returns></returns>
        public int Amend(PelneLor.Model.QuestionList ql)
        {
            return IL.Amend(ql);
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
            return IL.Amend(id, columnName, value);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public int Delete(int id)
        {
            return IL.Delete(id);
        }

        /// <summary>
        /// 获取ID
        /// </summary>
        public PelneLor.Model.QuestionList GetId(int uID)
        {
            return IL.GetId(uID);
        }
        /// <summary>
        /// 获取全部
        /// </summary>
        public List<PelneLor.Model.QuestionList> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            return IL.GetAll(PageIndex,PageSize,out RecordCount, out PageCount);
        }

        /// <summary>
        /// 根据其他字段查询
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public List<PelneLor.Model.QuestionList> GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out  int RecordCount, out int PageCount)
        {
            return IL.GetListByColumn(columnName, value,PageIndex,PageSize, out RecordCount, out PageCount);
        }

        #endregion
        /// <summary>
        /// 调查显示
        /// </summary>
        /// <param name="Area"></param>
        /// <returns></returns>
        public string PelneLor_vote(string Area)
        {
            return IL.PelneLor_vote(Area);
        }

        /// <summary>
        /// 操作检查投票函数
        /// </summary>
        /// <param name="IDList"></param>
        /// <returns></returns>
        public int PelneLor_operateVote(string  IDList)
        {
            return IL.PelneLor_operateVote(IDList);
        }

        /// <summary>
        /// 调查显示（无投票控件）
        /// </summary>
        /// <param name="Area">调查区域</param>
        /// <returns></returns>
        public string PelneLor_voteResult(string Area)
        {
            return IL.PelneLor_voteResult(Area);
        }
    }
}
