/*
 * Business-layer wrapper for IP registration records, forwarding create, update, delete, single
 * lookup, paged listing and count queries to a factory-created data-access object. Amend and Del
 * return nothing, so callers get no affected-row count from them, unlike Create and DeleteAll.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;

namespace PelneLor.BLL
{
    public class PelneLor_IPReg
    {
        private readonly IYXShop_IPReg dal = DataAccess.CreatePelneLor_IPReg();

        public PelneLor_IPReg()
        { }
        #region BasicMethod

        //创建
        public int Create(PelneLor.Model.PelneLor_IPReg model)
        {
            return dal.Create(model);
        }

        //修改
        public void Amend(PelneLor.Model.PelneLor_IPReg model)
        {
            dal.Amend(model);
        }

        //删除
        public void Del(int IPR_ID)
        {
            dal.Del(IPR_ID);
        }

        //获取实体对象
        public PelneLor.Model.PelneLor_IPReg GetModel(int IPR_ID)
        {
            return dal.GetModel(IPR_ID);
        }

        //获取分页列队
        public List<PelneLor.Model.PelneLor_IPReg> GetList(string strWhere, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            return dal.GetList(strWhere, PageIndex, PageSize, out RecordCount, out PageCount);
        }
         /// <summary>
        /// 统计每一单报名人数
        /// </summary>
        /// <param name="Pro_ID"></param>
        /// <returns></returns>
        public string countPerson(int Pro_ID)
        {
            // Returns the data layer's count as a string, not a number, so callers must parse it
            // before doing arithmetic.
            return dal.countPerson(Pro_ID);
        }

        /// <summary>
        /// 全部删除
        /// </summary>
        /// <param name="IPR_ID">IRP_ID删除所有ID中的ID</param>
        /// <returns>int</returns>
        public int DeleteAll(string IPR_ID)
        {
            // Takes all the IDs as one string rather than a list; its format is whatever the data
            // layer expects.
            return dal.DeleteAll(IPR_ID);
        }

        #region 团购

        public string PelneLor_myTeamShopping()
        {
            return dal.PelneLor_myTeamShopping();
        }
        #endregion
        #endregion
    }
}
