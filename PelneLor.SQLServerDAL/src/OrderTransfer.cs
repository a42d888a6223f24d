/*
 * Stores and reads PelneLor_OrderTransfer records, each keyed by an integer ID. A record carries
 * an order id, a user name and a transfer name, a decimal poundage with the person paying it, a
 * remark, a note date and name, and an update time. Each method is independent: it builds its SQL,
 * binds parameters and makes one SqlHelper call on the connection string from Configuration. Add
 * returns the generated ID, Update rewrites every column of the row matched by model.ID, and
 * GetModel and GetList build Model.OrderTransfer objects from the returned rows.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using PelneLor.DBUtility;

namespace PelneLor.SQLServerDAL
{
	/// <summary> 
	/// 数据访问类:订单转移
	/// </summary> 
	public class OrderTransfer : PelneLor.IDAL.IOrderTransfer
	{
		public OrderTransfer()
		{}
		#region  方法

		
		#region ExistsImprove 判断是否存在该记录
		/// <summary>
		/// 判断是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from PelneLor_OrderTransfer");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			object obj= SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
			// count(1) gives the number of rows with this ID; a null scalar and a count of 0 both
			// yield false.
			if (obj != null && Convert.ToInt32(obj) > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion  ExistsImprove

		#region AddImprove 增加一条数据
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PelneLor.Model.OrderTransfer model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into PelneLor_OrderTransfer(");
			// The Update column is written in brackets because UPDATE is a reserved word in T-SQL,
			// and without them the statement would not parse.
			strSql.Append("OrderID,UserName,TransferName,Poundage,PoundagePaymentPerson,Remark,NoteDate,NoteName,[Update])");
			strSql.Append(" values (");
			strSql.Append("@OrderID,@UserName,@TransferName,@Poundage,@PoundagePaymentPerson,@Remark,@NoteDate,@NoteName,@Update)");
			// The appended select returns the identity value from the insert so that ExecuteScalar
			// can pass it back.
			strSql.Append(";select @@IDENTITY");
			// Empty strings and null values become database NULL; the parameters follow the column
			// order of the insert, so the DbType assignments below line up by index.
			SqlParameter[] parameters = {
					new SqlParameter("@OrderID", model.OrderID == string.Empty ? (object)DBNull.Value : model.OrderID),
					new SqlParameter("@UserName", model.UserName == string.Empty ? (object)DBNull.Value : model.UserName),
					new SqlParameter("@TransferName", model.TransferName == string.Empty ? (object)DBNull.Value : model.TransferName),
					new SqlParameter("@Poundage", model.Poundage == null ? (object)DBNull.Value : model.Poundage),
					new SqlParameter("@PoundagePaymentPerson", model.PoundagePaymentPerson == string.Empty ? (object)DBNull.Value : model.PoundagePaymentPerson),
					new SqlParameter("@Remark", model.Remark == string.Empty ? (object)DBNull.Value : model.Remark),
					new SqlParameter("@NoteDate", model.NoteDate == null ? (object)DBNull.Value : model.NoteDate),
					new SqlParameter("@NoteName", model.NoteName == string.Empty ? (object)DBNull.Value : model.NoteName),
					new SqlParameter("@Update", model.Update == null ? (object)DBNull.Value : model.Update)};
			// Poundage at index 3 is Decimal and NoteDate and Update are DateTime; every other
			// value is a string.
			parameters[0].DbType = DbType.String;
			parameters[1].DbType = DbType.String;
			parameters[2].DbType = DbType.String;
			parameters[3].DbType = DbType.Decimal;
			parameters[4].DbType = DbType.String;
			parameters[5].DbType = DbType.String;
			parameters[6].DbType = DbType.DateTime;
			parameters[7].DbType = DbType.String;
			parameters[8].DbType = DbType.DateTime;

			object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql.ToString(),parameters);
			// Returns 1 instead of an ID when the batch yields no scalar.
			if (obj == null)
			{
				return 1;
			}
			else
			{
				return Convert.ToInt32(obj);
			}
		}
		#endregion  AddImprove

		#region UpdateImprove 更新一条数据
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(PelneLor.Model.OrderTransfer model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PelneLor_OrderTransfer set ");
			strSql.Append("OrderID=@OrderID,");
			strSql.Append("UserName=@UserName,");
			strSql.Append("TransferName=@TransferName,");
			strSql.Append("Poundage=@Poundage,");
			strSql.Append("PoundagePaymentPerson=@PoundagePaymentPerson,");
			strSql.Append("Remark=@Remark,");
			strSql.Append("NoteDate=@NoteDate,");
			strSql.Append("NoteName=@NoteName,");
			// The column is bracketed for the same reserved-word reason as in Add.
			strSql.Append("[Update]=@Update");
			strSql.Append(" where ID=@ID ");
			// @ID comes first here, so every DbType index below is one higher than in Add; e.g.
			// Poundage is index 4 here but 3 there. Every column is rewritten, so empty or null
			// model fields become NULL.
			SqlParameter[] parameters = {
					new SqlParameter("@ID", model.ID == null ? (object)DBNull.Value : model.ID),
					new SqlParameter("@OrderID", model.OrderID == string.Empty ? (object)DBNull.Value : model.OrderID),
					new SqlParameter("@UserName", model.UserName == string.Empty ? (object)DBNull.Value : model.UserName),
					new SqlParameter("@TransferName", model.TransferName == string.Empty ? (object)DBNull.Value : model.TransferName),
					new SqlParameter("@Poundage", model.Poundage == null ? (object)DBNull.Value : model.Poundage),
					new SqlParameter("@PoundagePaymentPerson", model.PoundagePaymentPerson == string.Empty ? (object)DBNull.Value : model.PoundagePaymentPerson),
					new SqlParameter("@Remark", model.Remark == string.Empty ? (object)DBNull.Value : model.Remark),
					new SqlParameter("@NoteDate", model.NoteDate == null ? (object)DBNull.Value : model.NoteDate),
					new SqlParameter("@NoteName", model.NoteName == string.Empty ? (object)DBNull.Value : model.NoteName),
					new SqlParameter("@Update", model.Update == null ? (object)DBNull.Value : model.Update)};
			parameters[0].DbType = DbType.Int32;
			parameters[1].DbType = DbType.String;
			parameters[2].DbType = DbType.String;
			parameters[3].DbType = DbType.String;
			parameters[4].DbType = DbType.Decimal;
			parameters[5].DbType = DbType.String;
			parameters[6].DbType = DbType.String;
			parameters[7].DbType = DbType.DateTime;
			parameters[8].DbType = DbType.String;
			parameters[9].DbType = DbType.DateTime;

			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString,  CommandType.Text,  strSql.ToString(),parameters);

		}
		#endregion  UpdateImprove

		#region DeleteImprove 删除一条数据
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete PelneLor_OrderTransfer ");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString,  CommandType.Text,  strSql.ToString(),parameters);

		}
		#endregion  DeleteImprove

		#region GetModelImprove 得到一个对象实体
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PelneLor.Model.OrderTransfer GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// top 1 with the ID filter returns at most one row.
			strSql.Append("select  top 1 ID,OrderID,UserName,TransferName,Poundage,PoundagePaymentPerson,Remark,NoteDate,NoteName,[Update] from PelneLor_OrderTransfer ");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			PelneLor.Model.OrderTransfer model=null;
			DataSet ds=SqlHelper.ExecuteDataSet(Configuration.ConnectionString,  CommandType.Text,  strSql.ToString(),parameters);
			// The method returns null when no row has this ID.
			if(ds.Tables[0].Rows.Count>0)
			{
				model = new PelneLor.Model.OrderTransfer(ds.Tables[0].Rows[0]);
			}
			return model;
		}
		#endregion  GetModelImprove

		#region GetListImprove 获得数据列表
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<PelneLor.Model.OrderTransfer> GetList(string strWhere)
		{
			List<PelneLor.Model.OrderTransfer> List = null;
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,OrderID,UserName,TransferName,Poundage,PoundagePaymentPerson,Remark,NoteDate,NoteName,[Update] ");
			strSql.Append(" FROM PelneLor_OrderTransfer ");
			// strWhere is inserted verbatim after "where" as a raw condition, e.g. "Poundage > 0";
			// a blank string returns every row, and a null one throws at Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
			// List is created only when rows exist, so an empty result comes back as null, not as
			// an empty list.
			if (ds.Tables[0].Rows.Count > 0)
			{
				List = new List<PelneLor.Model.OrderTransfer>();
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					PelneLor.Model.OrderTransfer model = new PelneLor.Model.OrderTransfer(dr);
					List.Add(model);
				}
			}
			return List;
		}

		#endregion  GetListImprove

		#endregion  方法

	}
}
