/*
 * Reads and writes PelneLor_PrepayMoney rows, keyed by ID and also looked up by OrderID, and maps
 * them to PelneLor.Model.PrepayMoney. Inserts and updates turn empty strings and unset nullable
 * values into DBNull, so those columns get SQL NULL. Reads hand each DataRow to the model's
 * constructor, which does the column mapping. Some methods address a row by ID and others by
 * OrderID, and the OrderID variants return affected-row counts or the single matching entity.
 * GetDT reshapes rows into display columns, and GetList appends a condition supplied by the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.DBUtility;
using PelneLor.Model;
namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:PrepayMoney
	/// </summary>
	public class PrepayMoney:IPrepayMoney
	{
		#region  BasicMethod



		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			// count(1) over the ID match gives 0 or a positive count. The check also treats null
			// and DBNull as absent, so only a count above zero returns true.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from PelneLor_PrepayMoney");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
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
		public void Add(PelneLor.Model.PrepayMoney model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into PelneLor_PrepayMoney(");
			strSql.Append("OrderID,UserName,PayoutMoney,ReMark,BosomNote,NoteDate,NoteName)");
			strSql.Append(" values (");
			strSql.Append("@OrderID,@UserName,@PayoutMoney,@ReMark,@BosomNote,@NoteDate,@NoteName)");
			
			// Each string is compared with string.Empty, so an empty ReMark, for example, is
			// stored as NULL. PayoutMoney and NoteDate become NULL when they have no value.
			SqlParameter[] parameters = {
					new SqlParameter("@OrderID", (model.OrderID!=string.Empty?(object)model.OrderID:DBNull.Value)),
					new SqlParameter("@UserName", (model.UserName!=string.Empty?(object)model.UserName:DBNull.Value)),
					new SqlParameter("@PayoutMoney",model.PayoutMoney.HasValue? (object)model.PayoutMoney:DBNull.Value),
					new SqlParameter("@ReMark", (model.ReMark!=string.Empty?(object)model.ReMark:DBNull.Value)),
					new SqlParameter("@BosomNote", (model.BosomNote!=string.Empty?(object)model.BosomNote:DBNull.Value)),
					new SqlParameter("@NoteDate",model.NoteDate.HasValue? (object)model.NoteDate:DBNull.Value),
					new SqlParameter("@NoteName", (model.NoteName!=string.Empty?(object)model.NoteName:DBNull.Value))};
			// These DbType assignments pin each parameter's type even when its value is DBNull,
			// which the value-only constructor gives nothing to infer from. The indexes follow the
			// array order above.
			parameters[0].DbType=DbType.String;
			parameters[1].DbType=DbType.String;
			parameters[2].DbType=DbType.Decimal;
			parameters[3].DbType=DbType.String;
			parameters[4].DbType=DbType.String;
			parameters[5].DbType=DbType.DateTime;
			parameters[6].DbType=DbType.String;

			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(PelneLor.Model.PrepayMoney model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PelneLor_PrepayMoney set ");
			strSql.Append("OrderID=@OrderID,");
			strSql.Append("UserName=@UserName,");
			strSql.Append("PayoutMoney=@PayoutMoney,");
			strSql.Append("ReMark=@ReMark,");
			strSql.Append("BosomNote=@BosomNote,");
			strSql.Append("NoteDate=@NoteDate,");
			strSql.Append("NoteName=@NoteName");
			strSql.Append(" where ID=@ID ");
			
			// ID comes first here, so every DbType index below is shifted by one compared with
			// Add. Index 2 is UserName, 3 is PayoutMoney and 6 is NoteDate.
			SqlParameter[] parameters = {
					new SqlParameter("@ID", model.ID.HasValue?(object)model.ID:DBNull.Value),
					new SqlParameter("@OrderID", (model.OrderID!=string.Empty?(object)model.OrderID:DBNull.Value)),
					new SqlParameter("@UserName", (model.UserName!=string.Empty?(object)model.UserName:DBNull.Value)),
					new SqlParameter("@PayoutMoney",model.PayoutMoney.HasValue? (object)model.PayoutMoney:DBNull.Value),
					new SqlParameter("@ReMark", (model.ReMark!=string.Empty?(object)model.ReMark:DBNull.Value)),
					new SqlParameter("@BosomNote", (model.BosomNote!=string.Empty?(object)model.BosomNote:DBNull.Value)),
					new SqlParameter("@NoteDate",model.NoteDate.HasValue? (object)model.NoteDate:DBNull.Value),
					new SqlParameter("@NoteName", (model.NoteName!=string.Empty?(object)model.NoteName:DBNull.Value))};
			parameters[0].DbType=DbType.Int32;
			parameters[1].DbType=DbType.String;
			parameters[2].DbType=DbType.String;
			parameters[3].DbType=DbType.Decimal;
			parameters[4].DbType=DbType.String;
			parameters[5].DbType=DbType.String;
			parameters[6].DbType=DbType.DateTime;
			parameters[7].DbType=DbType.String;

			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
		}

        /// <summary>
        /// 根据订单编号更新一条数据
        /// </summary>
        public int UpdateMoney(PelneLor.Model.PrepayMoney model)
        {
            // Rows are matched on OrderID, and OrderID is also set from the same parameter, so the
            // order number itself stays unchanged. Every row that shares that OrderID receives the
            // same values, and the method returns the count reported by SqlHelper.ExecuteNonQuery.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PelneLor_PrepayMoney set ");
            strSql.Append("OrderID=@OrderID,");
            strSql.Append("UserName=@UserName,");
            strSql.Append("PayoutMoney=@PayoutMoney,");
            strSql.Append("ReMark=@ReMark,");
            strSql.Append("BosomNote=@BosomNote,");
            strSql.Append("NoteDate=@NoteDate,");
            strSql.Append("NoteName=@NoteName");
            strSql.Append(" where OrderID=@OrderID ");
            SqlParameter[] parameters = {
					new SqlParameter("@OrderID", (model.OrderID!=string.Empty?(object)model.OrderID:DBNull.Value)),
					new SqlParameter("@UserName", (model.UserName!=string.Empty?(object)model.UserName:DBNull.Value)),
					new SqlParameter("@PayoutMoney",model.PayoutMoney.HasValue? (object)model.PayoutMoney:DBNull.Value),
					new SqlParameter("@ReMark", (model.ReMark!=string.Empty?(object)model.ReMark:DBNull.Value)),
					new SqlParameter("@BosomNote", (model.BosomNote!=string.Empty?(object)model.BosomNote:DBNull.Value)),
					new SqlParameter("@NoteDate",model.NoteDate.HasValue? (object)model.NoteDate:DBNull.Value),
					new SqlParameter("@NoteName", (model.NoteName!=string.Empty?(object)model.NoteName:DBNull.Value))};
            parameters[0].DbType = DbType.String;
            parameters[1].DbType = DbType.String;
            parameters[2].DbType = DbType.Decimal;
            parameters[3].DbType = DbType.String;
            parameters[4].DbType = DbType.String;
            parameters[5].DbType = DbType.DateTime;
            parameters[6].DbType = DbType.String;
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete PelneLor_PrepayMoney ");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
		}

        /// <summary>
        /// 根据订单编号删除一条数据
        /// </summary>
        public int Delete(string orderID)
        {
			// Removes every row with the given order number, not just one. A null orderID is sent
			// as an empty string, so the parameter always carries a value.
			string strSql="delete PelneLor_PrepayMoney where OrderID=@OrderID";
			SqlParameter[] parameters = {
					new SqlParameter("@OrderID", SqlDbType.VarChar)			};
			parameters[0].Value = orderID ?? string.Empty;
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql, parameters);
        }


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PelneLor.Model.PrepayMoney GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// top 1 limits the read to a single row, which is passed to the model's DataRow
			// constructor for mapping.
			strSql.Append("select  top 1 ID,OrderID,UserName,PayoutMoney,ReMark,BosomNote,NoteDate,NoteName from PelneLor_PrepayMoney ");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			// model stays null and is returned when no row matches.
			PelneLor.Model.PrepayMoney model=null;
			DataSet ds=SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				return new  PelneLor.Model.PrepayMoney(ds.Tables[0].Rows[0]);
			}
			return model;
		}

        /// <summary>
        /// 根据订单编号，得到一个对象实体
        /// </summary>
        public PelneLor.Model.PrepayMoney GetModel(string orderID)
        {
			string strSql="select  top 1 ID,OrderID,UserName,PayoutMoney,ReMark,BosomNote,NoteDate,NoteName from PelneLor_PrepayMoney where OrderID=@OrderID";
			SqlParameter[] parameters = {
					new SqlParameter("@OrderID", SqlDbType.VarChar)			};
			parameters[0].Value = orderID ?? string.Empty;
			PelneLor.Model.PrepayMoney model = null;
			DataSet ds=SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.Text,strSql,parameters);
			// top 1 in the query keeps the row count at 0 or 1, so a null result means no row has
			// that order number.
			if(ds.Tables[0].Rows.Count==1)
			{
                model = new PelneLor.Model.PrepayMoney(ds.Tables[0].Rows[0]);
			}
			return model;
        }

        /// <summary>
        /// 根据订单编号相关预付款信息
        /// </summary>
        public DataTable GetDT(string orderID)
        {
            DataTable dt = new DataTable();
            // Columns are renamed for display: payoutMoney becomes showMoney and NoteDate becomes
            // showDate. Two constant text columns, moneytype and payMent, are added to every row,
            // and rows are sorted newest first.
            string strSql = @"select ID,userName,payoutMoney as showMoney,'人民币' moneytype,NoteDate as showDate,remark,'预付款支付' payMent from pelnelor_prepaymoney where orderID=@orderID order by showDate Desc";
            SqlParameter[] param ={new SqlParameter("@orderID",SqlDbType.VarChar)};
            param[0].Value=orderID;
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql,param);
            // If no table comes back, the empty DataTable created above is returned, so callers
            // always get a non-null table.
            if(ds.Tables.Count>0)
            {
                dt = ds.Tables[0];
            }
            return dt;
        }

		/// <summary>
        /// 根据参数查询预付款扣款记录
		/// </summary>
		public List<PelneLor.Model.PrepayMoney> GetList(string strWhere)
		{
			// list stays null when nothing matches, so callers get null rather than an empty list.
			List<PelneLor.Model.PrepayMoney> list=null;
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,OrderID,UserName,PayoutMoney,ReMark,BosomNote,NoteDate,NoteName ");
			strSql.Append(" FROM PelneLor_PrepayMoney ");
			// strWhere is inserted verbatim as the condition after where, so it must be complete
			// SQL condition text. Trim is called on it, so it must not be null. A blank value
			// selects every row.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count>0)
            {
                list = new List<PelneLor.Model.PrepayMoney>();
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // Each row becomes one entity through the model's DataRow constructor, kept in
                    // the order the query returned them.
                    list.Add(new PelneLor.Model.PrepayMoney(row));
                }
            }
            return list;
        }


		#endregion  BasicMethod
	}
}
