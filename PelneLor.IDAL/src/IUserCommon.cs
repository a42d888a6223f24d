/*
 * Declares UserCommon storage with id and column-based lookups, a login check on user name and
 * password, and two GetRealName overloads returning SqlDataReader.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    public interface IUserCommon
    {

        int Create(UserCommon os);
        int Amend(UserCommon os);
        int Amend(int uID, string columnName, object value);
        int Delete(int id);
        UserCommon GetId(int uID);
        List<UserCommon> GetListByColumn(string columnName, object value);
        List<UserCommon> GetListByColumns(string columnName, object value,string columnName1,object value1);
        List<UserCommon> GetAll();
        /// <summary>
        /// Takes the user name and password as plain strings and returns a UserCommon.
        /// </summary>
        UserCommon UserLogin(string userName,string userPwd);
        List<UserCommon> Getwt(string wt,string hd, string name);
        /// <summary>
        /// Returns a SqlDataReader tied to SQL Server, which the caller should dispose after
        /// reading.
        /// </summary>
        System.Data.SqlClient.SqlDataReader GetRealName(string UserName);
        System.Data.SqlClient.SqlDataReader GetRealName(int UID);

    }
}
