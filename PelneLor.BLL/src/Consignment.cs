/*
 * Business-layer wrapper for consignment records. It forwards existence checks, insert, update,
 * delete, single lookup and filtered listing to a factory-created data-access object and returns
 * the results unchanged.
 */
namespace PelneLor.BLL
{
    /// <summary>
    /// Consignment
    /// </summary>
    public class Consignment
    {
        /// <summary>
        /// Created once per instance and readonly, so all calls on one instance share it.
        /// </summary>
        private readonly PelneLor.IDAL.IConsignment dal=PelneLor.DALFactory.DataAccess.CreateConsignment();
        public Consignment()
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
        public int Add(PelneLor.Model.Consignment model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(PelneLor.Model.Consignment model)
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
        public PelneLor.Model.Consignment GetModel(int ID)
        {
            
            return dal.GetModel(ID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.List<PelneLor.Model.Consignment> GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得全部数据列表
        /// </summary>
        public System.Collections.Generic.List<PelneLor.Model.Consignment> GetAllList()
        {
            // Delegates to GetList with an empty filter string instead of calling the data layer
            // directly, so it follows whatever GetList does with that condition.
            return GetList("");
        }

        #endregion  BasicMethod

    }
}
