/*
 * Maps rows of the PelneLor_Orders table to and from PelneLor.Model.Orders objects using
 * parameterized SQL through SqlHelper and DbHelper. The write methods (Create, Amend, Delete and
 * the two UpdateOrders) build their statements from the column, parameter and SET constants plus
 * the shared OrderId WHERE tail. The model-based writes take their parameter values from
 * ValueParas. Reads start from SelectSequel or the paged "*, 1 PersistStatus" field list, so every
 * result carries the same constant PersistStatus column. Every read ends in LoadListFromDataTable,
 * which turns each row into a model. Lists come newest first by OrderDate unless a caller supplies
 * its own ordering.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DBUtility;
using PelneLor.DALProfile;

namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:Orders（订单，表PelneLor_Orders）
	/// </summary>
	[Serializable]
	public class Orders : DbBase, PelneLor.IDAL.IOrders
	{
		public Orders()
		{ }
		#region  BasicMethod

		/// <summary>
		/// 创建订单。成功返回1，不成功返回0
		/// </summary>
		public int Create(PelneLor.Model.Orders mo)
		{
			// The column list and the parameter list are positional partners: the Nth column
			// receives the Nth parameter, and ValueParas must supply every name in ParameterList.
			// The result is the affected row count, so a normal insert returns 1.
			string sqlString = "Insert into [PelneLor_Orders](" + ColumnList + ") Values(" + ParameterList + ")";
			return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sqlString, (SqlParameter[])ValueParas(mo));
		}

		/// <summary>
		/// 修改订单。成功返回1，不成功返回0
		/// </summary>
		public int Amend(PelneLor.Model.Orders mo)
		{
			// Every column except OrderId is overwritten from the model. OrderId only selects the
			// row through UpdateWhereSequel, so a model with an unknown OrderId changes nothing
			// and returns 0.
			string sqlString = "Update [PelneLor_Orders] set " + SetList + UpdateWhereSequel;
			return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sqlString, (SqlParameter[])ValueParas(mo));
		}

		/// <summary>
		/// 彻底删除订单。成功返回1，不成功返回0
		/// </summary>
		public int Delete(string OrderId)
		{
			// Reuses the update WHERE tail, so the only parameter the statement needs is @OrderId.
			string sqlString = "Delete From [PelneLor_Orders]" + UpdateWhereSequel;
			SqlParameter[] paras = { new SqlParameter("@OrderId", OrderId) };
			return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sqlString, paras);
		}

		/// <summary>
		/// 根据订单ID更新一个字段
		/// </summary>
		public int UpdateOrders(string col, object value, string orderID)
		{
			// QuoteColumn doubles any "]" in the column name before it goes inside square
			// brackets, and the new value always travels as @Value. For example, col "Remark"
			// gives "Update [PelneLor_Orders] set [Remark] =@Value Where [OrderId] = @OrderId".
			string sqlString = "Update [PelneLor_Orders] set [" + QuoteColumn(col) + "] =@Value" + UpdateWhereSequel;
			SqlParameter[] paras = { new SqlParameter("@Value", value), new SqlParameter("@OrderId", orderID) };
			return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sqlString, paras);
		}

		/// <summary>
		/// 根据订单的ID更新相应的数据：收货人、送货时间、送货和付款方式、金额（修改订单时设置的字段，其余不变）
		/// </summary>
		public int UpdateOrders(PelneLor.Model.Orders model)
		{
			// Only the consignee, date, delivery, payment and price columns listed here change.
			// ValueParas still builds a parameter for every model field, and the ones this
			// statement does not reference are simply not used.
			string sqlString = "Update [PelneLor_Orders] set [ConsigneeName]=@ConsigneeName,[ConsigneeTel]=@ConsigneeTel,[ConsigneeAddress]=@ConsigneeAddress,[ConsigneeZip]=@ConsigneeZip,[ConsigneeEmail]=@ConsigneeEmail,[ConsigneePhone]=@ConsigneePhone,[ShopDate]=@ShopDate,[Courier]=@Courier,[PaymentType]=@PaymentType,[TotalPrice]=@TotalPrice,[FactPrice]=@FactPrice" + UpdateWhereSequel;
			return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sqlString, (SqlParameter[])ValueParas(model));
		}

		/// <summary>
		/// 获取相应ID的订单（不存在时返回null）
		/// </summary>
		public PelneLor.Model.Orders GetId(string OrderId)
		{
			// Goes through the column query, so if several rows share one OrderId, the one with
			// the latest OrderDate is returned; an empty list yields null.
			List<PelneLor.Model.Orders> list = GetListByColumn("OrderId", OrderId);
			return list.Count > 0 ? list[0] : null;
		}

		/// <summary>
		/// 查询所有的订单
		/// </summary>
		public List<PelneLor.Model.Orders> GetAll()
		{
			// There is no WHERE clause, so the whole table is filled into the DataSet before
			// conversion.
			DataView dv = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, SelectSequel + " order by [OrderDate] desc").Tables[0].DefaultView;
			return LoadListFromDataTable(dv);
		}

		/// <summary>
		/// 把一个值赋给某个列 查询
		/// </summary>
		public List<PelneLor.Model.Orders> GetListByColumn(string columnName, object value)
		{
			// An equality filter on one caller-chosen column: the column name is bracket-quoted by
			// QuoteColumn and the value is bound as @Value.
			string sqlString = SelectSequel + " Where [" + QuoteColumn(columnName) + "] =@Value order by [OrderDate] desc";
			SqlParameter[] paras = { new SqlParameter("@Value", value) };
			DataView dv = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sqlString, paras).Tables[0].DefaultView;
			return LoadListFromDataTable(dv);
		}

		/// <summary>
		/// 根据表里面的某个字段模糊查询
		/// </summary>
		public List<PelneLor.Model.Orders> QuickSearch(string columnName, string searchKey)
		{
			string sqlString = SelectSequel + " Where Upper([" + QuoteColumn(columnName) + "]) like @SearchKey order by [OrderDate] desc";
			// Both sides are uppercased so the match ignores case, and the key is trimmed and
			// wrapped in "%": " ab " becomes "%AB%" and matches "xABy". A null key becomes "%%",
			// which matches every row whose column is not NULL.
			SqlParameter[] paras = { new SqlParameter("@SearchKey", "%" + (searchKey ?? string.Empty).ToUpper().Trim() + "%") };
			DataView dv = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sqlString, paras).Tables[0].DefaultView;
			return LoadListFromDataTable(dv);
		}

		/// <summary>
		/// 订单及其商品明细（交易管理），whereStr为订单表的条件（不含where，可带自己的order by）
		/// </summary>
		public DataSet GetProductInfo(string whereStr)
		{
			// The inner join returns one row per line item, repeating the order columns each time,
			// and leaves out orders that have no line items.
			string sqlString = "Select O.*, L.[ProductID], L.[ProductName], L.[UnitPrice], L.[Quantity] From [PelneLor_Orders] O inner join [PelneLor_LineItem] L on O.[OrderId] = L.[OrderId]";
			// A null, empty or whitespace-only whereStr adds no WHERE clause; otherwise the text
			// is appended unchanged after " Where ".
			if (!string.IsNullOrEmpty(whereStr) && whereStr.Trim() != "")
				sqlString += " Where " + whereStr;
			// The check scans the whole statement case-insensitively. So a whereStr such as
			// "O.[UserId]=5 ORDER BY O.[TotalPrice]" suppresses the default newest-first ordering.
			if (sqlString.IndexOf("order by", StringComparison.OrdinalIgnoreCase) < 0)
				sqlString += " order by O.[OrderDate] desc";
			return SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sqlString);
		}

		/// <summary>
		/// 获取指定一列查询出的信息 分页
		/// </summary>
		public List<PelneLor.Model.Orders> GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
		{
			// The filter rides inside the table argument of ExecutePage, and its @Value
			// placeholder is bound by passing paras along. OrderId is given as the key column and
			// OrderDate descending as the order.
			string tables = "PelneLor_Orders where [" + QuoteColumn(columnName) + "] =@Value";
			SqlParameter[] paras = { new SqlParameter("@Value", value) };
			DataTable dt = DbHelper.ExecutePage("*, 1 PersistStatus", tables, "OrderId", "order by OrderDate Desc", PageIndex, PageSize, out RecordCount, out PageCount, paras);
			return LoadListFromDataTable(dt.DefaultView);
		}

		/// <summary>
		/// 按两个字段的值查询 分页
		/// </summary>
		public List<PelneLor.Model.Orders> GetListByColumn(string columnName, object value, string columnName1, object value1, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
		{
			// Both conditions must hold; the two values are bound as @Value and @Value1, matching
			// the two column names in order.
			string tables = "PelneLor_Orders where [" + QuoteColumn(columnName) + "] =@Value and [" + QuoteColumn(columnName1) + "] =@Value1";
			SqlParameter[] paras = { new SqlParameter("@Value", value), new SqlParameter("@Value1", value1) };
			DataTable dt = DbHelper.ExecutePage("*, 1 PersistStatus", tables, "OrderId", "order by OrderDate Desc", PageIndex, PageSize, out RecordCount, out PageCount, paras);
			return LoadListFromDataTable(dt.DefaultView);
		}

		/// <summary>
		/// 所有订单 分页
		/// </summary>
		public List<PelneLor.Model.Orders> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount)
		{
			// There is no filter here, so null is passed in place of a parameter array.
			DataTable dt = DbHelper.ExecutePage("*, 1 PersistStatus", "PelneLor_Orders", "OrderId", "order by OrderDate Desc", PageIndex, PageSize, out RecordCount, out PageCount, null);
			return LoadListFromDataTable(dt.DefaultView);
		}

		/// <summary>
		/// Walks the view from index 0 to Count - 1 and builds one model per underlying DataRow. An
		/// empty view gives an empty list, never null.
		/// </summary>
		protected List<PelneLor.Model.Orders> LoadListFromDataTable(DataView dv)
		{
			List<PelneLor.Model.Orders> list = new List<PelneLor.Model.Orders>();
			for (int i = 0; i <= dv.Count - 1; ++i)
			{
				list.Add(new PelneLor.Model.Orders(dv[i].Row));
			}
			return list;
		}
		#endregion  BasicMethod

		#region  Attribute
		/// <summary>
		/// Doubling each closing bracket keeps the name inside one bracketed identifier: "a]b"
		/// becomes "a]]b" and is written as [a]]b]. Null passes through as null.
		/// </summary>
		private static string QuoteColumn(string columnName)
		{
			return columnName == null ? null : columnName.Replace("]", "]]");
		}

		/// <summary>
		/// These three lists must stay in step with each other and with ValueParas. Adding a column
		/// means adding it to ColumnList, to ParameterList, to SetList unless it is the key, and to
		/// the parameter array.
		/// </summary>
		private const string ColumnList = "[OrderId],[UserId],[ShopDate],[OrderDate],[ConsigneeRealName],[ConsigneeName],[ConsigneePhone],[ConsigneeProvince],[ConsigneeAddress],[ConsigneeZip],[ConsigneeTel],[ConsigneeFax],[ConsigneeEmail],[WhetherCouAndinte],[ParvalueAndInte],[Payment],[Courier],[TotalPrice],[FactPrice],[Invoice],[Remark],[PaymentType],[OrderStatus],[PaymentStatus],[OgisticsStatus],[SaleUserID],[SaleUserType],[Carriage]";
		private const string ParameterList = "@OrderId,@UserId,@ShopDate,@OrderDate,@ConsigneeRealName,@ConsigneeName,@ConsigneePhone,@ConsigneeProvince,@ConsigneeAddress,@ConsigneeZip,@ConsigneeTel,@ConsigneeFax,@ConsigneeEmail,@WhetherCouAndinte,@ParvalueAndInte,@Payment,@Courier,@TotalPrice,@FactPrice,@Invoice,@Remark,@PaymentType,@OrderStatus,@PaymentStatus,@OgisticsStatus,@SaleUserID,@SaleUserType,@Carriage";
		private const string SetList = "[UserId]=@UserId,[ShopDate]=@ShopDate,[OrderDate]=@OrderDate,[ConsigneeRealName]=@ConsigneeRealName,[ConsigneeName]=@ConsigneeName,[ConsigneePhone]=@ConsigneePhone,[ConsigneeProvince]=@ConsigneeProvince,[ConsigneeAddress]=@ConsigneeAddress,[ConsigneeZip]=@ConsigneeZip,[ConsigneeTel]=@ConsigneeTel,[ConsigneeFax]=@ConsigneeFax,[ConsigneeEmail]=@ConsigneeEmail,[WhetherCouAndinte]=@WhetherCouAndinte,[ParvalueAndInte]=@ParvalueAndInte,[Payment]=@Payment,[Courier]=@Courier,[TotalPrice]=@TotalPrice,[FactPrice]=@FactPrice,[Invoice]=@Invoice,[Remark]=@Remark,[PaymentType]=@PaymentType,[OrderStatus]=@OrderStatus,[PaymentStatus]=@PaymentStatus,[OgisticsStatus]=@OgisticsStatus,[SaleUserID]=@SaleUserID,[SaleUserType]=@SaleUserType,[Carriage]=@Carriage";

		protected string SelectSequel
		{
			// Adds the constant column PersistStatus = 1 to every row, matching the paged queries'
			// "*, 1 PersistStatus" field list so all loaders see the same columns.
			get { return "Select *, 1 PersistStatus From [PelneLor_Orders] "; }
		}

		protected string UpdateWhereSequel
		{
			// The leading space lets this be appended directly after a SET list or table name.
			// Every statement that uses it must bind @OrderId.
			get { return " Where [OrderId] = @OrderId"; }
		}

		/// <summary>
		/// 订单对象转换为参数（null按DBNull传递）
		/// </summary>
		public IDbDataParameter[] ValueParas(PelneLor.Model.Orders mo)
		{
			// Creates one parameter per model property, named exactly as in ParameterList and
			// SetList, with each value taken straight from the model.
			SqlParameter[] parameters = {
					new SqlParameter("@OrderId", mo.OrderId),
					new SqlParameter("@UserId", mo.UserId),
					new SqlParameter("@ShopDate", mo.ShopDate),
					new SqlParameter("@OrderDate", mo.OrderDate),
					new SqlParameter("@ConsigneeRealName", mo.ConsigneeRealName),
					new SqlParameter("@ConsigneeName", mo.ConsigneeName),
					new SqlParameter("@ConsigneePhone", mo.ConsigneePhone),
					new SqlParameter("@ConsigneeProvince", mo.ConsigneeProvince),
					new SqlParameter("@ConsigneeAddress", mo.ConsigneeAddress),
					new SqlParameter("@ConsigneeZip", mo.ConsigneeZip),
					new SqlParameter("@ConsigneeTel", mo.ConsigneeTel),
					new SqlParameter("@ConsigneeFax", mo.ConsigneeFax),
					new SqlParameter("@ConsigneeEmail", mo.ConsigneeEmail),
					new SqlParameter("@WhetherCouAndinte", mo.WhetherCouAndinte),
					new SqlParameter("@ParvalueAndInte", mo.ParvalueAndInte),
					new SqlParameter("@Payment", mo.Payment),
					new SqlParameter("@Courier", mo.Courier),
					new SqlParameter("@TotalPrice", mo.TotalPrice),
					new SqlParameter("@FactPrice", mo.FactPrice),
					new SqlParameter("@Invoice", mo.Invoice),
					new SqlParameter("@Remark", mo.Remark),
					new SqlParameter("@PaymentType", mo.PaymentType),
					new SqlParameter("@OrderStatus", mo.OrderStatus),
					new SqlParameter("@PaymentStatus", mo.PaymentStatus),
					new SqlParameter("@OgisticsStatus", mo.OgisticsStatus),
					new SqlParameter("@SaleUserID", mo.SaleUserID),
					new SqlParameter("@SaleUserType", mo.SaleUserType),
					new SqlParameter("@Carriage", mo.Carriage)};
			return parameters;
		}
		#endregion  Attribute
	}
}
