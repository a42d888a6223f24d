/*
 * Reads and writes PelneLor_Linkman records through stored procedures. Each method builds its own
 * SqlParameter array and hands it to SqlHelper with Configuration.ConnectionString. Add gets the
 * new key back through an output parameter, GetModel copies the first result row into a model, and
 * GetList wraps every row through the model's DataRow constructor. GetListByColumn pages the
 * PelneLor_Linkman table through DbHelper.ExecutePage, using an escaped column name and a bound
 * value. No state is kept between calls, so the methods can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.Model;
using PelneLor.DBUtility;

namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:PelneLor_Linkman
	/// </summary>
	[System.Serializable]
	public class PelneLor_Linkman:DbBase,IYXShop_Linkman
	{   
		#region  ExtensionMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int cConnectId)
		{
			// ExecuteScalar yields null only when the procedure returns no row, so that case alone
			// maps to false. Any value in the first column of the first row, whatever it is, maps
			// to true.
			SqlParameter[] parameters = {
					new SqlParameter("@cConnectId", SqlDbType.Int,4)			};
			parameters[0].Value = cConnectId;

			object Query = SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_LinkmanExists", parameters);
			if (Query != null)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		
		public int Add(PelneLor.Model.PelneLor_Linkman model)
		{		
			// The order of this array must match the index assignments below. Index 0 is
			// @cConnectId and indexes 1 to 12 carry the model fields in declaration order. The
			// declared sizes, such as 200 for the name and address parts and 10 for zip, bound
			// what is sent for each field.
			SqlParameter[] parameters = {
					new SqlParameter("@cConnectId", SqlDbType.Int,4),
					new SqlParameter("@uUserID", SqlDbType.Int,4),
					new SqlParameter("@cConnectName", SqlDbType.VarChar,200),
					new SqlParameter("@cUserName", SqlDbType.VarChar,100),
					new SqlParameter("@cMobile", SqlDbType.VarChar,30),
					new SqlParameter("@state", SqlDbType.VarChar,200),
					new SqlParameter("@city", SqlDbType.VarChar,200),
					new SqlParameter("@county", SqlDbType.VarChar,200),
					new SqlParameter("@addr", SqlDbType.VarChar,1000),
					new SqlParameter("@zip", SqlDbType.VarChar,10),
					new SqlParameter("@cConnectPhone", SqlDbType.VarChar,50),
					new SqlParameter("@cConnectFax", SqlDbType.VarChar,50),
					new SqlParameter("@cEmail", SqlDbType.VarChar,500)};
			// The key is marked Output and not given a value, so model.cConnectId is ignored on
			// insert and the procedure supplies it.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.uUserID;
			parameters[2].Value = model.cConnectName;
			parameters[3].Value = model.cUserName;
			parameters[4].Value = model.cMobile;
			parameters[5].Value = model.state;
			parameters[6].Value = model.city;
			parameters[7].Value = model.county;
			parameters[8].Value = model.addr;
			parameters[9].Value = model.zip;
			parameters[10].Value = model.cConnectPhone;
			parameters[11].Value = model.cConnectFax;
			parameters[12].Value = model.cEmail;
			
			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_LinkmanCreate", parameters);
			// The output value can only be read after ExecuteNonQuery has returned. The unboxing
			// cast throws if the procedure leaves it as DBNull.
			return (int)parameters[0].Value;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(PelneLor.Model.PelneLor_Linkman model)
		{
			// The layout is the same as in Add, except that index 0 is an input carrying
			// model.cConnectId so the procedure can find the row. Every field is taken from the
			// model, so a model with only some fields set writes whatever the others hold.
			SqlParameter[] parameters = {
					new SqlParameter("@cConnectId", SqlDbType.Int,4),
					new SqlParameter("@uUserID", SqlDbType.Int,4),
					new SqlParameter("@cConnectName", SqlDbType.VarChar,200),
					new SqlParameter("@cUserName", SqlDbType.VarChar,100),
					new SqlParameter("@cMobile", SqlDbType.VarChar,30),
					new SqlParameter("@state", SqlDbType.VarChar,200),
					new SqlParameter("@city", SqlDbType.VarChar,200),
					new SqlParameter("@county", SqlDbType.VarChar,200),
					new SqlParameter("@addr", SqlDbType.VarChar,1000),
					new SqlParameter("@zip", SqlDbType.VarChar,10),
					new SqlParameter("@cConnectPhone", SqlDbType.VarChar,50),
					new SqlParameter("@cConnectFax", SqlDbType.VarChar,50),
					new SqlParameter("@cEmail", SqlDbType.VarChar,500)};
			parameters[0].Value = model.cConnectId;
			parameters[1].Value = model.uUserID;
			parameters[2].Value = model.cConnectName;
			parameters[3].Value = model.cUserName;
			parameters[4].Value = model.cMobile;
			parameters[5].Value = model.state;
			parameters[6].Value = model.city;
			parameters[7].Value = model.county;
			parameters[8].Value = model.addr;
			parameters[9].Value = model.zip;
			parameters[10].Value = model.cConnectPhone;
			parameters[11].Value = model.cConnectFax;
			parameters[12].Value = model.cEmail;
			
			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_LinkmanUpdate", parameters);
			
			
		}
		

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int cConnectId)
		{
			
			// The key is the only argument, so the procedure decides which rows go.
			SqlParameter[] parameters = {
					new SqlParameter("@cConnectId", SqlDbType.Int,4)			};
			parameters[0].Value = cConnectId;

			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_LinkmanDel", parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PelneLor.Model.PelneLor_Linkman GetModel(int cConnectId)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@cConnectId", SqlDbType.Int,4)			};
			parameters[0].Value = cConnectId;

			// The model is created before the query but returned only when a row exists; otherwise
			// the caller gets null.
			PelneLor.Model.PelneLor_Linkman model=new PelneLor.Model.PelneLor_Linkman();
			DataSet ds= SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_LinkmanGetModel", parameters);
			// Only the first row is read, and any further rows from the procedure are ignored.
			if(ds.Tables[0].Rows.Count>0)
			{
                // DBNull turns into an empty string through ToString. The integer columns are
                // therefore parsed only when present and otherwise keep the model's default value.
                if (ds.Tables[0].Rows[0]["cConnectId"].ToString() != "")
                {
                    model.cConnectId = int.Parse(ds.Tables[0].Rows[0]["cConnectId"].ToString());
                }
                if (ds.Tables[0].Rows[0]["uUserID"].ToString() != "")
                {
                    model.uUserID = int.Parse(ds.Tables[0].Rows[0]["uUserID"].ToString());
                }
				// String columns are copied as they are, and DBNull becomes an empty string, never
				// null.
				model.cConnectName=ds.Tables[0].Rows[0]["cConnectName"].ToString();
				model.cUserName=ds.Tables[0].Rows[0]["cUserName"].ToString();
				model.cMobile=ds.Tables[0].Rows[0]["cMobile"].ToString();
				model.state=ds.Tables[0].Rows[0]["state"].ToString();
				model.city=ds.Tables[0].Rows[0]["city"].ToString();
				model.county=ds.Tables[0].Rows[0]["county"].ToString();
				model.addr=ds.Tables[0].Rows[0]["addr"].ToString();
				model.zip=ds.Tables[0].Rows[0]["zip"].ToString();
				model.cConnectPhone=ds.Tables[0].Rows[0]["cConnectPhone"].ToString();
				model.cConnectFax=ds.Tables[0].Rows[0]["cConnectFax"].ToString();
				model.cEmail=ds.Tables[0].Rows[0]["cEmail"].ToString();
				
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
		public List<PelneLor.Model.PelneLor_Linkman> GetList()
		{
		    List<PelneLor.Model.PelneLor_Linkman> moList = new List<PelneLor.Model.PelneLor_Linkman>();
			// A null parameter array is passed because this procedure is called with no arguments.
			DataSet ds=SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_LinkmanGetList", (SqlParameter[])null);
			// Both checks let an empty result produce an empty list and never null.
			if(ds.Tables.Count>0)
			{
	            if(ds.Tables[0].Rows.Count>0)
	            {
	               foreach (DataRow dr in ds.Tables[0].Rows)
			        {
			            moList.Add(new PelneLor.Model.PelneLor_Linkman(dr));
			        }
	            }
			}
			return moList;
		}

        
        
        #endregion  ExtensionMethod

        /// <summary>
        /// 根据Column获取分页列表
        /// </summary>
        /// <param name="columnName">指定Column名</param>
        /// <param name="value">Column的Value</param>
        public DataTable GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // This is the column list for the pager. The constant 1 PersistStatus adds an extra
            // column with value 1 to every row.
            string str_sp = "cConnectId,uUserID,cConnectName,cUserName,cMobile,state,city,county,addr,zip,cConnectPhone,cConnectFax,cEmail, 1 PersistStatus";  //执行查询的表名或列名
            // The column name is put in brackets with each ] doubled, so a]b becomes [a]]b] and
            // stays one identifier; the value travels separately as @Value. The string begins with
            // the table name because it is passed as the source and the condition together.
            string str_where = "PelneLor_Linkman where [" + (columnName ?? "").Replace("]", "]]") + "] =@Value";     //执行查询的条件：为Column是columnName名的记录

            // Sorting is on the key, newest first.
            string str_sortname = "cConnectId";    //排序条件
            string str_sort = "order by cConnectId Desc";            //排序方法，需要加Order By
            
            SqlParameter[] parameters ={
                    new SqlParameter("@Value",value)
                           };

            // RecordCount and PageCount are filled in by ExecutePage through the out parameters.
            DataTable dt = PelneLor.DALProfile.DbHelper.ExecutePage(str_sp, str_where, str_sortname, str_sort, PageIndex, PageSize, out RecordCount, out PageCount, parameters);
            return dt;

        }
	}
}
