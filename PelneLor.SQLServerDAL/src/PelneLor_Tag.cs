/*
 * Reads and writes PelneLor_Tag rows (tag text, product id, user name and time) for IYXShop_Tag.
 * Single-row methods bind parameters declared with explicit SQL types and sizes. The list methods
 * accept a condition written by the caller and pass rows to LoadListFromDataTable, which builds
 * one model per row. Paging goes through DbHelper.ExecutePage with Tag_ID as the key, highest id
 * first.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.DBUtility;
using System.Collections.Generic;
using PelneLor.DALProfile;
namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:PelneLor_Tag
	/// </summary>
	public class PelneLor_Tag:DbBase, IYXShop_Tag
	{
		public PelneLor_Tag()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PelneLor.Model.PelneLor_Tag model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into PelneLor_Tag(");
			// Tag_ID and Tag_Time are not written here, so their values come from the table
			// definition.
			strSql.Append("Tag_Content,Pro_ID,Tag_UserName)");
			strSql.Append(" values (");
			strSql.Append("@Tag_Content,@Pro_ID,@Tag_UserName)");

			SqlParameter[] parameters = {
					new SqlParameter("@Tag_Content", SqlDbType.NVarChar,50),
					new SqlParameter("@Pro_ID", SqlDbType.Int,4),
					new SqlParameter("@Tag_UserName", SqlDbType.NVarChar,50)};
			parameters[0].Value = model.Tag_Content;
			parameters[1].Value = model.Pro_ID;
			parameters[2].Value = model.Tag_UserName;

            // Any exception, including a connection failure, is swallowed and reported as 0.
            // Success returns 1 whatever the affected row count is.
            try
            {
                SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
                return 1;
            }
            catch
            {
                return 0;
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(PelneLor.Model.PelneLor_Tag model)
		{
			// Overwrites every column, including Tag_Time, from the model. Nothing is returned,
			// and unlike Add, database errors propagate to the caller.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PelneLor_Tag set ");
			strSql.Append("Tag_Content=@Tag_Content,");
			strSql.Append("Pro_ID=@Pro_ID,");
			strSql.Append("Tag_Time=@Tag_Time,");
			strSql.Append("Tag_UserName=@Tag_UserName");
			strSql.Append(" where Tag_ID=@Tag_ID ");

			SqlParameter[] parameters = {
					new SqlParameter("@Tag_ID", SqlDbType.Int,4),
					new SqlParameter("@Tag_Content", SqlDbType.NVarChar,50),
					new SqlParameter("@Pro_ID", SqlDbType.Int,4),
					new SqlParameter("@Tag_Time", SqlDbType.DateTime),
					new SqlParameter("@Tag_UserName", SqlDbType.NVarChar,50)};
			parameters[0].Value = model.Tag_ID;
			parameters[1].Value = model.Tag_Content;
			parameters[2].Value = model.Pro_ID;
			parameters[3].Value = model.Tag_Time;
			parameters[4].Value = model.Tag_UserName;

			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int Tag_ID)
		{
			
			// A Tag_ID that does not exist deletes nothing and raises no error.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete PelneLor_Tag ");
			strSql.Append(" where Tag_ID=@Tag_ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@Tag_ID", SqlDbType.Int,4)			};
			parameters[0].Value = Tag_ID;

			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
		}
		/// <summary>
        /// 批量删除数据
		/// </summary>
        public int DeleteAll(string Tag_ID)
        {
            int result = 1;
            try
            {
                List<string> ids = new List<string>();
                // Keeps only the comma-separated parts that parse as integers and re-renders them,
                // so "3, x,07" becomes "3,7" and only digits reach the statement. A null input is
                // treated as empty.
                foreach (string part in (Tag_ID ?? string.Empty).Split(','))
                {
                    int id;
                    if (int.TryParse(part.Trim(), out id))
                    {
                        ids.Add(id.ToString());
                    }
                }
                // If no part parses, the IN list is empty, the database rejects the statement, and
                // the exception propagates.
                string strSql = "delete from PelneLor_Tag where Tag_ID in (" + string.Join(",", ids.ToArray()) + ")";
                SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Any run that reaches this point returns 1, whatever number of rows was deleted.
            return result;
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PelneLor.Model.PelneLor_Tag GetModel(int Tag_ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Tag_ID,Tag_Content,Pro_ID,Tag_Time,Tag_UserName from PelneLor_Tag ");
			strSql.Append(" where Tag_ID=@Tag_ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@Tag_ID", SqlDbType.Int,4)			};
			parameters[0].Value = Tag_ID;

			PelneLor.Model.PelneLor_Tag model=new PelneLor.Model.PelneLor_Tag();
			DataSet ds=SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
			// A missing row yields null rather than an empty model.
			if(ds.Tables[0].Rows.Count>0)
			{
				// DBNull.ToString() is an empty string, so these checks skip NULL columns and
				// leave the model's default values in place.
				if(ds.Tables[0].Rows[0]["Tag_ID"].ToString()!="")
				{
					model.Tag_ID=int.Parse(ds.Tables[0].Rows[0]["Tag_ID"].ToString());
				}
				model.Tag_Content=ds.Tables[0].Rows[0]["Tag_Content"].ToString();
				if(ds.Tables[0].Rows[0]["Pro_ID"].ToString()!="")
				{
					model.Pro_ID=int.Parse(ds.Tables[0].Rows[0]["Pro_ID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Tag_Time"].ToString()!="")
				{
					// The value goes through the row's string form, so the parse relies on the
					// current culture's date format matching the one used by ToString.
					model.Tag_Time=DateTime.Parse(ds.Tables[0].Rows[0]["Tag_Time"].ToString());
				}
				model.Tag_UserName=ds.Tables[0].Rows[0]["Tag_UserName"].ToString();
				return model;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public List<PelneLor.Model.PelneLor_Tag> GetList(string strWhere, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
		{
			string fields="Tag_ID,Tag_Content,Pro_ID,Tag_Time,Tag_UserName, 1 PersistStatus";
			string tables="PelneLor_Tag ";
			// A non-empty condition is wrapped in a derived table aliased PelneLor_Tag, so
			// ExecutePage still sees the same table name and columns. The condition text is
			// inserted as written.
			if (strWhere != null && strWhere.Trim().Length > 0)
			{
				tables = "(select * from PelneLor_Tag where " + strWhere + ") PelneLor_Tag ";
			}
			string pk="Tag_ID";
			string oderby = "order by Tag_ID Desc";
			DataTable dt = DbHelper.ExecutePage(fields, tables, pk, oderby, PageIndex, PageSize, out RecordCount, out PageCount, null);
			return LoadListFromDataTable(dt.DefaultView);
		}

		/// <summary>
        /// 根据参数查询该评论的所有记录
		/// </summary>
		public List<PelneLor.Model.PelneLor_Tag> GetTagListByWhere(string where)
		{
			// The where argument is appended verbatim after "where " and must be a non-empty
			// condition.
			string sql="select Tag_ID,Tag_Content,Pro_ID,Tag_Time,Tag_UserName,1 PersistStatus from PelneLor_Tag where "+where;
			DataTable dt=SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.Text,sql).Tables[0];
			return LoadListFromDataTable(dt.DefaultView);
		}
		#endregion  BasicMethod

		#region  ExtensionMethod
		/// <summary>
		/// DataTable转List<PelneLor.Model.PelneLor_Tag>
		/// </summary>
		/// <param name="dt">DataTable</param>
		/// <returns>List<PelneLor.Model.PelneLor_Tag></returns>
		protected List<PelneLor.Model.PelneLor_Tag> LoadListFromDataTable(DataView dv)
		{
			List<PelneLor.Model.PelneLor_Tag> modelList = new List<PelneLor.Model.PelneLor_Tag>();
			// Builds one model per row view in order; an empty view gives an empty list.
			for (int n = 0; n <= dv.Count - 1; n++)
			{
				modelList.Add(new PelneLor.Model.PelneLor_Tag(dv[n].Row));
			}
			return modelList;
		}
		#endregion  ExtensionMethod

	}
}
