/*
 * Declares PelneLor_ProGallery storage keyed by ProG_ID, returning untyped DataSet and DataTable
 * results for its list and paged reads.
 */
using System.Data;
using PelneLor.Model; 
namespace PelneLor.IDAL
{
	/// <summary>
	/// 接口层YXShop_ProGallery
	/// </summary>
	public interface IYXShop_ProGallery
	{
		
        #region  基本方法
		int Add(PelneLor.Model.PelneLor_ProGallery model);
		void Update(PelneLor.Model.PelneLor_ProGallery model);
		void Delete(int ProG_ID);
		PelneLor.Model.PelneLor_ProGallery GetModel(int ProG_ID);
		DataSet GetList(string strWhere);
		DataTable GetListByColumn(string Field,string Condition,
            int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        /// <summary>
        /// Amend takes just an id and a title, apart from the whole-model Update.
        /// </summary>
        int Amend(int ProG_ID, string ProG_Title);
		#endregion  基本方法

	}
}
