/*
 * Declares read-only item lookups: a list of ItemInfo for one product ID string, or a single
 * ItemInfo by item ID.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// Item数据层接口（SQLServerDAL.Item实现）
    /// </summary>
    public interface IItem
    {
        IList<PelneLor.Model.ItemInfo> GetItemsByProduct(string productId);
        PelneLor.Model.ItemInfo GetItem(string itemId);
    }
}
