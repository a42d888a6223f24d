/*
 * Reads and writes rows of PelneLor_InvoiceItem for the model InvoiceItem through SqlHelper, using
 * Configuration.ConnectionString for every call. Each method builds its SQL text, binds values as
 * SqlParameters and runs one SqlHelper call. Reads turn DataRows into models through the model's
 * DataRow constructor, so every select lists all fourteen columns that constructor requires. Add
 * and Update map an empty string, or a null value-type property, to DBNull. The list methods
 * differ on empty results: GetList returns null, GetListByColumn an empty list.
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
	/// 数据访问类:InvoiceItem
	/// </summary>
	public class InvoiceItem:IInvoiceItem
	{
		public InvoiceItem()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			// count(1) returns one row holding the number of matches. Any count above zero, for
			// example 1 for an existing ID, gives true; a null scalar gives false.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from PelneLor_InvoiceItem");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString,CommandType.Text, strSql.ToString(),parameters);
			if (obj != null && Convert.ToInt32(obj) > 0)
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
		public int Add(PelneLor.Model.InvoiceItem model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into PelneLor_InvoiceItem(");
			strSql.Append("OrderID,UserName,InvoiceDate,InvoiceContent,InvoiceMoney,InvoiceName,InvoiceType,InvoiceNumber,InvoiceRise,BosomNote,InformMode,NoteDate,NoteName)");
			strSql.Append(" values (");
			strSql.Append("@OrderID,@UserName,@InvoiceDate,@InvoiceContent,@InvoiceMoney,@InvoiceName,@InvoiceType,@InvoiceNumber,@InvoiceRise,@BosomNote,@InformMode,@NoteDate,@NoteName)");
           // @@IDENTITY is selected in the same batch, so the new ID comes back from the single
           // ExecuteScalar call that runs the insert.
           strSql.Append(";select @@IDENTITY");
			// Strings are compared with an empty string, so only empty strings become DBNull here.
			// Nullable value types are tested against null instead.
			SqlParameter[] parameters = {
					new SqlParameter("@OrderID", model.OrderID==""?(object)DBNull.Value:(object)model.OrderID),
					new SqlParameter("@UserName", model.UserName==""?(object)DBNull.Value:(object)model.UserName),
					new SqlParameter("@InvoiceDate", model.InvoiceDate==null?(object)DBNull.Value:(object)model.InvoiceDate),
					new SqlParameter("@InvoiceContent", model.InvoiceContent==""?(object)DBNull.Value:(object)model.InvoiceContent),
					new SqlParameter("@InvoiceMoney", model.InvoiceMoney==null?(object)DBNull.Value:(object)model.InvoiceMoney),
					new SqlParameter("@InvoiceName", model.InvoiceName==""?(object)DBNull.Value:(object)model.InvoiceName),
					new SqlParameter("@InvoiceType", model.InvoiceType==""?(object)DBNull.Value:(object)model.InvoiceType),
					new SqlParameter("@InvoiceNumber", model.InvoiceNumber==""?(object)DBNull.Value:(object)model.InvoiceNumber),
					new SqlParameter("@InvoiceRise", model.InvoiceRise==""?(object)DBNull.Value:(object)model.InvoiceRise),
					new SqlParameter("@BosomNote", model.BosomNote==""?(object)DBNull.Value:(object)model.BosomNote),
					new SqlParameter("@InformMode", model.InformMode==""?(object)DBNull.Value:(object)model.InformMode),
					new SqlParameter("@NoteDate", model.NoteDate==null?(object)DBNull.Value:(object)model.NoteDate),
					new SqlParameter("@NoteName", model.NoteName==""?(object)DBNull.Value:(object)model.NoteName)};
            // Types are set by array position, which follows the insert order starting at OrderID.
            // Setting them explicitly keeps each parameter's type fixed whatever runtime type its
            // value has. Reordering the array means reordering these lines.
            parameters[0].DbType = DbType.String;
            parameters[1].DbType = DbType.String;
            parameters[2].DbType = DbType.DateTime;
            parameters[3].DbType = DbType.String;
            parameters[4].DbType = DbType.Decimal;
            parameters[5].DbType = DbType.String;
            parameters[6].DbType = DbType.String;
            parameters[7].DbType = DbType.String;
            parameters[8].DbType = DbType.String;
            parameters[9].DbType = DbType.String;
            parameters[10].DbType = DbType.String;
            parameters[11].DbType = DbType.DateTime;
            parameters[12].DbType = DbType.String;
            object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
            // When the batch yields no scalar, 1 is returned. Otherwise the @@IDENTITY value, a
            // decimal, is converted to int.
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
		public void Update(PelneLor.Model.InvoiceItem model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PelneLor_InvoiceItem set ");
			strSql.Append("OrderID=@OrderID,");
			strSql.Append("UserName=@UserName,");
			strSql.Append("InvoiceDate=@InvoiceDate,");
			strSql.Append("InvoiceContent=@InvoiceContent,");
			strSql.Append("InvoiceMoney=@InvoiceMoney,");
			strSql.Append("InvoiceName=@InvoiceName,");
			strSql.Append("InvoiceType=@InvoiceType,");
			strSql.Append("InvoiceNumber=@InvoiceNumber,");
			strSql.Append("InvoiceRise=@InvoiceRise,");
			strSql.Append("BosomNote=@BosomNote,");
			strSql.Append("InformMode=@InformMode,");
			strSql.Append("NoteDate=@NoteDate,");
			strSql.Append("NoteName=@NoteName");
			// Every column is overwritten, so properties left null or empty on the model clear the
			// stored values to NULL.
			strSql.Append(" where ID=@ID ");
			// When model.ID is null, @ID is DBNull, and ID=@ID then matches no row under standard
			// NULL comparison.
			SqlParameter[] parameters = {
					new SqlParameter("@ID", model.ID==null?(object)DBNull.Value:(object)model.ID),
					new SqlParameter("@OrderID", model.OrderID==""?(object)DBNull.Value:(object)model.OrderID),
					new SqlParameter("@UserName", model.UserName==""?(object)DBNull.Value:(object)model.UserName),
					new SqlParameter("@InvoiceDate", model.InvoiceDate==null?(object)DBNull.Value:(object)model.InvoiceDate),
					new SqlParameter("@InvoiceContent", model.InvoiceContent==""?(object)DBNull.Value:(object)model.InvoiceContent),
					new SqlParameter("@InvoiceMoney", model.InvoiceMoney==null?(object)DBNull.Value:(object)model.InvoiceMoney),
					new SqlParameter("@InvoiceName", model.InvoiceName==""?(object)DBNull.Value:(object)model.InvoiceName),
					new SqlParameter("@InvoiceType", model.InvoiceType==""?(object)DBNull.Value:(object)model.InvoiceType),
					new SqlParameter("@InvoiceNumber", model.InvoiceNumber==""?(object)DBNull.Value:(object)model.InvoiceNumber),
					new SqlParameter("@InvoiceRise", model.InvoiceRise==""?(object)DBNull.Value:(object)model.InvoiceRise),
					new SqlParameter("@BosomNote", model.BosomNote==""?(object)DBNull.Value:(object)model.BosomNote),
					new SqlParameter("@InformMode", model.InformMode==""?(object)DBNull.Value:(object)model.InformMode),
					new SqlParameter("@NoteDate", model.NoteDate==null?(object)DBNull.Value:(object)model.NoteDate),
					new SqlParameter("@NoteName", model.NoteName==""?(object)DBNull.Value:(object)model.NoteName)};
            // Index 0 is @ID here, so each type sits one position later than in Add. For example,
            // InvoiceDate is index 3 here but index 2 in Add.
            parameters[0].DbType = DbType.Int32;
            parameters[1].DbType = DbType.String;
            parameters[2].DbType = DbType.String;
            parameters[3].DbType = DbType.DateTime;
            parameters[4].DbType = DbType.String;
            parameters[5].DbType = DbType.Decimal;
            parameters[6].DbType = DbType.String;
            parameters[7].DbType = DbType.String;
            parameters[8].DbType = DbType.String;
            parameters[9].DbType = DbType.String;
            parameters[10].DbType = DbType.String;
            parameters[11].DbType = DbType.String;
            parameters[12].DbType = DbType.DateTime;
            parameters[13].DbType = DbType.String;

			// The result of the call is not used, so the caller cannot tell whether any row
			// matched.
			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString,CommandType.Text, strSql.ToString(),parameters);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete PelneLor_InvoiceItem ");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			// Deleting an ID that has no row affects nothing, and the caller is not told, since
			// the call's result is discarded.
			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString,CommandType.Text, strSql.ToString(),parameters);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PelneLor.Model.InvoiceItem GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// Selects top 1 with the full column list the model's DataRow constructor needs; only
			// the first row is used.
			strSql.Append("select  top 1 ID,OrderID,UserName,InvoiceDate,InvoiceContent,InvoiceMoney,InvoiceName,InvoiceType,InvoiceNumber,InvoiceRise,BosomNote,InformMode,NoteDate,NoteName from PelneLor_InvoiceItem ");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			// Stays null when no row matches, so callers get null rather than an exception for an
			// unknown ID.
			PelneLor.Model.InvoiceItem model=null;
			DataSet ds=SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.Text, strSql.ToString(),parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                model = new PelneLor.Model.InvoiceItem(ds.Tables[0].Rows[0]);
            }
            return model;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<PelneLor.Model.InvoiceItem> GetList(string strWhere)
		{
            string strSql = "";
            // Left null unless at least one row comes back, so an empty result returns null,
            // unlike GetListByColumn.
            List<PelneLor.Model.InvoiceItem> lstData = null;

            strSql = "select ID,OrderID,UserName,InvoiceDate,InvoiceContent,InvoiceMoney,InvoiceName,InvoiceType,InvoiceNumber,InvoiceRise,BosomNote,InformMode,NoteDate,NoteName  FROM PelneLor_InvoiceItem";
            // strWhere is appended after where as given. A blank or whitespace-only value selects
            // every row, and a null value throws NullReferenceException at Trim.
            if (strWhere.Trim() != "")
            {
                strSql = strSql + " where " + strWhere;
            }
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                lstData = new List<PelneLor.Model.InvoiceItem>();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    lstData.Add(new PelneLor.Model.InvoiceItem(dr));
                }
            }
            return lstData;
		}
        public List<PelneLor.Model.InvoiceItem> GetListByColumn(string columnName, object value)
        {

            // columnName is wrapped in brackets with each ] doubled, so it is read as one quoted
            // identifier; for example, a]b becomes [a]]b], and a null name becomes []. The value
            // is bound as @Value, with its SQL type inferred from the object's runtime type.
            string strSql = "select ID,OrderID,UserName,InvoiceDate,InvoiceContent,InvoiceMoney,InvoiceName,InvoiceType,InvoiceNumber,InvoiceRise,BosomNote,InformMode,NoteDate,NoteName  FROM PelneLor_InvoiceItem where [" + (columnName ?? "").Replace("]", "]]") + "]=@Value";
            SqlParameter[] parameters = {
					new SqlParameter("@Value", value)};
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql, parameters).Tables[0];
            // The default view of an unfiltered table covers every returned row, so the list holds
            // one model per row.
            return LoadListFromDataTable(dt.DefaultView);
        }
        #endregion  BasicMethod
        /// <summary>
        /// Always returns a list, empty when the view has no rows. Each row goes through the
        /// model's DataRow constructor.
        /// </summary>
        protected List<PelneLor.Model.InvoiceItem> LoadListFromDataTable(System.Data.DataView dv)
        {
            var lstData = new List<PelneLor.Model.InvoiceItem>();
            // The bound i <= dv.Count - 1 is the same as i < dv.Count; with Count 0 the body never
            // runs.
            for (int i = 0; i <= (dv.Count - 1); i++)
            {
                lstData.Add(new PelneLor.Model.InvoiceItem(dv[i].Row));
            }
            return lstData;
        }
    }
}
