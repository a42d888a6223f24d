/*
 * Maps rows of PelneLor_OrderInvoice, keyed by OrderId, to and from OrderInvoice models through
 * SqlHelper. Create and Amend both take their parameters from ValueParas, which binds @OrderId
 * along with the other fields, so Amend's Where clause finds its row from the same array. Delete
 * binds only @OrderId, through UpdateParas. Reads use either SelectSequel or QuickSearch's own
 * select text, and LoadListFromDataTable turns the resulting rows into model lists.
 */
using System; 
using System.Data; 
using System.Data.SqlClient; 
using System.Collections.Generic;
using System.Data.Common;
using PelneLor.DBUtility;
using PelneLor.IDAL;
using PelneLor.Model;
namespace PelneLor.SQLServerDAL{
	/// <summary>
		/// Descriptioni:数据访问接口实现
		/// </summary>
	[Serializable]
	public class OrderInvoice: IOrderInvoice
	{
		public int Create(PelneLor.Model.OrderInvoice oi)
		{
			string commandText = "Insert into [PelneLor_OrderInvoice](";
			// OrderId is in the insert list, so the caller supplies it rather than the table, and
			// no identity select follows the insert.
			commandText += "[OrderId], [InvoiceType], [InvoiceRise], [InvoicePerAndCom], [CompanyName], [TaxpayerNumber], [RegionAddress], [RegionTel], [AccountBack], [BackNumber],[InvoiceContent])";
			commandText += "Values(";
			commandText += "@OrderId, @InvoiceType, @InvoiceRise, @InvoicePerAndCom, @CompanyName, @TaxpayerNumber, @RegionAddress, @RegionTel, @AccountBack, @BackNumber,@InvoiceContent)"; 
			SqlParameter[] parameters = (SqlParameter[]) ValueParas(oi); 
			return Convert.ToInt32 
			(SqlHelper.ExecuteScalar 
			(Configuration.ConnectionString,CommandType.Text,commandText,parameters)); 
        }
		public int Delete(PelneLor.Model.OrderInvoice oi)
		{
			string commandText = string.Empty;
			// Only @OrderId is bound, so every row with that OrderId is removed.
			commandText = "Delete From [PelneLor_OrderInvoice]" + UpdateWhereSequel;
			SqlParameter[] parameters = (SqlParameter[]) UpdateParas(oi);
			return Convert.ToInt32 (SqlHelper.ExecuteScalar 
			(Configuration.ConnectionString,CommandType.Text,commandText,parameters)); 
		}

		public int Amend(PelneLor.Model.OrderInvoice oi)
		{
			string commandText = "Update [PelneLor_OrderInvoice] set ";
			// OrderId is left out of the set list and appears only in the Where clause. ValueParas
			// still supplies @OrderId, so one parameter array serves both insert and update.
			commandText += "[InvoiceType] =@InvoiceType ,  [InvoiceRise] =@InvoiceRise ,  [InvoicePerAndCom] =@InvoicePerAndCom ,  [CompanyName] =@CompanyName ,  [TaxpayerNumber] =@TaxpayerNumber ,  [RegionAddress] =@RegionAddress ,  [RegionTel] =@RegionTel ,  [AccountBack] =@AccountBack ,  [BackNumber] =@BackNumber,[InvoiceContent]=@InvoiceContent";
			commandText += UpdateWhereSequel;
			SqlParameter[] parameters = (SqlParameter[]) ValueParas(oi); 
			return Convert.ToInt32 
			(SqlHelper.ExecuteScalar 
			(Configuration.ConnectionString,CommandType.Text,commandText,parameters)); 
		}

		public List<PelneLor.Model.OrderInvoice> GetAll()
		{
			// As in the other reads, a new instance supplies the default select text, so the
			// setter has no effect here.
			DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text,new OrderInvoice().SelectSequel).Tables[0];
			return LoadListFromDataTable(dt.DefaultView);
		}

		public List<PelneLor.Model.OrderInvoice> GetListByColumn(string columnName, object value)
		{
			// The column name is escaped and bracketed, and the value is bound as @Value. For
			// example, columnName OrderId with value A100 gives Where [OrderId] =@Value and
			// returns that order's invoice rows.
			string commandText = new OrderInvoice().SelectSequel + " Where [" + EscapeColumn(columnName) + "] =@Value "; 
			SqlParameter[] parameters = 
			{ 
				new SqlParameter("@Value", value) 
			}; 
			DataTable dt = SqlHelper.ExecuteDataSet
			(Configuration.ConnectionString, CommandType.Text, commandText, parameters).Tables[0]; 
			return LoadListFromDataTable(dt.DefaultView);
		}
		
