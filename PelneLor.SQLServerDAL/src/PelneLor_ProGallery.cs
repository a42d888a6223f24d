/*
 * Stores and reads product gallery entries in the PelneLor_ProGallery table. Stored procedures
 * handle add, update, delete and single lookup, while inline SQL handles title changes, filtered
 * lists and paging. Each method builds its own typed SqlParameter array and runs one SqlHelper or
 * DbHelper call on Configuration.ConnectionString, so calls are independent and keep no shared
 * state. Error handling differs by method: Add reports failure as 0, while Update, Amend and
 * Delete let exceptions reach the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;using System.Text;
using PelneLor.Model;
using PelneLor.IDAL;
using PelneLor.DBUtility;
using PelneLor.DALProfile;
namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// Data access classes:PelneLor_ProGallery
	/// </summary>
	public class PelneLor_ProGallery : DbBase,PelneLor.IDAL.IYXShop_ProGallery
	{
		public PelneLor_ProGallery()
		{}
		#region  BasicMethod
		public int Add(PelneLor.Model.PelneLor_ProGallery model)
		{
			
			// The parameter sizes cap each text field at 1000 characters for the image address,
			// 3000 for the description and 300 for the title.
			SqlParameter[] parameters = {
					new SqlParameter("@Pro_ID", SqlDbType.Int,4),
					new SqlParameter("@ProG_ImageAddress", SqlDbType.NVarChar,1000),
					new SqlParameter("@ProG_Descriptoin", SqlDbType.NVarChar,3000),
					new SqlParameter("@ProG_Title", SqlDbType.NVarChar,300)};
			parameters[0].Value = model.Pro_ID;
			parameters[1].Value = model.ProG_ImageAddress;
			parameters[2].Value = model.ProG_Descriptoin;
			parameters[3].Value = model.ProG_Title;
			
			// Any exception is swallowed and reported as 0; on success the procedure's scalar
			// result is ignored and 1 is returned.
			try
			{
				SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_ProGalleryCreate", parameters);
				return 1;
			}
			catch
			{
				
				return 0;
			}	
		}
		public void Update(PelneLor.Model.PelneLor_ProGallery model)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@ProG_ID", SqlDbType.Int,4),
					new SqlParameter("@Pro_ID", SqlDbType.Int,4),
					new SqlParameter("@ProG_ImageAddress", SqlDbType.NVarChar,1000),
					new SqlParameter("@ProG_Descriptoin", SqlDbType.NVarChar,3000),
					new SqlParameter("@ProG_Title", SqlDbType.NVarChar,300)};
			parameters[0].Value = model.ProG_ID;
			parameters[1].Value = model.Pro_ID;
			parameters[2].Value = model.ProG_ImageAddress;
			parameters[3].Value = model.ProG_Descriptoin;
			parameters[4].Value = model.ProG_Title;
			
			try
			{
				SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_ProGalleryCreate", parameters);
			}
			catch (Exception)
			{
				throw;
			}
		}
        public int Amend(int ProG_ID, string ProG_Title)
        {
            string sql = "update PelneLor_ProGallery set ProG_Title=@ProG_Title where ProG_ID=@ProG_ID";
            SqlParameter[] parameters = {
                    new SqlParameter("@ProG_Title", SqlDbType.NVarChar,300),
                    new SqlParameter("@ProG_ID", SqlDbType.Int,4)};
            // A null title is sent as an empty string, so the column receives "" rather than NULL.
            parameters[0].Value = (object)ProG_Title ?? string.Empty;
            parameters[1].Value = ProG_ID;
            try
            {
                // Returns 1 whenever no exception occurs, including when no row has that ProG_ID.
                SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, parameters);
                return 1;
            }
            catch(Exception e)
            {
                throw e;
            }
        }
		public void Delete(int ProG_ID)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@ProG_ID", SqlDbType.Int,4)			};
			parameters[0].Value = ProG_ID;
			
			try
			{
				SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_ProGalleryDel", parameters);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public PelneLor.Model.PelneLor_ProGallery GetModel(int ProG_ID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@ProG_ID", SqlDbType.Int,4)			};
			parameters[0].Value = ProG_ID;

			PelneLor.Model.PelneLor_ProGallery model=new PelneLor.Model.PelneLor_ProGallery();
			DataSet ds=SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_getProGallery_GetModel", parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// DBNull.ToString() gives an empty string, so a NULL key leaves the model's
				// default in place, while a non-numeric value would make int.Parse throw.
				if(ds.Tables[0].Rows[0]["ProG_ID"].ToString()!="")
				{
					model.ProG_ID=int.Parse(ds.Tables[0].Rows[0]["ProG_ID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Pro_ID"].ToString()!="")
				{
					model.Pro_ID=int.Parse(ds.Tables[0].Rows[0]["Pro_ID"].ToString());
				}
				// Text columns are copied through ToString(), so NULLs arrive as empty strings.
				model.ProG_ImageAddress=ds.Tables[0].Rows[0]["ProG_ImageAddress"].ToString();
				model.ProG_Descriptoin=ds.Tables[0].Rows[0]["ProG_Descriptoin"].ToString();
				model.ProG_Title=ds.Tables[0].Rows[0]["ProG_Title"].ToString();
				return model;
			}
			else
			{
				return null;
			}
		}

		public DataSet GetList(string strWhere)
		{
			StringBuilder sqlstr=new StringBuilder();
			sqlstr.Append("select ProG_ID,Pro_ID,ProG_ImageAddress,ProG_Descriptoin,ProG_Title ");
			sqlstr.Append(" FROM PelneLor_ProGallery ");
			// strWhere must not be null because Trim is called on it; blank means no filter,
			// otherwise the text is appended verbatim, so "Pro_ID=5" produces "... FROM
			// PelneLor_ProGallery  where Pro_ID=5".
			if(strWhere.Trim()!="")
			{
				sqlstr.Append(" where "+strWhere);
			}
			return SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sqlstr.ToString());
		}
        public DataTable GetListByColumn(string Field, string Condition, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // Field becomes the select list and gains a constant PersistStatus column, so
            // "ProG_ID,ProG_Title" turns into "ProG_ID,ProG_Title, 1 PersistStatus".
            string TableName = Field + ", 1 PersistStatus";
            // "where " is always added, so Condition must be a non-empty predicate such as
            // "Pro_ID=5".
            string TableView = "PelneLor_ProGallery where " + Condition;
            string PrimaryKey = "ProG_ID";
            string OrderBy = "order by ProG_ID Desc";
            // Paging, keyed on ProG_ID with the highest first, is handed to DbHelper.ExecutePage,
            // which also fills RecordCount and PageCount.
            DataTable dt = DbHelper.ExecutePage(TableName, TableView, PrimaryKey, OrderBy, PageIndex, PageSize, out RecordCount, out PageCount, null);
            return dt;
        }
		#endregion
	}
}
