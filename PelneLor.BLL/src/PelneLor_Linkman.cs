/*
 * Forwards Linkman records to an IYXShop_Linkman from DataAccess.CreateLinkman and returns each
 * result as given. Reads return either the full typed list or one page of a DataTable filtered by
 * a single column, with totals returned through out parameters.
 */
using System.Data;
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
    /// <summary>
    /// 业务逻辑类YXShop_Linkman 的摘要说明。
    /// </summary>
    public class PelneLor_Linkman
    {
        /// <summary>
        /// This field is readonly and is assigned once per instance.
        /// </summary>
        private readonly IYXShop_Linkman dal = DataAccess.CreateLinkman();
        public PelneLor_Linkman()
        { }


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int cConnectId)
        {
            // Records here are keyed by the int cConnectId, which Exists, Delete and GetModel all
            // use alike.
            return dal.Exists(cConnectId);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PelneLor.Model.PelneLor_Linkman model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(PelneLor.Model.PelneLor_Linkman model)
        {
            dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int cConnectId)
        {

            dal.Delete(cConnectId);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PelneLor.Model.PelneLor_Linkman GetModel(int cConnectId)
        {

            return dal.GetModel(cConnectId);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<PelneLor.Model.PelneLor_Linkman> GetList()
        {
            // Takes no filter and returns the data layer's typed list unchanged.
            return dal.GetList();
        }

        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public DataTable GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // The parameters run column, value, page index, page size, then the two out totals.
            // Here the index comes before the size, the reverse of PelneLor_GroupBuy1.GetPages.
            // Both totals hold the data layer's values once the call returns normally.
            return dal.GetListByColumn(columnName, value, PageIndex, PageSize, out RecordCount, out PageCount);
        }
    }
}
