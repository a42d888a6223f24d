/*
 * Declares UserInAndExp storage keyed by int ID, with Exists, Add, Update, Delete and three
 * single-record getters, plus a where-string list and an ID-based list.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
	/// <summary>
	/// 接口层UserInAndExp
	/// </summary>
	public interface IUserInAndExp
	{
        #region  基本方法
		bool Exists(int ID);
		int Add(PelneLor.Model.UserInAndExp model);
		void Update(PelneLor.Model.UserInAndExp model);
        /// <summary>
        /// Updatezt is a second void update taking the same model as Update.
        /// </summary>
        void Updatezt(PelneLor.Model.UserInAndExp model);
		void Delete(int ID);
		PelneLor.Model.UserInAndExp GetModel(int ID);
        PelneLor.Model.UserInAndExp GetModeljia(int ID);
        PelneLor.Model.UserInAndExp GetModeljie(int ID);
        List<UserInAndExp> GetList(string strWhere);
        List<UserInAndExp> GetLista(int ID);
        #endregion  基本方法

	}
}
