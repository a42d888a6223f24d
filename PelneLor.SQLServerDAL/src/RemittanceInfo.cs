/*
 * Reads and writes the PelneLor_RemittanceInfo table through SqlHelper, using the connection
 * string from Configuration. It converts between rows and PelneLor.Model.RemittanceInfo objects.
 * Records are addressed either by the numeric ID or by OrderID: Exists, Update, GetModel(int) and
 * Delete(int) use ID, while UpdateMoney, Delete(string), GetModel(string) and GetDT use OrderID.
 * Add, Update and UpdateMoney share one mapping: an empty string or a nullable field without a
 * value is sent as DBNull, and explicit DbTypes are set by parameter position. Read methods build
 * models from DataRow objects, and GetDT returns a DataTable shaped for display.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.DBUtility;
using System.Collections.Generic;
namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 数据访问类:RemittanceInfo
    /// </summary>
    public class RemittanceInfo : IRemittanceInfo
	{
		public RemittanceInfo()
		{}
		#region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int ID)
        {
            // Counts the rows that match the ID instead of loading them, because only existence is
            // reported.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PelneLor_RemittanceInfo");
            strSql.Append(" where ID=@ID ");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
            // Reports true only when the count is a real number above zero. A null or DBNull
            // scalar counts as "not found".
            if (obj != null && obj != DBNull.Value && Convert.ToInt32(obj) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 增加一条记录
        /// </summary>
        public int Add(PelneLor.Model.RemittanceInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PelneLor_RemittanceInfo(");
            strSql.Append("OrderID,UserName,RemittanceDate,RemittanceMoney,RemintanceBank,PresentTicket,Remark,InformMode,NoteDate,NoteName)");
            strSql.Append(" values (");
            strSql.Append("@OrderID,@UserName,@RemittanceDate,@RemittanceMoney,@RemintanceBank,@PresentTicket,@Remark,@InformMode,@NoteDate,@NoteName)");
            // The appended SELECT makes the batch return the identity value created by the insert,
            // so ExecuteScalar yields the new ID.
            strSql.Append(";select @@IDENTITY");
            // Empty strings and nullable values without a value become DBNull, so those columns
            // are stored as NULL and not as empty text or a default.
            SqlParameter[] parameters = {
					new SqlParameter("@OrderID", (model.OrderID == string.Empty) ? (object)DBNull.Value : model.OrderID),
					new SqlParameter("@UserName", (model.UserName == string.Empty) ? (object)DBNull.Value : model.UserName),
					new SqlParameter("@RemittanceDate", model.RemittanceDate.HasValue ? (object)model.RemittanceDate : DBNull.Value),
					new SqlParameter("@RemittanceMoney", model.RemittanceMoney.HasValue ? (object)model.RemittanceMoney : DBNull.Value),
					new SqlParameter("@RemintanceBank", model.RemintanceBank.HasValue ? (object)model.RemintanceBank : DBNull.Value),
					new SqlParameter("@PresentTicket", model.PresentTicket.HasValue ? (object)model.PresentTicket : DBNull.Value),
					new SqlParameter("@Remark", (model.Remark == string.Empty) ? (object)DBNull.Value : model.Remark),
					new SqlParameter("@InformMode", (model.InformMode == string.Empty) ? (object)DBNull.Value : model.InformMode),
					new SqlParameter("@NoteDate", model.NoteDate.HasValue ? (object)model.NoteDate : DBNull.Value),
					new SqlParameter("@NoteName", (model.NoteName == string.Empty) ? (object)DBNull.Value : model.NoteName)};
            // DbTypes are matched to the parameters by index. For example, index 4
            // (RemintanceBank) is Int32 and index 5 (PresentTicket) is Decimal. Adding or moving a
            // parameter means updating these lines as well.
            parameters[0].DbType = DbType.String;
            parameters[1].DbType = DbType.String;
            parameters[2].DbType = DbType.DateTime;
            parameters[3].DbType = DbType.Decimal;
            parameters[4].DbType = DbType.Int32;
            parameters[5].DbType = DbType.Decimal;
            parameters[6].DbType = DbType.String;
            parameters[7].DbType = DbType.String;
            parameters[8].DbType = DbType.DateTime;
            parameters[9].DbType = DbType.String;
            object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
            // When no scalar comes back, the method returns 1 instead of a real ID. Callers cannot
            // tell this apart from a row whose ID is 1.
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
        /// 更新一条记录
        /// </summary>
        public void  Update(PelneLor.Model.RemittanceInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PelneLor_RemittanceInfo set ");
            strSql.Append("OrderID=@OrderID,");
            strSql.Append("UserName=@UserName,");
            strSql.Append("RemittanceDate=@RemittanceDate,");
            strSql.Append("RemittanceMoney=@RemittanceMoney,");
            strSql.Append("RemintanceBank=@RemintanceBank,");
            strSql.Append("PresentTicket=@PresentTicket,");
            strSql.Append("Remark=@Remark,");
            strSql.Append("InformMode=@InformMode,");
            strSql.Append("NoteDate=@NoteDate,");
            strSql.Append("NoteName=@NoteName");
            strSql.Append(" where ID=@ID ");
            // Overwrites every column except ID, using the same value mapping as Add.
            SqlParameter[] parameters = {
					new SqlParameter("@OrderID", (model.OrderID == string.Empty) ? (object)DBNull.Value : model.OrderID),
					new SqlParameter("@UserName", (model.UserName == string.Empty) ? (object)DBNull.Value : model.UserName),
					new SqlParameter("@RemittanceDate", model.RemittanceDate.HasValue ? (object)model.RemittanceDate : DBNull.Value),
					new SqlParameter("@RemittanceMoney", model.RemittanceMoney.HasValue ? (object)model.RemittanceMoney : DBNull.Value),
					new SqlParameter("@RemintanceBank", model.RemintanceBank.HasValue ? (object)model.RemintanceBank : DBNull.Value),
					new SqlParameter("@PresentTicket", model.PresentTicket.HasValue ? (object)model.PresentTicket : DBNull.Value),
					new SqlParameter("@Remark", (model.Remark == string.Empty) ? (object)DBNull.Value : model.Remark),
					new SqlParameter("@InformMode", (model.InformMode == string.Empty) ? (object)DBNull.Value : model.InformMode),
					new SqlParameter("@NoteDate", model.NoteDate.HasValue ? (object)model.NoteDate : DBNull.Value),
					new SqlParameter("@NoteName", (model.NoteName == string.Empty) ? (object)DBNull.Value : model.NoteName),
					new SqlParameter("@ID", model.ID.HasValue ? (object)model.ID : DBNull.Value)};
            parameters[0].DbType = DbType.String;
            parameters[1].DbType = DbType.String;
            parameters[2].DbType = DbType.DateTime;
            parameters[3].DbType = DbType.Decimal;
            parameters[4].DbType = DbType.Int32;
            parameters[5].DbType = DbType.Decimal;
            parameters[6].DbType = DbType.String;
            parameters[7].DbType = DbType.String;
            parameters[8].DbType = DbType.DateTime;
            parameters[9].DbType = DbType.String;
            parameters[10].DbType = DbType.Int32;

            // The affected-row count is discarded, so callers get no sign of whether a row
            // matched.
            SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        public int UpdateMoney(PelneLor.Model.RemittanceInfo model)
        {
            // Rewrites every column except ID and OrderID. OrderID is the key, so every row that
            // shares the order number gets the same values.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PelneLor_RemittanceInfo set ");
            strSql.Append("UserName=@UserName,");
            strSql.Append("RemittanceDate=@RemittanceDate,");
            strSql.Append("RemittanceMoney=@RemittanceMoney,");
            strSql.Append("RemintanceBank=@RemintanceBank,");
            strSql.Append("PresentTicket=@PresentTicket,");
            strSql.Append("Remark=@Remark,");
            strSql.Append("InformMode=@InformMode,");
            strSql.Append("NoteDate=@NoteDate,");
            strSql.Append("NoteName=@NoteName");
            // An empty OrderID in the model is sent as DBNull, which matches no row, so the update
            // affects nothing.
            strSql.Append(" where OrderID=@OrderID ");
            SqlParameter[] parameters = {
					new SqlParameter("@OrderID", (model.OrderID == string.Empty) ? (object)DBNull.Value : model.OrderID),
					new SqlParameter("@UserName", (model.UserName == string.Empty) ? (object)DBNull.Value : model.UserName),
					new SqlParameter("@RemittanceDate", model.RemittanceDate.HasValue ? (object)model.RemittanceDate : DBNull.Value),
					new SqlParameter("@RemittanceMoney", model.RemittanceMoney.HasValue ? (object)model.RemittanceMoney : DBNull.Value),
					new SqlParameter("@RemintanceBank", model.RemintanceBank.HasValue ? (object)model.RemintanceBank : DBNull.Value),
					new SqlParameter("@PresentTicket", model.PresentTicket.HasValue ? (object)model.PresentTicket : DBNull.Value),
					new SqlParameter("@Remark", (model.Remark == string.Empty) ? (object)DBNull.Value : model.Remark),
					new SqlParameter("@InformMode", (model.InformMode == string.Empty) ? (object)DBNull.Value : model.InformMode),
					new SqlParameter("@NoteDate", model.NoteDate.HasValue ? (object)model.NoteDate : DBNull.Value),
					new SqlParameter("@NoteName", (model.NoteName == string.Empty) ? (object)DBNull.Value : model.NoteName)};
            parameters[0].DbType = DbType.String;
            parameters[1].DbType = DbType.String;
            parameters[2].DbType = DbType.DateTime;
            parameters[3].DbType = DbType.Decimal;
            parameters[4].DbType = DbType.Int32;
            parameters[5].DbType = DbType.Decimal;
            parameters[6].DbType = DbType.String;
            parameters[7].DbType = DbType.String;
            parameters[8].DbType = DbType.DateTime;
            parameters[9].DbType = DbType.String;
            // Returns the number of rows that ExecuteNonQuery reports as affected. A result of 0
            // means no remittance exists for that order.
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }



        /// <summary>
        /// 删除一条记录
        /// </summary>
        public void Delete(int ID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete PelneLor_RemittanceInfo ");
            strSql.Append(" where ID=@ID ");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }

        public int Delete(string orderID)
        {
            // Removes every remittance row for the order and returns how many were deleted.
            string sql = "delete PelneLor_RemittanceInfo where OrderID=@OrderID";
            SqlParameter[] parameters = { new SqlParameter("@OrderID", SqlDbType.NVarChar) };
            // Null is sent as an empty string, not as DBNull, so the filter still compares against
            // a value.
            parameters[0].Value = orderID ?? string.Empty;
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PelneLor.Model.RemittanceInfo GetModel(int ID)
        {
            StringBuilder strSql = new StringBuilder();
            // TOP 1 caps the result at one row, so the Count == 1 check below is a plain
            // found-or-not test.
            strSql.Append("select  top 1 ID,OrderID,UserName,RemittanceDate,RemittanceMoney,RemintanceBank,PresentTicket,Remark,InformMode,NoteDate,NoteName from PelneLor_RemittanceInfo ");
            strSql.Append(" where ID=@ID ");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            PelneLor.Model.RemittanceInfo model = null;
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
            // Returns null when no row matches, unlike code that hands back an empty model.
            if (ds.Tables[0].Rows.Count == 1)
            {
                model = new PelneLor.Model.RemittanceInfo(ds.Tables[0].Rows[0]);
            }
            return model;
        }
        public PelneLor.Model.RemittanceInfo GetModel(string orderID)
        {
            // TOP 1 has no ORDER BY here. When several rows share an OrderID, which one comes back
            // is not fixed.
            string sql = "select  top 1 ID,OrderID,UserName,RemittanceDate,RemittanceMoney,RemintanceBank,PresentTicket,Remark,InformMode,NoteDate,NoteName from PelneLor_RemittanceInfo where OrderID=@OrderID";
            SqlParameter[] parameters = { new SqlParameter("@OrderID", SqlDbType.NVarChar) };
            parameters[0].Value = orderID ?? string.Empty;
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql, parameters);

            PelneLor.Model.RemittanceInfo model = null;
            if (ds.Tables[0].Rows.Count == 1)
            {
                model = new PelneLor.Model.RemittanceInfo(ds.Tables[0].Rows[0]);
            }
            return model;
        }

        #endregion  BasicMethod
        
        /// <summary>
        /// 根据订单号获取汇款信息,用于订单付款完成
        /// </summary>
        /// <param name="orderID"></param>
        /// <returns></returns>
        public DataTable GetDT(string orderID)
        {
            DataTable dt = new DataTable();
            // Renames RemittanceMoney to showMoney and RemittanceDate to showDate, and adds two
            // constant text columns, moneytype and payMent. The result has the column names that
            // display code reads. Rows come newest first.
            string sql = "select ID,userName,remittanceMoney as showMoney,'人民币' moneytype ,remittanceDate as showDate,remark,'银行汇款' payMent from pelnelor_remittanceinfo where orderid=@orderID order by showDate desc";
            SqlParameter[] parameters ={
                                         new SqlParameter("@orderID",SqlDbType.VarChar)
                                      };
            parameters[0].Value = orderID;
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql, parameters);
            // If the query returns no table, the empty DataTable created above is returned, so
            // callers never get null.
            if (ds.Tables.Count > 0)
            {
                dt = ds.Tables[0];
            }
            return dt;
        }

        /// <summary>
        /// Loads every remittance row in the order the database returns them, with no filter or
        /// sort. The result is an empty list when the table has no rows.
        /// </summary>
        public List<PelneLor.Model.RemittanceInfo> GetList()
        {
            //获取全部
            List<PelneLor.Model.RemittanceInfo> lt=new List<PelneLor.Model.RemittanceInfo>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,OrderID,UserName,RemittanceDate,RemittanceMoney,RemintanceBank,PresentTicket,Remark,InformMode,NoteDate,NoteName ");
            strSql.Append(" FROM PelneLor_RemittanceInfo ");
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    lt.Add(new PelneLor.Model.RemittanceInfo(dr));
                }
            }
            return lt;
        }

	}
}
