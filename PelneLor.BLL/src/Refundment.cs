/*
 * Forwards refund records to an IRefundment from DataAccess.CreateRefundment. Unlike most classes
 * in this layer, its list reads return an untyped DataSet rather than model lists. GetAllList
 * reuses GetList with an empty condition.
 */
using System.Data;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
    /// <summary>
    /// 业务逻辑类Refundment 的摘要说明。
    /// </summary>
    public class Refundment
    {
        /// <summary>
        /// This field is readonly and is assigned once per instance.
        /// </summary>
        private readonly IRefundment dal = DataAccess.CreateRefundment();
        public Refundment()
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
        public int Add(PelneLor.Model.Refundment model)
        {
            // Returns the int from IRefundment.Add unchanged.
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(PelneLor.Model.Refundment model)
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
        public PelneLor.Model.Refundment GetModel(int ID)
        {

            return dal.GetModel(ID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // The condition string is passed through unchanged, and the results come back as a
            // DataSet.
            return dal.GetList(strWhere);
        }

        #endregion  BasicMethod

        #region  ExtensionMethod
        /// <summary>
        /// 获得所有对象列表
        /// </summary>
        public DataSet GetAllList()
        {
            // Returns the same DataSet that GetList returns for an empty string argument.
            return this.GetList("");
        }

       

        #endregion  ExtensionMethod
    }
}
