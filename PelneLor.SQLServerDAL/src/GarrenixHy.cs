/*
 * Maps rows of the PelneLor_GarrenixHy table to PelneLor.Model.GarrenixHy objects and back over
 * SqlClient, using the connection string from Configuration. Writes build SQL text from fixed
 * fragments and bind values through ValueParas or UpdateParas. Reads run through
 * SqlHelper.ExecuteDataSet or DbHelper.ExecutePage, and each returned row goes to the model's
 * DataRow constructor or to LoadFromDataRow. The SelectSequel column list and the WHERE fragments
 * are shared by several methods, so changing one of them changes every query that uses it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;           // 引入泛型类            
using System.Text;
using PelneLor.DALProfile;
using PelneLor.Model;
using PelneLor.DBUtility;
using PelneLor.IDAL;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 数据访问类:GarrenixHy
    /// </summary>
    public class GarrenixHy : DbBase, IGarrenixHy
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Create(PelneLor.Model.GarrenixHy mo)
        {
            // Only five columns are inserted, so the database supplies ID and hairnumber for the
            // new row.
            string strSql = @"Insert into [PelneLor_GarrenixHy](";
            strSql += "[Member],[GarrenixID],[Datetime1],[Pass],[Legalpower])";
            strSql += "Values(@Member,@GarrenixID,@Datetime1,@Pass,@Legalpower)";
            // The cast works because ValueParas builds a SqlParameter[] behind its
            // IDbDataParameter[] return type.
            SqlParameter[] arParms = (SqlParameter[])ValueParas(mo);
            
            // Convert.ToInt32 turns a null scalar into 0, so a statement that returns no value
            // gives 0 here.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql, arParms));
        }
       
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int id)
        {
            string strSql = string.Empty;
            // Deletes by primary key, and UpdateParas(id) binds id to @ID.
            strSql = "Delete From [PelneLor_GarrenixHy]" + UpdateWhereSequel;
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql, (SqlParameter[])UpdateParas(id)));
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Deleteq(int id)
        {
            string strSql = string.Empty;
            // The WHERE fragment here compares [GarrenixID] against @ID, so id is a GarrenixID
            // value and every matching row is removed. For example, Deleteq(7) deletes all rows
            // whose GarrenixID is 7.
            strSql = "Delete From [PelneLor_GarrenixHy]" + UpdateWhereSequelq;

            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql, (SqlParameter[])UpdateParas(id)));
        }
        /// <summary>
        /// 修改一条数据
        /// </summary>
        public int Amend(PelneLor.Model.GarrenixHy mo)
        {
            string strSql = @"Update [PelneLor_GarrenixHy] set ";
            strSql += "[Member]=@Member, [GarrenixID]=@GarrenixID, [Datetime1]=@Datetime1, [Pass]=@Pass,[Legalpower]=@Legalpower ";
            // @ID comes from mo.ID through ValueParas, so mo.ID chooses the row, and all five
            // columns are overwritten, with empty strings stored as NULL.
            strSql += UpdateWhereSequel;


            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql, (SqlParameter[])ValueParas(mo)));
        }
        /// <summary>
        /// 按要求修改一条信息
        /// </summary>
        public int Amend(int id, string columnName, object value)
        {
            string strSql = @"Update [PelneLor_GarrenixHy] set ";
            // Only the column name is spliced into the text, and QuoteColumn brackets it; the
            // value travels as @Value. For example, Amend(3, "Pass", "x") runs "Update
            // [PelneLor_GarrenixHy] set [Pass] =@Value Where [ID] = @ID" with @ID = 3.
            strSql = strSql + QuoteColumn(columnName) + " =@Value";
            strSql += UpdateWhereSequel;
            SqlParameter[] arParms = {
								   new SqlParameter("@Value", value),
								   new SqlParameter("@ID", id)
								   };
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql, arParms));
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<PelneLor.Model.GarrenixHy> GetAllq()
        {
            // A new instance's SelectSequel is read, so a value assigned to this instance's
            // SelectSequel has no effect here and the default column list is always used.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, new GarrenixHy().SelectSequel).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        /// <summary>
        /// 根据指定的列名和值返回实体对象列表
        /// </summary>
        public List<PelneLor.Model.GarrenixHy> GetListByColumn(string columnName, object value)
        {
            // For columnName "Member", this produces the default select followed by " Where
            // [Member] =@Value ".
            string strSql = new GarrenixHy().SelectSequel + " Where " + QuoteColumn(columnName) + " =@Value ";
            SqlParameter[] arrParms = { new SqlParameter("@Value", value) };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql, arrParms).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }

        /// <summary>
        /// 转义列名
        /// </summary>
        private static string QuoteColumn(string columnName)
        {
            // Wraps the name in brackets and doubles any closing bracket inside it: "a]b" becomes
            // "[a]]b]", and null becomes "[]".
            return "[" + (columnName ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// 从数据表返回实体间的信息
        /// </summary>
        protected List<PelneLor.Model.GarrenixHy> LoadListFromDataTable(System.Data.DataView dv)
        {
            List<PelneLor.Model.GarrenixHy> modelCache = new List<PelneLor.Model.GarrenixHy>();
            // Walks the view in its current order and builds one model per row; an empty view
            // gives an empty list, never null.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                modelCache.Add(new PelneLor.Model.GarrenixHy(dv[i].Row));
            }
            return modelCache;
        }
		/// <summary>
		/// Selects every column with no fixed list, so the model's DataRow constructor sees the
		/// table's full column set rather than the SelectSequel columns.
		/// </summary>
		public  List<PelneLor.Model.GarrenixHy> GetListtj(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select *  ");
			strSql.Append(" from PelneLor_GarrenixHy");
            List<PelneLor.Model.GarrenixHy> list = new List<PelneLor.Model.GarrenixHy>();
			// strWhere must not be null because Trim is called on it, while an empty or
			// whitespace-only string selects all rows.
			if(strWhere.Trim()!="")
			{
				// The filter text is appended exactly as given, with no parameters.
				strSql.Append(" where "+strWhere);
			}
			DataSet ds=SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.Text, strSql.ToString());
			if(ds.Tables[0].Rows.Count>0)
			{
                foreach (System.Data.DataRow row in ds.Tables[0].Rows)
				{
					list.Add(new PelneLor.Model.GarrenixHy(row));
				}
			}
			return list;
		}


       /// <summary>
        /// 根据ID获取列表
        /// </summary>
        public PelneLor.Model.GarrenixHy GetId(int uID)
        {
            PelneLor.Model.GarrenixHy mo = new PelneLor.Model.GarrenixHy();
            mo.ID = uID;
            // This instance's SelectSequel is used, so a value set through its setter does change
            // this query.
            string strSql = SelectSequel + UpdateWhereSequel;
            SqlParameter[] arrTb ={
                                      new SqlParameter("@ID", uID)
                                  };
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql, arrTb);
            // When no row matches, the result is a new model whose only set field is ID, never
            // null, so callers cannot tell a missing row from a null check.
            if (ds.Tables[0].Rows.Count == 0) return mo;
            mo.LoadFromDataRow(ds.Tables[0].Rows[0]);

            return mo;
        }
		/// <summary>
        /// 获取会员信息
        /// </summary>
        public List<PelneLor.Model.GarrenixHy> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // The constant "1 PersistStatus" column mirrors SelectSequel, so paged rows give the
            // model the same columns as the other reads.
            string strFields = @"[ID],[Member],[GarrenixID],[Datetime1],[Pass],[Legalpower],[hairnumber], 1 PersistStatus";
            string strTables = "PelneLor_GarrenixHy";
            string strPrimaryKey = "ID";
            string strOrder = "order by ID Desc";

            // The rows are newest ID first, and RecordCount and PageCount are filled by this call.
            DataTable dt = DbHelper.ExecutePage(strFields, strTables, strPrimaryKey, strOrder, PageIndex, PageSize, out RecordCount, out PageCount, null);

            return LoadListFromDataTable(dt.DefaultView);
        }
        /// <summary>
        /// Caches the select text, and an empty string means it has not been built yet.
        /// </summary>
        private string selectSequel = string.Empty;
        /// <summary>
        /// 修改本表的UPDATE时的WHERE语句
        /// </summary>
        protected string UpdateWhereSequel
        {
            get { return " Where [ID] = @ID"; }
        }
        /// <summary>
        /// 修改本表的UPDATE时的WHERE语句
        /// </summary>
        protected string UpdateWhereSequelq
        {
            get { return " Where [GarrenixID] = @ID"; }
        }
        protected string SelectSequel
        {
            get
            {
                // Because emptiness is the trigger, assigning string.Empty through the setter
                // restores the default text on the next read.
                if (selectSequel == string.Empty)
                    selectSequel = "Select [ID],[Member],[GarrenixID],[Datetime1],[Pass],[Legalpower],[hairnumber],1 PersistStatus  From [PelneLor_GarrenixHy] ";
                return selectSequel;
            }
            set
            {
                selectSequel = value;
            }
        }
        public IDbDataParameter[] ValueParas(PelneLor.Model.GarrenixHy mo)
        {
            SqlParameter[] arParms = new SqlParameter[7];
            arParms[0] = new SqlParameter("@ID", mo.ID);
            // An empty string is stored as NULL, while a null Member is not caught by this
            // comparison.
            arParms[1] = new SqlParameter("@Member", mo.Member == string.Empty ? DBNull.Value : (object)mo.Member);
            arParms[2] = new SqlParameter("@GarrenixID", mo.GarrenixID);
            arParms[3] = new SqlParameter("@Datetime1", (mo.Datetime1 == null) ? DBNull.Value : (object)mo.Datetime1);
            arParms[4] = new SqlParameter("@Pass", mo.Pass == string.Empty ? DBNull.Value : (object)mo.Pass);
            arParms[5] = new SqlParameter("@Legalpower", mo.Legalpower);
            arParms[6] = new SqlParameter("@hairnumber", mo.hairnumber);

            // Each DbType line must keep the same index as its parameter above, and it overrides
            // the type inferred from the value.
            arParms[0].DbType = System.Data.DbType.Int32;
            arParms[1].DbType = System.Data.DbType.String;
            arParms[2].DbType = System.Data.DbType.Int32;
            arParms[3].DbType = System.Data.DbType.DateTime;
            arParms[4].DbType = System.Data.DbType.String;
            arParms[5].DbType = System.Data.DbType.Int32;
            arParms[6].DbType = System.Data.DbType.Int32;
            return arParms;
        }
        public IDbDataParameter[] UpdateParas(int id)
        {
            SqlParameter[] arParms = new SqlParameter[1];
            arParms[0] = new SqlParameter("@ID", id);
            arParms[0].DbType = System.Data.DbType.Int32;

            return arParms;
        }
        public IDbDataParameter[] UpdateParas(PelneLor.Model.GarrenixHy mo)
        {
            SqlParameter[] arParms = new SqlParameter[1];
            arParms[0] = new SqlParameter("@ID", mo.ID);
            arParms[0].DbType = System.Data.DbType.String;

            return arParms;
        }
    }
}
