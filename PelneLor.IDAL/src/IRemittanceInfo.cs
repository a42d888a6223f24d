/*
 * Declares RemittanceInfo access keyed either by an int ID or an orderID string, with Delete and
 * GetModel overloads for each key and a separate UpdateMoney.
 */
using System.Data;
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
	/// <summary>
	/// 接口层RemittanceInfo
	/// </summary>
	public interface IRemittanceInfo
	{
        #region  基本方法

        bool Exists(int ID);
        int Add(PelneLor.Model.RemittanceInfo model);
        void Update(PelneLor.Model.RemittanceInfo model);
        int UpdateMoney(PelneLor.Model.RemittanceInfo model);
        void Delete(int ID);
        /// <summary>
        /// Deleting by orderID returns an int, whereas the ID overload returns void.
        /// </summary>
        int Delete(string orderID);
        RemittanceInfo GetModel(string orderID);
        DataTable GetDT(string orderID);
        PelneLor.Model.RemittanceInfo GetModel(int ID);
        List<RemittanceInfo> GetList();
        #endregion

    }
}
