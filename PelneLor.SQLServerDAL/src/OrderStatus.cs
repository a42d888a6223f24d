/*
 * Reads and writes rows of the PelneLor_OrderStatus table through SqlHelper, keyed by OrderId.
 * Writes get their parameters from ValueParas or UpdateParas and run inline SQL as a scalar query,
 * so each returns a single number. Reads fill a DataTable and map each row through
 * LoadListFromDataTable. Column names from callers are bracket-escaped by QuoteColumn before they
 * go into the SQL, while values always travel as parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using PelneLor.DALProfile;
using PelneLor.DBUtility;
using PelneLor.IDAL;
using PelneLor.Model;

namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// Summary description for OrderStatus.
	/// </summary>

	[Serializable]
	public class OrderStatus : IOrderStatus
	{
		/// <summary>
		/// Cached SELECT text; while it is empty, the SelectSequel getter fills in the default.
		/// </summary>
		private string selectSequel = string.Empty;

		public int Create(PelneLor.Model.OrderStatus os)
		{
			string sql="Insert into [PelneLor_OrderStatus](";
				sql+="[OrderId], [Timestamp], [Status])";
				sql+="Values(";
				// The trailing SELECT scope_IDENTITY() makes ExecuteScalar return the identity
				// value generated by the insert, and Convert.ToInt32 turns it into the result.
				sql+="@OrderId, @Timestamp, @Status) Select scope_IDENTITY() ";

			SqlParameter[] prams = (SqlParameter[])ValueParas(os);
			return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, prams));
		}

		public int Delete(PelneLor.Model.OrderStatus os)
		{
			string sql=string.Empty;
			// Appending SELECT @@ROWCOUNT makes the scalar result the number of deleted rows; the
			// only parameter is @OrderId from UpdateParas.
			sql="Delete From [PelneLor_OrderStatus]" + UpdateWhereSequel + " Select @@ROWCOUNT ";
			return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, (SqlParameter[])UpdateParas(os)));
		}

		public int Amend(PelneLor.Model.OrderStatus os)
		{
			string sql="Update [PelneLor_OrderStatus] set ";
				sql+="[OrderId] =@OrderId ,  [Timestamp] =@Timestamp ,  [Status] =@Status";
				sql+=UpdateWhereSequel + " Select @@ROWCOUNT ";
			// ValueParas supplies @OrderId to both the SET list and the WHERE clause, so the row
			// is matched by its current OrderId and that column is rewritten with the same value;
			// the result is the affected row count.
			return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, (SqlParameter[])ValueParas(os)));
		}

		public List<PelneLor.Model.OrderStatus> GetAll()
		{
			// A fresh instance is used, so the default SELECT text applies even if this instance's
			// SelectSequel was reassigned.
			DataTable os=SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, new OrderStatus().SelectSequel).Tables[0];
			return LoadListFromDataTable(os.DefaultView);
		}

		public List<PelneLor.Model.OrderStatus> GetListByColumn(String columnName, object value)
		{
			// The column name is placed in brackets after QuoteColumn, while the value is bound as
			// @Value.
			string sql=new OrderStatus().SelectSequel + " Where [" + QuoteColumn(columnName) + "] =@Value ";
			SqlParameter[] prams=
				{
					new SqlParameter("@Value",value)
				};
			DataTable os = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql, prams).Tables[0];
			return LoadListFromDataTable(os.DefaultView);
		}

		protected List<PelneLor.Model.OrderStatus> LoadListFromDataTable(DataView dv)
		{
			List<PelneLor.Model.OrderStatus> acl=new List<PelneLor.Model.OrderStatus>();
			for (int i=0; i<=dv.Count-1; i++)
			{
                acl.Add(new PelneLor.Model.OrderStatus(dv[i].Row));
			}
			return acl;
		}

		public List<PelneLor.Model.OrderStatus> QuickSearch(String columnName, String searchKey)
		{
			// Matching ignores case because both sides are upper-cased; the key is trimmed and
			// wrapped in %, so " ab " becomes "%AB%" and matches anywhere in the column.
			string sql="Select [OrderId], [Timestamp], [Status], 1 PersistStatus  From [PelneLor_OrderStatus] where  Upper([" + QuoteColumn(columnName) + "]) like @SearchKey  order by OrderId desc";

			SqlParameter[] prams=
				{
					new SqlParameter("@searchKey", "%" + searchKey.ToUpper().Trim() + "%")
				};

			DataTable os = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql, prams).Tables[0];
			return LoadListFromDataTable(os.DefaultView);
		}

		private static string QuoteColumn(string columnName)
		{
			// Doubling ']' keeps a name inside its brackets: a]b becomes a]]b, which SQL Server
			// reads as [a]]b]. A null name yields an empty one.
			return columnName == null ? string.Empty : columnName.Replace("]", "]]");
		}

		protected string SelectSequel
		{
			get
			{
				if(selectSequel==string.Empty)
					selectSequel="Select\t[OrderId], [Timestamp], [Status], 1 PersistStatus  From [PelneLor_OrderStatus] ";
				return selectSequel;
			}
			set{selectSequel=value;}
		}

		protected string UpdateWhereSequel
		{
			get
			{
				return " Where [OrderId] = @OrderId";
			}
		}
		#region 参数
		public IDbDataParameter[] ValueParas(PelneLor.Model.OrderStatus os)
		{
			// Empty strings are sent as DBNull so they are stored as NULL; the order of this array
			// must match the DbType assignments below.
			SqlParameter[] prams=
				{
					new SqlParameter("@OrderId",os.OrderId==string.Empty?System.DBNull.Value:(Object)os.OrderId),
					new SqlParameter("@Timestamp",os.Timestamp==null?System.DBNull.Value:(Object)os.Timestamp),
					new SqlParameter("@Status",os.Status==string.Empty?System.DBNull.Value:(Object)os.Status)};

			prams[0].DbType=DbType.String;
			prams[1].DbType=DbType.DateTime;
			prams[2].DbType=DbType.String;
			return prams;
		}

		public IDbDataParameter[] UpdateParas(PelneLor.Model.OrderStatus os)
		{
			SqlParameter[] prams=
				{
					new SqlParameter("@OrderId",os.OrderId)
				};

			prams[0].DbType = DbType.String;
			return prams;
		}
		#endregion
	}
}
