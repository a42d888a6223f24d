/*
 * Business-layer pass-through for questionnaire records, forwarding create, update, delete and
 * list queries to a factory-created data-access object.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
    /// <summary>
    /// Questionnaire 的摘要说明
    /// </summary>
    public class Questionnaire
    {
        private IQuestionnaire IPC = DataAccess.CreateQuestionnaire();
        public int Create(PelneLor.Model.Questionnaire Proc)
        {
            return IPC.Create(Proc);
        }
        public int Amend(PelneLor.Model.Questionnaire Proc)
        {
            return IPC.Amend(Proc);
        }
        public int Delect(PelneLor.Model.Questionnaire Proc)
        {
            return IPC.Delete(Proc);
        }
        public List<PelneLor.Model.Questionnaire> GetAll()
        {
            return IPC.GetAll();
        }
        /// <summary>
        /// The id is taken as a string rather than an int, and the result is a list.
        /// </summary>
        public List<PelneLor.Model.Questionnaire> GetId(string id)
        {
            return IPC.GetId(id);
        }
        /// <summary>
        /// The where string reaches the data layer unchanged.
        /// </summary>
        public List<PelneLor.Model.Questionnaire> GetList(string strWhere)
        {
            return IPC.GetList(strWhere);
        }
    }
}
