/*
 * Declares Temporarily storage; Delete takes a model plus a bool flag, and GetList filters on one
 * or two column-and-value pairs through its two overloads.
 */
using System.Collections.Generic; 
using PelneLor.Model;
namespace PelneLor.IDAL
{
	/// <summary>
	/// 接口层Temporarily
	/// </summary>
	public interface ITemporarily
	{
        #region  基本方法
		int Add(PelneLor.Model.Temporarily model);
        int Update(PelneLor.Model.Temporarily model);
        int Delete(PelneLor.Model.Temporarily model,bool bl);
        List<Temporarily> GetList(string colName, object colValue);
        List<Temporarily> GetList(string colName1, object colValue1, string colName2, object colValue2);
        #endregion  基本方法

	}
}
