/*
 * Maps refund records in the PelneLor_Refundment table to and from the Refundment model, running
 * parameterised SQL text through SqlHelper against Configuration.ConnectionString. Each method
 * builds its own statement and parameter array and keeps no shared state, so calls may come in any
 * order. Add returns the new identity and Update and Delete key on ID. GetModel rebuilds one model
 * from a DataSet row, and GetList returns raw rows for a filter supplied by the caller.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.Model;
namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:Refundment
	/// </summary>
	public class Refundment:IRefundment
	{
		public Refundment()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from PelneLor_Refundment");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
			// count(1) gives 0 when no row has this ID, so a null scalar and a zero both mean the
			// record is absent.
			if (obj == null || Convert.ToInt32(obj) == 0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}


        public int Add(PelneLor.Model.Refundment model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PelneLor_Refundment(");
            strSql.Append("OrderID,UserName,PaymentDate,Poundage,RefundmentMoney,RefundmentMode,Remark,InformMode,NoteDate,NoteName)");
            strSql.Append(" values (");
            strSql.Append("@OrderID,@UserName,@PaymentDate,@Poundage,@RefundmentMoney,@RefundmentMode,@Remark,@InformMode,@NoteDate,@NoteName)");
            // The trailing select @@IDENTITY runs in the same batch, so ExecuteScalar returns an
            // identity value rather than a row count.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@OrderID", SqlDbType.VarChar,50),
					new SqlParameter("@UserName", SqlDbType.VarChar,20),
					new SqlParameter("@PaymentDate", SqlDbType.DateTime),
					new SqlParameter("@Poundage", SqlDbType.Float,8),
					new SqlParameter("@RefundmentMoney", SqlDbType.Float,8),
					new SqlParameter("@RefundmentMode", SqlDbType.Char,10),
					new SqlParameter("@Remark", SqlDbType.VarChar,500),
					new SqlParameter("@InformMode", SqlDbType.Char,10),
					new SqlParameter("@NoteDate", SqlDbType.DateTime),
					new SqlParameter("@NoteName", SqlDbType.VarChar,20)};
            // Values are matched to the array by index, so these assignments must keep the same
            // order as the parameter declarations above.
            parameters[0].Value = model.OrderID;
            parameters[1].Value = model.UserName;
            parameters[2].Value = model.PaymentDate;
            parameters[3].Value = model.Poundage;
            parameters[4].Value = model.RefundmentMoney;
            parameters[5].Value = model.RefundmentMode;
            parameters[6].Value = model.Remark;
            parameters[7].Value = model.InformMode;
            parameters[8].Value = model.NoteDate;
            parameters[9].Value = model.NoteName;

            object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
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
		public void Update(PelneLor.Model.Refundment model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PelneLor_Refundment set ");
			strSql.Append("OrderID=@OrderID,");
			strSql.Append("UserName=@UserName,");
			strSql.Append("PaymentDate=@PaymentDate,");
			strSql.Append("Poundage=@Poundage,");
			strSql.Append("RefundmentMoney=@RefundmentMoney,");
			strSql.Append("RefundmentMode=@RefundmentMode,");
			strSql.Append("Remark=@Remark,");
			strSql.Append("InformMode=@InformMode,");
			strSql.Append("NoteDate=@NoteDate,");
			strSql.Append("NoteName=@NoteName");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4),
					new SqlParameter("@OrderID", SqlDbType.VarChar,50),
					new SqlParameter("@UserName", SqlDbType.VarChar,20),
					new SqlParameter("@PaymentDate", SqlDbType.DateTime),
					new SqlParameter("@Poundage", SqlDbType.Float,8),
					new SqlParameter("@RefundmentMoney", SqlDbType.Float,8),
					new SqlParameter("@RefundmentMode", SqlDbType.Char,10),
					new SqlParameter("@Remark", SqlDbType.VarChar,500),
					new SqlParameter("@InformMode", SqlDbType.Char,10),
					new SqlParameter("@NoteDate", SqlDbType.DateTime),
					new SqlParameter("@NoteName", SqlDbType.VarChar,20)};
			// Here @ID sits at index 0, which shifts every other column one place compared to Add.
			// Binding to the SQL is by name, so only the index pairing in this block has to stay
			// in step.
			parameters[0].Value = model.ID;
			parameters[1].Value = model.OrderID;
			parameters[2].Value = model.UserName;
			parameters[3].Value = model.PaymentDate;
			parameters[4].Value = model.Poundage;
			parameters[5].Value = model.RefundmentMoney;
			parameters[6].Value = model.RefundmentMode;
			parameters[7].Value = model.Remark;
			parameters[8].Value = model.InformMode;
			parameters[9].Value = model.NoteDate;
			parameters[10].Value = model.NoteName;

            // The affected row count is not checked, so an ID that matches nothing updates nothing
            // and raises no error.
            SqlHelper.ExecuteNonQuery(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete PelneLor_Refundment ");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)
			};
			parameters[0].Value = ID;

            // Deleting an ID that does not exist affects no rows and is silent, the same as
            // Update.
            SqlHelper.ExecuteNonQuery(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PelneLor.Model.Refundment GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 ID,OrderID,UserName,PaymentDate,Poundage,RefundmentMoney,RefundmentMode,Remark,InformMode,NoteDate,NoteName from PelneLor_Refundment ");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			PelneLor.Model.Refundment model=new PelneLor.Model.Refundment();
			DataSet ds= SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
			// An empty result means no record has this ID, and the method returns null rather than
			// a blank model.
			if(ds.Tables[0].Rows.Count>0)
			{
				// DBNull.ToString() is the empty string, so each of these tests skips a null
				// column and leaves the model's default for that field instead of failing to
				// parse.
				if(ds.Tables[0].Rows[0]["ID"].ToString()!="")
				{
					model.ID=int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
				}
				model.OrderID=ds.Tables[0].Rows[0]["OrderID"].ToString();
				model.UserName=ds.Tables[0].Rows[0]["UserName"].ToString();
				if(ds.Tables[0].Rows[0]["PaymentDate"].ToString()!="")
				{
					model.PaymentDate=DateTime.Parse(ds.Tables[0].Rows[0]["PaymentDate"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Poundage"].ToString()!="")
				{
					// The cell is turned into text and parsed back, so this relies on the current
					// culture reading its own number format. For example, a stored 2.5 becomes the
					// text 2.5 and then decimal 2.5.
					model.Poundage=decimal.Parse(ds.Tables[0].Rows[0]["Poundage"].ToString());
				}
				if(ds.Tables[0].Rows[0]["RefundmentMoney"].ToString()!="")
				{
					model.RefundmentMoney=decimal.Parse(ds.Tables[0].Rows[0]["RefundmentMoney"].ToString());
				}
				// String columns take the cell's ToString directly, so a null column becomes an
				// empty string rather than null.
				model.RefundmentMode=ds.Tables[0].Rows[0]["RefundmentMode"].ToString();
				model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
				model.InformMode=ds.Tables[0].Rows[0]["InformMode"].ToString();
				if(ds.Tables[0].Rows[0]["NoteDate"].ToString()!="")
				{
					model.NoteDate=DateTime.Parse(ds.Tables[0].Rows[0]["NoteDate"].ToString());
				}
				model.NoteName=ds.Tables[0].Rows[0]["NoteName"].ToString();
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
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,OrderID,UserName,PaymentDate,Poundage,RefundmentMoney,RefundmentMode,Remark,InformMode,NoteDate,NoteName ");
			strSql.Append(" FROM PelneLor_Refundment ");
			// strWhere goes into the statement exactly as written after where. A blank or
			// whitespace-only string returns every row, and a null throws on Trim. For example,
			// OrderID='A1' gives ... FROM PelneLor_Refundment  where OrderID='A1'.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.Text,strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
