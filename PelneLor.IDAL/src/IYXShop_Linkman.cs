/*
 * Combines typed results for single lookups and the full list with an untyped DataTable for the
 * paged column query.
 */
using System.Data;
using System.Collections.Generic; 
using PelneLor.Model;
namespace PelneLor.IDAL
{
	/// <summary>
	/// 接口层YXShop_Linkman
	/// </summary>
	public interface IYXShop_Linkman
	{
        #region  基本方法
		/// <summary>
		/// Data-access contract for PelneLor_Linkman contacts, keyed by cConnectId.
		/// </summary>
		bool Exists(int cConnectId);
		int Add(PelneLor.Model.PelneLor_Linkman model);
		void Update(PelneLor.Model.PelneLor_Linkman model);
		void Delete(int cConnectId);
		PelneLor.Model.PelneLor_Linkman GetModel(int cConnectId);
		List<PelneLor.Model.PelneLor_Linkman> GetList();
        /// <summary>
        /// Paged by column name and value; the page comes back as a DataTable, with record and page
        /// totals through the out parameters.
        /// </summary>
        DataTable GetListByColumn(string columnName, object value,               
            int PageIndex, int PageSize, out int RecordCount, out int PageCount);
		#endregion  基本方法


	}
}
