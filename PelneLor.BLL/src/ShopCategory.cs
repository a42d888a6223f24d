/*
 * Forwards ShopCategory operations to one data-access object from the factory, with no added
 * logic. Rows are saved or removed as whole models, or one column is set by scID. The reads are
 * GetAll and a filter on one column-value pair.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.Model;
namespace PelneLor.BLL
{ 	
	#region ShopCategory
	 
	//ShopCategory
	public class ShopCategory
	{
        /// <summary>
        /// Assigned once per instance by the readonly field initializer, so no later code can
        /// replace it.
        /// </summary>
        private readonly IShopCategory sc = PelneLor.DALFactory.DataAccess.CreateShopCategory();
		/// <summary>
		/// 创建，成功返回: 1, 不成功返回0
		/// </summary>
		public int Create(PelneLor.Model.ShopCategory cm)
		{
			return sc.Create(cm);
		}
		/// <summary>
		/// 删除，成功返回:1,  不成功返回0
		/// </summary>
		public int Delete(PelneLor.Model.ShopCategory cm)
		{
			return sc.Delete(cm);
		}
		/// <summary>
		/// 修改，成功返回:1,  不成功返回0
		/// </summary>
		public int Amend(PelneLor.Model.ShopCategory cm)
		{
			return sc.Amend(cm);
		}
        /// <summary>
        /// 修改，成功返回:1,  不成功返回0
        /// </summary>
        public int Amend(int scID, string columnName, object value)
        {
            return sc.Amend(scID, columnName, value);
        }
        /// <summary>
        /// 查询所有
        /// </summary>
        public List<PelneLor.Model.ShopCategory> GetAll()
        {
            return sc.GetAll();
        }
        #region 自定义查询
        /// <summary>
        /// 自定义查询
        /// </summary>
        public List<PelneLor.Model.ShopCategory> GetListByColumn(string columnName, object value)
        {
            return sc.GetListByColumn(columnName, value);
        }
        #endregion
	}
	#endregion
}
