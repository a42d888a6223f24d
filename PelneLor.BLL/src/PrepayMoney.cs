/*
 * Forwards prepayment records to an IPrepayMoney from the DataAccess factory. Records can be
 * reached by int ID or by string order ID, and the overloads of Delete and GetModel pick the path
 * by argument type. Balance changes go through UpdateMoney, which is separate from the general
 * Update.
 */
using System.Data;
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
    public class PrepayMoney
    {
        /// <summary>
        /// This field is readonly and is assigned once per instance.
        /// </summary>
        private readonly IPrepayMoney dal = DataAccess.CreatePrepayMoney();
        public PrepayMoney()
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
        public void Add(PelneLor.Model.PrepayMoney model)
        {
            // This method returns void, so unlike the int-returning Add methods elsewhere in this
            // layer, nothing comes back to the caller.
            dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(PelneLor.Model.PrepayMoney model)
        {
            dal.Update(model);
        }
        /// <summary>
        /// 更新余额
        /// </summary>
        public int UpdateMoney(PelneLor.Model.PrepayMoney model)
        {
            // Returns the int from IPrepayMoney.UpdateMoney as is.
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
        /// An int argument selects the void Delete by ID above, while a string selects this
        /// overload, which returns the data layer's int. So Delete(5) and Delete("5") run different
        /// data-layer methods.
        /// </summary>
        public int Delete(string orderID)
        {

            return dal.Delete(orderID);
        }
  
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PelneLor.Model.PrepayMoney GetModel(int ID)
        {

            return dal.GetModel(ID);
        }
  
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PelneLor.Model.PrepayMoney GetModel(string orderID)
        {

            // Looks up by string order ID; GetModel(12) would go to the int ID overload instead.
            return dal.GetModel(orderID);
        }

        /// <summary>
        /// 获得预付金额表
        /// </summary>
        public DataTable GetDT(string orderID)
        {
            // Returns the rows for one order as an untyped DataTable.
            return dal.GetDT(orderID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<PelneLor.Model.PrepayMoney> GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        #endregion  BasicMethod
        #region  ExtensionMethod
        /// <summary>
        /// 获得所有对象列表
        /// </summary>
        public List<PelneLor.Model.PrepayMoney> GetAllList()
        {
            // Calls GetList with an empty string and returns its result unchanged.
            return this.GetList("");
        }
        #endregion  ExtensionMethod
    }
}
