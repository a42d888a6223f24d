using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
    /// <summary>
    /// BLL层对应YXShop_ShopCss
    /// </summary>
    public class PelneLor_ShopCss
    {
        /// <summary>
        /// The data access for shop styles is created once for each instance.
        /// </summary>
        private readonly IYXShop_ShopCss sc = DataAccess.CreateShopCss();
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="mo">model</param>
        /// <returns>受影响行数</returns>
        public int Create(PelneLor.Model.PelneLor_ShopCss mo)
        {
            return sc.Create(mo);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="mo">model</param>
        /// <returns>受影响行数</returns>
        public int Amend(PelneLor.Model.PelneLor_ShopCss mo)
        {
            return sc.Amend(mo);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="id">记录ID值</param>
        /// <param name="columnName">列名</param>
        /// <param name="value">列值</param>
        /// <returns>受影响行数</returns>
        public int Amend(int id, string columnName, object value)
        {
            // The column name is given by the caller and passed through unchecked.
            return sc.Amend(id, columnName, value);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="mo">model</param>
        /// <returns>受影响行数</returns>
        public int Delect(PelneLor.Model.PelneLor_ShopCss mo)
        {
            // Deletes by model, so the model must carry the key the data layer uses.
            return sc.Delete(mo);
        }
        /// <summary>
        /// GetListByColumn
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="value">列值</param>
        /// <returns>列表</returns>
        public List<PelneLor.Model.PelneLor_ShopCss> GetListByColumn(string columnName, object value)
        {
            // Returns every style whose column equals the value.
            return sc.GetListByColumn(columnName, value);
        }

        /// <summary>
        /// Same lookup with an extra State filter, whose meaning the data layer defines.
        /// </summary>
        public List<PelneLor.Model.PelneLor_ShopCss> GetListByColumn(string columnName, object value, int State)
        {
            return sc.GetListByColumn(columnName, value, State);
        }
    }
}
