/*
 * Reads and writes applicant records in PelneLor_ProposerList with parameterized text SQL,
 * assembled in StringBuilder instances and run through SqlHelper on the configured connection
 * string. Single-row methods bind the id and every field by array position. The list, paging and
 * condition-driven update methods append a caller-supplied condition as raw SQL text. Rows become
 * models through the model's DataRow constructor. GetPages instead joins each applicant to its
 * PelneLor_GroupBuy1 row and passes the paging to DbHelper.ExecutePage. Methods keep no state
 * between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.DBUtility;
using PelneLor.Model;
using PelneLor.DALProfile;
using System.Collections.Generic;
namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:PelneLor_ProposerList
	/// </summary>
	public class PelneLor_ProposerList:DbBase,IYXShop_ProposerList
	{
		public PelneLor_ProposerList()
		{}
		#region  BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select max(id) from PelneLor_ProposerList");
			// max(id) over an empty table yields SQL NULL, which arrives as DBNull.Value, so an
			// empty table returns 0. Otherwise the method returns the highest id, for example 12
			// for rows with ids 3, 7 and 12.
			object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString,CommandType.Text,strSql.ToString());
			if (obj == null || obj == DBNull.Value)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt32(obj);
			}
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from PelneLor_ProposerList");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
			// count(1) returns how many rows match, and any nonzero count, not only 1, means the
			// record exists.
			if (obj == null || Convert.ToInt32(obj) == 0)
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
		public void Add(PelneLor.Model.PelneLor_ProposerList model)
		{
			StringBuilder strSql=new StringBuilder();
			// id is not in the column list, so model.id is never written by an insert.
			strSql.Append("insert into PelneLor_ProposerList(");
			strSql.Append("gbID,propID,propName,propBail,CreateTime,AirmNum,State,perNum,perSex,perPhone,perSay,perContanct)");
			strSql.Append(" values (");
			strSql.Append("@gbID,@propID,@propName,@propBail,@CreateTime,@AirmNum,@State,@perNum,@perSex,@perPhone,@perSay,@perContanct)");
			SqlParameter[] parameters = {
					new SqlParameter("@gbID", SqlDbType.Int,4),
					new SqlParameter("@propID", SqlDbType.Int,4),
					new SqlParameter("@propName", SqlDbType.VarChar,50),
					new SqlParameter("@propBail", SqlDbType.Float,8),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@AirmNum", SqlDbType.VarChar,100),
					new SqlParameter("@State", SqlDbType.TinyInt,1),
					new SqlParameter("@perNum", SqlDbType.Int,4),
					new SqlParameter("@perSex", SqlDbType.TinyInt,1),
					new SqlParameter("@perPhone", SqlDbType.VarChar,20),
					new SqlParameter("@perSay", SqlDbType.VarChar,500),
					new SqlParameter("@perContanct", SqlDbType.VarChar,100)};
			// Model properties such as PerNum differ in case from columns such as perNum. Binding
			// is by position, so each index must match its slot in the parameter array above.
			parameters[0].Value = model.gbID;
			parameters[1].Value = model.propID;
			parameters[2].Value = model.propName;
			parameters[3].Value = model.propBail;
			parameters[4].Value = model.CreateTime;
			parameters[5].Value = model.AirmNum;
			parameters[6].Value = model.State;
			parameters[7].Value = model.PerNum;
			parameters[8].Value = model.PerSex;
			parameters[9].Value = model.PerPhone;
			parameters[10].Value = model.PerSay;
			parameters[11].Value = model.PerContanct;

			// Nothing is returned, so callers cannot tell from this method how many rows the
			// insert affected.
			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(PelneLor.Model.PelneLor_ProposerList model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PelneLor_ProposerList set ");
			strSql.Append("gbID=@gbID,");
			strSql.Append("propID=@propID,");
			strSql.Append("propName=@propName,");
			strSql.Append("propBail=@propBail,");
			strSql.Append("CreateTime=@CreateTime,");
			strSql.Append("AirmNum=@AirmNum,");
			strSql.Append("State=@State,");
			strSql.Append("perNum=@perNum,");
			strSql.Append("perSex=@perSex,");
			strSql.Append("perPhone=@perPhone,");
			strSql.Append("perSay=@perSay,");
			strSql.Append("perContanct=@perContanct");
			strSql.Append(" where id=@id ");
			// @id is first in the array but last in the SQL text. SqlClient binds parameters by
			// name, so only the index-to-slot pairing below has to stay consistent.
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@gbID", SqlDbType.Int,4),
					new SqlParameter("@propID", SqlDbType.Int,4),
					new SqlParameter("@propName", SqlDbType.VarChar,50),
					new SqlParameter("@propBail", SqlDbType.Float,8),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@AirmNum", SqlDbType.VarChar,100),
					new SqlParameter("@State", SqlDbType.TinyInt,1),
					new SqlParameter("@perNum", SqlDbType.Int,4),
					new SqlParameter("@perSex", SqlDbType.TinyInt,1),
					new SqlParameter("@perPhone", SqlDbType.VarChar,20),
					new SqlParameter("@perSay", SqlDbType.VarChar,500),
					new SqlParameter("@perContanct", SqlDbType.VarChar,100)};
			// Index 0 is the key used by the where clause, and indices 1 to 12 follow the field
			// order of the array.
			parameters[0].Value = model.id;
			parameters[1].Value = model.gbID;
			parameters[2].Value = model.propID;
			parameters[3].Value = model.propName;
			parameters[4].Value = model.propBail;
			parameters[5].Value = model.CreateTime;
			parameters[6].Value = model.AirmNum;
			parameters[7].Value = model.State;
			parameters[8].Value = model.PerNum;
			parameters[9].Value = model.PerSex;
			parameters[10].Value = model.PerPhone;
			parameters[11].Value = model.PerSay;
			parameters[12].Value = model.PerContanct;

			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete PelneLor_ProposerList ");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			// Deleting an id that has no row affects nothing and raises nothing.
			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PelneLor.Model.PelneLor_ProposerList GetModel(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,gbID,propID,propName,propBail,CreateTime,AirmNum,State,perNum,perSex,perPhone,perSay,perContanct from PelneLor_ProposerList ");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			PelneLor.Model.PelneLor_ProposerList model=new PelneLor.Model.PelneLor_ProposerList();
			DataSet ds=SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
			// Only the first matching row is converted, and no match returns null.
			if(ds.Tables[0].Rows.Count>0)
			{
				model=new PelneLor.Model.PelneLor_ProposerList(ds.Tables[0].Rows[0]);
				return model;
			}
			else
			{
				return null;
			}
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<PelneLor.Model.PelneLor_ProposerList> GetList(string strWhere)
        {
            List<PelneLor.Model.PelneLor_ProposerList> list = new List<PelneLor.Model.PelneLor_ProposerList>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,gbID,propID,propName,propBail,CreateTime,AirmNum,State,perNum,perSex,perPhone,perSay,perContanct ");
            strSql.Append(" FROM PelneLor_ProposerList ");
            // strWhere must be non-null, and whitespace-only text counts as no condition. For
            // example, "gbID=5" gives "... FROM PelneLor_ProposerList  where gbID=5".
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // With no matching rows the method returns an empty list, never null.
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    list.Add(new PelneLor.Model.PelneLor_ProposerList(row));
                }
            }
            return list;
        }
        /// <summary>
        /// The condition is appended to the join source, so it may reference both aliases, for
        /// example "gb.ProID=9 and pl.State=1". The fields, the key pl.Id and the newest-first
        /// CreateTime sort are passed with PageIndex and PageSize. PageRecords and PageSizes
        /// receive the values ExecutePage sets.
        /// </summary>
        public DataTable GetPages(int PageSize, int PageIndex, out int PageRecords, out int PageSizes, string strWhere)
        {
            PageRecords = 0;
            PageSizes = 0;
            string fields = " pl.*,gb.TitleStr,gb.StateStr,gb.ActivityTime1,gb.ActivityTime2,gb.ProName,gb.ProID ";
            string tablesource = " PelneLor_ProposerList as pl inner join PelneLor_GroupBuy1 as gb on pl.gbID=gb.id ";
            if (!string.IsNullOrEmpty(strWhere))
            {
                tablesource += " where " + strWhere;
            }
            string fd_key = "pl.Id";
            string Sort = "order by pl.CreateTime Desc";
            return DbHelper.ExecutePage(fields, tablesource, fd_key, Sort, PageIndex, PageSize, out PageRecords, out PageSizes);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(PelneLor.Model.PelneLor_ProposerList model,string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PelneLor_ProposerList set ");
			strSql.Append("gbID=@gbID,");
			strSql.Append("propID=@propID,");
			strSql.Append("propName=@propName,");
			strSql.Append("propBail=@propBail,");
			strSql.Append("CreateTime=@CreateTime,");
			strSql.Append("AirmNum=@AirmNum,");
			strSql.Append("State=@State,");
			strSql.Append("perNum=@perNum,");
			strSql.Append("perSex=@perSex,");
			strSql.Append("perPhone=@perPhone,");
			strSql.Append("perSay=@perSay,");
			strSql.Append("perContanct=@perContanct");
			// With a condition, every matching row gets the same field values, and @id is still
			// sent but used only if the condition names it. With null or empty strWhere, the
			// method falls back to updating only the row whose id equals model.id.
			if (!string.IsNullOrEmpty(strWhere))
			{
				strSql.Append(" where " + strWhere);
			}
			else
			{
				strSql.Append(" where id=@id ");
			}
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@gbID", SqlDbType.Int,4),
					new SqlParameter("@propID", SqlDbType.Int,4),
					new SqlParameter("@propName", SqlDbType.VarChar,50),
					new SqlParameter("@propBail", SqlDbType.Float,8),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@AirmNum", SqlDbType.VarChar,100),
					new SqlParameter("@State", SqlDbType.TinyInt,1),
					new SqlParameter("@perNum", SqlDbType.Int,4),
					new SqlParameter("@perSex", SqlDbType.TinyInt,1),
					new SqlParameter("@perPhone", SqlDbType.VarChar,20),
					new SqlParameter("@perSay", SqlDbType.VarChar,500),
					new SqlParameter("@perContanct", SqlDbType.VarChar,100)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.gbID;
			parameters[2].Value = model.propID;
			parameters[3].Value = model.propName;
			parameters[4].Value = model.propBail;
			parameters[5].Value = model.CreateTime;
			parameters[6].Value = model.AirmNum;
			parameters[7].Value = model.State;
			parameters[8].Value = model.PerNum;
			parameters[9].Value = model.PerSex;
			parameters[10].Value = model.PerPhone;
			parameters[11].Value = model.PerSay;
			parameters[12].Value = model.PerContanct;

			// Returns the affected-row count, for example 3 when the condition matches three rows.
			return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString,CommandType.Text,strSql.ToString(),parameters);
		}

		#endregion  BasicMethod
	}
}
