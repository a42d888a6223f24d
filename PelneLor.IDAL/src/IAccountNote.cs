/*
 * Contract for AccountNote storage keyed by an int AN_ID: existence, add, update, delete and read
 * calls, plus CheckValidIt, which checks card and user details.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// AccountNote数据层接口（SQLServerDAL.AccountNote实现）
    /// </summary>
    public interface IAccountNote
    {
        bool Exists(int AN_ID);
        int Add(PelneLor.Model.AccountNote model);
        void Update(PelneLor.Model.AccountNote model);
        void Delete(int AN_ID);
        PelneLor.Model.AccountNote GetModel(int AN_ID);
        List<PelneLor.Model.AccountNote> GetList();
        bool CheckValidIt(string cardName, string cardPwd, string userName, int userID);
    }
}
