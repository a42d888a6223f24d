/*
 * Reads and writes account-note rows through stored procedures. Each method builds its own
 * SqlParameter array and passes it to SqlHelper with the shared Configuration.ConnectionString, so
 * nothing is kept between calls. Add returns the new key through an output parameter, and GetModel
 * and GetList map result rows onto the AccountNote model. CheckValidIt uses its own connection
 * instead. It first reads the card's face value from PelneLor_OrderCard. Then, inside one
 * transaction, it calls PelneLor_OrderCard_Check and UP_PelneLor_AccountNote_ADD, and it commits
 * only when each call reports exactly one affected row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.Model;
using System.Collections.Generic;
using PelneLor.DALProfile;
namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:AccountNote
	/// </summary>
	public class AccountNote:IAccountNote
	{
		public AccountNote()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int AN_ID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@AN_ID", SqlDbType.Int,4)			};
			parameters[0].Value = AN_ID;

			// Any non-null scalar from the procedure counts as an existing record; only a null
			// result gives false.
			object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString,CommandType.StoredProcedure, "UP_PelneLor_AccountNote_Exists",parameters);
			if (obj != null)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PelneLor.Model.AccountNote model)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@AN_ID", SqlDbType.Int,4),
					new SqlParameter("@AN_Time", SqlDbType.DateTime),
					new SqlParameter("@U_ID", SqlDbType.Int,4),
					new SqlParameter("@AN_Money", SqlDbType.Float,8),
					new SqlParameter("@AN_Card", SqlDbType.NVarChar,50),
					new SqlParameter("@AN_IsAuditing", SqlDbType.Int,4),
					new SqlParameter("@AN_Type", SqlDbType.Int,4)};
			// @AN_ID is output-only, so no value is set here; the procedure fills it during the
			// call and it is read back afterwards.
			parameters[0].Direction = ParameterDirection.Output;
			
			parameters[1].Value = model.AN_Time;
			parameters[2].Value = model.U_ID;
			parameters[3].Value = model.AN_Money;
			parameters[4].Value = model.AN_Card;
			parameters[5].Value = model.AN_IsAuditing;
			parameters[6].Value = model.AN_Type;

			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString,CommandType.StoredProcedure, "UP_PelneLor_AccountNote_ADD",parameters);

			// The cast requires the procedure to have assigned an int to @AN_ID; that number is
			// the key of the new record.
			return (int)parameters[0].Value;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(PelneLor.Model.AccountNote model)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@AN_ID", SqlDbType.Int,4),
					new SqlParameter("@AN_Time", SqlDbType.DateTime),
					new SqlParameter("@U_ID", SqlDbType.Int,4),
					new SqlParameter("@AN_Money", SqlDbType.Float,8),
					new SqlParameter("@AN_Card", SqlDbType.NVarChar,50),
					new SqlParameter("@AN_IsAuditing", SqlDbType.Int,4),
					new SqlParameter("@AN_Type", SqlDbType.Int,4)};
			// Unlike in Add, @AN_ID is an input here and selects which row the procedure changes;
			// the other six values are written as given.
			parameters[0].Value = model.AN_ID;
			parameters[1].Value = model.AN_Time;
			parameters[2].Value = model.U_ID;
			parameters[3].Value = model.AN_Money;
			parameters[4].Value = model.AN_Card;
			parameters[5].Value = model.AN_IsAuditing;
			parameters[6].Value = model.AN_Type;

			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString,CommandType.StoredProcedure, "UP_PelneLor_AccountNote_Update",parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int AN_ID)
		{

			SqlParameter[] parameters = {
					new SqlParameter("@AN_ID", SqlDbType.Int,4)			};
			parameters[0].Value = AN_ID;

			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString,CommandType.StoredProcedure, "UP_PelneLor_AccountNote_Delete",parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PelneLor.Model.AccountNote GetModel(int AN_ID)
		{

			SqlParameter[] parameters = {
					new SqlParameter("@AN_ID", SqlDbType.Int,4)			};
			parameters[0].Value = AN_ID;

			PelneLor.Model.AccountNote model=new PelneLor.Model.AccountNote();
			DataSet ds=SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.StoredProcedure, "UP_PelneLor_AccountNote_GetModel",parameters);
			// Only the first row of the first table is read; when there are no rows the method
			// returns null rather than the empty model created above.
			if(ds.Tables[0].Rows.Count>0)
			{
				// Numeric and date columns are parsed only when their text is non-empty, so a
				// DBNull column, which ToString turns into an empty string, leaves the model's
				// default value in place.
				if(ds.Tables[0].Rows[0]["AN_ID"].ToString()!="")
				{
					model.AN_ID=int.Parse(ds.Tables[0].Rows[0]["AN_ID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["AN_Time"].ToString()!="")
				{
					model.AN_Time=DateTime.Parse(ds.Tables[0].Rows[0]["AN_Time"].ToString());
				}
				if(ds.Tables[0].Rows[0]["U_ID"].ToString()!="")
				{
					model.U_ID=int.Parse(ds.Tables[0].Rows[0]["U_ID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["AN_Money"].ToString()!="")
				{
					model.AN_Money=decimal.Parse(ds.Tables[0].Rows[0]["AN_Money"].ToString());
				}
				// AN_Card is copied without a check, so a null column becomes an empty string.
				model.AN_Card=ds.Tables[0].Rows[0]["AN_Card"].ToString();
				if(ds.Tables[0].Rows[0]["AN_IsAuditing"].ToString()!="")
				{
					model.AN_IsAuditing=int.Parse(ds.Tables[0].Rows[0]["AN_IsAuditing"].ToString());
				}
				if(ds.Tables[0].Rows[0]["AN_Type"].ToString()!="")
				{
					model.AN_Type=int.Parse(ds.Tables[0].Rows[0]["AN_Type"].ToString());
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
		public List<PelneLor.Model.AccountNote> GetList()
		{
            List<PelneLor.Model.AccountNote> modelList = new List<PelneLor.Model.AccountNote>();
			// No parameters are passed, and every returned row becomes one model through the
			// DataRow constructor; a missing or empty table yields an empty list, never null.
			DataSet ds=SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.StoredProcedure, "UP_PelneLor_AccountNote_GetList",null);
			if(ds.Tables.Count>0)
			{
				if(ds.Tables[0].Rows.Count>0)
				{
					foreach (DataRow dr in ds.Tables[0].Rows)
					{
                        modelList.Add(new PelneLor.Model.AccountNote(dr));
					}
				}
			}

            return modelList;
		}

		#endregion

        /// <summary>
        /// Returns true only when the card lookup, the card check and the note insert all succeed
        /// in one transaction; every other outcome returns false, except errors raised before the
        /// transaction starts, which propagate.
        /// </summary>
        public bool CheckValidIt(string cardName, string cardPwd, string userName, int userID)
        {
            bool isSucceed = false;
            // string.Format with an empty argument array leaves the text unchanged; the card
            // number and password are bound below as parameters.
            string sqlexpress = string.Format(@"select OCW_Type,OCW_FaceValue from PelneLor_OrderCard where OCW_CardNumber=@cardNumber and OCW_Password=@cardPwd", new object[0]);
            SqlConnection sqlconn = new SqlConnection(Configuration.ConnectionString);
            try
            {
                sqlconn.Open();
                SqlCommand sqlcmd = sqlconn.CreateCommand();
                sqlcmd.CommandType = CommandType.Text;
                sqlcmd.CommandText = sqlexpress;
                sqlcmd.Parameters.Add(new SqlParameter("@cardNumber", SqlDbType.VarChar));
                sqlcmd.Parameters[0].Value = cardName;
                sqlcmd.Parameters.Add(new SqlParameter("@cardPwd", SqlDbType.VarChar));
                sqlcmd.Parameters[1].Value = cardPwd;
                SqlDataReader sqldr = sqlcmd.ExecuteReader();
                PelneLor.Model.AccountNote accNoteModel = new PelneLor.Model.AccountNote();
                // Only the first matching card row is used; if none matches, accNoteModel keeps
                // its defaults and the transactional steps below still run.
                if (sqldr.Read())
                {
                    accNoteModel.AN_Card = cardName;
                    accNoteModel.U_ID = userID;
                    accNoteModel.AN_IsAuditing = 0;
                    accNoteModel.AN_Time = DateTime.Now;
                    // Column index 1 is OCW_FaceValue, read as a decimal and stored as the note's
                    // amount.
                    accNoteModel.AN_Money = sqldr.GetDecimal(1);
                    accNoteModel.AN_Type = 1;
                }
                // The reader must be closed before this connection can begin a transaction and run
                // further commands; clearing the parameters lets the same command object be
                // reused.
                sqldr.Close();
                sqldr.Dispose();
                sqlcmd.Parameters.Clear();
                // The check and the insert both run on this transaction, so they are committed
                // together or not at all.
                SqlTransaction transaction = sqlconn.BeginTransaction("SimpleTran");
                sqlcmd.Transaction = transaction;
                int flagCheck = 0, flagAdd = 0;
                try
                {
                    sqlcmd.Parameters.Add(new SqlParameter("@OCW_UserName", SqlDbType.VarChar));
                    sqlcmd.Parameters[0].Value = userName;
                    sqlcmd.Parameters.Add(new SqlParameter("@OCW_CardNumber", SqlDbType.VarChar));
                    sqlcmd.Parameters[1].Value = cardName;
                    sqlcmd.Parameters.Add(new SqlParameter("@OCW_Password", SqlDbType.VarChar));
                    sqlcmd.Parameters[2].Value = cardPwd;
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.CommandText = "PelneLor_OrderCard_Check";
                    // flagCheck holds the affected-row count that ExecuteNonQuery reports; the
                    // insert runs only when this count is exactly 1.
                    flagCheck = sqlcmd.ExecuteNonQuery();
                    sqlcmd.Parameters.Clear();

                    if (flagCheck == 1)
                    {
                        SqlParameter AN_Time = new SqlParameter("@AN_Time", SqlDbType.DateTime);
                        AN_Time.Value =accNoteModel.AN_Time;
                        sqlcmd.Parameters.Add(AN_Time);
                        SqlParameter U_ID = new SqlParameter("@U_ID", SqlDbType.Int);
                        U_ID.Value = accNoteModel.U_ID;
                        sqlcmd.Parameters.Add(U_ID);

                        SqlParameter AN_Money = new SqlParameter("@AN_Money", SqlDbType.Float);
                        AN_Money.Value=accNoteModel.AN_Money;
                        sqlcmd.Parameters.Add(AN_Money);
                        SqlParameter AN_Card = new SqlParameter("@AN_Card", SqlDbType.NVarChar);
                        AN_Card.Value = accNoteModel.AN_Card;
                        sqlcmd.Parameters.Add(AN_Card);
                        SqlParameter AN_IsAuditing = new SqlParameter("@AN_IsAuditing", SqlDbType.Int);
                        AN_IsAuditing.Value = accNoteModel.AN_IsAuditing;
                        sqlcmd.Parameters.Add(AN_IsAuditing);
                        SqlParameter AN_Type = new SqlParameter("@AN_Type", SqlDbType.Int);
                        AN_Type.Value = accNoteModel.AN_Type;
                        sqlcmd.Parameters.Add(AN_Type);
                        sqlcmd.CommandType = CommandType.StoredProcedure;
                        sqlcmd.CommandText = "UP_PelneLor_AccountNote_ADD";
                       
                        flagAdd = sqlcmd.ExecuteNonQuery();
                        sqlcmd.Parameters.Clear();
                    }
                    // A commit needs both counts to equal 1. For example, check 1 and add 1
                    // commits and returns true, while check 0 skips the insert, leaves flagAdd at
                    // 0 and returns false with no commit.
                    if (flagCheck == flagAdd && flagAdd == 1)
                    {
                        isSucceed = true;
                        transaction.Commit();
                    }

                }
                catch
                {

                    // Any failure in the transactional steps is caught and a rollback is
                    // attempted; an error from Rollback itself is swallowed, so the method returns
                    // false instead of throwing.
                    try {
                        transaction.Rollback();                        
                    }
                    catch
                    {

                    }
                }
            }
            finally
            {
                // The connection is closed on every path, including an exception thrown before the
                // transaction began, which still propagates to the caller.
                sqlconn.Close();
                sqlconn.Dispose();
            }

            return isSucceed;

        }
    }
}
