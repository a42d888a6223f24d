/*
 * Business-layer pass-through for member rank records; each method forwards to a factory-created
 * data-access object and returns its result unchanged.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
    /// <summary>
    /// MemberRand 的摘要说明
    /// </summary>
    public class MemberRand
    {
        private IMemberRand Imr = DataAccess.CreateMemberRand();
        public int Create(PelneLor.Model.MemberRand Mr)
        {
            return Imr.Create(Mr);
        }
        public int Amend(PelneLor.Model.MemberRand Mr)
        {
            return Imr.Amend(Mr);
        }
        /// <summary>
        /// 用户删除会员等级(会员等级的类别不为3会员才能删除)
        /// </summary>
        /// <param name="id">会员等级记录Id</param>
        /// <returns>大于0删除成功；小于0删除失败</returns>
        public int ts(int id)
        {
            return Imr.ts(id);
        }

        /// <summary>
        /// Unlike ts, this calls the data layer's plain Delete with the model, and this layer adds
        /// no category check before it.
        /// </summary>
        public int Delect(PelneLor.Model.MemberRand Mr)
        {
            return Imr.Delete(Mr);
        }
        public List<PelneLor.Model.MemberRand> GetAll()
        {
            return Imr.GetAll();
        }
        public List<PelneLor.Model.MemberRand> GetId(int id)
        {
            return Imr.GetId(id);
        }

        /// <summary>
        /// GetzId and GetId both take an int and return a list, but they call different data-layer
        /// methods.
        /// </summary>
        public List<PelneLor.Model.MemberRand> GetzId(int id)
        {
            return Imr.GetzId(id);
        } 
    }
}
