using System.Collections.Generic;
using PelneLor.Model;

namespace PelneLor.IProfileDAL
{
    /// <summary>
    /// 用户配置（购物车、收藏）数据层接口；由ProfileDALFactory按ProfileDAL配置创建。
    /// </summary>
    public interface IYXShopProfileProvider
    {
        /// <summary>
        /// 取得用户配置的ID（PelneLor_Profiles.UniqueID），没有时返回0
        /// </summary>
        int GetUniqueID(string userName, string appName);

        /// <summary>
        /// 为用户新建用户配置，返回其ID
        /// </summary>
        int CreateProfileForUser(string userName, string appName);

        /// <summary>
        /// 取得用户的购物车（isShoppingCart为true）或收藏夹中的商品
        /// </summary>
        IList<CartItemInfo> GetCartItems(string userName, string appName, bool isShoppingCart);

        /// <summary>
        /// 以给定的商品替换用户配置的购物车或收藏夹
        /// </summary>
        void SetCartItems(int uniqueID, ICollection<CartItemInfo> cartItems, bool isShoppingCart);
    }
}
