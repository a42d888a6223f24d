/*
 * Declares brand data access over Pro_Brand. It has model-based writes and a single-column amend
 * by int ID. List reads select by ID, column, class ID, where string or search key, and there is a
 * paged read. Two per-brand queries return a string and an int.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// Pro_Brand数据层接口（SQLServerDAL.Pro_Brand实现）
    /// </summary>
    public interface IProBrand
    {
        int Create(Model.Pro_Brand Prb);
        int Delete(Model.Pro_Brand Prb);
        int Amend(Model.Pro_Brand Prb);
        int Amend(int uID, string columnName, object value);
        List<Model.Pro_Brand> GetId(int id);
        List<Model.Pro_Brand> GetAll();
        List<Model.Pro_Brand> GetListByColumn(string columnName, object value);
        List<Model.Pro_Brand> GetModelByClssID(string clssID);
        List<Model.Pro_Brand> GetList(string strWhere);
        /// <summary>
        /// Takes a field list, ordering fields and a condition, and returns the chosen page. Totals
        /// come back in RecordCount and PageCount.
        /// </summary>
        List<Model.Pro_Brand> GetListByColumn(string Field, string OrdcerFields, string Condition, int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        List<Model.Pro_Brand> QuickSearch(string columnName, string searchKey);
        string countHoldPro(int brandID);
        int brandLeavel(int Brand_ID);
    }
}
