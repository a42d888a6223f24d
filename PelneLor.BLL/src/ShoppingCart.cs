/*
 * Sends cart-item additions and removals, plus cart and profile list reads, to the data-access
 * object from DataAccess.CreateCartItem. AddItem and RemoveItem take CartItem models, while the
 * reads return ShoppingCart models.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{
	/// <summary>
	/// ShoppingCart
	/// </summary>
	public class ShoppingCart
	{
        private PelneLor.IDAL.IShoppingCart ISC = PelneLor.DALFactory.DataAccess.CreateCartItem();

		public ShoppingCart()
		{}
		#region  ExtensionMethod
        /// <summary>
        /// Returns void, so callers get no count or status from this layer after an add; the same
        /// holds for RemoveItem.
        /// </summary>
        public void AddItem(PelneLor.Model.CartItem CI)
        {
            ISC.AddItem(CI);
        }
        public void RemoveItem(PelneLor.Model.CartItem CI)
        {
            ISC.RemoveItem(CI);
        }
        public List<PelneLor.Model.ShoppingCart> GetListByColumnCart(string columnName, object value)
        {
            return ISC.GetListByColumnCart(columnName, value);
        }

        public List<PelneLor.Model.ShoppingCart> GetListByColumnProfile(string columnName, object value)
        {
            return ISC.GetListByColumnProfile(columnName, value);
        }

        public List<PelneLor.Model.ShoppingCart> GetAllProfile()
        {
            return ISC.GetAllProfile();
        }

        public List<PelneLor.Model.ShoppingCart> GetListByColumnProfilebay(string term)
        {
            return ISC.GetListByColumnProfilebay(term);
        }

        public List<PelneLor.Model.ShoppingCart> GetListByColumnProfileMember()
        {
            return ISC.GetListByColumnProfileMember();
        }

        /// <summary>
        /// Hands the string term straight to the data layer; the int returned is that layer's
        /// result.
        /// </summary>
        public int Delete(string term)
        {
            return ISC.Delete(term);
        }
		#endregion  ExtensionMethod
	}
}
