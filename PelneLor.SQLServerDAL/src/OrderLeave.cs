/*
 * Stores and reads PelneLor_OrderLeave records, each keyed by an integer ID and holding a member
 * id, order id, content, creation date and state. Each method builds its SQL text, binds values as
 * parameters and runs it once through SqlHelper with the connection string from Configuration, and
 * no state is kept between calls. Add returns the new ID, GetModel and GetList turn rows into
 * Model.OrderLeave objects, and Update overwrites every column of the row whose ID matches
 * model.ID.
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
	/// 数据访问类:OrderLeave
	/// </summary> 
	public class OrderLeave : PelneLor.IDAL.IOrderLeave
	{
		public OrderLeave()
		{}
		#region  方法

		
		#region ExistsImprove 判断是否存在该记录
		/// <summary>
		/// 判断是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from PelneLor_OrderLeave");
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
		public int Add(PelneLor.Model.OrderLeave model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into PelneLor_OrderLeave(");
			strSql.Append("MemberID,OrderID,Content,CreateDate,State)");
			strSql.Append(" values (");
			strSql.Append("@MemberID,@OrderID,@Content,@CreateDate,@State)");
			// The trailing select returns the identity generated by the insert, which
			// ExecuteScalar passes back as the new ID.
			strSql.Append(";select @@IDENTITY");
			// Empty strings and null values are stored as database NULL; the DbType of each
			// parameter is set below by index, so both lists must keep the same order.
			SqlParameter[] parameters = {
					new SqlParameter("@MemberID", model.MemberID == null ? (object)DBNull.Value : model.MemberID),
					new SqlParameter("@OrderID", model.OrderID == string.Empty ? (object)DBNull.Value : model.OrderID),
					new SqlParameter("@Content", model.Content == string.Empty ? (object)DBNull.Value : model.Content),
					new SqlParameter("@CreateDate", model.CreateDate == null ? (object)DBNull.Value : model.CreateDate),
					new SqlParameter("@State", model.State == null ? (object)DBNull.Value : model.State)};
			parameters[0].DbType = DbType.Int32;
			parameters[1].DbType = DbType.String;
			parameters[2].DbType = DbType.String;
			parameters[3].DbType = DbType.DateTime;
			parameters[4].DbType = DbType.Int32;

			object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql.ToString(),parameters);
			// When the batch returns no scalar, the method returns 1 instead of an ID.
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
		public void Update(PelneLor.Model.OrderLeave model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PelneLor_OrderLeave set ");
			strSql.Append("MemberID=@MemberID,");
			strSql.Append("OrderID=@OrderID,");
			strSql.Append("Content=@Content,");
			strSql.Append("CreateDate=@CreateDate,");
			strSql.Append("State=@State");
			strSql.Append(" where ID=@ID ");
			// Every column is written, so fields left empty or null in the model become NULL in
			// the row; only the row whose ID equals model.ID changes.
			SqlParameter[] parameters = {
					new SqlParameter("@MemberID", model.MemberID == null ? (object)DBNull.Value : model.MemberID),
					new SqlParameter("@OrderID", model.OrderID == string.Empty ? (object)DBNull.Value : model.OrderID),
					new SqlParameter("@Content", model.Content == string.Empty ? (object)DBNull.Value : model.Content),
					new SqlParameter("@CreateDate", model.CreateDate == null ? (object)DBNull.Value : model.CreateDate),
					new SqlParameter("@State", model.State == null ? (object)DBNull.Value : model.State),
					new SqlParameter("@ID", model.ID == null ? (object)DBNull.Value : model.ID)};
			parameters[0].DbType = DbType.Int32;
			parameters[1].DbType = DbType.String;
			parameters[2].DbType = DbType.String;
			parameters[3].DbType = DbType.DateTime;
			parameters[4].DbType = DbType.Int32;
			parameters[5].DbType = DbType.Int32;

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
			strSql.Append("delete PelneLor_OrderLeave ");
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
		public PelneLor.Model.OrderLeave GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// top 1 together with the key filter reads at most one row.
			strSql.Append("select  top 1 ID,MemberID,OrderID,Content,CreateDate,State from PelneLor_OrderLeave ");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			PelneLor.Model.OrderLeave model=null;
			DataSet ds=SqlHelper.ExecuteDataSet(Configuration.ConnectionString,  CommandType.Text,  strSql.ToString(),parameters);
			// The method returns null when no row has this ID.
			if(ds.Tables[0].Rows.Count>0)
			{
				model = new PelneLor.Model.OrderLeave(ds.Tables[0].Rows[0]);
			}
			return model;
		}
		#endregion  GetModelImprove

		#region GetListImprove 获得数据列表
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<PelneLor.Model.OrderLeave> GetList(string strWhere)
		{
			List<PelneLor.Model.OrderLeave> List = null;
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,MemberID,OrderID,Content,CreateDate,State ");
			strSql.Append(" FROM PelneLor_OrderLeave ");
			// strWhere is appended verbatim after "where" as a raw SQL condition, e.g. "State =
			// 1"; a blank string reads the whole table, and a null one throws at Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
			// List stays null when nothing matches, so callers must check for null rather than for
			// an empty list.
			if (ds.Tables[0].Rows.Count > 0)
			{
				List = new List<PelneLor.Model.OrderLeave>();
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					List.Add(new PelneLor.Model.OrderLeave(dr));
				}
			}
			return List;
		}

		#endregion  GetListImprove

		#endregion  方法

	}
}
