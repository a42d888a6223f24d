/*
 * Declares PelneLor_ProProperty storage with int-returning Add, Update and Delete, an unfiltered
 * list, a lookup by clssID string, and a paged column-and-value list with out totals.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
	/// <summary>
	/// 接口层YXShop_ProProperty
	/// </summary>
    public interface IYXShop_ProProperty
    {
        #region  基本方法
		int Add(PelneLor.Model.PelneLor_ProProperty model);
		int Update(PelneLor.Model.PelneLor_ProProperty model);
		int Delete(int id);
		/// <summary>
		/// GetModel returns a list even though it takes one id.
		/// </summary>
		List<PelneLor.Model.PelneLor_ProProperty> GetModel(int id);
		List<PelneLor.Model.PelneLor_ProProperty> GetList();
		List<PelneLor.Model.PelneLor_ProProperty> GetModelByClssID(string clssID);
        List<PelneLor.Model.PelneLor_ProProperty> GetListByColumn(string columnName, object value,
            int PageIndex, int PageSize, out int RecordCount, out int PageCount);

		#endregion  基本方法

	}
}
