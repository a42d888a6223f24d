/*
 * Declares PelneLor_ShopCss storage with model writes, a column amend by id, and column lookups
 * that can also filter by an int State.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    public interface IYXShop_ShopCss
    {
        int Create(PelneLor_ShopCss mo);
        int Delete(PelneLor_ShopCss mo);
        int Amend(PelneLor_ShopCss mo);
        int Amend(int id, string columnName, object value);
        List<PelneLor_ShopCss> GetListByColumn(string columnName, object value);
        List<PelneLor_ShopCss> GetListByColumn(string columnName, object value, int State);
    }
}
