/*
 * Passes Express record operations straight to an IExpress from the DataAccess factory and adds no
 * checks of its own. Callers get back exactly what the data layer returns. No call is wrapped in a
 * try block, so any exception from the data layer reaches the caller unchanged.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
    /// <summary>
    /// 业务逻辑类Express 的摘要说明。
    /// </summary>
    public class Express
    {
        /// <summary>
        /// This field is readonly and set by its initializer, so each Express instance calls the
        /// factory once and keeps that object for its lifetime.
        /// </summary>
        private readonly IExpress dal = DataAccess.CreateExpress();
        public Express()
        { }

        /// <summary>
        /// 返回数据表中的最大ID
        /// </summary>
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int EX_Id)
        {
            return dal.Exists(EX_Id);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PelneLor.Model.Express model)
        {
            // Returns the int from IExpress.Add as is; the data layer decides what that number
            // means.
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(PelneLor.Model.Express model)
        {
            // This method returns void, so callers get no status back from it and learn of a
            // failure only through an exception.
            dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int EX_Id)
        {

            dal.Delete(EX_Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PelneLor.Model.Express GetModel(int EX_Id)
        {

            return dal.GetModel(EX_Id);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<PelneLor.Model.Express> GetList()
        {
            return dal.GetList();
        }

    }
}
