/*
 * Maps DiagramEstablish model objects to and from SQL Server through SqlHelper. It uses stored
 * procedures for insert, delete, update and lookups, and one inline query for the first row.
 * Create and Amend share the same field-to-parameter mapping, built by ValueParas and
 * UpdateWherePara. Those two differ only in the leading @DS_ID and the explicit DbType settings.
 * Every read path turns rows into models through LoadListFromDataTable or the model's DataRow
 * constructor. Each call works from Configuration.ConnectionString on its own, so no state is held
 * between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using PelneLor.Model;
using PelneLor.IDAL;
using PelneLor.DBUtility;
using PelneLor.DALProfile;
namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// Data access classes:DiagramEstablish
	/// </summary>
	[Serializable]
	public class DiagramEstablish:PelneLor.IDAL.IDiagramEstablish
	{
		#region  BasicMethod
		/// <summary>
		/// Add record
		/// </summary>
		public int Create(PelneLor.Model.DiagramEstablish Proc)
		{
			// The insert parameters carry no @DS_ID, so the key is left to the procedure; whatever
			// scalar it returns is converted to int, and Convert.ToInt32 turns a null result into
			// 0.
			SqlParameter[] parameters = (SqlParameter[])ValueParas(Proc);
			return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_DiagramEstablish_ADD", parameters));
		}
		/// <summary>
		/// Delete record
		/// </summary>
		public int Delete(PelneLor.Model.DiagramEstablish Proc)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@DS_ID", Proc.DS_ID)
			};
			// Only the key is sent, and the int returned is the count that
			// SqlHelper.ExecuteNonQuery reports for the procedure.
			return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_DiagramEstablish_Delete", parameters));
		}
		/// <summary>
		/// Update record
		/// </summary>
		public int Amend(PelneLor.Model.DiagramEstablish Proc)
		{
			// Unlike Create, this parameter set starts with @DS_ID so the procedure can find the
			// row to change.
			return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_DiagramEstablish_Update", (SqlParameter[])UpdateWherePara(Proc)));
		}
		/// <summary>
		/// Get records by ID
		/// </summary>
		public List<PelneLor.Model.DiagramEstablish> GetId(int yx_ID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@DS_ID", yx_ID)
			};
			DataTable DiagramEstablishDt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_DiagramEstablish_GetModel", parameters).Tables[0];
			// A list comes back even for a single key: no match gives an empty list, not null.
			return LoadListFromDataTable(DiagramEstablishDt.DefaultView);
		}
		/// <summary>
		///DataView => model list
		/// </summary>
		protected List<PelneLor.Model.DiagramEstablish> LoadListFromDataTable(DataView dv)
		{
			List<PelneLor.Model.DiagramEstablish> ModelList = new List<PelneLor.Model.DiagramEstablish>();
			// Walks the view in its own order, which for a DefaultView with no sort or filter is
			// table order, and turns each row into one model through the DataRow constructor.
			for (int i = 0; i <= dv.Count - 1; i++)
			{
				ModelList.Add(new PelneLor.Model.DiagramEstablish(dv[i].Row));
			}
			return ModelList;
		}
		#endregion

		#region  ExtensionMethod
		/// <summary>
		/// GetAll
		/// </summary>
		public List<PelneLor.Model.DiagramEstablish> GetAll()
		{
			DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_DiagramEstablish_GetList").Tables[0];
			return LoadListFromDataTable(dt.DefaultView);
		}
		/// <summary>
		/// Update 
		/// </summary>
		protected string UpdateWhereSequel
		{
			get {
				return " Where [DS_ID] = @DS_ID";
			}
		}
		#endregion

		#region  Public sub
		/// <summary>
		/// Parameter binding value
		/// </summary>
		protected IDbDataParameter[] ValueParas(PelneLor.Model.DiagramEstablish Proc)
		{
			// Only an exact empty string is sent as DBNull; null or whitespace values pass
			// unchanged, so a DS_Width of "" goes as DBNull while " " goes as one space, and
			// @DS_CharDeaphaneity is always passed as it is.
			SqlParameter[] parameters = {
					
					new SqlParameter("@DS_Width", Proc.DS_Width==string.Empty ? DBNull.Value : (object)Proc.DS_Width),
					new SqlParameter("@DS_Height", Proc.DS_Height==string.Empty ? DBNull.Value : (object)Proc.DS_Height),
					new SqlParameter("@DS_Type", Proc.DS_Type==string.Empty ? DBNull.Value : (object)Proc.DS_Type),
					new SqlParameter("@DS_PictureDocument", Proc.DS_PictureDocument==string.Empty ? DBNull.Value : (object)Proc.DS_PictureDocument),
					new SqlParameter("@DS_Transparent", Proc.DS_Transparent==string.Empty ? DBNull.Value : (object)Proc.DS_Transparent),
					new SqlParameter("@DS_Writing", Proc.DS_Writing==string.Empty ? DBNull.Value : (object)Proc.DS_Writing),
					new SqlParameter("@DS_Position", Proc.DS_Position==string.Empty ? DBNull.Value : (object)Proc.DS_Position),
					
					
					new SqlParameter("@DS_CharDeaphaneity", Proc.CharDeaphaneity)
					
			};
			return parameters;
		}
		/// <summary>
		/// Parameter binding value and given @ID
		/// </summary>
		protected IDbDataParameter[] UpdateWherePara(PelneLor.Model.DiagramEstablish Proc)
		{
			
			// Applies the same empty-string-to-DBNull rule as ValueParas, with @DS_ID placed first
			// so the indexes below line up.
			SqlParameter[] parameters = {
					new SqlParameter("@DS_ID", Proc.DS_ID),
					new SqlParameter("@DS_Width", Proc.DS_Width==string.Empty ? DBNull.Value : (object)Proc.DS_Width),
					new SqlParameter("@DS_Height", Proc.DS_Height==string.Empty ? DBNull.Value : (object)Proc.DS_Height),
					new SqlParameter("@DS_Type", Proc.DS_Type==string.Empty ? DBNull.Value : (object)Proc.DS_Type),
					new SqlParameter("@DS_PictureDocument", Proc.DS_PictureDocument==string.Empty ? DBNull.Value : (object)Proc.DS_PictureDocument),
					new SqlParameter("@DS_Transparent", Proc.DS_Transparent==string.Empty ? DBNull.Value : (object)Proc.DS_Transparent),
					new SqlParameter("@DS_Writing", Proc.DS_Writing==string.Empty ? DBNull.Value : (object)Proc.DS_Writing),
					new SqlParameter("@DS_Position", Proc.DS_Position==string.Empty ? DBNull.Value : (object)Proc.DS_Position),
					
					
					new SqlParameter("@DS_CharDeaphaneity", Proc.CharDeaphaneity)
					
			};
			// These lines address parameters by index, so they depend on the array order above:
			// @DS_ID and @DS_CharDeaphaneity become Int32 and the seven text fields become String.
			// Inserting a parameter without shifting these lines would give it the wrong type.
			parameters[0].DbType = DbType.Int32;
			parameters[1].DbType = DbType.String;
			parameters[2].DbType = DbType.String;
			parameters[3].DbType = DbType.String;
			parameters[4].DbType = DbType.String;
			parameters[5].DbType = DbType.String;
			parameters[6].DbType = DbType.String;
			parameters[7].DbType = DbType.String;
			parameters[8].DbType = DbType.Int32;
			return parameters;
		}

		#endregion


		string selectSequel = string.Empty;
		/// <summary>
		/// Get the first record
		/// </summary>
		public PelneLor.Model.DiagramEstablish GetModel()
		{
			string safeMaxSQL = string.Empty;
			// PersistStatus=1 is added as an extra column beside the table's own columns for the
			// model constructor to read; with no ORDER BY, which row comes first is left to SQL
			// Server.
			safeMaxSQL = "select top 1 *,PersistStatus=1 from PelneLor_DiagramEstablish";
			DataTable listDt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, safeMaxSQL).Tables[0];
			// An empty table yields null rather than an empty model.
			if (listDt.Rows.Count > 0) {
				DataRow dr = listDt.Rows[0];
				return new PelneLor.Model.DiagramEstablish(dr);
			}
			else
			{
				return null;
			}
		}
	}
}
