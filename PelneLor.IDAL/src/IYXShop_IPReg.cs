/*
 * Declares PelneLor_IPReg storage: Create returns int while Amend and Del return nothing, GetList
 * pages a where-string query, and countPerson and PelneLor_myTeamShopping answer as strings.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
	/// <summary>
	/// 接口层YXShop_IPReg
	/// </summary>
    public interface IYXShop_IPReg
    {
        /// <summary>
        /// Data-access contract for PelneLor_IPReg records.
        /// </summary>
        int Create(PelneLor_IPReg model);
        void Amend(PelneLor_IPReg model);
        void Del(int  IPR_ID);
        PelneLor_IPReg  GetModel(int IPR_ID);
        List<PelneLor_IPReg> GetList(string strWhere, int PageIndex,
                                   int PageSize, out int RecordCount, out int PageCount);
        string countPerson(int Pro_ID);
        /// <summary>
        /// DeleteAll takes IPR_ID as a string, unlike Del's single int.
        /// </summary>
        int DeleteAll(string IPR_ID);
        string PelneLor_myTeamShopping();
    }
}
