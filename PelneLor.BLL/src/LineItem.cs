/*
 * Forwards LineItem operations to one data-access object from the factory, and adds no state or
 * checks. A row can be changed as a whole model through Amend, or by product and order id through
 * Update. It can be removed as a model, or by order and product id through Del. Queries return
 * model lists, except for the GetAll overload that returns a DataTable.
 */
using System.Data;
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{
    #region ILineItem
	
	/// 订单中的产品列表
	public class LineItem 
	{
    /// <summary>
    /// Created by the field initializer once per instance.
    /// </summary>
    private PelneLor.IDAL.ILineItem LI = PelneLor.DALFactory.DataAccess.CreateLineItem();

        
        /// <summary>
        /// 创建，成功返回: 1, 不成功返回0
        /// </summary>
		
		public int Create(PelneLor.Model.LineItem li)
		{
            return LI.Create(li);
		}
        /// <summary>
        /// 修改，成功返回:1,  不成功返回0
        /// </summary>
		public  int Amend(PelneLor.Model.LineItem li)
		{
            return LI.Amend(li);
		}
        /// <summary>
        /// 修改，成功返回:1,  不成功返回0
        /// </summary>
        public int Update(int ProductID, string OrderID, int Quantity)
        {
            // The argument order is ProductID first, then OrderID, then the new Quantity.
            return LI.Update(ProductID, OrderID, Quantity);
        }
        /// <summary>
        /// 彻底删除 返回:1,  不成功返回0
        /// </summary>
        public int Delect(PelneLor.Model.LineItem li)
        {
            return LI.Delete(li);
        }
        /// <summary>
        /// 回退时删除指定的订单明细
        /// </summary>
        public int Del(string   orderID, int productID)//回退时删除指定的订单明细
        {
            // Takes orderID before productID, the reverse of Update, and passes them on in that
            // order.
            return LI.Del(orderID, productID);
        }
        /// <summary>
        /// 查询所有
        /// </summary>
		public List<PelneLor.Model.LineItem> GetAll()
		{
			return LI.GetAll();
		}
        /// <summary>
        /// 把一个值赋给某个列
        /// </summary>
        public List<PelneLor.Model.LineItem> GetListByColumn(string columnName, object value)
       {
           return LI.GetListByColumn(columnName,value);
       }

        /// <summary>
        /// 把一个值赋给某个列
        /// </summary>
        public List<PelneLor.Model.LineItem> GetListByColumn(string columnName, object value, string columnName1, object value1)
        {
            return LI.GetListByColumn(columnName, value,columnName1,value1);
        }

		   #region 根据表里面的某个字段模糊查询
        public List<PelneLor.Model.LineItem> QuickSearch(string columnName, string searchKey)
        {
            return LI.QuickSearch(columnName, searchKey);
        }
        #endregion

       /// <summary>
       /// GetAll
       /// </summary>
       /// <param name="PageSize"></param>
       /// <param name="columnName"></param>
       /// <param name="value"></param>
       /// <returns></returns>
        public System.Data.DataTable GetAll(int PageSize, string columnName, object value)
        {
            // Returns a DataTable rather than model objects, and passes PageSize, columnName and
            // value through unchanged.
            return LI.GetAll(PageSize, columnName, value);
        }

        #region 自定义条件查询
        /// <summary>
        ///自定义条件查询
        /// </summary>
        public List<PelneLor.Model.LineItem> GetListByColumn(string Condition)
        {
            // Condition is a single raw string, which is what sets this overload apart from the
            // column-value forms above.
            return LI.GetListByColumn(Condition);
        }

        #endregion
    }
    #endregion
}
