/*
 * Business-layer wrapper for payment amount records, with lookup and delete available either by
 * numeric record ID or by order number string. Each method forwards to one factory-created
 * data-access object and returns its result unchanged. The int and string overloads reach
 * different data-layer methods.
 */
using System.Data;

namespace PelneLor.BLL
{
    /// <summary>
    /// PaymentMoney
    /// </summary>
    public class PaymentMoney
    {
        private readonly PelneLor.IDAL.IPaymentMoney dal=PelneLor.DALFactory.DataAccess.CreatePaymentMoney();
        public PaymentMoney()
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
        public int Add(PelneLor.Model.PaymentMoney model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(PelneLor.Model.PaymentMoney model)
        {
            dal.Update(model);
        }
        /// <summary>
        /// 更新金额
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int UpdateMoney(PelneLor.Model.PaymentMoney model)
        {
            // Returns the data layer's int, while the plain Update above returns nothing, so only
            // this path reports a result.
            return dal.UpdateMoney(model);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int ID)
        {
            
            dal.Delete(ID);
        }
        /// <summary>
        /// 按订单号ID删除记录
        /// </summary>
        /// <param name="orderID"></param>
        /// <returns></returns>
        public int Delete(string orderID)
        {
            // Overload resolution picks the path. Delete(12) removes by record ID and returns
            // nothing, while Delete("12") takes the order-number path and returns the data layer's
            // int, so the argument's type decides which rows are targeted.
            return dal.Delete(orderID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PelneLor.Model.PaymentMoney GetModel(int ID)
        {
            
            return dal.GetModel(ID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PelneLor.Model.PaymentMoney GetModel(string orderID)
        {

            return dal.GetModel(orderID);
        }
        /// <summary>
        /// 得到一个对象实体并返回datatable
        /// </summary>
        /// <param name="orderID"></param>
        /// <returns></returns>
        public DataTable GetDT(string orderID)
        {
            // Takes an order number like GetModel(string) but returns the data layer's DataTable
            // instead of a model.
            return dal.GetDT(orderID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.List<PelneLor.Model.PaymentMoney> GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得全部数据列表
        /// </summary>
        public System.Collections.Generic.List<PelneLor.Model.PaymentMoney> GetAllList()
        {
            return GetList("");
        }

        #endregion  BasicMethod
    }
}
