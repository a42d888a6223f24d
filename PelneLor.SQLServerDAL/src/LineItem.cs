/*
 * Reads and writes rows of the PelneLor_LineItem table on SQL Server through SqlHelper, using the
 * connection string from Configuration. Writes take their parameters from ValueParas or
 * UpdateParas, and those parameter names must match the placeholders in each SQL string. Amend and
 * Delete find rows through UpdateWhereSequel, which matches on order id only, so they act on every
 * line item of that order. Reads start from SelectSequel, which adds a constant PersistStatus
 * column of 1, and LoadListFromDataTable turns each returned row into a Model.LineItem. Column
 * names given by callers pass through QuoteColumn before being placed inside square brackets.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.DBUtility;
using PelneLor.Model;

namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:LineItem
	/// </summary>
	[Serializable]
	public class LineItem:DbBase,PelneLor.IDAL.ILineItem
	{
		public LineItem()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Create(PelneLor.Model.LineItem li)
		{

			// The values for these ten placeholders come from ValueParas, so a new column must be
			// added here and there under the same @ name.
			string sqlString = "Insert into [PelneLor_LineItem](";
			sqlString += "[OrderId], [ProductID], [ProductName], [UnitPrice], [MarketPrice], [Quantity], [ProIntegral],[NeedIntegral],[NeedDummyMoney],[ShopPrice])";
			sqlString += "Values(";
			sqlString += "@OrderId, @ProductID, @ProductName, @UnitPrice, @MarketPrice, @Quantity, @ProIntegral,@NeedIntegral,@NeedDummyMoney,@ShopPrice) Select scope_IDENTITY() ";

			SqlParameter[] paras = (SqlParameter[])ValueParas(li);
			return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sqlString, paras);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(PelneLor.Model.LineItem li)
		{

			string sqlString = string.Empty;
			// The where clause matches only OrderId, so every line item of the given order is
			// deleted, not a single product line.
			sqlString = "Delete From [PelneLor_LineItem]" + UpdateWhereSequel;
			// UpdateParas supplies only @OrderId, and Convert.ToInt32 turns a null scalar into 0.
			return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sqlString, (SqlParameter[])UpdateParas(li)));
		}
		/// <summary>
		/// 更新信息
		/// </summary>
		public int Amend(PelneLor.Model.LineItem li)
		{

			string sqlString ="Update [PelneLor_LineItem] set ";
                   // Every column except OrderId is overwritten; the @OrderId that ValueParas also
                   // supplies is used only by the where clause.
                   sqlString += "[ProductID] =@ProductID ,  [ProductName] =@ProductName ,  [UnitPrice] =@UnitPrice ,  [MarketPrice] =@MarketPrice ,  [Quantity] =@Quantity ,  [ProIntegral] =@ProIntegral,[ShopPrice] =@ShopPrice,[NeedDummyMoney] =@NeedDummyMoney,  [NeedIntegral] =@NeedIntegral ";
            // Because only OrderId is matched, all line items of the order receive the same
            // product, price and quantity values.
            sqlString += UpdateWhereSequel;

			return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sqlString,(SqlParameter[])ValueParas(li)));
		}

        /// <summary>
        /// 更新信息
        /// </summary>
        public int Update(int ProductID, string OrderID, int Quantity)
        {
            // Changes only Quantity, and only on the product line identified by the product id and
            // order id pair.
            string sqlString = "Update [PelneLor_LineItem] set [Quantity] =@Quantity where ProductID=@ProductID and OrderID=@OrderID";
            // A null OrderID is sent as an empty string, so it then matches only rows whose
            // OrderID is an empty string.
            SqlParameter[] paras = {
                    new SqlParameter("@ProductID", ProductID),
                    new SqlParameter("@OrderID", OrderID ?? string.Empty),
                    new SqlParameter("@Quantity", Quantity) };
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sqlString, paras);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Del(string orderID, int productID)
        {
            // Removes one product from one order, unlike Delete(li), which removes every line of
            // the order; a null orderID is sent as an empty string.
            string sqlString = "Delete from [PelneLor_LineItem] where OrderID=@OrderID and ProductID=@ProductID";
            SqlParameter[] paras = {
                    new SqlParameter("@OrderID", orderID ?? string.Empty),
                    new SqlParameter("@ProductID", productID) };
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sqlString, paras);
        }

		public System.Collections.Generic.List<PelneLor.Model.LineItem> GetAll()
		{
			// A fresh LineItem instance supplies SelectSequel, so the default column list is
			// always used here, whatever was assigned to this instance's SelectSequel.
			DataView dv = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, new LineItem().SelectSequel).Tables[0].DefaultView;
			return LoadListFromDataTable(dv);
		}

		public System.Collections.Generic.List<PelneLor.Model.LineItem> GetListByColumn(string columnName, object value)
		{
			// The column name is bracketed after QuoteColumn and the value travels as @Value; e.g.
			// columnName "OrderId" and value "A1" give "... Where [OrderId] =@Value " with @Value
			// set to "A1".
			string Sql = (new LineItem().SelectSequel + " Where [" + QuoteColumn(columnName) + "] =@Value ");
			SqlParameter[] paras = { new SqlParameter("@Value", value) };

			DataView dv = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, Sql, paras).Tables[0].DefaultView;
			return LoadListFromDataTable(dv);
		}

        public System.Collections.Generic.List<PelneLor.Model.LineItem> GetListByColumn(string Condition)
        {
            // Condition is appended verbatim after "Where 1=1", so it must begin with its own
            // connector, e.g. " and Quantity > 1"; an empty Condition returns every row.
            string Sql = (new LineItem().SelectSequel + " Where 1=1 " + Condition + " ");
            DataView dv = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, Sql).Tables[0].DefaultView;
            return LoadListFromDataTable(dv);
        }

        public System.Collections.Generic.List<PelneLor.Model.LineItem> GetListByColumn(string columnName, object value,string columnName1, object value1)
        {
            // Both equalities must hold; each column name is bracketed after QuoteColumn and each
            // value is bound to its own parameter.
            string Sql = new LineItem().SelectSequel + " Where [" + QuoteColumn(columnName) + "] =@Value and  [" + QuoteColumn(columnName1)+"] =@Value1";
            SqlParameter[] paras = { new SqlParameter("@Value", value), new SqlParameter("@Value1", value1) };
            DataView dv = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, Sql, paras).Tables[0].DefaultView;
            return LoadListFromDataTable(dv);
        }

        public DataTable GetAll(int PageSize, string columnName, object value)
        {
            // Returns at most PageSize rows as a raw DataTable of ProductID, ProductName,
            // UnitPrice and Pro_SmallImages, in descending ProductID order. Each line item is
            // joined to its product by li.ProductID = pro.Pro_ID, so line items without a matching
            // product are left out. The filter column is qualified with li and must be a line item
            // column.
            string Sql = "select top " + PageSize + " li.ProductID,li.ProductName,li.UnitPrice,pro.Pro_SmallImages from PelneLor_LineItem as li,PelneLor_Product as pro where li.[" + QuoteColumn(columnName) + "] =@Value and li.ProductID=pro.Pro_ID order by ProductID Desc";
            SqlParameter[] paras = { new SqlParameter("@Value", value) };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, Sql, paras).Tables[0];
            return dt;
        }

		protected System.Collections.Generic.List<PelneLor.Model.LineItem> LoadListFromDataTable(DataView dv)
		{
			System.Collections.Generic.List<PelneLor.Model.LineItem> li = new System.Collections.Generic.List<PelneLor.Model.LineItem>();
			// Walks the view in its current order and builds one model per row; an empty view
			// gives an empty list, never null.
			for (int i = 0; i <= dv.Count - 1; ++i)
			{
				li.Add(new PelneLor.Model.LineItem(dv[i].Row));
			}
			return li;
		}

		public System.Collections.Generic.List<PelneLor.Model.LineItem> QuickSearch(string columnName, string searchKey)
		{
			// Compares the upper-cased column with the upper-cased, trimmed key wrapped in %,
			// which gives a case-insensitive contains match; e.g. searchKey " ab " becomes "%AB%".
			// Results come in descending OrderId order.
			string sqlString = "Select [OrderId], [ProductID], [ProductName], [UnitPrice], [MarketPrice], [Quantity], [ProIntegral],[NeedIntegral],[NeedDummyMoney],[ShopPrice], 1 PersistStatus "
			+ " From [PelneLor_LineItem] where  Upper([" + QuoteColumn(columnName) + "]) like @SearchKey " + " order by OrderId desc";
			// A null searchKey throws here, because ToUpper is called on it.
			SqlParameter[] paras = { new SqlParameter("@searchKey", "%" + searchKey.ToUpper().Trim() + "%") };
			DataView dv = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sqlString, paras).Tables[0].DefaultView;
			return LoadListFromDataTable(dv);
		}

		private static string QuoteColumn(string columnName)
		{
			// Doubles each closing bracket so the name cannot end the [ ] quoting early; e.g.
			// "a]b" becomes "a]]b" and is read as the column a]b. A null name yields null, which
			// concatenates as an empty bracket pair.
			return columnName == null ? null : columnName.Replace("]", "]]");
		}

		/// <summary>
		/// string.Empty means the select has not been built yet; the getter fills it on first read.
		/// </summary>
		private string selectSequel = string.Empty;

		protected string SelectSequel
		{
			get
			{
				// Assigning string.Empty through the setter makes the next read rebuild the
				// default select.
				if (selectSequel == string.Empty)
				{
					selectSequel = "Select\t[OrderId], [ProductID], [ProductName], [UnitPrice], [MarketPrice], [Quantity], [ProIntegral],[NeedIntegral],[NeedDummyMoney],[ShopPrice], 1 PersistStatus " + " From [PelneLor_LineItem] ";
				}
				return selectSequel;
			}
			set{ selectSequel = value; }
		}

		protected string UpdateWhereSequel
		{
			// The @OrderId this clause needs comes from either ValueParas or UpdateParas.
			get{ return (" Where [OrderId] = @OrderId"); }
		}

		/// <summary>
		/// 获取 参数
		/// </summary>
		/// <param name="li">PelneLor.Model.LineItem对象</param>
		public IDbDataParameter[] ValueParas(PelneLor.Model.LineItem li)
		{
			// The DbType of each parameter is set below by array index, so this array and those
			// assignments must stay in the same order. Empty strings and nullable numbers without
			// a value are stored as database NULL, and ProductID and Quantity are always sent as
			// given.
			SqlParameter[] parameters = {
					new SqlParameter("@OrderId", li.OrderId == string.Empty ? (object)DBNull.Value : (object)li.OrderId),
                    new SqlParameter("@ProductID", (object)li.ProductID),
					new SqlParameter("@ProductName", li.ProductName == string.Empty ? (object)DBNull.Value : (object)li.ProductName),
					new SqlParameter("@UnitPrice", li.UnitPrice == null ? (object)DBNull.Value : li.UnitPrice.GetValueOrDefault()),
					new SqlParameter("@MarketPrice", li.MarketPrice == null ? (object)DBNull.Value : li.MarketPrice.GetValueOrDefault()),
					new SqlParameter("@Quantity", (object)li.Quantity),
					new SqlParameter("@ProIntegral", li.ProIntegral == null ? (object)DBNull.Value : li.ProIntegral.GetValueOrDefault()),
                    new SqlParameter("@NeedIntegral", li.NeedIntegral == null ? (object)DBNull.Value : li.NeedIntegral.GetValueOrDefault()),
                    new SqlParameter("@NeedDummyMoney", li.NeedDummyMoney == null ? (object)DBNull.Value : li.NeedDummyMoney.GetValueOrDefault()),
                    new SqlParameter("@ShopPrice", li.ShopPrice == null ? (object)DBNull.Value : li.ShopPrice.GetValueOrDefault())
                    };
			parameters[0].DbType = DbType.String;
			parameters[1].DbType = DbType.Int32;
			parameters[2].DbType = DbType.String;
			parameters[3].DbType = DbType.Decimal;
			parameters[4].DbType = DbType.Decimal;
			parameters[5].DbType = DbType.Int32;
			parameters[6].DbType = DbType.Decimal;
            parameters[7].DbType = DbType.Decimal;
            parameters[8].DbType = DbType.Decimal;
            parameters[9].DbType = DbType.Decimal;
            return parameters;
		}

		/// <summary>
		/// 讲对象 转换为 参数
		/// </summary>
		/// <param name="li">PelneLor.Model.LineItem对象</param>
		public IDbDataParameter[] UpdateParas(PelneLor.Model.LineItem li)
		{
			// Unlike ValueParas, this sends an empty OrderId as an empty string rather than NULL,
			// so it matches rows whose OrderId is empty.
			SqlParameter[] parameters = {
					new SqlParameter("@OrderId", (object)li.OrderId)
					};
			parameters[0].DbType = DbType.String;
			return parameters;
		}
		#endregion  BasicMethod
	}
}
