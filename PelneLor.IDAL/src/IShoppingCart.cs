/*
 * Declares cart storage: items are added and removed as CartItem values, reads return ShoppingCart
 * lists through Cart- and Profile-named lookups, and Delete takes a raw term string.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    public interface IShoppingCart
    {
        void AddItem(CartItem CI);
        void RemoveItem(CartItem CI);
        List<ShoppingCart> GetListByColumnCart(string columnName, object value);
        List<ShoppingCart> GetListByColumnProfile(string columnName, object value);
        List<ShoppingCart> GetAllProfile();
        List<ShoppingCart> GetListByColumnProfilebay(string term);
        List<ShoppingCart> GetListByColumnProfileMember();
        int Delete(string term);
    }

}
