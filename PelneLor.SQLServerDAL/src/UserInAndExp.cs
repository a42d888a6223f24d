/*
 * Reads and writes rows of PelneLor_UserInAndExp using SQL built in a StringBuilder and run
 * through SqlHelper against Configuration.ConnectionString. Add and Update map every column of a
 * Model.UserInAndExp to a typed parameter, sending DBNull for null values and empty strings.
 * Updatezt changes only Status. The readers look rows up by ID or by UserID, and every row comes
 * back through the Model.UserInAndExp(DataRow) constructor. Each select list must therefore supply
 * the columns that constructor reads. The class holds no state, so the methods can be called in
 * any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.DBUtility;
namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:UserInAndExp
	/// </summary>
	public class UserInAndExp:IUserInAndExp
	{
		public UserInAndExp()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from PelneLor_UserInAndExp");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql.ToString(),parameters);
			// count(1) returns 0 when no row has this ID. A null or DBNull scalar is also treated
			// as absent, so only a positive count gives true.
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
		public int Add(PelneLor.Model.UserInAndExp model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into PelneLor_UserInAndExp(");
			strSql.Append("UserID,AdsumMoneyDate,AdsumMoney,PresentTicket,RemitJoinMode,RemitJoinBank,Remark,InformMode,BosomNote,NoteDate,NoteName,incomeAndExpStatus,Status)");
			strSql.Append(" values (");
			strSql.Append("@UserID,@AdsumMoneyDate,@AdsumMoney,@PresentTicket,@RemitJoinMode,@RemitJoinBank,@Remark,@InformMode,@BosomNote,@NoteDate,@NoteName,@incomeAndExpStatus,@Status)");
			// @@IDENTITY returns the last identity value generated on this connection's session,
			// which here comes from the insert in the same batch. ExecuteScalar returns that value
			// as the new ID.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@UserID", model.UserID==null ? (object)DBNull.Value:model.UserID),
					new SqlParameter("@AdsumMoneyDate", model.AdsumMoneyDate==null ? (object)DBNull.Value:model.AdsumMoneyDate),
					new SqlParameter("@AdsumMoney", model.AdsumMoney==null ? (object)DBNull.Value:model.AdsumMoney),
					new SqlParameter("@PresentTicket", model.PresentTicket==null ? (object)DBNull.Value:model.PresentTicket),
					new SqlParameter("@RemitJoinMode", model.RemitJoinMode==null ? (object)DBNull.Value:model.RemitJoinMode),
					new SqlParameter("@RemitJoinBank", model.RemitJoinBank==string.Empty ? (object)DBNull.Value:model.RemitJoinBank),
					new SqlParameter("@Remark", model.Remark==string.Empty ? (object)DBNull.Value:model.Remark),
					new SqlParameter("@InformMode", model.InformMode==string.Empty ? (object)DBNull.Value:model.InformMode),
					new SqlParameter("@BosomNote", model.BosomNote==string.Empty ? (object)DBNull.Value:model.BosomNote),
					new SqlParameter("@NoteDate", model.NoteDate==null ? (object)DBNull.Value:model.NoteDate),
					new SqlParameter("@NoteName", model.NoteName==string.Empty ? (object)DBNull.Value:model.NoteName),
					new SqlParameter("@incomeAndExpStatus", model.incomeAndExpStatus==null ? (object)DBNull.Value:model.incomeAndExpStatus),
					new SqlParameter("@Status", model.Status==null ? (object)DBNull.Value:model.Status)};
			// The DbTypes are assigned by index and must follow the array above: 0 UserID, 1
			// AdsumMoneyDate, 2 AdsumMoney, 3 PresentTicket, 4 RemitJoinMode, 5 to 8 the text
			// fields, 9 NoteDate, 10 NoteName, 11 incomeAndExpStatus, 12 Status. Setting them
			// gives DBNull values a definite type.
			parameters[0].DbType=DbType.Int32;
			parameters[1].DbType=DbType.DateTime;
			parameters[2].DbType=DbType.Decimal;
			parameters[3].DbType=DbType.Int32;
			parameters[4].DbType=DbType.Int32;
			parameters[5].DbType=DbType.String;
			parameters[6].DbType=DbType.String;
			parameters[7].DbType=DbType.String;
			parameters[8].DbType=DbType.String;
			parameters[9].DbType=DbType.DateTime;
			parameters[10].DbType=DbType.String;
			parameters[11].DbType=DbType.Int32;
			parameters[12].DbType=DbType.Int32;


            object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
            // A null scalar makes the method return 1. Otherwise the identity is converted to int
            // and returned.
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
		public void Update(PelneLor.Model.UserInAndExp model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PelneLor_UserInAndExp set ");
			strSql.Append("UserID=@UserID,");
			strSql.Append("AdsumMoneyDate=@AdsumMoneyDate,");
			strSql.Append("AdsumMoney=@AdsumMoney,");
			strSql.Append("PresentTicket=@PresentTicket,");
			strSql.Append("RemitJoinMode=@RemitJoinMode,");
			strSql.Append("RemitJoinBank=@RemitJoinBank,");
			strSql.Append("Remark=@Remark,");
			strSql.Append("InformMode=@InformMode,");
			strSql.Append("BosomNote=@BosomNote,");
			strSql.Append("NoteDate=@NoteDate,");
			strSql.Append("NoteName=@NoteName,");
			strSql.Append("incomeAndExpStatus=@incomeAndExpStatus,");
			strSql.Append("Status=@Status");
			// Every column is overwritten from the model, so a field that is null or empty in the
			// model becomes NULL in the row. ID selects which row changes.
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", model.ID==null ? (object)DBNull.Value:model.ID),
					new SqlParameter("@UserID", model.UserID==null ? (object)DBNull.Value:model.UserID),
					new SqlParameter("@AdsumMoneyDate", model.AdsumMoneyDate==null ? (object)DBNull.Value:model.AdsumMoneyDate),
					new SqlParameter("@AdsumMoney", model.AdsumMoney==null ? (object)DBNull.Value:model.AdsumMoney),
					new SqlParameter("@PresentTicket", model.PresentTicket==null ? (object)DBNull.Value:model.PresentTicket),
					new SqlParameter("@RemitJoinMode", model.RemitJoinMode==null ? (object)DBNull.Value:model.RemitJoinMode),
					new SqlParameter("@RemitJoinBank", model.RemitJoinBank==string.Empty ? (object)DBNull.Value:model.RemitJoinBank),
					new SqlParameter("@Remark", model.Remark==string.Empty ? (object)DBNull.Value:model.Remark),
					new SqlParameter("@InformMode", model.InformMode==string.Empty ? (object)DBNull.Value:model.InformMode),
					new SqlParameter("@BosomNote", model.BosomNote==string.Empty ? (object)DBNull.Value:model.BosomNote),
					new SqlParameter("@NoteDate", model.NoteDate==null ? (object)DBNull.Value:model.NoteDate),
					new SqlParameter("@NoteName", model.NoteName==string.Empty ? (object)DBNull.Value:model.NoteName),
					new SqlParameter("@incomeAndExpStatus", model.incomeAndExpStatus==null ? (object)DBNull.Value:model.incomeAndExpStatus),
					new SqlParameter("@Status", model.Status==null ? (object)DBNull.Value:model.Status)};
			// This array begins with @ID, so each index is one higher than in Add. For example,
			// UserID is 1 here instead of 0, and Status is 13 instead of 12.
			parameters[0].DbType=DbType.Int32;
			parameters[1].DbType=DbType.Int32;
			parameters[2].DbType=DbType.DateTime;
			parameters[3].DbType=DbType.Decimal;
			parameters[4].DbType=DbType.Int32;
			parameters[5].DbType=DbType.Int32;
			parameters[6].DbType=DbType.String;
			parameters[7].DbType=DbType.String;
			parameters[8].DbType=DbType.String;
			parameters[9].DbType=DbType.String;
			parameters[10].DbType=DbType.DateTime;
			parameters[11].DbType=DbType.String;
			parameters[12].DbType=DbType.Int32;
			parameters[13].DbType=DbType.Int32;


            SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
		}
		/// <summary>
		/// 修改状态
		/// </summary>
		public void Updatezt(PelneLor.Model.UserInAndExp model)
		{
			// Only Status is written, and every other column keeps its stored value. model.ID
			// picks the row.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PelneLor_UserInAndExp set ");
			strSql.Append("Status=@Status");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", model.ID==null ? (object)DBNull.Value:model.ID),
					new SqlParameter("@Status", model.Status==null ? (object)DBNull.Value:model.Status)};
			parameters[0].DbType=DbType.Int32;
			parameters[1].DbType=DbType.Int32;
            SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			// The FROM keyword is optional in a T-SQL delete. An ID that matches no row deletes
			// nothing, and the affected-row count is not read.
			strSql.Append("delete PelneLor_UserInAndExp ");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

            SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PelneLor.Model.UserInAndExp GetModel(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			// top 1 limits the result to a single row, so the loop below runs at most once. When
			// no row matches, the method returns null.
			strSql.Append("select  top 1 ID,UserID,AdsumMoneyDate,AdsumMoney,PresentTicket,RemitJoinMode,RemitJoinBank,Remark,InformMode,BosomNote,NoteDate,NoteName,incomeAndExpStatus,Status from PelneLor_UserInAndExp ");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			PelneLor.Model.UserInAndExp model=null;
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					model=new PelneLor.Model.UserInAndExp(dr);
				}
				return model;
			}
			else
			{
				return null;
			}
		}
		public PelneLor.Model.UserInAndExp GetModeljia(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,UserID,AdsumMoneyDate,AdsumMoney,PresentTicket,RemitJoinMode,RemitJoinBank,Remark,InformMode,BosomNote,NoteDate,NoteName,incomeAndExpStatus,Status from PelneLor_UserInAndExp ");
			// This lookup filters on UserID rather than the row ID, and keeps only rows with
			// incomeAndExpStatus 0. There is no ORDER BY, so when several rows match, the loop
			// keeps whichever one the server returns last.
			strSql.Append(" where UserID=@ID and incomeAndExpStatus=0");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			PelneLor.Model.UserInAndExp model=null;
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					// Each pass replaces model, so only the last row read is returned.
					model=new PelneLor.Model.UserInAndExp(dr);
				}
				return model;
			}
			else
			{
				return null;
			}
		}
		public PelneLor.Model.UserInAndExp GetModeljie(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,UserID,AdsumMoneyDate,AdsumMoney,PresentTicket,RemitJoinMode,RemitJoinBank,Remark,InformMode,BosomNote,NoteDate,NoteName,incomeAndExpStatus,Status from PelneLor_UserInAndExp ");
			// This works the same way as GetModeljia but selects rows with incomeAndExpStatus 1.
			// If several rows match, the last one read is returned.
			strSql.Append(" where UserID=@ID and incomeAndExpStatus=1");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			PelneLor.Model.UserInAndExp model=null;
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					model=new PelneLor.Model.UserInAndExp(dr);
				}
				return model;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public System.Collections.Generic.List<PelneLor.Model.UserInAndExp> GetList(string strWhere)
		{
           StringBuilder strSql = new StringBuilder();
            // PelneLor_UserCommon is joined on UserID = UID to put UserName ahead of every
            // PelneLor_UserInAndExp column. With an inner join, an entry whose UserID has no
            // matching UID is left out.
            strSql.Append("SELECT dbo.PelneLor_UserCommon.UserName ,dbo.PelneLor_UserInAndExp.* ");
            strSql.Append("from dbo.PelneLor_UserInAndExp inner JOIN dbo.PelneLor_UserCommon ON  dbo.PelneLor_UserInAndExp.UserID = dbo.PelneLor_UserCommon.UID");
			// A blank or all-space strWhere leaves the query unfiltered. Any other text is placed
			// after where as SQL. For example, "Status=1" produces ... where Status=1.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            System.Collections.Generic.List<PelneLor.Model.UserInAndExp> Ulist = new System.Collections.Generic.List<PelneLor.Model.UserInAndExp>();
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            // When no rows match, the list stays empty, so callers get an empty list rather than
            // null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    Ulist.Add(new PelneLor.Model.UserInAndExp(dr));
                }
            }
            return Ulist;
		}

		public System.Collections.Generic.List<PelneLor.Model.UserInAndExp> GetLista(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,UserID,AdsumMoneyDate,AdsumMoney,PresentTicket,RemitJoinMode,RemitJoinBank,Remark,InformMode,BosomNote,NoteDate,NoteName,incomeAndExpStatus,Status ");
			// Returns every entry for one user, in no set order. A user with no entries gives an
			// empty list.
			strSql.Append(" FROM PelneLor_UserInAndExp where UserID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

            System.Collections.Generic.List<PelneLor.Model.UserInAndExp> Ulist = new System.Collections.Generic.List<PelneLor.Model.UserInAndExp>();
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    Ulist.Add(new PelneLor.Model.UserInAndExp(dr));
                }
            }
            return Ulist;
		}

        /// <summary>
        /// Builds one model per row of the view, following the view's current order. An empty view
        /// gives an empty list.
        /// </summary>
        protected System.Collections.Generic.List<PelneLor.Model.UserInAndExp> LoadListFromDataTable(DataView dv)
        {
            System.Collections.Generic.List<PelneLor.Model.UserInAndExp> ulist = new System.Collections.Generic.List<PelneLor.Model.UserInAndExp>();
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                ulist.Add(new PelneLor.Model.UserInAndExp(dv[i].Row));
            }
            return ulist;
        }
		#endregion  BasicMethod
	}
}
