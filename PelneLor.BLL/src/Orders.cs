/*
 * Forwards Orders operations to one data-access object from the factory, adds no checks, and
 * identifies an order by a string id. An update can save a whole model through Amend or
 * UpdateOrders, or set one named column by order id. Reads return model lists, a single model by
 * id, DataSet product info, or one page at a time with totals returned through out parameters.
 */
using System.Data;
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{ 	
	#region IOrders
	 
	//Orders
	public class Orders 
	{
        /// <summary>
        /// The factory method is called once per instance, when the field initializer runs at
        /// construction.
        /// </summary>
        private PelneLor.IDAL.IOrders CO = PelneLor.DALFactory.DataAccess.CraetOrders();

        /// <summary>
        /// 创建订单。成功返回。1 不成功返回 0
        /// </summary>

        public int Create(PelneLor.Model.Orders mo)
		{
            return CO.Create(mo);
		}
        /// <summary>
        /// 修改订单。成功返回。1 不成功返回 0
        /// </summary>
        public int Amend(PelneLor.Model.Orders mo)
        {
            return CO.Amend(mo);
        }
        /// <summary>
        /// 彻底删除订单。成功返回:1,不成功返回0
        /// </summary>
        public int Delect(string Order)
        {
            // Takes the order id string, not a model, and passes it on as is.
            return CO.Delete(Order);
        }
        /// <summary>
        /// 查询所有的订单
        /// </summary>
        public List<PelneLor.Model.Orders> GetAll()
        {
            return CO.GetAll();
        }
        /// <summary>
        /// 把一个值赋给某个列 查询
        /// </summary>
        public List<PelneLor.Model.Orders> GetListByColumn(string columnName, object value)
        {
            return CO.GetListByColumn(columnName, value);
        }

        #region 根据表里面的某个字段模糊查询
        public List<PelneLor.Model.Orders> QuickSearch(string columnName, string searchKey)
        {
            return CO.QuickSearch(columnName, searchKey);
        }
        #endregion

        #region 根据订单ID更新相应的信息
        public int UpdateOrders(string col, object value, string orderID)
        {
            // The argument order is column name, then new value, then order id.
            return CO.UpdateOrders(col, value, orderID);
        }
        #endregion

        #region 根据订单的ID更新相应的数据
        public int UpdateOrders(PelneLor.Model.Orders model)
        {
            return CO.UpdateOrders(model);
        }
        #endregion

        public DataSet GetProductInfo(string whereStr)
        {
            return CO.GetProductInfo(whereStr);
        }
        public DataSet GetProductInfo()
        {
            // The parameterless form calls the data layer with an empty whereStr instead of using
            // a separate query.
            return CO.GetProductInfo("");
        }

        /// <summary>
        /// 获取相应ID的订单
        /// </summary>
        /// <param name="OrderId"></param>
        /// <returns></returns>
        public PelneLor.Model.Orders GetId(string OrderId)
        {
            return CO.GetId(OrderId);
        }

        #region 获取指定一列查询出的信息 分页

        /// <summary>
        /// 获取指定一列查询出的信息 分页
        /// </summary>
        /// <param name="columnName">条件列名</param>
        /// <param name="value">条件</param>
        /// <param name="PageIndex">当前页码</param>
        /// <param name="PageSize">页面大小</param>
        /// <param name="RecordCount">总记录数</param>
        /// <param name="PageCount">页面总数</param>
        /// <returns></returns>
        public List<PelneLor.Model.Orders> GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            return CO.GetListByColumn(columnName, value, PageIndex, PageSize, out RecordCount, out PageCount);
        }

        #endregion

        #region GetListByColumn
        public List<PelneLor.Model.Orders> GetListByColumn(string columnName, object value, string columnName1, object value1, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // Both column-value pairs come before the paging arguments. The data call sets
            // RecordCount and PageCount.
            return CO.GetListByColumn(columnName, value, columnName1, value1, PageIndex, PageSize, out RecordCount, out PageCount);
        }
        #endregion

        #region GetAll
        public List<PelneLor.Model.Orders> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // The caller chooses PageIndex and PageSize, and the totals come back through the out
            // parameters.
            return CO.GetAll(PageIndex, PageSize, out RecordCount, out PageCount);
        }
        #endregion

	}
    #endregion
}
