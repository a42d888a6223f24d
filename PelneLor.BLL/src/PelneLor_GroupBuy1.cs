/*
 * Forwards group-buy promotion operations to an IYXShop_GroupBuy1 from DataAccess.CreateGroupBuy
 * and returns each result unchanged. Besides record-level add, update, delete and reads, it offers
 * a paged query that reports totals through out parameters. A region marked temporary holds two
 * methods that adjust a count and a state and report the outcome as a bool.
 */
using System.Data;
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;


namespace PelneLor.BLL
{
    /// <summary>
    /// 业务逻辑类YXShop_GroupBuy 的摘要说明。
    /// </summary>
    public class PelneLor_GroupBuy1
    {
        /// <summary>
        /// The field is readonly, and the factory is called once for each instance.
        /// </summary>
        private readonly IYXShop_GroupBuy1 dal = DataAccess.CreateGroupBuy();
        public PelneLor_GroupBuy1()
        { }

        /// <summary>
        /// 返回数据表中的最大ID
        /// </summary>
        public int GetMaxId()
        {
            // Returns the data layer's maximum id as is.
            return dal.GetMaxId();
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int Id)
        {
            return dal.Exists(Id);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PelneLor.Model.PelneLor_GroupBuy1 model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(PelneLor.Model.PelneLor_GroupBuy1 model)
        {
            dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int Id)
        {

            dal.Delete(Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PelneLor.Model.PelneLor_GroupBuy1 GetModel(int Id)
        {

            return dal.GetModel(Id);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<PelneLor.Model.PelneLor_GroupBuy1> GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        #region  ExtensionMethod
        /// <summary>
        /// 获得所有对象列表
        /// </summary>
        public List<PelneLor.Model.PelneLor_GroupBuy1> GetAllList()
        {
            // Calls GetList with an empty string, so its result is whatever GetList returns for
            // that argument.
            return this.GetList("");
        }
        #endregion  ExtensionMethod footer

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataTable GetPages(int PageSize, int PageIndex, out int PageRecords, out int PageSizes, string strWhere)
        {
            // The argument order is page size, then page index, then the two out values, then the
            // condition. PageSize is an input while PageSizes is an output. Both out values are
            // assigned before a normal return, so callers can read them right after the call.
            return dal.GetPages(PageSize, PageIndex, out PageRecords, out PageSizes, strWhere);
        }
        #region 临时方法将被替换
        /// <summary>
        /// 促销活动的加减
        /// </summary>
        /// <param name="id">需要修回的ID</param>
        /// <param name="num">需要修改的数量</param>
        /// <param name="bl">true为增加记录，false不增加</param>
        public bool AddPers(int id, int num, bool bl)
        {
            // Returns the data layer's bool as is; this class does not check id or num before
            // passing them on.
            return dal.AddPers(id, num, bl);
        }
        /// <summary>
        /// 更新促销里面的状态
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="bl">进行的操作</param>
        /// <param name="type">类型</param>
        public bool UpdateState(string strWhere, bool bl, int type)
        {
            // strWhere goes through unchanged, together with the flag and the type code.
            return dal.UpdateState(strWhere, bl, type);
        }

        #endregion
    }
}
