/*
 * Passes OrderTransfer record operations to an IOrderTransfer from the DataAccess factory and
 * returns each result as given. GetAllList goes through this class's own GetList with an empty
 * condition rather than calling the data layer directly, so both reads share one query path.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
    /// <summary>
    /// 业务逻辑类OrderTransfer 的摘要说明。
    /// </summary>
    public class OrderTransfer
    {
        /// <summary>
        /// This field is readonly and is filled once per instance by the factory call.
        /// </summary>
        private readonly IOrderTransfer dal = DataAccess.CreateOrderTransfer();
        public OrderTransfer()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int ID)
        {
            return dal.Exists(ID);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PelneLor.Model.OrderTransfer model)
        {
            // Returns the int from IOrderTransfer.Add without interpreting it.
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(PelneLor.Model.OrderTransfer model)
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
        public PelneLor.Model.OrderTransfer GetModel(int ID)
        {

            return dal.GetModel(ID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<PelneLor.Model.OrderTransfer> GetList(string strWhere)
        {
            // strWhere is handed to the data layer unchanged, with no checks here.
            return dal.GetList(strWhere);
        }

        #endregion  BasicMethod
        #region  ExtensionMethod
        /// <summary>
        /// 获得所有对象列表
        /// </summary>
        public List<PelneLor.Model.OrderTransfer> GetAllList()
        {
            // Calls GetList with an empty string and returns its list untouched, so this method
            // follows whatever GetList does for that argument.
            return this.GetList("");
        }
        #endregion  ExtensionMethod footer
    }
}
