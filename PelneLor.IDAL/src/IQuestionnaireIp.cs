/*
 * Declares QuestionnaireIp storage with model-based writes; GetId takes an int while GetIdg takes
 * two strings, and both return lists rather than single records.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    public interface IQuestionnaireIp
    {

        int Create(QuestionnaireIp Proc);
        int Amend(QuestionnaireIp Proc);
        int Delete(QuestionnaireIp Proc);
        List<QuestionnaireIp> GetAll();
        List<QuestionnaireIp> GetId(int id);
       
        List<QuestionnaireIp> GetIdg(string id,string lx);
    }
}
