/*
 * Declares UserInfoNote storage with model-based writes and column lookups, plus a where-string
 * list and a string-taking Deletetj beside the model-based Delete.
 */
using PelneLor.Model;
using System.Collections.Generic;

namespace PelneLor.IDAL
{
    /// <summary>
    ///接口层UserInfoNote
    /// </summary>
    public interface IUserInfoNote
    {
        int Create(UserInfoNote mi);
        int Amend(UserInfoNote mi);
        int Delete(UserInfoNote mi);
        List<UserInfoNote> GetListByColumn(string columnName, object value);
        List<UserInfoNote> GetAll();
        #region  基本方法
        List<UserInfoNote> GetList(string strWhere);
        int Deletetj(string strdel);
        #endregion  基本方法
    }

}
