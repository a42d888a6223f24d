/*
 * Forwards OrderStatus operations to one data-access object from the factory, with no added logic.
 * Writes take a whole model and return the data layer's int. The reads are GetAll, GetListByColumn
 * with one column-value pair, and QuickSearch with a column name and a string key.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{ 	
	#region OrderStatus
    /// PelneLor.IDAL.OrderStatus
	
	public class OrderStatus
	{
        /// <summary>
        /// Created once per instance by the field initializer.
        /// </summary>
        private PelneLor.IDAL.IOrderStatus IOS = PelneLor.DALFactory.DataAccess.CreateOrderStatus();
        /// <summary>
        /// 创建订单状态表。成功返回。1 不成功返回 0
        /// </summary>
        public int Create(PelneLor.Model.OrderStatus os)
        {
            return IOS.Create(os);
        }
        /// <summary>
        /// 修改订单状态表。成功返回。1 不成功返回 0
        /// </summary>
        public int Amend(PelneLor.Model.OrderStatus os)
        {
            return IOS.Amend(os);
        }
        /// <summary>
        /// 彻底删除订单状态表。成功返回:1,  不成功返回0
        /// </summary>
        public int Delect(PelneLor.Model.OrderStatus os)
        {
            // Deletion takes the whole model, so the caller must supply one rather than only an
            // id.
            return IOS.Delete(os);
        }
        //查询
        /// <summary>
        /// 查询所有订单状态表
        /// </summary>
        public List<PelneLor.Model.OrderStatus> GetAll()
        {
            return IOS.GetAll();
        }
        #region 自定义条件查询

        /// <summary>
        /// 自定义条件查询
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public List<PelneLor.Model.OrderStatus> GetListByColumn(string columnName, object value)
        {
            return IOS.GetListByColumn(columnName, value);
        }

        #endregion
        #region 根据表里面的某个字段模糊查询

        /// <summary>
        ///  根据表里面的某个字段模糊查询
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="searchKey"></param>
        /// <returns></returns>
        public List<PelneLor.Model.OrderStatus> QuickSearch(string columnName, string searchKey)
        {
            // The search key is typed as string, unlike GetListByColumn's value, which is an
            // object, and it is passed through as given.
            return IOS.QuickSearch(columnName, searchKey);
        }
        #endregion
	}
	#endregion
}
