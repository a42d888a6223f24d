/*
 * Reads and writes rows of PelneLor_PaymentMoney using inline parameterised SQL text, which is
 * passed to SqlHelper with the connection string from Configuration. Rows are addressed by the
 * numeric ID, and a second group of methods addresses them by OrderID to update, delete or fetch
 * the payment for one order. Write methods turn empty strings and nullable values without a value
 * into DBNull. They then set each parameter's DbType by array position, so the array order and the
 * type lines must always change together. Read methods build models through the model's DataRow
 * constructor or return a display-shaped table; the class keeps no state.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Net.Mail;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:PaymentMoney
	/// </summary>
	public class PaymentMoney:PelneLor.IDAL.IPaymentMoney
	{
		public PaymentMoney()
		{}
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int ID)
        {
            // count(1) always returns one row, so the scalar is the number of rows with this ID.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PelneLor_PaymentMoney");
            strSql.Append(" where ID=@ID ");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
            // A null, DBNull or 0 count means absent; for example, a count of 1 converts to 1 and
            // returns true.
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
		public int Add(PelneLor.Model.PaymentMoney model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into PelneLor_PaymentMoney(");
			strSql.Append("OrderID,UserName,GatheringDate,GatheringMoney,PresentTicket,Remark,NoteDate,NoteName)");
			strSql.Append(" values (");
			strSql.Append("@OrderID,@UserName,@GatheringDate,@GatheringMoney,@PresentTicket,@Remark,@NoteDate,@NoteName)");
            // The second statement in the same batch makes ExecuteScalar return the last identity
            // value generated on the connection, which is the new row's ID.
            strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@OrderID", model.OrderID==string.Empty? DBNull.Value:(object)model.OrderID),
					new SqlParameter("@UserName", model.UserName==string.Empty? DBNull.Value:(object)model.UserName),
					new SqlParameter("@GatheringDate", model.GatheringDate.HasValue ? (object)model.GatheringDate : DBNull.Value),
					new SqlParameter("@GatheringMoney", model.GatheringMoney.HasValue ? (object)model.GatheringMoney : DBNull.Value),
					new SqlParameter("@PresentTicket", model.PresentTicket.HasValue ? (object)model.PresentTicket : DBNull.Value),
					new SqlParameter("@Remark", model.Remark==string.Empty? DBNull.Value:(object)model.Remark),
					new SqlParameter("@NoteDate", model.NoteDate.HasValue ? (object)model.NoteDate : DBNull.Value),
					new SqlParameter("@NoteName", model.NoteName==string.Empty? DBNull.Value:(object)model.NoteName)};

            // Indices follow the array above: 0 OrderID, 1 UserName, 2 GatheringDate, 3
            // GatheringMoney, 4 PresentTicket, 5 Remark, 6 NoteDate, 7 NoteName.
            parameters[0].DbType = System.Data.DbType.String;
            parameters[1].DbType = System.Data.DbType.String;
            parameters[2].DbType = System.Data.DbType.DateTime;
            parameters[3].DbType = System.Data.DbType.Decimal;
            parameters[4].DbType = System.Data.DbType.Decimal;
            parameters[5].DbType = System.Data.DbType.String;
            parameters[6].DbType = System.Data.DbType.DateTime;
            parameters[7].DbType = System.Data.DbType.String;

            object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
            if (obj == null)
            {
                // When the batch yields no scalar, 1 is returned in place of an ID.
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
		public void Update(PelneLor.Model.PaymentMoney model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PelneLor_PaymentMoney set ");
			strSql.Append("OrderID=@OrderID,");
			strSql.Append("UserName=@UserName,");
			strSql.Append("GatheringDate=@GatheringDate,");
			strSql.Append("GatheringMoney=@GatheringMoney,");
			strSql.Append("PresentTicket=@PresentTicket,");
			strSql.Append("Remark=@Remark,");
			strSql.Append("NoteDate=@NoteDate,");
			strSql.Append("NoteName=@NoteName");
			strSql.Append(" where ID=@ID ");
			// @ID comes first here, so every index below is one higher than in Add; a missing ID
			// is sent as DBNull.
			SqlParameter[] parameters = {
					new SqlParameter("@ID", model.ID.HasValue ? (object)model.ID : DBNull.Value),
					new SqlParameter("@OrderID", model.OrderID==string.Empty? DBNull.Value:(object)model.OrderID),
					new SqlParameter("@UserName", model.UserName==string.Empty? DBNull.Value:(object)model.UserName),
					new SqlParameter("@GatheringDate",model.GatheringDate.HasValue ? (object)model.GatheringDate : DBNull.Value),
					new SqlParameter("@GatheringMoney", model.GatheringMoney.HasValue ? (object)model.GatheringMoney : DBNull.Value),
					new SqlParameter("@PresentTicket",model.PresentTicket.HasValue ? (object)model.PresentTicket : DBNull.Value),
					new SqlParameter("@Remark", model.Remark==string.Empty? DBNull.Value:(object)model.Remark),
					new SqlParameter("@NoteDate", model.NoteDate.HasValue ? (object)model.NoteDate : DBNull.Value),
					new SqlParameter("@NoteName", model.NoteName==string.Empty? DBNull.Value:(object)model.NoteName)};

            // For example, GatheringMoney is index 4 here but index 3 in Add.
            parameters[0].DbType = System.Data.DbType.Int32;
            parameters[1].DbType = System.Data.DbType.String;
            parameters[2].DbType = System.Data.DbType.String;
            parameters[3].DbType = System.Data.DbType.DateTime;
            parameters[4].DbType = System.Data.DbType.Decimal;
            parameters[5].DbType = System.Data.DbType.Decimal;
            parameters[6].DbType = System.Data.DbType.String;
            parameters[7].DbType = System.Data.DbType.DateTime;
            parameters[8].DbType = System.Data.DbType.String;

			// The affected-row count is not returned, so callers cannot tell whether any row
			// matched the ID.
			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
		}

        /// <summary>
        /// 根据订单编号来更新订单的支付信息
        /// </summary>
        /// <param name="model"></param>
        public int UpdateMoney(PelneLor.Model.PaymentMoney model)
        {
            // Matches by OrderID instead of ID, so every payment row of that order is overwritten;
            // the count returned is 0 when no row has that order id.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PelneLor_PaymentMoney set ");
            strSql.Append("OrderID=@OrderID,");
            strSql.Append("UserName=@UserName,");
            strSql.Append("GatheringDate=@GatheringDate,");
            strSql.Append("GatheringMoney=@GatheringMoney,");
            strSql.Append("PresentTicket=@PresentTicket,");
            strSql.Append("Remark=@Remark,");
            strSql.Append("NoteDate=@NoteDate,");
            strSql.Append("NoteName=@NoteName");
            // The same @OrderID serves both as the value written and as the filter, so the order
            // id itself never changes.
            strSql.Append(" where OrderID=@OrderID ");
            SqlParameter[] parameters = {
					new SqlParameter("@OrderID", model.OrderID==string.Empty? DBNull.Value:(object)model.OrderID),
					new SqlParameter("@UserName", model.UserName==string.Empty? DBNull.Value:(object)model.UserName),
					new SqlParameter("@GatheringDate",model.GatheringDate.HasValue ? (object)model.GatheringDate : DBNull.Value),
					new SqlParameter("@GatheringMoney", model.GatheringMoney.HasValue ? (object)model.GatheringMoney : DBNull.Value),
					new SqlParameter("@PresentTicket",model.PresentTicket.HasValue ? (object)model.PresentTicket : DBNull.Value),
					new SqlParameter("@Remark", model.Remark==string.Empty? DBNull.Value:(object)model.Remark),
					new SqlParameter("@NoteDate", model.NoteDate.HasValue ? (object)model.NoteDate : DBNull.Value),
					new SqlParameter("@NoteName", model.NoteName==string.Empty? DBNull.Value:(object)model.NoteName)};

            parameters[0].DbType = System.Data.DbType.String;
            parameters[1].DbType = System.Data.DbType.String;
            parameters[2].DbType = System.Data.DbType.DateTime;
            parameters[3].DbType = System.Data.DbType.Decimal;
            parameters[4].DbType = System.Data.DbType.Decimal;
            parameters[5].DbType = System.Data.DbType.String;
            parameters[6].DbType = System.Data.DbType.DateTime;
            parameters[7].DbType = System.Data.DbType.String;

           return  SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// T-SQL allows FROM to be left out of DELETE; only the row with this ID is removed and
			// no count is returned.
			strSql.Append("delete PelneLor_PaymentMoney ");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(),parameters);
		}
        /// <summary>
        /// 根据订单ID来删除订单收款信息
        /// </summary>
        public int Delete(string orderID)
        {
            // Removes every payment row for the order and returns how many were deleted.
            string strSql = "delete PelneLor_PaymentMoney where OrderID=@OrderID";
            SqlParameter[] parameters = {
                    new SqlParameter("@OrderID", SqlDbType.VarChar)
            };
            // A null orderID is sent as an empty string, so it matches only rows whose OrderID is
            // empty.
            parameters[0].Value = orderID ?? string.Empty;
          return  SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql, parameters);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PelneLor.Model.PaymentMoney GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// top 1 limits the result to at most one row; when nothing matches, model stays null.
			strSql.Append("select  top 1 ID,OrderID,UserName,GatheringDate,GatheringMoney,PresentTicket,Remark,NoteDate,NoteName from PelneLor_PaymentMoney ");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			PelneLor.Model.PaymentMoney model=null;
			DataSet ds=SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				model= new PelneLor.Model.PaymentMoney(ds.Tables[0].Rows[0]);
			}
			return model;
		}
        /// <summary>
        /// 根据订单号获得交易记录的实体类
        /// </summary>
        public PelneLor.Model.PaymentMoney GetModel(string orderID)
        {
            PelneLor.Model.PaymentMoney model = null;

            // Same column list as the ID-based GetModel, so the same DataRow constructor can read
            // it.
            string strSql = "select  top 1 ID,OrderID,UserName,GatheringDate,GatheringMoney,PresentTicket,Remark,NoteDate,NoteName from PelneLor_PaymentMoney where [OrderID]=@OrderID";
            SqlParameter[] parameters = {
                    new SqlParameter("@OrderID", SqlDbType.VarChar)
            };
            parameters[0].Value = orderID ?? string.Empty;

            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql, parameters);
            // With top 1 the count is 0 or 1, so this test matches the > 0 test in the ID-based
            // overload.
            if (ds.Tables[0].Rows.Count == 1)
            {
                model = new PelneLor.Model.PaymentMoney(ds.Tables[0].Rows[0]);
            }
            return model;
        }
        public DataTable GetDT(string orderID)
        {
            DataTable dt = new DataTable();
            // Shapes rows for display: the amount and date are aliased to showMoney and showDate,
            // the currency and payment-method columns are constant text literals, and rows are
            // sorted newest first.
            string strSql = "select ID,userName,GatheringMoney as showMoney,'人民币' moneytype,GatheringDate as showDate,remark,'现金支付' payMent from pelnelor_paymentmoney where orderID=@orderID order by showDate Desc";
            SqlParameter[] parameters = {
                    new SqlParameter("@orderID",SqlDbType.VarChar)
            };
            parameters[0].Value = orderID;
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql,parameters);
            // If no result set comes back, the empty DataTable created above is returned instead
            // of null.
            if (ds.Tables.Count > 0)
            {
                dt = ds.Tables[0];
            }
            return dt;
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<PelneLor.Model.PaymentMoney> GetList(string strWhere)
		{
			List<PelneLor.Model.PaymentMoney> tempLst = new List<PelneLor.Model.PaymentMoney>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,OrderID,UserName,GatheringDate,GatheringMoney,PresentTicket,Remark,NoteDate,NoteName ");
			strSql.Append(" FROM PelneLor_PaymentMoney ");
			// strWhere is appended verbatim after " where "; an empty or whitespace value selects
			// every row, and a null value throws at Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
			// The count check only skips the loop; an empty table yields an empty list either way.
			if(ds.Tables[0].Rows.Count>0)
			{
			    foreach(DataRow row in ds.Tables[0].Rows)
				{
				    tempLst.Add(new PelneLor.Model.PaymentMoney(row));
				}
			}
            return tempLst;
		}
     
	}
}