		protected List<PelneLor.Model.OrderInvoice> LoadListFromDataTable(DataView dv)
        {            
		List<PelneLor.Model.OrderInvoice> lstReturn = new List<PelneLor.Model.OrderInvoice>();
            // Zero rows give an empty list; each row is passed to the model's DataRow constructor.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                 lstReturn.Add(new PelneLor.Model.OrderInvoice(dv[i].Row));
            }
		return lstReturn;
        }
        
		public List<PelneLor.Model.OrderInvoice> QuickSearch(string columnName, string searchKey)
		{
			// Matching ignores case because both sides are upper-cased: the column through Upper()
			// and the key through ToUpper. Results are ordered by OrderId, descending.
			string commandText = "Select [OrderId], [OrderId], [InvoiceType], [InvoiceRise], [InvoicePerAndCom], [CompanyName], [TaxpayerNumber], [RegionAddress], [RegionTel], [AccountBack], [BackNumber],[InvoiceContent], 1 PersistStatus  From [PelneLor_OrderInvoice] where  Upper([" + EscapeColumn(columnName) + "]) like @SearchKey  order by OrderId desc";
			SqlParameter[] parameters = 
			{ 
				new SqlParameter("@searchKey", "%" + searchKey.ToUpper().Trim() + "%") 
			}; 
			DataTable dt = SqlHelper.ExecuteDataSet
			(Configuration.ConnectionString, CommandType.Text, commandText, parameters).Tables[0]; 
			return LoadListFromDataTable(dt.DefaultView);
		}

		private static string EscapeColumn(string name)
		{
			// Uses the same bracket escaping as the other methods: a]b becomes a]]b, so the name
			// stays inside its [ ] quotes.
			return name == null ? name : name.Replace("]", "]]");
		}

		private string selectSequel = string.Empty;

		protected string SelectSequel
		{
			get
			{
				// Built on the first read while still empty; the setter can replace it for this
				// instance, and the constant PersistStatus column is added to each row.
				if(selectSequel == string.Empty)
					selectSequel = "Select	[OrderId], [InvoiceType], [InvoiceRise], [InvoicePerAndCom], [CompanyName], [TaxpayerNumber], [RegionAddress], [RegionTel], [AccountBack], [BackNumber],[InvoiceContent], 1 PersistStatus  From [PelneLor_OrderInvoice] ";
				return selectSequel;
			}
			set{selectSequel = value;}
		}
		protected string UpdateWhereSequel
		{
			get {return " Where [OrderId] = @OrderId";}
		}

		public IDbDataParameter[] ValueParas(PelneLor.Model.OrderInvoice oi)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@OrderId", oi.OrderId==string.Empty?(object)DBNull.Value:oi.OrderId),
					new SqlParameter("@InvoiceType", oi.InvoiceType==null ? (object) DBNull.Value :oi.InvoiceType),
					new SqlParameter("@InvoiceRise", oi.InvoiceRise==string.Empty?(object)DBNull.Value:oi.InvoiceRise),
					new SqlParameter("@InvoicePerAndCom", oi.InvoicePerAndCom==null ? (object) DBNull.Value :oi.InvoicePerAndCom),
					new SqlParameter("@CompanyName", oi.CompanyName==string.Empty?(object)DBNull.Value:oi.CompanyName),
					new SqlParameter("@TaxpayerNumber", oi.TaxpayerNumber==string.Empty?(object)DBNull.Value:oi.TaxpayerNumber),
					new SqlParameter("@RegionAddress", oi.RegionAddress==string.Empty?(object)DBNull.Value:oi.RegionAddress),
					new SqlParameter("@RegionTel", oi.RegionTel==string.Empty?(object)DBNull.Value:oi.RegionTel),
					new SqlParameter("@AccountBack", oi.AccountBack==string.Empty?(object)DBNull.Value:oi.AccountBack),
					new SqlParameter("@BackNumber", oi.BackNumber==string.Empty?(object)DBNull.Value:oi.BackNumber),
					new SqlParameter("@InvoiceContent",oi.InvoiceContent==null?DBNull.Value:(object)oi.InvoiceContent)};
			// Types are assigned by position, so they must follow the order of the array above;
			// indexes 1 and 3, InvoiceType and InvoicePerAndCom, are Int32.
			parameters[0].DbType = DbType.String;
			parameters[1].DbType = DbType.Int32;
			parameters[2].DbType = DbType.String;
			parameters[3].DbType = DbType.Int32;
			parameters[4].DbType = DbType.String;
			parameters[5].DbType = DbType.String;
			parameters[6].DbType = DbType.String;
			parameters[7].DbType = DbType.String;
			parameters[8].DbType = DbType.String;
			parameters[9].DbType = DbType.String;
			parameters[10].DbType = DbType.Int32;
			return parameters;
        }
        /// <summary>
        /// OrderId is typed String here, as in ValueParas, so delete sends it with the same type
        /// as insert.
        /// </summary>
        public IDbDataParameter[] UpdateParas(PelneLor.Model.OrderInvoice oi)
        {
			// The OrderId is passed as it is, without the empty-to-NULL mapping that ValueParas
			// applies.
			SqlParameter[] parameters = {
					new SqlParameter("@OrderId", oi.OrderId)};

			parameters[0].DbType = DbType.String;

			return parameters;
        }
	}
}
