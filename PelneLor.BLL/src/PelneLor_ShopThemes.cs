/*
 * Forwards PelneLor_ShopThemes operations to one data-access object from the factory, with no
 * added logic. Themes are saved or removed as whole models, and one column can be set by row id.
 * GetListByColumn is overloaded with and without a column-value filter.
 */
using System.Collections.Generic;
using PelneLor.Model;
using PelneLor.IDAL;
namespace PelneLor.BLL
{ 	
	#region PelneLor_ShopThemes
	 
	//PelneLor_ShopThemes
	public class PelneLor_ShopThemes
	{
        /// <summary>
        /// Created once per instance by the readonly field initializer.
        /// </summary>
        private readonly IYXShop_ShopThemes sts = PelneLor.DALFactory.DataAccess.CreateShopThemes();
		/// <summary>
		/// 创建主题。成功返回。1 不成功返回 0
		/// </summary>
		public int Create(PelneLor.Model.PelneLor_ShopThemes mo)
		{
			return sts.Create(mo);
		}
		/// <summary>
		/// 修改主题。成功返回。1 不成功返回 0
		/// </summary>
		public int Amend(PelneLor.Model.PelneLor_ShopThemes mo)
		{
			return sts.Amend(mo);
		}
        /// <summary>
        /// 修改，成功返回:1, 不成功返回0
        /// </summary>
        public int Amend(int id, string columnName, object value)
        {
            return sts.Amend(id, columnName, value);
        }  
        /// <summary>
        /// 彻底删除主题。成功返回:1,  不成功返回0
        /// </summary>
		public int Delect(PelneLor.Model.PelneLor_ShopThemes mo)
		{
			return sts.Delete(mo);
		}
        /// <summary>
        /// 主题表
        /// </summary>
        public List<PelneLor.Model.PelneLor_ShopThemes> GetListByColumn(string columnName, object value)
        {
            return sts.GetListByColumn(columnName, value);
        }
        /// <summary>
        /// 主题表
        /// </summary>
        public List<PelneLor.Model.PelneLor_ShopThemes> GetListByColumn()
        {
            // This overload passes no filter arguments at all.
            return sts.GetListByColumn();
        }
	}
	#endregion
}
