/*
 * Reads and writes brand rows in the PelneLor_ProBrand table, mostly through stored procedures and
 * partly through SQL text built here. Writes turn a Model.Pro_Brand into an SqlParameter array
 * with CreateParas, UpdatePara or DelPara, then run one procedure and convert its scalar result to
 * int. Reads fetch a DataTable and pass its DefaultView to LoadListFromDataTable, which builds one
 * model per row. Queries on the table directly add a constant column 1 named PersistStatus to each
 * row before the model constructor reads it. A brand's level is found by following
 * Brand_CategoriesID up at most two parents.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using PelneLor.DALProfile;
using PelneLor.IDAL;
using PelneLor.Model;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 数据层：品牌
    /// </summary>
    [Serializable]
    public class Pro_Brand : DbBase, IProBrand
    {
   
        #region 增删改
        /// <summary>
        /// The int returned is the first column of the first row the procedure yields;
        /// Convert.ToInt32 turns a null scalar into 0.
        /// </summary>
        public int Create(Model.Pro_Brand Prb)
        {
            SqlParameter[] paras = (SqlParameter[])CreateParas(Prb);
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_ProBrandCreate1", paras));
        }
        public int Delete(Model.Pro_Brand Prb)
        {
            // DelPara sends only Brand_ID, so no other field of Prb affects which row is removed.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_ProBrandDel", (SqlParameter[])DelPara(Prb)));
        }

        public int Amend(Model.Pro_Brand Prb)
        {
            // UpdatePara sends Brand_ID and all writable fields, so every one of them is written,
            // not just the ones that changed.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_ProBrandModify", (SqlParameter[])UpdatePara(Prb)));
        }

        /// <summary>
        /// 修改产品单件属性：状态
        /// </summary>
        /// <param name="uID">品牌ID</param>
        /// <param name="columnName">栏位名：State</param>
        /// <param name="value">原值：true,false</param>
        /// <returns></returns>
        public int Amend(int uID, string columnName, object value)
        {
            PelneLor.Model.Pro_Brand o = new Model.Pro_Brand();
            o.Brand_ID = uID;

            string sqlstr = "Update [PelneLor_ProBrand] set ";
            // The column name can't be a parameter, so it is placed in brackets after
            // EscapeColumnName, while the new value is passed as a parameter.
            sqlstr += "[" + EscapeColumnName(columnName) + "] =@value ";
            sqlstr += UpdateWhereSequel;

            // @Brand_ID here fills the placeholder in UpdateWhereSequel, so exactly the rows with
            // this ID are updated.
            SqlParameter[] paras = { new SqlParameter("@Value", value), new SqlParameter("@Brand_ID", uID) };
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sqlstr, paras));
        }
        /// <summary>
        /// 筛选 SQL之Where子项
        /// </summary>
        protected string UpdateWhereSequel
        {
            get { return " Where [Brand_ID] = @Brand_ID"; }
        }

        private static string EscapeColumnName(string columnName)
        {
            // Doubling each closing bracket keeps the name inside one bracketed identifier, e.g.
            // a]b becomes a]]b and is read back as a]b; null is returned unchanged.
            return columnName == null ? columnName : columnName.Replace("]", "]]");
        }
        #endregion
        #region 查询数据
        public List<Model.Pro_Brand> GetId(int id)
        {
            SqlParameter[] parm = { new SqlParameter("@Brand_ID", id) };
            System.Data.DataTable dataTable = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_getProBrand1", parm).Tables[0];
            // Returns an empty list when the procedure yields no rows.
            return LoadListFromDataTable(dataTable.DefaultView);
        }

        public List<Model.Pro_Brand> GetAll()
        {
            System.Data.DataTable dataTable = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_ProBrand_all").Tables[0];
            return LoadListFromDataTable(dataTable.DefaultView);

        }
        private string selectSequel = string.Empty;
        protected string SelectSequel
        {
            get
            {
                // An empty string means not yet set, so assigning string.Empty restores this
                // default on the next read.
                if (selectSequel == string.Empty)
                    selectSequel = "Select *,1 PersistStatus  From [PelneLor_ProBrand] ";
                return selectSequel;
            }
            set { selectSequel = value; }
        }
        public List<Model.Pro_Brand> GetListByColumn(string columnName, object value)
        {
            // The select text comes from a new instance, so a value set on this instance's
            // SelectSequel is not used here.
            string sqlstr = new Pro_Brand().SelectSequel + " Where [" + EscapeColumnName(columnName) + "] =@Value ";
            SqlParameter[] parm = { new SqlParameter("@Value", value) };

            System.Data.DataTable dataTable = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sqlstr, parm).Tables[0];
            return LoadListFromDataTable(dataTable.DefaultView);
        }

        public List<Model.Pro_Brand> GetModelByClssID(string clssID)
        {
            SqlParameter[] parm = { new SqlParameter("@classID", clssID) };
            DataTable dataTable = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_getBrandByClassID", parm).Tables[0];
            return LoadListFromDataTable(dataTable.DefaultView);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Model.Pro_Brand> GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT *, 1 PersistStatus FROM PelneLor_ProBrand");
            // A blank or whitespace-only strWhere gives every row; a null strWhere throws before
            // the query runs.
            if (strWhere.Trim() != "")
            {
                // strWhere is pasted in as raw SQL text.
                strSql.Append(" where " + strWhere);
            }
            var list = new List<Model.Pro_Brand>();
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                    list.Add(new Model.Pro_Brand(row));
            }
            return list;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public List<Model.Pro_Brand> GetListByColumn(string Field, string OrdcerFields, string Condition, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // Field is the caller's column list; PersistStatus is added so each row has the column
            // the model reads.
            string columns = Field + ", 1 PersistStatus";
            string tables = "PelneLor_ProBrand ";
            if (!string.IsNullOrEmpty(Condition))
            {
                // The condition is joined to the table name because the paging helper takes the
                // FROM part as a single string.
                tables += " where " + Condition;
            }
            string key = "Brand_ID";
            // Rows are always sorted descending on OrdcerFields, e.g. Brand_px gives "order by
            // Brand_px Desc".
            string orderFiled = "order by " + OrdcerFields + " Desc";
            // RecordCount and PageCount are set by DbHelper.ExecutePage; Brand_ID is passed as the
            // key column.
            System.Data.DataTable dataTable = DbHelper.ExecutePage(columns, tables, key, orderFiled, PageIndex, PageSize, out RecordCount, out PageCount, (DbParameter[])null);
            return LoadListFromDataTable(dataTable.DefaultView);
            
        }
        protected List<Model.Pro_Brand> LoadListFromDataTable(DataView dv)
        {
            var list = new List<Model.Pro_Brand>();
            // Walks the view in its current order, so any sort or filter on the view carries into
            // the list.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                list.Add(new Model.Pro_Brand(dv[i].Row));
            }
            return list;

        }
        /// <summary>
        /// 后台添加文章弹出品牌列表检索
        /// </summary>
        /// <param name="columnName">栏位名字</param>
        /// <param name="searchKey">搜索关健词</param>
        /// <returns>返回List<Pro_Brand></returns>
        public List<Model.Pro_Brand> QuickSearch(string columnName, string searchKey)
        {
            // The key is upper-cased and trimmed first, e.g. " nike " is sent as "NIKE"; a null
            // searchKey throws here.
            SqlParameter[] parm = {  new SqlParameter("@columnName", columnName), 
                                     new SqlParameter("@Key", searchKey.ToUpper().Trim()) };
            DataTable dataTable = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_getProBrand", parm).Tables[0];
            return LoadListFromDataTable(dataTable.DefaultView);
        }

        /// <summary>
        /// 占有（拥有）某品牌的产品总数
        /// </summary>
        ///<param name="brandID">品牌ID</param>
        ///<returns>返回 string类型值</returns>
        public string countHoldPro(int brandID)
        {
            // brandID is an int, so only digits and an optional minus sign end up in the SQL text.
            string sql = "select COUNT(Pro_ID) from pelnelor_product where Brand_ID=" + brandID;
            try
            {
                // The count comes back as text, e.g. "12" for twelve products with this brand.
                return Convert.ToString(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获得当前品牌下的等级
        /// </summary>
        ///<param name="Brand_ID">品牌ID</param>
        ///<returns>返回 int类型值</returns>
        public int brandLeavel(int Brand_ID)
        {
            try
            {
                // Level 1 is also the result when any query fails or returns a value that can't
                // become an int, since the catch returns 1.
                int flag = 1;//默认一级
                string sql1 = "select Brand_CategoriesID from PelneLor_ProBrand where Brand_ID=" + Brand_ID;
                // When no row matches, the null scalar becomes 0, which is treated as having no
                // parent.
                int CategoriesID = Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql1));
                // Example: brand 7 has Brand_CategoriesID 3 and brand 3 has 0, giving level 2; if
                // brand 3 pointed to 1, the result would be 3.
                if (CategoriesID > 0)
                {
                    string sql2 = "select Brand_CategoriesID from PelneLor_ProBrand where Brand_ID=" + CategoriesID;
                    int nextID = Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql2));
                    // Only two steps are followed, so any deeper chain still counts as level 3.
                    if (nextID > 0)
                    {
                        flag = 3;//第三级
                    }
                    else
                    {
                        flag = 2;//第二级
                    }
                }
                return flag;
            }
            catch
            {
                return 1;
            }
           
        }

        #endregion
        public IDbDataParameter[] CreateParas(PelneLor.Model.Pro_Brand Prb)
        {
            SqlParameter[] parms = new SqlParameter[8];
            // Empty strings are sent as DBNull, so an unfilled text field is stored as NULL, not
            // as an empty string.
            parms[0] = new SqlParameter("@Brand_Name", (Prb.Brand_Name != string.Empty) ? Prb.Brand_Name : (object)DBNull.Value);
            parms[1] = new SqlParameter("@Brand_ProCategoriesID", (Prb.Brand_ProCategoriesID != string.Empty) ? Prb.Brand_ProCategoriesID : (object)DBNull.Value);
            // Int and bool fields have no empty marker and are always sent as their values,
            // including 0 and false.
            parms[2] = new SqlParameter("@Brand_CategoriesID", (Prb.Brand_CategoriesID));
            parms[3] = new SqlParameter("@Brand_Attirbute", (Prb.Brand_Attirbute != string.Empty) ? Prb.Brand_Attirbute : (object)DBNull.Value);
            parms[4] = new SqlParameter("@Brand_Description", (Prb.Brand_Description != string.Empty) ? Prb.Brand_Description : (object)DBNull.Value);
            parms[5] = new SqlParameter("@Brand_WhetherCa", (Prb.Brand_WhetherCa));
            parms[6] = new SqlParameter("@Brand_Images", (Prb.Brand_Images != string.Empty) ? Prb.Brand_Images : (object)DBNull.Value);
            parms[7] = new SqlParameter("@Brand_px", (Prb.Brand_px));
            // Types are set after construction so each parameter has a fixed type rather than one
            // inferred from its value, which is DBNull for unfilled text.
            parms[0].DbType = DbType.String;
            parms[1].DbType = DbType.String;
            parms[2].DbType = DbType.Int32;
            parms[3].DbType = DbType.String;
            parms[4].DbType = DbType.String;
            parms[5].DbType = DbType.Boolean;
            parms[6].DbType = DbType.String;
            parms[7].DbType = DbType.Int32;
            return parms;
        }

        public IDbDataParameter[] UpdatePara(PelneLor.Model.Pro_Brand Prb)
        {
            SqlParameter[] parms = new SqlParameter[9];
            // Brand_ID comes first here and identifies the row to update; the rest follow the
            // order of CreateParas.
            parms[0] = new SqlParameter("@Brand_ID", Prb.Brand_ID);
            parms[1] = new SqlParameter("@Brand_Name", (Prb.Brand_Name != string.Empty) ? Prb.Brand_Name : (object)DBNull.Value);
            parms[2] = new SqlParameter("@Brand_ProCategoriesID", (Prb.Brand_ProCategoriesID != string.Empty) ? Prb.Brand_ProCategoriesID : (object)DBNull.Value);
            parms[3] = new SqlParameter("@Brand_CategoriesID", (Prb.Brand_CategoriesID));
            parms[4] = new SqlParameter("@Brand_Attirbute", (Prb.Brand_Attirbute != string.Empty) ? Prb.Brand_Attirbute : (object)DBNull.Value);
            parms[5] = new SqlParameter("@Brand_Description", (Prb.Brand_Description != string.Empty) ? Prb.Brand_Description : (object)DBNull.Value);
            parms[6] = new SqlParameter("@Brand_WhetherCa", (Prb.Brand_WhetherCa));
            parms[7] = new SqlParameter("@Brand_Images", (Prb.Brand_Images != string.Empty) ? Prb.Brand_Images : (object)DBNull.Value);
            parms[8] = new SqlParameter("@Brand_px", Prb.Brand_px);
            parms[0].DbType = DbType.Int32;
            parms[1].DbType = DbType.String;
            // Brand_ProCategoriesID is a string field, so it is typed String like the other text
            // fields.
            parms[2].DbType = DbType.String;
            parms[3].DbType = DbType.Int32;
            parms[4].DbType = DbType.String;
            parms[5].DbType = DbType.String;
            parms[6].DbType = DbType.Boolean;
            parms[7].DbType = DbType.String;
            parms[8].DbType = DbType.Int32;
            return parms;
        }

        public IDbDataParameter[] DelPara(PelneLor.Model.Pro_Brand Prb)
        {
            SqlParameter[] parms = new SqlParameter[1];
            // Int32 matches the int used as @Brand_ID in the direct SQL queries above.
            parms[0] = new SqlParameter("@Brand_ID", Prb.Brand_ID);
            parms[0].DbType = DbType.Int32;
            return parms;
        }
    }
}
