/*
 * Declares Refundment access keyed by an int ID; Update and Delete return nothing, and GetList
 * hands back an untyped DataSet filtered by a where string.
 */
using System.Data;
using PelneLor.Model;
namespace PelneLor.IDAL
{
	/// <summary>
	/// 接口层Refundment
	/// </summary>
	public interface IRefundment
	{
        #region  基本方法
        bool Exists(int ID);
		int Add(PelneLor.Model.Refundment model);
		void Update(PelneLor.Model.Refundment model);
		void Delete(int ID);
		PelneLor.Model.Refundment GetModel(int ID);
		DataSet GetList(string strWhere);
        #endregion  基本方法

    }
}
