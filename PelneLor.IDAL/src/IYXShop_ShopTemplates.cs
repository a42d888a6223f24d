/*
 * Declares PelneLor_ShopTemplates storage with model writes, column amends keyed by id or by a
 * condition string, and list reads with or without a column filter.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    public interface IYXShop_ShopTemplates
    {
        int Create(PelneLor_ShopTemplates mo);
        int Delete(PelneLor_ShopTemplates mo);
        int Amend(PelneLor_ShopTemplates mo);
        int Amend(int id, string columnName, object value);
        List<PelneLor_ShopTemplates> GetListByColumn(string columnName, object value);
        int Amend(string condition, string columnName, object value);
        List<PelneLor_ShopTemplates> GetListByColumn();
    }
}
