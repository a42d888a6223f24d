/*
 * Reads and writes rows of the PelneLor_QueHuoShop table through parameterized SQL text, mapping
 * them to and from the PelneLor.Model.PelneLor_QueHuoShop entity. Add inserts a row and returns
 * its new identity. Update and Delete target one row by Qshop_ID, and GetModel loads one row into
 * a new entity or returns null. Each method builds its own statement and parameter array and
 * passes them to SqlHelper with Configuration.ConnectionString, so the class keeps no state
 * between calls.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.DBUtility;
namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:PelneLor_QueHuoShop
	/// </summary>
	public class PelneLor_QueHuoShop:IYXshop_QueHuoShop
	{
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PelneLor.Model.PelneLor_QueHuoShop model)
		{
			// The column list and the value list must stay in the same order. The trailing select
			// @@IDENTITY runs in the same batch, so the scalar result is the identity generated
			// for the inserted row.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into PelneLor_QueHuoShop(");
			strSql.Append("Qshop_Type,Qshop_Shopname,Qshop_Username,Qshop_Tel,Qshop_Email,Qshop_Beizu,Qshop_Tiem,Qshop_isShenHe)");
			strSql.Append(" values (");
			strSql.Append("@Qshop_Type,@Qshop_Shopname,@Qshop_Username,@Qshop_Tel,@Qshop_Email,@Qshop_Beizu,@Qshop_Tiem,@Qshop_isShenHe)");
			strSql.Append(";select @@IDENTITY");
			// Parameter types and sizes are fixed here, and indexes 0 to 7 are filled below in the
			// same order. Adding a column means changing the SQL text, this array and the value
			// assignments together.
			SqlParameter[] parameters = {
					new SqlParameter("@Qshop_Type", SqlDbType.Int,4),
					new SqlParameter("@Qshop_Shopname", SqlDbType.VarChar,50),
					new SqlParameter("@Qshop_Username", SqlDbType.VarChar,50),
					new SqlParameter("@Qshop_Tel", SqlDbType.VarChar,50),
					new SqlParameter("@Qshop_Email", SqlDbType.VarChar,50),
					new SqlParameter("@Qshop_Beizu", SqlDbType.NText),
					new SqlParameter("@Qshop_Tiem", SqlDbType.DateTime),
					new SqlParameter("@Qshop_isShenHe", SqlDbType.Int,4)};
			parameters[0].Value = model.Qshop_Type;
			parameters[1].Value = model.Qshop_Shopname;
			parameters[2].Value = model.Qshop_Username;
			parameters[3].Value = model.Qshop_Tel;
			parameters[4].Value = model.Qshop_Email;
			parameters[5].Value = model.Qshop_Beizu;
			parameters[6].Value = model.Qshop_Tiem;
			parameters[7].Value = model.Qshop_isShenHe;

			// The scalar is the identity value, so if the new row gets Qshop_ID 42,
			// Convert.ToInt32 returns 42. When nothing comes back, the method returns 1 instead of
			// an identity.
			object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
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
		public void Update(PelneLor.Model.PelneLor_QueHuoShop model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PelneLor_QueHuoShop set ");
			strSql.Append("Qshop_Type=@Qshop_Type,");
			strSql.Append("Qshop_Shopname=@Qshop_Shopname,");
			strSql.Append("Qshop_Username=@Qshop_Username,");
			strSql.Append("Qshop_Tel=@Qshop_Tel,");
			strSql.Append("Qshop_Email=@Qshop_Email,");
			strSql.Append("Qshop_Beizu=@Qshop_Beizu,");
			strSql.Append("Qshop_Tiem=@Qshop_Tiem,");
			strSql.Append("Qshop_isShenHe=@Qshop_isShenHe");
			strSql.Append(" where Qshop_ID=@Qshop_ID ");
			// Qshop_ID sits at index 0 here even though it comes last in the SQL text. SQL Server
			// binds parameters by name, so only the names and the array indexes used below have to
			// agree.
			SqlParameter[] parameters = {
					new SqlParameter("@Qshop_ID", SqlDbType.Int,4),
					new SqlParameter("@Qshop_Type", SqlDbType.Int,4),
					new SqlParameter("@Qshop_Shopname", SqlDbType.VarChar,50),
					new SqlParameter("@Qshop_Username", SqlDbType.VarChar,50),
					new SqlParameter("@Qshop_Tel", SqlDbType.VarChar,50),
					new SqlParameter("@Qshop_Email", SqlDbType.VarChar,50),
					new SqlParameter("@Qshop_Beizu", SqlDbType.NText),
					new SqlParameter("@Qshop_Tiem", SqlDbType.DateTime),
					new SqlParameter("@Qshop_isShenHe", SqlDbType.Int,4)};
			parameters[0].Value = model.Qshop_ID;
			parameters[1].Value = model.Qshop_Type;
			parameters[2].Value = model.Qshop_Shopname;
			parameters[3].Value = model.Qshop_Username;
			parameters[4].Value = model.Qshop_Tel;
			parameters[5].Value = model.Qshop_Email;
			parameters[6].Value = model.Qshop_Beizu;
			parameters[7].Value = model.Qshop_Tiem;
			parameters[8].Value = model.Qshop_isShenHe;

			 SqlHelper.ExecuteScalar(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int Qshop_ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete PelneLor_QueHuoShop ");
			strSql.Append(" where Qshop_ID=@Qshop_ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@Qshop_ID", SqlDbType.Int,4)			};
			parameters[0].Value = Qshop_ID;

			SqlHelper.ExecuteScalar(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PelneLor.Model.PelneLor_QueHuoShop GetModel(int Qshop_ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Qshop_ID,Qshop_Type,Qshop_Shopname,Qshop_Username,Qshop_Tel,Qshop_Email,Qshop_Beizu,Qshop_Tiem,Qshop_isShenHe from PelneLor_QueHuoShop ");
			strSql.Append(" where Qshop_ID=@Qshop_ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@Qshop_ID", SqlDbType.Int,4)			};
			parameters[0].Value = Qshop_ID;

			PelneLor.Model.PelneLor_QueHuoShop model=new PelneLor.Model.PelneLor_QueHuoShop();
			DataSet ds=SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
			// Only the first row is mapped, and matching on Qshop_ID means at most one row is
			// expected.
			if(ds.Tables[0].Rows.Count>0)
			{
				// ToString on a DBNull cell gives an empty string, so these checks skip NULL
				// columns. A NULL Qshop_Type, for example, leaves the field at whatever value the
				// new model started with.
				if(ds.Tables[0].Rows[0]["Qshop_ID"].ToString()!="")
				{
					model.Qshop_ID=int.Parse(ds.Tables[0].Rows[0]["Qshop_ID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Qshop_Type"].ToString()!="")
				{
					model.Qshop_Type=int.Parse(ds.Tables[0].Rows[0]["Qshop_Type"].ToString());
				}
				// String columns are copied without a check, so a NULL column becomes an empty
				// string, not null.
				model.Qshop_Shopname=ds.Tables[0].Rows[0]["Qshop_Shopname"].ToString();
				model.Qshop_Username=ds.Tables[0].Rows[0]["Qshop_Username"].ToString();
				model.Qshop_Tel=ds.Tables[0].Rows[0]["Qshop_Tel"].ToString();
				model.Qshop_Email=ds.Tables[0].Rows[0]["Qshop_Email"].ToString();
				model.Qshop_Beizu=ds.Tables[0].Rows[0]["Qshop_Beizu"].ToString();
				if(ds.Tables[0].Rows[0]["Qshop_Tiem"].ToString()!="")
				{
					// The date is read back by parsing its text form, which DateTime.Parse does
					// using the current culture.
					model.Qshop_Tiem=DateTime.Parse(ds.Tables[0].Rows[0]["Qshop_Tiem"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Qshop_isShenHe"].ToString()!="")
				{
					model.Qshop_isShenHe=int.Parse(ds.Tables[0].Rows[0]["Qshop_isShenHe"].ToString());
				}
				return model;
			}
			else
			{
				// No matching row gives null, so callers must check before using the result.
				return null;
			}
		}

		#endregion  BasicMethod
	}
}
