/*
 * Business-layer wrapper for QueHuoShop records offering only add, update, delete and single
 * lookup, each forwarded to a factory-created data-access object.
 */
namespace PelneLor.BLL
{
    /// <summary>
    /// PelneLor_QueHuoShop
    /// </summary>
    public class PelneLor_QueHuoShop
    {
        /// <summary>
        /// Readonly, typed by the IYXshop_QueHuoShop interface, and obtained per instance from
        /// CreateQueHuoShop.
        /// </summary>
        private readonly PelneLor.IDAL.IYXshop_QueHuoShop dal=PelneLor.DALFactory.DataAccess.CreateQueHuoShop();
        public PelneLor_QueHuoShop()
        { }
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PelneLor.Model.PelneLor_QueHuoShop model)
        {
            // Among the writes, only Add returns the data layer's int; Update and Delete return
            // nothing.
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(PelneLor.Model.PelneLor_QueHuoShop model)
        {
            dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int Qshop_ID)
        {

            dal.Delete(Qshop_ID);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PelneLor.Model.PelneLor_QueHuoShop GetModel(int Qshop_ID)
        {

            return dal.GetModel(Qshop_ID);
        }

        #endregion  BasicMethod
    }
}
