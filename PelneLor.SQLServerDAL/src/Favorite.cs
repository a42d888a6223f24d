/*
 * Reads and writes rows of the PelneLor_Favorite table through SqlHelper, using the connection
 * string from Configuration. Create and Delete build their SQL text and take their parameters from
 * ValueParas and UpdateParas. The read methods append a Where clause to SelectSequel, run the
 * query as a DataSet, and turn the rows of its first table into model objects through
 * LoadListFromDataTable. Column names given to GetListByColumn are escaped by EscapeColumn and
 * placed inside brackets, while every value travels as a parameter.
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
	public class Favorite: IFavorite
	{
		public int Create(PelneLor.Model.Favorite mo)
		{
			string commandText = "Insert into [PelneLor_Favorite](";
			commandText += "[CollectionType], [CollectionID], [CollectionName], [CollectionUserID])";
			commandText += "Values(";
			// Select scope_IDENTITY() runs in the same batch, so ExecuteScalar returns the
			// identity of the row just inserted, and Create converts it to int; a new row with ID
			// 57 returns 57. ID and CollectionDate are not in the column list, so their values are
			// left to the table.
			commandText += "@CollectionType, @CollectionID, @CollectionName, @CollectionUserID) Select scope_IDENTITY() "; 
			SqlParameter[] parameters = (SqlParameter[]) ValueParas(mo); 
			return Convert.ToInt32 
			(SqlHelper.ExecuteScalar 
			(Configuration.ConnectionString,CommandType.Text,commandText,parameters)); 
        }
		public int Delete(PelneLor.Model.Favorite mo)
		{
			string commandText = string.Empty;
			// Deletes by ID only, using the @ID parameter from UpdateParas; the result is whatever
			// ExecuteNonQuery returns for this statement.
			commandText = "Delete From [PelneLor_Favorite]" + UpdateWhereSequel;
			SqlParameter[] parameters = (SqlParameter[]) UpdateParas(mo); 
			return SqlHelper.ExecuteNonQuery 
			(Configuration.ConnectionString,CommandType.Text,commandText,parameters); 
		}

		public List<PelneLor.Model.Favorite> GetAll()
		{
			// A new Favorite supplies SelectSequel, so the query is always the default text, even
			// if the setter was called on this instance.
			DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text,new Favorite().SelectSequel).Tables[0];
			return LoadListFromDataTable(dt.DefaultView);
		}

		public List<PelneLor.Model.Favorite> GetListByColumn(string columnName, object value)
		{
			// Only the column name is spliced into the text; the value is bound as @Value. With
			// columnName CollectionUserID and value 3, the text ends in Where [CollectionUserID]
			// =@Value and returns that user's rows.
			string commandText = new Favorite().SelectSequel + " Where [" + EscapeColumn(columnName) + "] =@Value "; 
			SqlParameter[] parameters = 
			{ 
				new SqlParameter("@Value", value) 
			}; 
			DataTable dt = SqlHelper.ExecuteDataSet
			(Configuration.ConnectionString, CommandType.Text, commandText, parameters).Tables[0]; 
			return LoadListFromDataTable(dt.DefaultView);
		}

		public List<PelneLor.Model.Favorite> GetListByColumn(string columnName, object value, string columnName1, object value1, string columnName2, object value2)
				{
					// The three conditions are joined with and, so a row must match every column
					// and value pair; @Value, @Value1 and @Value2 line up with the column names in
					// order.
					string commandText = new Favorite().SelectSequel + " Where [" + EscapeColumn(columnName) + "] =@Value and  [" + EscapeColumn(columnName1) + "] =@Value1 and  [" + EscapeColumn(columnName2) + "] =@Value2 "; 
					SqlParameter[] parameters = 
					{ 
						new SqlParameter("@Value", value), 
new SqlParameter("@Value1", value1), 
new SqlParameter("@Value2", value2) 
					}; 
					DataTable dt = SqlHelper.ExecuteDataSet
					(Configuration.ConnectionString, CommandType.Text, commandText, parameters).Tables[0]; 
					return LoadListFromDataTable(dt.DefaultView);
				}
public List<PelneLor.Model.Favorite> GetListByColumn(string columnName, object value, string columnName1, object value1)
				{
					// This is the two-column form of the same query: @Value goes with columnName
					// and @Value1 with columnName1.
					string commandText = new Favorite().SelectSequel + " Where [" + EscapeColumn(columnName) + "] =@Value and  [" + EscapeColumn(columnName1) + "] =@Value1"; 
					SqlParameter[] parameters = 
					{ 
						new SqlParameter("@Value", value), 
new SqlParameter("@Value1", value1) 
					}; 
					DataTable dt = SqlHelper.ExecuteDataSet
					(Configuration.ConnectionString, CommandType.Text, commandText, parameters).Tables[0]; 
					return LoadListFromDataTable(dt.DefaultView);
				}
		protected List<PelneLor.Model.Favorite> LoadListFromDataTable(DataView dv)
        {            
		List<PelneLor.Model.Favorite> lstReturn = new List<PelneLor.Model.Favorite>();
            // The loop runs from 0 to Count-1, so an empty view gives an empty list, not null;
            // each DataRow is passed to the model's DataRow constructor.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                 lstReturn.Add(new PelneLor.Model.Favorite(dv[i].Row));
            }
		return lstReturn;
        }

		private static string EscapeColumn(string name)
		{
			// Doubles each closing bracket so the name cannot end the [ ] quoting early: a]b
			// becomes a]]b, and the text reads [a]]b]. A null name is returned unchanged.
			return name == null ? name : name.Replace("]", "]]");
		}

		private string selectSequel = string.Empty;

		protected string SelectSequel
		{
			get
			{
				// Filled on the first read while still empty; the constant 1 PersistStatus column
				// is added to every returned row.
				if(selectSequel == string.Empty)
					selectSequel = "Select	[ID],[CollectionType], [CollectionID], [CollectionName], [CollectionDate], [CollectionUserID], 1 PersistStatus  From [PelneLor_Favorite] ";
				return selectSequel;
			}
			set{selectSequel = value;}
		}
		protected string UpdateWhereSequel
		{
			get {return " Where [ID] = @ID";}
		}

		public IDbDataParameter[] ValueParas(PelneLor.Model.Favorite mo)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@CollectionType", mo.CollectionType),
					new SqlParameter("@CollectionID", mo.CollectionID),
					new SqlParameter("@CollectionName", mo.CollectionName==string.Empty?(object)DBNull.Value:mo.CollectionName),
					new SqlParameter("@CollectionUserID", mo.CollectionUserID)};
			// DbType is set by position, so this order must match the array above: type,
			// collection id and user id are Int32, and the name is String.
			parameters[0].DbType = DbType.Int32;
			parameters[1].DbType = DbType.Int32;
			parameters[2].DbType = DbType.String;
			parameters[3].DbType = DbType.Int32;
			return parameters;
        }
        public IDbDataParameter[] UpdateParas(PelneLor.Model.Favorite mo)
        {
			SqlParameter[] parameters = {
					new SqlParameter("@ID", mo.ID)};

			parameters[0].DbType = DbType.String;

			return parameters;
        }
	}
}
