/*
 * Declares member-account data access over MemberInfo that closely parallels IMemberInfo. Here
 * every read returns a typed List rather than a DataTable, and deletion takes a whole model. The
 * two-column amend is keyed by user name instead of UID.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// 会员帐户数据层接口（BLL.MemberInfos使用）
    /// </summary>
    public interface IMemberInfos
    {
        bool userExist(string userName);
        int Create(MemberInfo mo);
        int Amend(MemberInfo mo);
        int Amenddj(MemberInfo mo);
        int Amendje(MemberInfo mo);
        int Amendrq(MemberInfo mo);
        int Amendhyz(MemberInfo mo);
        int Amend(int id, string columnName, object value);
        /// <summary>
        /// The row is chosen by user name, and columnName/value and columnName1/value1 form two
        /// separate column/value pairs.
        /// </summary>
        int Amend(string userName, string columnName, object value, string columnName1, object value1);
        int Delete(MemberInfo mo);
        List<MemberInfo> GetAll();
        List<MemberInfo> GetListByColumn(string columnName, object value);
        List<MemberInfo> GetListByColumns(string columnName, object value, string columnName1, object value1);
        int getUserIDByName(string userName);
        int addUserMoney(int userID, decimal money);
        List<MemberInfo> QuickSearch(string columnName, string searchKey);
        /// <summary>
        /// Takes one column/value pair plus a second column with a searchKey string.
        /// </summary>
        List<MemberInfo> GetListByColumn(string columnName, object value, string columnName1, string searchKey);
    }
}
