/*
 * Declares member data access. It offers several Amend variants that take a whole MemberInfo,
 * updates of one or two named columns keyed by int ID or string UID, and a money adjustment by
 * user ID. It also has existence and name-to-ID checks, and reads that return either typed lists
 * or DataTables.
 */
using System.Collections.Generic;
using System.Data;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// MemberInfo数据层接口（SQLServerDAL.MemberInfo实现）
    /// </summary>
    public interface IMemberInfo
    {
        int Create(PelneLor.Model.MemberInfo mi);
        /// <summary>
        /// This overload takes only a string ID and returns nothing, unlike the model-based Create
        /// above it.
        /// </summary>
        void Create(string ID);
        int addUserMoney(int UID, decimal money);
        int Delete(int id);
        int Amend(PelneLor.Model.MemberInfo mi);
        int Amenddj(PelneLor.Model.MemberInfo mi);
        int Amendje(PelneLor.Model.MemberInfo mi);
        int Amendrq(PelneLor.Model.MemberInfo mi);
        int Amendhyz(PelneLor.Model.MemberInfo mi);
        int Amend(int id, string columnName, object value);
        /// <summary>
        /// Picks the row by string UID, unlike the int-keyed overload above, and sets two
        /// column/value pairs in one call.
        /// </summary>
        int Amend(string UID, string columnName, object value, string columnName1, object value1);
        bool userExist(string userName);
        /// <summary>
        /// Filters by UID and member type and returns the page chosen by PageIndex and PageSize.
        /// Totals come back through RecordCount and PageCount.
        /// </summary>
        DataTable GetAll(string UID, string MemberTypeId, int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        DataTable GetId(string UID);
        DataTable GetAll();
        List<PelneLor.Model.MemberInfo> GetListByColumn(string columnName, object value);
        DataTable GetListByColumns(string columnName, object value, string columnName1, object value1);
        DataTable GetListByColumn(string columnName, object value, string columnName1, string searchKey);
        int getUserIDByName(string userName);
        List<PelneLor.Model.MemberInfo> QuickSearch(string columnName, string searchKey);
        PelneLor.Model.MemberInfo Getpd(string UID);
        List<PelneLor.Model.MemberInfo> Gethy(int id);
    }
}
