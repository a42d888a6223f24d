/*
 * Maps PayOnLine model objects to rows of the PelneLor_PayOnLine table through SQL Server
 * commands: an existence check, insert, update, delete by id, and two reads. Every method builds
 * its SQL in a StringBuilder, binds values as SqlParameters, and hands both to SqlHelper with the
 * single connection string from DALProfile.Configuration. No state is kept between calls, so the
 * methods can be called in any order. Insert and update share one rule: an empty string or an
 * unset nullable is written as a database NULL. Reads turn each DataRow back into a model through
 * the model's constructor.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelneLor.IDAL;
using PelneLor.DBUtility;
using System.Collections.Generic; 
using PelneLor.Model;

namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:PayOnLine
	/// </summary>
	public class PayOnLine:IPayOnLine
	{
		public PayOnLine()
		{}
		#region  成员方法

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int Pol_ID)
		{
			StringBuilder strSql=new StringBuilder();
			// A count is enough here, and any non-zero count, not only 1, makes the method return
			// true.
			strSql.Append("select count(1) from PelneLor_PayOnLine");
			strSql.Append(" where Pol_ID=@Pol_ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@Pol_ID", SqlDbType.Int,4)			};
			parameters[0].Value = Pol_ID;

			object obj = SqlHelper.ExecuteScalar(DALProfile.Configuration.ConnectionString, CommandType.Text, strSql.ToString(),parameters);
			// A null or DBNull scalar is checked first so that Convert.ToInt32 is never handed
			// DBNull; both cases count as "not found".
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
		public int Add(PelneLor.Model.PayOnLine model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into PelneLor_PayOnLine(");
			strSql.Append("Pol_Name,Pol_Interface,Pol_Account,Pol_MiYao,Pol_PrentID,Pol_Email,Pol_SustainMoney,Pol_IsOpen,Pol_Explain,Pol_CorrelationWebUrl)");
			strSql.Append(" values (");
			strSql.Append("@Pol_Name,@Pol_Interface,@Pol_Account,@Pol_MiYao,@Pol_PrentID,@Pol_Email,@Pol_SustainMoney,@Pol_IsOpen,@Pol_Explain,@Pol_CorrelationWebUrl)");
            // Appending this to the same batch makes the insert return the new row's identity
            // value, so no second round trip is needed.
            strSql.Append(";select @@IDENTITY");
			// Each string field equal to string.Empty is sent as NULL, and each nullable field
			// without a value is sent as NULL. For example, a Pol_Email of "" stores NULL, while "
			// " is stored as a space. Pol_ID is left out because the table generates it.
			SqlParameter[] parameters = {
					new SqlParameter("@Pol_Name", model.Pol_Name == string.Empty?(object)DBNull.Value:model.Pol_Name),
                    new SqlParameter("@Pol_Interface", model.Pol_Interface.HasValue?(object)model.Pol_Interface:DBNull.Value),
                    new SqlParameter("@Pol_Account", model.Pol_Account == string.Empty?(object)DBNull.Value:model.Pol_Account),
                    new SqlParameter("@Pol_MiYao", model.Pol_MiYao == string.Empty?(object)DBNull.Value:model.Pol_MiYao),
					new SqlParameter("@Pol_PrentID", model.Pol_PrentID == string.Empty?(object)DBNull.Value:model.Pol_PrentID),
					new SqlParameter("@Pol_Email", model.Pol_Email == string.Empty?(object)DBNull.Value:model.Pol_Email),
					new SqlParameter("@Pol_SustainMoney", model.Pol_SustainMoney == string.Empty?(object)DBNull.Value:model.Pol_SustainMoney),
					new SqlParameter("@Pol_IsOpen", model.Pol_IsOpen.HasValue?(object)model.Pol_IsOpen:DBNull.Value),
					new SqlParameter("@Pol_Explain", model.Pol_Explain == string.Empty?(object)DBNull.Value:model.Pol_Explain),
					new SqlParameter("@Pol_CorrelationWebUrl", model.Pol_CorrelationWebUrl == string.Empty?(object)DBNull.Value:model.Pol_CorrelationWebUrl)};
            // These types are set explicitly so they do not depend on the value, which may be
            // DBNull. The indexes must follow the initializer order above, so index 1 is
            // Pol_Interface and index 7 is Pol_IsOpen.
            parameters[0].DbType = DbType.String;
            parameters[1].DbType = DbType.Int32;
            parameters[2].DbType = DbType.String;
            parameters[3].DbType = DbType.String;
            parameters[4].DbType = DbType.String;
            parameters[5].DbType = DbType.String;
            parameters[6].DbType = DbType.String;
            parameters[7].DbType = DbType.Boolean;
            parameters[8].DbType = DbType.String;
            parameters[9].DbType = DbType.String;


            // ExecuteScalar returns the first column of the first result row, which here is the
            // identity. If the new row gets Pol_ID 42, the method returns 42.
            object result = SqlHelper.ExecuteScalar(DALProfile.Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
            if (result == null || result == DBNull.Value)
            {
                // When no identity value comes back, the method returns 1 instead of a row id.
                return 1;
            }
            else
            {
                return Convert.ToInt32(result);
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(PelneLor.Model.PayOnLine model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PelneLor_PayOnLine set ");
			strSql.Append("Pol_Name=@Pol_Name,");
			strSql.Append("Pol_Interface=@Pol_Interface,");
			strSql.Append("Pol_Account=@Pol_Account,");
			strSql.Append("Pol_MiYao=@Pol_MiYao,");
			strSql.Append("Pol_PrentID=@Pol_PrentID,");
			strSql.Append("Pol_Email=@Pol_Email,");
			strSql.Append("Pol_SustainMoney=@Pol_SustainMoney,");
			strSql.Append("Pol_IsOpen=@Pol_IsOpen,");
			strSql.Append("Pol_Explain=@Pol_Explain,");
			strSql.Append("Pol_CorrelationWebUrl=@Pol_CorrelationWebUrl");
			strSql.Append(" where Pol_ID=@Pol_ID ");
			// Pol_ID comes first here, so every index below is one higher than in Add. An unset
			// Pol_ID becomes NULL, and because Pol_ID = NULL matches no row, the update then
			// changes nothing.
			SqlParameter[] parameters = {
					new SqlParameter("@Pol_ID", model.Pol_ID.HasValue?(object)model.Pol_ID:DBNull.Value),
                    new SqlParameter("@Pol_Name",  model.Pol_Name == string.Empty?(object)DBNull.Value:model.Pol_Name),
                    new SqlParameter("@Pol_Interface",  model.Pol_Interface.HasValue?(object)model.Pol_Interface:DBNull.Value),
                    new SqlParameter("@Pol_Account",  model.Pol_Account == string.Empty?(object)DBNull.Value:model.Pol_Account),
                    new SqlParameter("@Pol_MiYao",  model.Pol_MiYao == string.Empty?(object)DBNull.Value:model.Pol_MiYao),
                    new SqlParameter("@Pol_PrentID",  model.Pol_PrentID == string.Empty?(object)DBNull.Value:model.Pol_PrentID),
                    new SqlParameter("@Pol_Email",  model.Pol_Email == string.Empty?(object)DBNull.Value:model.Pol_Email),
                    new SqlParameter("@Pol_SustainMoney",  model.Pol_SustainMoney == string.Empty?(object)DBNull.Value:model.Pol_SustainMoney),
                    new SqlParameter("@Pol_IsOpen",  model.Pol_IsOpen.HasValue?(object)model.Pol_IsOpen:DBNull.Value),
                    new SqlParameter("@Pol_Explain",  model.Pol_Explain == string.Empty?(object)DBNull.Value:model.Pol_Explain),
                    new SqlParameter("@Pol_CorrelationWebUrl",  model.Pol_CorrelationWebUrl == string.Empty?(object)DBNull.Value:model.Pol_CorrelationWebUrl)};
            parameters[0].DbType = DbType.Int32;
            parameters[1].DbType = DbType.String;
            parameters[2].DbType = DbType.Int32;
            parameters[3].DbType = DbType.String;
            parameters[4].DbType = DbType.String;
            parameters[5].DbType = DbType.String;
            parameters[6].DbType = DbType.String;
            parameters[7].DbType = DbType.String;
            parameters[8].DbType = DbType.Boolean;
            parameters[9].DbType = DbType.String;
            parameters[10].DbType = DbType.String;

			// Every column is overwritten, so a model with blank or unset fields turns those
			// columns into NULL. Callers should start from a fully loaded model.
			SqlHelper.ExecuteNonQuery(DALProfile.Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int Pol_ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// All rows with this Pol_ID are removed. The affected-row count is ignored, so
			// deleting a missing id is not reported.
			strSql.Append("delete PelneLor_PayOnLine ");
			strSql.Append(" where Pol_ID=@Pol_ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@Pol_ID", SqlDbType.Int,4)			};
			parameters[0].Value = Pol_ID;

			SqlHelper.ExecuteNonQuery(DALProfile.Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PelneLor.Model.PayOnLine GetModel(int Pol_ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// top 1 limits the result to one row, so only the first match is ever used.
			strSql.Append("select  top 1 Pol_ID,Pol_Name,Pol_Interface,Pol_Account,Pol_MiYao,Pol_PrentID,Pol_Email,Pol_SustainMoney,Pol_IsOpen,Pol_Explain,Pol_CorrelationWebUrl from PelneLor_PayOnLine ");
			strSql.Append(" where Pol_ID=@Pol_ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@Pol_ID", SqlDbType.Int,4)			};
			parameters[0].Value = Pol_ID;

			// Stays null when no row matches, so callers must check the result for null.
			PelneLor.Model.PayOnLine model=null;
			DataSet ds=SqlHelper.ExecuteDataSet(DALProfile.Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				
				model=new PelneLor.Model.PayOnLine(ds.Tables[0].Rows[0]);
			}
			return model;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<PelneLor.Model.PayOnLine> GetList(string strWhere)
		{
            List<PelneLor.Model.PayOnLine> list = new List<PelneLor.Model.PayOnLine>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Pol_ID,Pol_Name,Pol_Interface,Pol_Account,Pol_MiYao,Pol_PrentID,Pol_Email,Pol_SustainMoney,Pol_IsOpen,Pol_Explain,Pol_CorrelationWebUrl ");
			strSql.Append(" FROM PelneLor_PayOnLine ");
			// strWhere is appended as raw SQL text after "where", without parameters. An empty or
			// whitespace-only string returns every row, and a null string throws at Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			DataSet ds=SqlHelper.ExecuteDataSet(DALProfile.Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            // When no rows match, the method returns an empty list, never null.
            if (ds.Tables[0].Rows.Count>0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    list.Add(new PelneLor.Model.PayOnLine(row));
                }
            }
			return list;
		}

		#endregion  成员方法
	}
}
