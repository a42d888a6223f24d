/*
 * Declares QuestionList storage with id-based amend, delete and lookup, paged reads returning
 * record and page totals through out parameters, and three vote-named calls taking strings.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    public interface IQuestionList
    {
        int Create(QuestionList ql);
        int Amend(QuestionList ql);
        int Amend(int uID, string columnName, object value);
        int Delete(int id);
        QuestionList GetId(int uID);
        List<QuestionList> GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        List<QuestionList> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        string PelneLor_vote(string Area);
        /// <summary>
        /// Takes every id in one string, so the caller must build the list in the format the
        /// implementation reads.
        /// </summary>
        int PelneLor_operateVote(string IDList);
        string PelneLor_voteResult(string Area);
    }
}
