/*
 * Business-layer wrapper for account note records. Each public method forwards its arguments
 * unchanged to a data-access object and returns whatever that object gives back, with no checks of
 * its own. The data-access object comes from the factory once per instance and is the only state
 * the class keeps.
 */
namespace PelneLor.BLL
{
    /// <summary>
    /// AccountNote 的摘要说明
    /// </summary>
    public class AccountNote
    {
        /// <summary>
        /// Obtained from the factory when the instance is built and readonly, so every call on this
        /// instance goes to the same data-access object.
        /// </summary>
        private readonly PelneLor.IDAL.IAccountNote dal=PelneLor.DALFactory.DataAccess.CreateAccountNote();
        public AccountNote()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int AN_ID)
        {
            return dal.Exists(AN_ID);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PelneLor.Model.AccountNote model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(PelneLor.Model.AccountNote model)
        {
            dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int AN_ID)
        {
            
            dal.Delete(AN_ID);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PelneLor.Model.AccountNote GetModel(int AN_ID)
        {
            
            return dal.GetModel(AN_ID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.List<PelneLor.Model.AccountNote> GetList()
        {
            return dal.GetList();
        }
        #endregion  BasicMethod
        /// <summary>
        /// Sits outside the BasicMethod region. The card name, password, user name and user ID
        /// reach the data layer unmodified, and the bool it returns is the whole result.
        /// </summary>
        public bool CheckValidIt(string cardName, string cardPwd, string userName, int userID)
        {
            return dal.CheckValidIt(cardName, cardPwd, userName, userID);
        }
    }
}
