using System.Data;
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// 接口层YXShop_Deliver
    /// </summary>
    public interface IYXShop_Deliver
    {
        #region 基本方法

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        bool Exists(int D_ID);


        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(PelneLor.Model.PelneLor_Deliver model);


        /// <summary>
        /// 更新一条数据
        /// </summary>
        void Update(PelneLor.Model.PelneLor_Deliver model);


        /// <summary>
        /// 删除一条数据
        /// </summary>
        void Delete(int D_ID);


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        PelneLor.Model.PelneLor_Deliver GetModel(int D_ID);


        /// <summary>
        /// 获得数据列表
        /// </summary>
        List<PelneLor.Model.PelneLor_Deliver> GetAll();

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataSet GetAllList(string Str);

        #endregion  基本方法

        /// <summary>
        /// Unlike GetAllList, which returns a DataSet, this returns typed models filtered by the
        /// where string.
        /// </summary>
        List<PelneLor_Deliver> GetList(string whereStr);
    }
}
