/*
 * Maps delivery records to and from the database through SqlHelper, using
 * Configuration.ConnectionString on every call. Writes, deletes, single-row reads and the full
 * listing go through stored procedures, and their parameter arrays are filled by position. The
 * filtered queries instead build a text SELECT with an optional where clause. Read methods turn
 * each returned DataRow into a model object through the model's row constructor, while GetAllList
 * hands back the raw DataSet. Each method makes its own call, so no state is shared and no call
 * order is needed.
 */
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.DBUtility;
using PelneLor.Model;
using PelneLor.DALProfile;
namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 数据类,实现数据表YXShop_Deliver与实体的映射及通过SQL访问数据库操作
    /// </summary>
    public class PelneLor_Deliver : IYXShop_Deliver
    {

        #region  增删改查方法区
        /// <summary>
        /// 功能：判断实体是否存在
        /// </summary>
        /// <returns>bool</returns>
        public bool Exists(int D_ID)
        {
         
            // The procedure takes only the key, and slot 0 is filled on the next line.
            SqlParameter[] parameters ={
					new SqlParameter("@D_ID", SqlDbType.Int,4)};
            parameters[0].Value=D_ID;
   
            int cmdresult;
            // ExecuteNonQuery returns the row count the procedure reports as affected. The result
            // is true only when that count is exactly 1, so 0, -1 or any count above 1 all give
            // false.
            cmdresult = SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure,"UP_PelneLor_Deliver_Exists", parameters);
            if (cmdresult == 1)
            {
               
                return true;
            }
            else
            {
               
                return false;
            }
           
        }

        /// <summary>
        /// 功能：增加一条数据
        /// </summary>
        /// <returns>int</returns>
        public int Add(PelneLor.Model.PelneLor_Deliver model)
        {
			
            // Values are assigned by index below, so this array's order must stay in step with
            // those assignments. Inserting a parameter in the middle shifts every later index.
            SqlParameter[] parameters =                                        
	        {
                
                new SqlParameter("@D_Name", SqlDbType.NVarChar,50),
                new SqlParameter("@D_InceptPrice", SqlDbType.Float,8),   
                new SqlParameter("@D_InceptWeight", SqlDbType.Float,8),   
                new SqlParameter("@D_ArrivePay", SqlDbType.Int,4),   
                new SqlParameter("@D_Description", SqlDbType.NVarChar,1000),   
                new SqlParameter("@D_AddPriceLadder", SqlDbType.Float,8),   
                new SqlParameter("@D_AddWeightLadder", SqlDbType.Float,8),   
                new SqlParameter("@D_BoundPrice", SqlDbType.NVarChar,1000),   
                new SqlParameter("@D_IsSpecial", SqlDbType.Int,4),
				new SqlParameter("@D_IsUsed", SqlDbType.Int,4),
				new SqlParameter("@PutoutID", SqlDbType.Int,4), 
                new SqlParameter("@PutoutTyID", SqlDbType.Int,4)                               
	        };
                        
            parameters[0].Value = model.D_Name;
            parameters[1].Value = model.D_InceptPrice;
            parameters[2].Value = model.D_InceptWeight;
            parameters[3].Value = model.D_ArrivePay;
            parameters[4].Value = model.D_Description;
            parameters[5].Value = model.D_AddPriceLadder;
            parameters[6].Value = model.D_AddWeightLadder;
            parameters[7].Value = model.D_BoundPrice;
            parameters[8].Value = model.D_IsSpecial;
            parameters[9].Value = model.D_IsUsed;
            parameters[10].Value = model.PutoutID;
            parameters[11].Value = model.PutoutTyID;
            // Returns the affected-row count from the procedure, not a new D_ID. One successful
            // insert reports 1.
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure,"UP_PelneLor_Deliver_ADD", parameters);
            
        }
       
        
        /// <summary>
        /// 功能：更新一条数据
        /// </summary>
        public void Update(PelneLor.Model.PelneLor_Deliver model)
        {
           
            // Unlike Add, this array has D_ID at index 0 and no PutoutID or PutoutTyID. Every
            // field index is therefore one higher than in Add, and those two model values are
            // never sent on update.
            SqlParameter[] parameters =                                        
	    {
                
                new SqlParameter("@D_ID", SqlDbType.Int,4) ,            
                
                new SqlParameter("@D_Name", SqlDbType.NVarChar,50) ,            
                new SqlParameter("@D_InceptPrice", SqlDbType.Float,8) ,            
                new SqlParameter("@D_InceptWeight", SqlDbType.Float,8) ,            
                new SqlParameter("@D_ArrivePay", SqlDbType.Int,4) ,            
                new SqlParameter("@D_Description", SqlDbType.NVarChar,1000) ,            
                new SqlParameter("@D_AddPriceLadder", SqlDbType.Float,8) ,            
                new SqlParameter("@D_AddWeightLadder", SqlDbType.Float,8) ,            
                new SqlParameter("@D_BoundPrice", SqlDbType.NVarChar,1000) ,            
                new SqlParameter("@D_IsSpecial", SqlDbType.Int,4) ,
				new SqlParameter("@D_IsUsed", SqlDbType.Int,4)             
	    };
                        
            parameters[0].Value = model.D_ID;
            
            parameters[1].Value = model.D_Name;
            parameters[2].Value = model.D_InceptPrice;
            parameters[3].Value = model.D_InceptWeight;
            parameters[4].Value = model.D_ArrivePay;
            parameters[5].Value = model.D_Description;
            parameters[6].Value = model.D_AddPriceLadder;
            parameters[7].Value = model.D_AddWeightLadder;
            parameters[8].Value = model.D_BoundPrice;
            parameters[9].Value = model.D_IsSpecial;
            parameters[10].Value = model.D_IsUsed;

            // The affected-row count is dropped, so updating a D_ID that has no row raises nothing
            // and returns nothing.
            SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure,"UP_PelneLor_Deliver_Update", parameters);
        }

        /// <summary>
        /// 功能：删除一条数据
        /// </summary>
        public void Delete(int D_ID)
        {
			
            SqlParameter[] parameters ={
					new SqlParameter("@D_ID", SqlDbType.Int,4)};
            parameters[0].Value=D_ID;

            SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure,"UP_PelneLor_Deliver_Delete", parameters);
        }


        /// <summary>
        /// 功能：得到一个对象实体
        /// </summary>
        public PelneLor.Model.PelneLor_Deliver GetModel(int D_ID)
        {
			
            SqlParameter[] parameters ={
					new SqlParameter("@D_ID", SqlDbType.Int,4)};
            parameters[0].Value=D_ID;

            DataSet ds= SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure,"UP_PelneLor_Deliver_GetModel", parameters);

            // Both checks guard the indexing below. A procedure that returns no result set, or an
            // empty one, yields null instead of an exception, so callers must handle null for a
            // missing D_ID.
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            // Only the first row is used, and any further rows are ignored.
            PelneLor.Model.PelneLor_Deliver model = new PelneLor.Model.PelneLor_Deliver(ds.Tables[0].Rows[0]);
			return model;
        }

        /// <summary>
        /// 功能：得到所有记录
        /// </summary>
        /// <returns>List</returns>
        public List<PelneLor.Model.PelneLor_Deliver> GetAll()
        {
            List<PelneLor.Model.PelneLor_Deliver> list = new List<PelneLor.Model.PelneLor_Deliver>();
            // The procedure is called with no parameters, so every row it returns becomes a list
            // item.
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "UP_PelneLor_Deliver_GetList");
            // Tables[0] is read without checking Tables.Count, which relies on the procedure
            // always returning a result set. An empty set yields an empty list, never null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    list.Add(new PelneLor.Model.PelneLor_Deliver(row));
                }
            }
            return list;
        }

        /// <summary>
        /// 功能：检索符合条件的记录
        /// </summary>
        /// <returns>List</returns>
        public List<PelneLor.Model.PelneLor_Deliver> GetList(string Str)
        {
            // Str goes into the query text after "where", so it must be a complete condition. For
            // example, "D_IsUsed=1" produces "... FROM PelneLor_Deliver  where D_IsUsed=1". Null
            // or empty leaves the query unfiltered.
            string tempWhere = "";
            if (!string.IsNullOrEmpty(Str))
            {
                tempWhere = string.Format(" where {0}", Str);
            }
            List<PelneLor.Model.PelneLor_Deliver> list = new List<PelneLor.Model.PelneLor_Deliver>();
            // This column list fixes which columns each DataRow carries into the model
            // constructor. A new model column must be added here and in GetAllList alike.
            string strsql = string.Format("SELECT D_ID,D_Name,D_InceptPrice,D_InceptWeight,D_ArrivePay,D_Description,D_AddPriceLadder,D_AddWeightLadder,D_BoundPrice,D_IsSpecial,D_IsUsed,PutoutID,PutoutTyID FROM PelneLor_Deliver {0}", tempWhere);
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text,strsql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    list.Add(new PelneLor.Model.PelneLor_Deliver(row));
                }
            }
            return list;
        }

        /// <summary>
        /// 功能：得到符合条件的所有数据
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetAllList(string Str)
        {
            string tempWhere = "";
            if (!string.IsNullOrEmpty(Str))
            {
                tempWhere = string.Format(" where {0}", Str);
            }
            string strsql = string.Format("SELECT D_ID,D_Name,D_InceptPrice,D_InceptWeight,D_ArrivePay,D_Description,D_AddPriceLadder,D_AddWeightLadder,D_BoundPrice,D_IsSpecial,D_IsUsed,PutoutID,PutoutTyID FROM PelneLor_Deliver {0}", tempWhere);
            // Runs the same query as GetList but returns the DataSet unconverted, for callers that
            // read or bind rows directly.
            return SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strsql);
        }
        
        #endregion
    }
}
