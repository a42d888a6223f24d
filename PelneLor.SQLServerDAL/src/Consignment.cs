/*
 * Stores and reads shipment records in the PelneLor_Consignment table with inline parameterized
 * SQL run through SqlHelper against the shared connection string. Add inserts a row and reads back
 * its identity in the same batch. Update rewrites every column except ID and ConsignmentType for a
 * given ID. Exists, Delete and GetModel each act on a single ID, while GetList adds a computed
 * label column and takes a raw filter clause from the caller. Model strings equal to string.Empty
 * and nullable fields without a value are stored as NULL.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using PelneLor.Profile;
using PelneLor.IDAL;
namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:Consignment
	/// </summary>
	public class Consignment:IConsignment
	{
		public Consignment()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			// count(1) returns one row holding the number of matches, so any nonzero count means
			// the ID exists.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from PelneLor_Consignment");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
			// The null and DBNull checks keep Convert.ToInt32 from running on a missing result,
			// and all three cases report false.
			if (obj == null || obj == DBNull.Value || Convert.ToInt32(obj) == 0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(PelneLor.Model.Consignment model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into PelneLor_Consignment(");
			strSql.Append("OrderID,UserName,ConsignmentDate,ExpressCompany,ExpressOddNumbers,ConsignmentPeople,Remark,BosomNote,InformMode,NoteDate,NoteName,Received,ConsignmentType)");
			strSql.Append(" values (");
			strSql.Append("@OrderID,@UserName,@ConsignmentDate,@ExpressCompany,@ExpressOddNumbers,@ConsignmentPeople,@Remark,@BosomNote,@InformMode,@NoteDate,@NoteName,@Received,@ConsignmentType)");
			// Appending select @@IDENTITY to the insert batch makes ExecuteScalar return the last
			// identity value produced on this connection, so Add hands back the new row's ID.
			strSql.Append(";select @@IDENTITY");
			// The DbType assignments below address these parameters by index, from 0 for @OrderID
			// through 12 for @ConsignmentType, so the order here must stay in step.
			SqlParameter[] parameters = {
					new SqlParameter("@OrderID", model.OrderID!=string.Empty? model.OrderID:(object)DBNull.Value),
					new SqlParameter("@UserName", model.UserName!=string.Empty? model.UserName:(object)DBNull.Value),
					new SqlParameter("@ConsignmentDate", model.ConsignmentDate.HasValue? (object)model.ConsignmentDate:DBNull.Value),
					new SqlParameter("@ExpressCompany", model.ExpressCompany!=string.Empty? model.ExpressCompany:(object)DBNull.Value),
					new SqlParameter("@ExpressOddNumbers", model.ExpressOddNumbers!=string.Empty? model.ExpressOddNumbers:(object)DBNull.Value),
					new SqlParameter("@ConsignmentPeople", model.ConsignmentPeople!=string.Empty? model.ConsignmentPeople:(object)DBNull.Value),
					new SqlParameter("@Remark", model.Remark!=string.Empty? model.Remark:(object)DBNull.Value),
					new SqlParameter("@BosomNote", model.BosomNote!=string.Empty? model.BosomNote:(object)DBNull.Value),
					new SqlParameter("@InformMode", model.InformMode!=string.Empty? model.InformMode:(object)DBNull.Value),
					new SqlParameter("@NoteDate", model.NoteDate.HasValue? (object)model.NoteDate:DBNull.Value),
					new SqlParameter("@NoteName", model.NoteName!=string.Empty? model.NoteName:(object)DBNull.Value),
					new SqlParameter("@Received", model.Received.HasValue? (object)model.Received:DBNull.Value),
					new SqlParameter("@ConsignmentType", model.ConsignmentType.HasValue? (object)model.ConsignmentType:DBNull.Value)};
			// Explicit DbTypes give NULL values a column type. For example, a ConsignmentDate with
			// no value goes out at index 2 as a DateTime NULL.
			parameters[0].DbType = DbType.String;
			parameters[1].DbType = DbType.String;
			parameters[2].DbType = DbType.DateTime;
			parameters[3].DbType = DbType.String;
			parameters[4].DbType = DbType.String;
			parameters[5].DbType = DbType.String;
			parameters[6].DbType = DbType.String;
			parameters[7].DbType = DbType.String;
			parameters[8].DbType = DbType.String;
			parameters[9].DbType = DbType.DateTime;
			parameters[10].DbType = DbType.String;
			parameters[11].DbType = DbType.Int32;
			parameters[12].DbType = DbType.Int32;

			object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
			// When the batch yields no scalar the method returns 1. Otherwise it converts the
			// identity to int.
			if (obj == null)
			{
				return 1;
			}
			else
			{
				return Convert.ToInt32(obj);
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(PelneLor.Model.Consignment model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PelneLor_Consignment set ");
			strSql.Append("OrderID=@OrderID,");
			strSql.Append("UserName=@UserName,");
			strSql.Append("ConsignmentDate=@ConsignmentDate,");
			strSql.Append("ExpressCompany=@ExpressCompany,");
			strSql.Append("ExpressOddNumbers=@ExpressOddNumbers,");
			strSql.Append("ConsignmentPeople=@ConsignmentPeople,");
			strSql.Append("Remark=@Remark,");
			strSql.Append("BosomNote=@BosomNote,");
			strSql.Append("InformMode=@InformMode,");
			strSql.Append("NoteDate=@NoteDate,");
			strSql.Append("NoteName=@NoteName,");
			strSql.Append("Received=@Received");
			strSql.Append(" where ID=@ID ");
			// @ID is sent as NULL when model.ID has no value. ID=NULL is never true under standard
			// NULL comparison, so in that case nothing is updated.
			SqlParameter[] parameters = {
					new SqlParameter("@ID", model.ID.HasValue? (object)model.ID:DBNull.Value),
					new SqlParameter("@OrderID", model.OrderID!=string.Empty? model.OrderID:(object)DBNull.Value),
					new SqlParameter("@UserName", model.UserName!=string.Empty? model.UserName:(object)DBNull.Value),
					new SqlParameter("@ConsignmentDate", model.ConsignmentDate.HasValue? (object)model.ConsignmentDate:DBNull.Value),
					new SqlParameter("@ExpressCompany", model.ExpressCompany!=string.Empty? model.ExpressCompany:(object)DBNull.Value),
					new SqlParameter("@ExpressOddNumbers", model.ExpressOddNumbers!=string.Empty? model.ExpressOddNumbers:(object)DBNull.Value),
					new SqlParameter("@ConsignmentPeople", model.ConsignmentPeople!=string.Empty? model.ConsignmentPeople:(object)DBNull.Value),
					new SqlParameter("@Remark", model.Remark!=string.Empty? model.Remark:(object)DBNull.Value),
					new SqlParameter("@BosomNote", model.BosomNote!=string.Empty? model.BosomNote:(object)DBNull.Value),
					new SqlParameter("@InformMode", model.InformMode!=string.Empty? model.InformMode:(object)DBNull.Value),
					new SqlParameter("@NoteDate", model.NoteDate.HasValue? (object)model.NoteDate:DBNull.Value),
					new SqlParameter("@NoteName", model.NoteName!=string.Empty? model.NoteName:(object)DBNull.Value),
					new SqlParameter("@Received", model.Received.HasValue? (object)model.Received:DBNull.Value)};
			// Index 0 (@ID) and index 12 (@Received) are Int32, indexes 3 and 10 (the two dates)
			// are DateTime, and the rest are String. Reordering the array above means renumbering
			// these lines.
			parameters[0].DbType = DbType.Int32;
			parameters[1].DbType = DbType.String;
			parameters[2].DbType = DbType.String;
			parameters[3].DbType = DbType.DateTime;
			parameters[4].DbType = DbType.String;
			parameters[5].DbType = DbType.String;
			parameters[6].DbType = DbType.String;
			parameters[7].DbType = DbType.String;
			parameters[8].DbType = DbType.String;
			parameters[9].DbType = DbType.String;
			parameters[10].DbType = DbType.DateTime;
			parameters[11].DbType = DbType.String;
			parameters[12].DbType = DbType.Int32;

			// The affected-row count is discarded, so callers cannot tell from this method whether
			// a row matched.
			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// Deleting an ID that is not there affects no rows and raises no SQL error.
			strSql.Append("delete PelneLor_Consignment ");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PelneLor.Model.Consignment GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// top 1 together with the ID filter yields at most one row. The column list leaves out
			// ConsignmentType.
			strSql.Append("select  top 1 ID,OrderID,UserName,ConsignmentDate,ExpressCompany,ExpressOddNumbers,ConsignmentPeople,Remark,BosomNote,InformMode,NoteDate,NoteName,Received from PelneLor_Consignment ");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			PelneLor.Model.Consignment model=null;
			DataSet ds=SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
			// When no row matches, model stays null, so callers must check for null.
			if(ds.Tables[0].Rows.Count==1)
			{
				model=new PelneLor.Model.Consignment(ds.Tables[0].Rows[0]);
			}
			return model;
		}

        /// <summary>
		/// 获得数据列表
		/// </summary>
		public System.Collections.Generic.List<PelneLor.Model.Consignment> GetList(string strWhere)
		{
            System.Collections.Generic.List<PelneLor.Model.Consignment> list = null;
			StringBuilder strSql=new StringBuilder();
			// ConsType labels a ConsignmentType of 0 as 发货 (shipment) and any other value as 退货
			// (return). NULL also falls to 退货 because NULL=0 is not true in the case test.
			strSql.Append("select ID,OrderID,UserName,ConsignmentDate,ExpressCompany,ExpressOddNumbers,ConsignmentPeople,Remark,BosomNote,InformMode,NoteDate,NoteName,Received,ConsType=case when ConsignmentType=0 then '发货' else '退货' end ,ConsignmentType");
			strSql.Append(" FROM PelneLor_Consignment ");
			// strWhere must be non-null because Trim is called on it. An empty or whitespace-only
			// string returns every row. Anything else is appended verbatim after where, so it must
			// be a complete condition.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// No parameters go with this query, so any values in strWhere are part of the SQL text
			// itself.
			DataSet ds=SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
			// The list stays null when no rows come back, so an empty result is null here rather
			// than an empty list.
			if(ds.Tables[0].Rows.Count > 0)
			{
                list = new System.Collections.Generic.List<PelneLor.Model.Consignment>();
				foreach(DataRow dr in ds.Tables[0].Rows)
				{
					// Each row is passed whole to the model's DataRow constructor, in the order
					// the query returns them.
					list.Add(new PelneLor.Model.Consignment(dr));
				} 
			}
			return list;
		}
		#endregion  BasicMethod
	}
}
