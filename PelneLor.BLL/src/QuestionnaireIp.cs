/*
 * Forwards QuestionnaireIp records to one data-access object from the factory, with no added
 * logic. Writes take a whole model, and reads return lists.
 */
using System.Collections.Generic;
namespace PelneLor.BLL
{ 	
	#region IQuestionnaireIp
	 
	//QuestionnaireIp
	public class QuestionnaireIp
	{
        /// <summary>
        /// Created once per instance by the field initializer.
        /// </summary>
        private PelneLor.IDAL.IQuestionnaireIp IPC = PelneLor.DALFactory.DataAccess.CreateQuestionnaireIp();
        /// <summary>
        /// 创建调查。成功返回。1 不成功返回 0
        /// </summary>
        public int Create(PelneLor.Model.QuestionnaireIp Proc)
        {
            return IPC.Create(Proc);
        }
        /// <summary>
        /// 修改调查。成功返回。1 不成功返回 0
        /// </summary>
        public int Amend(PelneLor.Model.QuestionnaireIp Proc)
        {
            return IPC.Amend(Proc);
        }
        /// <summary>
        /// 彻底删除调查。成功返回:1,  不成功返回0
        /// </summary>
        public int Delect(PelneLor.Model.QuestionnaireIp Proc)
        {
            return IPC.Delete(Proc);
        }

#region 列表
        public List<PelneLor.Model.QuestionnaireIp> GetAll()
        {
            return IPC.GetAll();
        }
#endregion 
        public List<PelneLor.Model.QuestionnaireIp> GetId(int id)
        {
            return IPC.GetId(id);
        }

        public List<PelneLor.Model.QuestionnaireIp> GetIdg(string id,string lx)
        {
            // id and lx are both strings, passed on in that order. Unlike in GetId, id is not an
            // int here.
            return IPC.GetIdg(id,lx);
        }
    }
	#endregion
}
