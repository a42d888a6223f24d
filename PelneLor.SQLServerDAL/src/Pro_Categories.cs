/*
 * Performs data access for product categories, mixing stored procedures (create, delete, modify
 * and most lookups) with inline SQL text (child delete, single-column update, filtered and top-N
 * lists, ID-list names and brand lookup). Result rows become model objects through the model's
 * DataRow constructor, either via LoadListFromDataTable or via a direct loop over the rows. Insert
 * parameters come from ValueParas, and modify parameters come from UpdateWherePara, which places
 * @ProC_ID before the same three value parameters. The class holds no fields, so every call stands
 * alone on Configuration.ConnectionString.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.Model;
using System.Text;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 分类管理
    /// </summary>
    [Serializable]
    public class Pro_Categories : IProCategories
    {
        #region IYXShop_ProCategories 成员

        public int Create(PelneLor.Model.Pro_Categories Proc)
        {
            SqlParameter[] parms = (SqlParameter[])ValueParas(Proc);
            // The result is the first column of the first row the procedure returns, converted to
            // int; if nothing is returned, Convert.ToInt32(null) gives 0.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_ProCategoriesInsert", parms));
        }
         /// <summary>
        ///通过ID删除单个分类 
        /// </summary>
        /// <param name="Proc"></param>
        public int Delete(PelneLor.Model.Pro_Categories Proc)
        {
            SqlParameter[] parms = { new SqlParameter("@ProC_ID", Proc.ProC_ID) };
            // Only @ProC_ID is sent, and the return value is the affected-row count reported by
            // ExecuteNonQuery.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_ProCategoriesDel", parms));
        }
        //删除下级分类
        public void Delete(int ID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete PelneLor_ProCategories ");
            // Removes rows whose ProC_FatherID equals ID, so only direct children go; the row with
            // that ID and any deeper descendants are left as they are.
            strSql.Append(" where ProC_FatherID=@ID ");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)  };
            parameters[0].Value = ID;
            SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }
        /// <summary>
        ///修改单个分类信息
        /// </summary>
        /// <param name="Proc"></param>
        public int Amend(PelneLor.Model.Pro_Categories Proc)
        {
            // UpdateWherePara supplies the key together with the name, father ID and description,
            // so the procedure receives the full row.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_ProCategoriesModify", (SqlParameter[])UpdateWherePara(Proc)));
        }
        /// <summary>
        /// 通过ID修改某一列 
        /// </summary>
        /// <param name="uID">分类ID</param>
        /// <param name="columnName">列名</param>
        public int Amend(int uID, string columnName, object value)
        {
            string sql = "Update [PelneLor_ProCategories] set ";
            // The column name is bracket-quoted with each ] doubled, for example "x]y" becomes
            // [x]]y]. The value goes in as a parameter, and UpdateWhereSequel limits the update to
            // the row with ProC_ID = uID.
            sql = sql + "[" + columnName.Replace("]", "]]") + "] =@value ";
            sql += UpdateWhereSequel;
            SqlParameter[] parms = { new SqlParameter("@Value", value), new SqlParameter("@ProC_ID", uID) };
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sql, parms));
        }
        /// <summary>
        /// 通过主键返回某一个
        /// </summary>
        /// <param name="yx_ID"></param>
        /// <returns></returns>
        public List<PelneLor.Model.Pro_Categories> GetId(int yx_ID)
        {
            SqlParameter[] parms = { new SqlParameter("@ProC_ID", yx_ID) };
            // Returns a list even though at most one key is requested; callers take the first
            // element, and an unknown key gives an empty list.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_getProCategories1", parms).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        /// <summary>
        /// 获取所有的分类信息 
        /// </summary>
        /// <returns></returns>
        public List<PelneLor.Model.Pro_Categories> GetAll()
        {
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_getProCategories").Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }

        public List<PelneLor.Model.Pro_Categories> GetAlla()
        {
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_getall").Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        public DataSet PelneLor_getClassByIDList(string IDList)
        {
            List<string> ids = new List<string>();
            // Each comma-separated piece is trimmed of spaces and single quotes and kept only if
            // it parses as an int, then rewritten from the parsed number, so only digits, signs
            // and commas reach the IN list. Example: "1, '2',x,3" becomes "1,2,3". A null input is
            // treated as empty.
            foreach (string part in (IDList ?? string.Empty).Split(','))
            {
                int id;
                if (int.TryParse(part.Trim().Trim('\''), out id))
                {
                    ids.Add(id.ToString());
                }
            }
            string sql = "select ProC_Name from PelneLor_ProCategories where ProC_ID in (" + string.Join(",", ids.ToArray()) + ")";
            return SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql);
        }

        /// <summary>
        /// 通过列名和值返回列表
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        public List<PelneLor.Model.Pro_Categories> GetListByColumn(string columnName, object value)
        {
            // The column name is passed to the stored procedure as a value, @columnName, not
            // spliced into SQL here.
            SqlParameter[] parms = { new SqlParameter("@columnName", columnName), new SqlParameter("@Value", value) };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_getProCategories2", parms).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        /// <summary>
        ///通过条件返回列表 
        /// </summary>
        /// <param name="strWhere">条件组装</param>
        /// <returns></returns>
        public List<PelneLor.Model.Pro_Categories> GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM PelneLor_ProCategories");
            // strWhere is appended verbatim after " where "; an empty or blank string means no
            // filter. It must not be null, because Trim is called on it. An empty result gives an
            // empty list.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            List<PelneLor.Model.Pro_Categories> list = new List<PelneLor.Model.Pro_Categories>();
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    list.Add(new PelneLor.Model.Pro_Categories(row));
                }
            }
            return list;
        }



        public List<PelneLor.Model.Pro_Categories> GetListgs(string strWhere,string top)
        {
            StringBuilder strSql = new StringBuilder();
            // int.Parse throws a FormatException for non-numeric input, so only an integer ever
            // reaches the TOP clause: " 5 " gives "SELECT top 5 * FROM ...".
            int topCount = int.Parse(top.Trim());
            strSql.Append("SELECT top "+topCount+" * FROM PelneLor_ProCategories");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            List<PelneLor.Model.Pro_Categories> list = new List<PelneLor.Model.Pro_Categories>();
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    list.Add(new PelneLor.Model.Pro_Categories(row));
                }
            }
            return list;
        }



        protected List<PelneLor.Model.Pro_Categories> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.Pro_Categories> moList = new List<PelneLor.Model.Pro_Categories>();

            for (int i = 0; i <= dv.Count - 1; i++)
            {
                moList.Add(new PelneLor.Model.Pro_Categories(dv[i].Row));
            }
            return moList;
        }
        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="searchKey">搜索</param>
        /// <returns></returns>
        public List<PelneLor.Model.Pro_Categories> QuickSearch(string columnName, string searchKey)
        {
            SqlParameter[] parms = { new SqlParameter("@columnName", columnName), new SqlParameter("@Key", searchKey) };
            // Uses the same procedure name as GetAll but sends @columnName and @Key, so the
            // procedure must accept them.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_getProCategories", parms).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        /// <summary>
        ///产品分类中品牌绑定
        /// </summary>
        /// <param name="classID">类别</param>
        /// <returns></returns>
        public DataSet getHoldBrand(string classID)
        {
            // Brand_ProCategoriesID holds a comma list, and padding both sides with commas matches
            // whole entries only. For example ",3,12,7," LIKE "%,12,%" matches, while class "1"
            // does not match "12". A null classID is sent as an empty string.
            string sql = "select Brand_Name,Brand_ID from PelneLor_ProBrand where ','+Brand_ProCategoriesID+',' like '%,'+@ClassID+',%'";
            SqlParameter[] parms = { new SqlParameter("@ClassID", classID ?? string.Empty) };
            try
            {
                return SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql, parms);
            }
            catch
            {
                // Any failure returns null instead of throwing, so callers must check for null
                // before using the result.
                return null;
            }
        }
        #endregion

        #region property

        /// <summary>
        /// 修改语句
        /// </summary>
        protected string UpdateWhereSequel
        {
            get
            {
                return " Where [ProC_ID] = @ProC_ID";
            }
        }

        #endregion

        #region IPersistent 成员
        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="Proc"></param>
        /// <returns></returns>
        protected IDbDataParameter[] ValueParas(PelneLor.Model.Pro_Categories Proc)
        {
            SqlParameter[] parms ={
            	new SqlParameter("@ProC_Name",Proc.ProC_CategroiesName==string.Empty?(object)DBNull.Value:Proc.ProC_CategroiesName),
                new SqlParameter("@ProC_FatherID",Proc.ProC_CategroiesID== null?(object)DBNull.Value:Proc.ProC_CategroiesID), 
                new SqlParameter("@ProC_Description",Proc.ProC_Description==string.Empty?(object)DBNull.Value:Proc.ProC_Description)
            };
            parms[0].DbType = DbType.String;
            parms[1].DbType = DbType.Int32;
            parms[2].DbType = DbType.String;
            return parms;
        }
        /// <summary>
        /// 修改条件
        /// </summary>
        /// <param name="Proc"></param>
        /// <returns></returns>
        protected IDbDataParameter[] UpdateWherePara(PelneLor.Model.Pro_Categories Proc)
        {
            // @ProC_ID comes first here, so the DbType indexes below are one higher than in
            // ValueParas; keep the two in step when adding a column.
            SqlParameter[] parms ={
                new SqlParameter("@ProC_ID",Proc.ProC_ID), 
            	new SqlParameter("@ProC_Name",Proc.ProC_CategroiesName==string.Empty?(object)DBNull.Value:Proc.ProC_CategroiesName),
                new SqlParameter("@ProC_FatherID",Proc.ProC_CategroiesID== null?(object)DBNull.Value:Proc.ProC_CategroiesID), 
                new SqlParameter("@ProC_Description",Proc.ProC_Description==string.Empty?(object)DBNull.Value:Proc.ProC_Description)
            };
            parms[0].DbType = DbType.Int32;
            parms[1].DbType = DbType.String;
            parms[2].DbType = DbType.Int32;
            parms[3].DbType = DbType.String;
            return parms;
        }
        /// <summary>
        ///求前几行数据
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public List<PelneLor.Model.Pro_Categories> GetListxp(int strtop, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top  " + strtop + "  *  ");
            strSql.Append(" from PelneLor_ProCategories");
            // Unlike GetList, no " where " is inserted: strWhere is appended directly after the
            // table name. A caller must pass a leading space and the keyword, for example " where
            // ProC_FatherID=0" or " order by ProC_ID". A null strWhere throws.
            if (strWhere.Trim() != "")
            {
                strSql.Append(strWhere);
            }
            List<PelneLor.Model.Pro_Categories> list = new List<PelneLor.Model.Pro_Categories>();
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    list.Add(new PelneLor.Model.Pro_Categories(row));
                }
            }
            return list;
        }
        #endregion


    }
}
