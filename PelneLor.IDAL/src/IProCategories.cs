/*
 * Declares category data access over Pro_Categories. Delete comes in two forms, by model and by
 * int ID, and amends are either whole-model or single-column. Typed list reads filter in several
 * ways, and two DataSet reads take an ID list and a class ID.
 */
using System.Collections.Generic;
using System.Data;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// Pro_Categories数据层接口（SQLServerDAL.Pro_Categories实现）
    /// </summary>
    public interface IProCategories
    {
        int Create(PelneLor.Model.Pro_Categories Proc);
        int Delete(PelneLor.Model.Pro_Categories Proc);
        /// <summary>
        /// Returns nothing, unlike the model overload above, which returns an int.
        /// </summary>
        void Delete(int ID);
        int Amend(PelneLor.Model.Pro_Categories Proc);
        int Amend(int uID, string columnName, object value);
        List<PelneLor.Model.Pro_Categories> GetId(int yx_ID);
        List<PelneLor.Model.Pro_Categories> GetAll();
        List<PelneLor.Model.Pro_Categories> GetAlla();
        DataSet PelneLor_getClassByIDList(string IDList);
        List<PelneLor.Model.Pro_Categories> GetListByColumn(string columnName, object value);
        List<PelneLor.Model.Pro_Categories> GetList(string strWhere);
        /// <summary>
        /// The top count is passed as a string here, while GetListxp takes it as an int.
        /// </summary>
        List<PelneLor.Model.Pro_Categories> GetListgs(string strWhere,string top);
        List<PelneLor.Model.Pro_Categories> QuickSearch(string columnName, string searchKey);
        DataSet getHoldBrand(string classID);
        List<PelneLor.Model.Pro_Categories> GetListxp(int strtop, string strWhere);
    }
}
