using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// 接口层YXshop_QueHuoShop
    /// </summary>
    public interface IYXshop_QueHuoShop
    {
        #region  基本方法
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(PelneLor.Model.PelneLor_QueHuoShop model);


        /// <summary>
        /// 更新一条数据
        /// </summary>
        void Update(PelneLor.Model.PelneLor_QueHuoShop model);


        /// <summary>
        /// 删除一条数据
        /// </summary>
        void Delete(int Qshop_ID);


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        PelneLor.Model.PelneLor_QueHuoShop GetModel(int Qshop_ID);

        #endregion  基本方法
    }
}
