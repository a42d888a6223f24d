/*
 * Declares Questionnaire storage; unlike most contracts here, GetId takes a string key and returns
 * a list, and GetList accepts a raw where string.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    public interface IQuestionnaire
    {

        int Create(Questionnaire Proc);
        int Amend(Questionnaire Proc);
        int Delete(Questionnaire Proc);
        List<Questionnaire> GetAll();
        List<Questionnaire> GetId(string id);
        List<Questionnaire> GetList(string strWhere);

    }
}
