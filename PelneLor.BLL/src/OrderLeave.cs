/*
 * Passes OrderLeave record operations to an IOrderLeave from the DataAccess factory and returns
 * each result unchanged. GetAllList is the only method that does more than forward: it reuses
 * GetList with an empty condition, so both paths run the same data-layer query.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
    /// <summary>
    /// 业务逻辑类OrderLeave 的摘要说明。
    /// </summary>
    public class OrderLeave
    {
        /// <summary>
        /// This field is readonly and is assigned once per instance by the factory call in its
        /// initializer.
        /// </summary>
        private readonly IOrderLeave dal = DataAccess.CreateOrderLeave();
        public OrderLeave()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int ID)
        {
            // Returns the data layer's bool for the given ID as is.
            return dal.Exists(ID);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PelneLor.Model.OrderLeave model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(PelneLor.Model.OrderLeave model)
        {
            dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int ID)
        {

            dal.Delete(ID);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PelneLor.Model.OrderLeave GetModel(int ID)
        {

            return dal.GetModel(ID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<PelneLor.Model.OrderLeave> GetList(string strWhere)
        {
            // The condition text reaches the data layer unchanged; this class neither inspects nor
            // alters it.
            return dal.GetList(strWhere);
        }

        #endregion  BasicMethod
        #region  ExtensionMethod
        /// <summary>
        /// 获得所有对象列表
        /// </summary>
        public List<PelneLor.Model.OrderLeave> GetAllList()
        {
            // Calls GetList with an empty string, so it returns exactly what GetList gives for
            // that argument, and any change to GetList changes this method too.
            return this.GetList("");
        }
        #endregion  ExtensionMethod footer
    }
}
