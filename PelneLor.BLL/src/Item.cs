/*
 * Reads product SKU items through a shared IItem and turns a null or empty id into a fixed result
 * before the data layer is reached.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;

namespace PelneLor.BLL
{
    /// <summary>
    /// 商品SKU
    /// </summary>
    public class Item
    {
        /// <summary>
        /// The field is static, so the factory is called once for the type and every Item instance
        /// shares this object.
        /// </summary>
        private static readonly PelneLor.IDAL.IItem dal = DataAccess.CreateItem();
        public IList<ItemInfo> GetItemsByProduct(string productId)
        {
            // A null or empty id returns a new empty list rather than null, so callers can iterate
            // the result without a null check.
            if (string.IsNullOrEmpty(productId))
                return new List<ItemInfo>();
            return dal.GetItemsByProduct(productId);
        }

        public PelneLor.Model.ItemInfo GetItem(string itemId)
        {
            // Unlike GetItemsByProduct, a missing id here yields null.
            if (string.IsNullOrEmpty(itemId))
                return null;
            return dal.GetItem(itemId);
        }

    }
}
