/*
 * Declares ShopCategory storage: model-based create, delete and amend, an amend of one named
 * column keyed by scID, and two list reads.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    public interface IShopCategory
    {

        int Create(ShopCategory cm);
        int Delete(ShopCategory cm);
        int Amend(ShopCategory cm);
        int Amend(int scID, string columnName, object value);
        List<ShopCategory> GetAll();
        List<ShopCategory> GetListByColumn(string columnName, object value);
    }

}
