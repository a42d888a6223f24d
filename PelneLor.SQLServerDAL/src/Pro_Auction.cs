/*
 * Reads and writes auction records in SQL Server. Create, Delete, Amend and GetId build
 * SqlParameter arrays from the model and call stored procedures through SqlHelper with the
 * configured connection string. GetId and GetAll read the first result table and pass it to
 * LoadListFromDataTable, which builds one model per row from its DataRow. Create and Amend share
 * one field-to-parameter mapping, in which empty strings and null values are sent as DBNull.
 * GetPages skips the procedures and builds a joined, paged query through DbHelper.ExecutePage.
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
	/// Summary description for Pro_Auction.
	/// </summary>

	[Serializable]
	public class Pro_Auction : DbBase, IProAuction
	{
		public int Create(PelneLor.Model.Pro_Auction Proc)
		{
			SqlParameter[] prams = (SqlParameter[])ValueParas(Proc);
			// The value returned is the first column of the first row the add procedure yields,
			// converted to int.
			return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Auction_ADD", prams));
		}

		public int Delete(PelneLor.Model.Pro_Auction Proc)
		{
			SqlParameter[] prams =
			{
				new SqlParameter("@Auc_ID", Proc.Auc_ID)
			};
			return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Auction_Delete", prams));
		}

		public int Amend(PelneLor.Model.Pro_Auction Proc)
		{
			return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Auction_Update", (SqlParameter[])UpdateWherePara(Proc)));
		}

		public List<PelneLor.Model.Pro_Auction> GetId(int yx_ID)
		{
			SqlParameter[] prams =
			{
				new SqlParameter("@Auc_ID", yx_ID)
			};
			// Only the first table of the returned DataSet is read, so the procedure must return
			// at least one result set.
			DataTable uct=SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Auction_GetModel", prams).Tables[0];
			return LoadListFromDataTable(uct.DefaultView);
		}

		protected List<PelneLor.Model.Pro_Auction> LoadListFromDataTable(DataView dv)
		{
			List<PelneLor.Model.Pro_Auction> ucl=new List<PelneLor.Model.Pro_Auction>();
			// When the view is empty, Count - 1 is -1 and the loop never runs, so the caller gets
			// an empty list, not null.
			for (int i=0; i<=dv.Count-1; i++)
			{
				ucl.Add(new PelneLor.Model.Pro_Auction(dv[i].Row));
			}
			return ucl;
		}

		public List<PelneLor.Model.Pro_Auction> GetAll()
		{
			DataTable uct = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Auction_GetList").Tables[0];
			return LoadListFromDataTable(uct.DefaultView);
		}
		

		protected string UpdateWhereSequel
		{
			get
			{
				return " Where [Auc_ID] = @Auc_ID";
			}
		}

		#region 参数
		protected IDbDataParameter[] ValueParas(PelneLor.Model.Pro_Auction Proc)
		{
			SqlParameter[] prams=
			{
				new SqlParameter("@Auc_ActName", Proc.Auc_ActName==string.Empty?System.DBNull.Value:(Object)Proc.Auc_ActName),
				new SqlParameter("@AUc_ActDescription", Proc.AUc_ActDescription==string.Empty?System.DBNull.Value:(Object)Proc.AUc_ActDescription),
				new SqlParameter("@Pro_ID", Proc.Pro_ID),
				new SqlParameter("@Auc_StartTime", Proc.Auc_StartTime==null?System.DBNull.Value:(Object)Proc.Auc_StartTime),
				new SqlParameter("@Auc_EndTime", Proc.Auc_EndTime==null?System.DBNull.Value:(Object)Proc.Auc_EndTime),
				new SqlParameter("@Auc_Price", Proc.Auc_Price==null?System.DBNull.Value:(Object)Proc.Auc_Price),
				new SqlParameter("@Auc_PriceRange", Proc.Auc_PriceRange==null?System.DBNull.Value:(Object)Proc.Auc_PriceRange),
				new SqlParameter("@Auc_Deposit", Proc.Auc_Deposit==null?System.DBNull.Value:(Object)Proc.Auc_Deposit),
				new SqlParameter("@PutoutID", Proc.PutoutID==null?System.DBNull.Value:(Object)Proc.PutoutID),
				new SqlParameter("@PutouttyID", Proc.PutouttyID==null?System.DBNull.Value:(Object)Proc.PutouttyID)
			};
			return prams;
		}

		protected IDbDataParameter[] UpdateWherePara(PelneLor.Model.Pro_Auction Proc)
		{
			// The mapping matches ValueParas, with @Auc_ID added in front so the update procedure
			// can locate the row.
			SqlParameter[] prams=
			{
				new SqlParameter("@Auc_ID", Proc.Auc_ID),
				new SqlParameter("@Auc_ActName", Proc.Auc_ActName==string.Empty?System.DBNull.Value:(Object)Proc.Auc_ActName),
				new SqlParameter("@AUc_ActDescription", Proc.AUc_ActDescription==string.Empty?System.DBNull.Value:(Object)Proc.AUc_ActDescription),
				new SqlParameter("@Pro_ID", Proc.Pro_ID),
				new SqlParameter("@Auc_StartTime", Proc.Auc_StartTime==null?System.DBNull.Value:(Object)Proc.Auc_StartTime),
				new SqlParameter("@Auc_EndTime", Proc.Auc_EndTime==null?System.DBNull.Value:(Object)Proc.Auc_EndTime),
				new SqlParameter("@Auc_Price", Proc.Auc_Price==null?System.DBNull.Value:(Object)Proc.Auc_Price),
				new SqlParameter("@Auc_PriceRange", Proc.Auc_PriceRange==null?System.DBNull.Value:(Object)Proc.Auc_PriceRange),
				new SqlParameter("@Auc_Deposit", Proc.Auc_Deposit==null?System.DBNull.Value:(Object)Proc.Auc_Deposit),
				new SqlParameter("@PutoutID", Proc.PutoutID==null?System.DBNull.Value:(Object)Proc.PutoutID),
				new SqlParameter("@PutouttyID", Proc.PutouttyID==null?System.DBNull.Value:(Object)Proc.PutouttyID),
				};

			// The types are set by array position, so the order above must not change. Inserting a
			// parameter would shift every index, for example moving @Auc_StartTime away from index
			// 4 and its DateTime type.
			prams[0].DbType= DbType.Int32;
			prams[1].DbType= DbType.String;
			prams[2].DbType= DbType.String;
			prams[3].DbType= DbType.Int32;
			prams[4].DbType= DbType.DateTime;
			prams[5].DbType= DbType.DateTime;
			prams[6].DbType= DbType.Decimal;
			prams[7].DbType= DbType.Decimal;
			prams[8].DbType= DbType.Decimal;
			prams[9].DbType= DbType.Int32;
			prams[10].DbType = DbType.Int32;
			return prams;
		}
		#endregion

		public DataTable GetPages(String whereStr,int PageIndex, int PageSize, out int RecordCount, out int PageCount,string Order)
		{
			string strGetFields = " * ";
		    // The left join keeps auctions that have no matching user row. The inner join drops
		    // auctions whose Pro_ID has no product row. With * as the field list, columns from all
		    // three tables come back.
		    string tablename = " [PelneLor_Auction] left join [PelneLor_UserCommon] on [PelneLor_UserCommon].[UID] =[PelneLor_Auction].[PutoutID] INNER JOIN [PelneLor_Product] ON [PelneLor_Auction].[Pro_ID] = [PelneLor_Product].[Pro_ID] ";
			if(!string.IsNullOrEmpty(whereStr))
			 tablename=tablename+whereStr;
			string key = "Auc_ID";
			string orderby = "order by Auc_Price";
			if (!string.IsNullOrEmpty(Order))
				orderby = Order.TrimStart().StartsWith("order by", StringComparison.OrdinalIgnoreCase) ? Order : "order by " + Order;
			DataTable dt = DbHelper.ExecutePage(strGetFields, tablename, key, orderby, PageIndex, PageSize, out RecordCount, out PageCount);
			return dt;
		}
	}
}
