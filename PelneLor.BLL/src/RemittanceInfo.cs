/*
 * Business-layer wrapper for remittance records laid out like PaymentMoney. It has record-ID and
 * order-number overloads for delete and lookup, plus money updates, all forwarded unchanged to a
 * factory-created data-access object.
 */
using System.Data;

namespace PelneLor.BLL
{
    /// <summary>
    /// RemittanceInfo
    /// </summary>
    public class RemittanceInfo
    {
        private readonly PelneLor.IDAL.IRemittanceInfo dal=PelneLor.DALFactory.DataAccess.CreateRemittanceInfo();
        public RemittanceInfo()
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
        public int Add(PelneLor.Model.RemittanceInfo model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(PelneLor.Model.RemittanceInfo model)
        {
            dal.Update(model);
        }
        /// <summary>
        /// 更新金额
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int UpdateMoney(PelneLor.Model.RemittanceInfo model)
        {
            // Returns an int, while Update above returns nothing.
            return dal.UpdateMoney(model);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int ID)
        {
            
            dal.Delete(ID);
        }
        public int Delete(string orderID)
        {
            // Delete(string) returns the data layer's int while Delete(int) returns nothing;
            // passing the order number as a string is what selects this overload.
            return dal.Delete(orderID);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PelneLor.Model.RemittanceInfo GetModel(int ID)
        {
            
            return dal.GetModel(ID);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PelneLor.Model.RemittanceInfo GetModel(string orderID)
        {

            return dal.GetModel(orderID);
        }
        public DataTable GetDT(string orderID)
        {
            // Takes an order number like GetModel(string) but returns the data layer's DataTable.
            return dal.GetDT(orderID);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.List<PelneLor.Model.RemittanceInfo> GetList()
        {
            // Unlike PaymentMoney, listing here takes no filter string at all.
            return dal.GetList();
        }

        #endregion  BasicMethod
    }
}
