/*
 * Declares PelneLor_LeaveWord storage, mixing untyped results (a DataSet list and a DataTable
 * page) with typed lists from where-string, top-limited and paged field-and-condition queries.
 */
using System.Data;
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
	/// <summary>
	/// 接口层YXShop_LeaveWord
	/// </summary>
	public interface IYXShop_LeaveWord
	{
		#region  基本方法
		int Add(PelneLor.Model.PelneLor_LeaveWord model);
		void Update(PelneLor.Model.PelneLor_LeaveWord model);
        int Amend(int uID, string columnName, object value);
        void Delete(int LW_ID);
		PelneLor.Model.PelneLor_LeaveWord GetModel(int LW_ID);
		DataSet GetList(string strWhere);
        /// <summary>
        /// Paged read with no filter; its out order is page count then record count, the reverse of
        /// GetListByColumn below.
        /// </summary>
        DataTable GetPages(int pageIndex, int pageSize, out int pageCount, out int pageRecords);
        List<PelneLor_LeaveWord> GetAllq();
        List<PelneLor_LeaveWord> GetListtj(string strWhere);
        List<PelneLor_LeaveWord> GetListtop(string strWhere, string top);
        List<PelneLor_LeaveWord> GetListByColumn(string Field, string Condition, int PageIndex, int PageSize, out int RecordCount, out int PageCount); 
		#endregion  基本方法
	}
}
