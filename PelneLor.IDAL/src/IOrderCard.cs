/*
 * Declares OrderCard data access: model-based writes, a two-column amend aimed at one row by ID,
 * and list reads. The reads select by ID, by one or two column/value pairs, by search key, or
 * through GetListAbuth.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// OrderCard数据层接口（SQLServerDAL.OrderCard实现）
    /// </summary>
    public interface IOrderCard
    {
        int Create(Model.OrderCard OC);
        int Delete(Model.OrderCard oc);
        int Amend(Model.OrderCard oc);
        /// <summary>
        /// The row ID comes last here, after both column/value pairs, so argument order matters.
        /// </summary>
        int Amend(string columnName, object value, string columnName1, object value1, int ID);
        List<Model.OrderCard> GetId(int id);
        List<Model.OrderCard> GetAll();
        List<Model.OrderCard> GetListByColumn(string columnName, object value);
        List<Model.OrderCard> GetListByColumn(string columnName, object value, string columnName1, object value1);
        List<Model.OrderCard> GetListAbuth();
        List<Model.OrderCard> QuickSearch(string columnName, string searchKey);
    }
}
