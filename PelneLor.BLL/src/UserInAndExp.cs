/*
 * Forwards UserInAndExp records to one data-access object from the factory, and adds no checks or
 * state. Exists reports whether an id is present. Add returns an int, while Update, Updatezt and
 * Delete return nothing. Three GetModel variants and two list queries read records, and GetAllList
 * goes through this class's GetList with an empty condition.
 */
using System.Collections.Generic;
using PelneLor.DALFactory;
using PelneLor.Model;
using PelneLor.IDAL;
namespace PelneLor.BLL
{
    public class UserInAndExp
    {
        /// <summary>
        /// Assigned once per instance by the readonly field initializer.
        /// </summary>
        private readonly IUserInAndExp dal = DataAccess.CreateUserInAndExp();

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
        public int Add(PelneLor.Model.UserInAndExp model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(PelneLor.Model.UserInAndExp model)
        {
            dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Updatezt(PelneLor.Model.UserInAndExp model)
        {
            // Calls Updatezt, a data-layer method separate from Update, with the same model type.
            dal.Updatezt(model);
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
        public PelneLor.Model.UserInAndExp GetModel(int ID)
        {

            return dal.GetModel(ID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PelneLor.Model.UserInAndExp GetModeljia(int ID)
        {

            // GetModel, GetModeljia and GetModeljie all take an int id, but each calls a different
            // data-layer method.
            return dal.GetModeljia(ID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PelneLor.Model.UserInAndExp GetModeljie(int ID)
        {

            return dal.GetModeljie(ID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<PelneLor.Model.UserInAndExp> GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<PelneLor.Model.UserInAndExp> GetLista(int ID)
        {
            // Takes an id rather than a condition string, unlike GetList.
            return dal.GetLista(ID);
        }


        /// <summary>
        /// 获得所有数据列表
        /// </summary>
        public List<PelneLor.Model.UserInAndExp> GetAllList()
        {
            return GetList("");
        }
        #endregion  BasicMethod
    }
}
