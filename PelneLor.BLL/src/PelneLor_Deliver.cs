/*
 * Wraps delivery records from an IYXShop_Deliver created by DataAccess.CreateDeliver, forwarding
 * each call and returning its result unchanged. Reads come in three shapes. GetAll, with no
 * filter, and GetList, with a condition, both return typed model lists, while GetAllList returns a
 * DataSet, so choosing a read method also chooses the result type.
 */
using System.Data;
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
    /// <summary>
    /// 业务逻辑类YXShop_Deliver 的摘要说明。
    /// </summary>
    public class PelneLor_Deliver
    {
        /// <summary>
        /// The field is typed by the IYXShop_Deliver interface; it is readonly and filled once per
        /// instance.
        /// </summary>
        private readonly IYXShop_Deliver dal = DataAccess.CreateDeliver();
        public PelneLor_Deliver()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int D_ID)
        {
            return dal.Exists(D_ID);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PelneLor.Model.PelneLor_Deliver model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(PelneLor.Model.PelneLor_Deliver model)
        {
            dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int D_ID)
        {

            dal.Delete(D_ID);
        }
       
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<PelneLor.Model.PelneLor_Deliver> GetAll()
        {
            return dal.GetAll();
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<PelneLor.Model.PelneLor_Deliver> GetList(string whereStr)
        {
            // whereStr is passed through unchanged, with no checks here.
            return dal.GetList(whereStr);
        }
      

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllList(string Str)
        {
            // Despite its name, this method takes a string argument and returns an untyped DataSet
            // rather than models.
            return dal.GetAllList(Str);
        }

        #endregion  BasicMethod
        public PelneLor.Model.PelneLor_Deliver GetModel(int id)
        {
            // Forwards the id to IYXShop_Deliver.GetModel. It is declared outside the BasicMethod
            // region but works the same way as the methods inside it.
            return dal.GetModel(id);
        }
    }
}
