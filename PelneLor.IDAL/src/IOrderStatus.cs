/*
 * Declares OrderStatus data access. Create, delete and amend take a whole model and return an int,
 * and typed list reads return all rows, rows matching one column value, or a search key on a
 * column.
 */
using System;
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// OrderStatus数据层接口（SQLServerDAL.OrderStatus实现）
    /// </summary>
    public interface IOrderStatus
    {
        int Create(PelneLor.Model.OrderStatus os);
        int Delete(PelneLor.Model.OrderStatus os);
        int Amend(PelneLor.Model.OrderStatus os);
        List<PelneLor.Model.OrderStatus> GetAll();
        List<PelneLor.Model.OrderStatus> GetListByColumn(String columnName, object value);
        List<PelneLor.Model.OrderStatus> QuickSearch(String columnName, String searchKey);
    }
}
