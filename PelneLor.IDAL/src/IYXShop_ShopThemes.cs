/*
 * Declares PelneLor_ShopThemes storage with model-based create, delete and amend, a column amend
 * by id, and a list read with or without a column filter.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    public interface IYXShop_ShopThemes
    {
        int Create(PelneLor_ShopThemes mo);
        int Delete(PelneLor_ShopThemes mo);
        int Amend(PelneLor_ShopThemes mo);
        int Amend(int id, string columnName, object value);
        List<PelneLor_ShopThemes> GetListByColumn(string columnName, object value);
        List<PelneLor_ShopThemes> GetListByColumn();
    }
}
