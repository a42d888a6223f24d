/*
 * Maps the PelneLor_GarrenixRelease table to and from PelneLor.Model.GarrenixRelease objects
 * through SqlHelper and DbHelper, using the connection string from Configuration. Writes take
 * their parameters from ValueParas or UpdateParas, and Delete, Amend and GetId share the " Where
 * [ID] = @ID" clause from UpdateWhereSequel, so each of them needs an @ID parameter. Reads either
 * run the cached SelectSequel text, which adds a constant PersistStatus column of 1, or call
 * DbHelper.ExecutePage for paging. Every DataTable result becomes a list through
 * LoadListFromDataTable, one model per row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using PelneLor.Model;
using PelneLor.DBUtility;
using PelneLor.IDAL;
using PelneLor.DALProfile;

namespace PelneLor.SQLServerDAL
{
    public class GarrenixRelease : DbBase, IGarrenixRelease
    {
        #region IGarrenixRelease 成员

        /// <summary>
        /// Inserts every column except ID, taking the values from ValueParas.
        /// </summary>
        public int Create(PelneLor.Model.GarrenixRelease mo)
        {
            string sqlInst = "Insert into [PelneLor_GarrenixRelease](";
            sqlInst += "[Member],[GarrenixID],[Headline],[Contents],[Picture],[Sctime],[Number])";
            sqlInst += "Values(@Member,@GarrenixID,@Headline,@Contents,@Picture,@Sctime,@Number)";
            // ValueParas also supplies @ID, which the INSERT text never references, so the ID of
            // the model passed in has no effect on the new row.
            SqlParameter[] paras =(SqlParameter[])this.ValueParas(mo);
            // The statement has no trailing SELECT, so the scalar result carries no new identity
            // value, and Convert.ToInt32 turns a null result into 0.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sqlInst, paras));
        }

        public int Delete(int id)
        {
            string sqlUpdate=string.Empty;
            sqlUpdate = "Delete From [PelneLor_GarrenixRelease]" + UpdateWhereSequel;
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sqlUpdate, (SqlParameter[])UpdateParas(id)));
        }

        public int Amend(PelneLor.Model.GarrenixRelease mo)
        {
            string sqlUpdate = "Update [PelneLor_GarrenixRelease] set ";
            sqlUpdate += "[Member]=@Member,[GarrenixID]=@GarrenixID,[Headline]=@Headline,[Contents]=@Contents,[Picture]=@Picture,[Sctime]=@Sctime,[Number]=@Number ";
            sqlUpdate += UpdateWhereSequel;
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sqlUpdate, (SqlParameter[])ValueParas(mo)));
        }

        public int Amend(int id, string columnName, object value)
        {
            string sqlUpdate = "Update [PelneLor_GarrenixRelease] set ";
            // QuoteColumn doubles each closing bracket, so a column name such as a]b becomes
            // [a]]b] and stays one bracketed identifier. A null name becomes [].
            sqlUpdate = sqlUpdate + "[" + QuoteColumn(columnName) + "] =@Value";
            sqlUpdate += UpdateWhereSequel;
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@Value", value), new SqlParameter("@ID", id) };
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sqlUpdate, paras));
        }

        private static string QuoteColumn(string columnName)
        {
            return columnName == null ? string.Empty : columnName.Replace("]", "]]");
        }

        /// <summary>
        /// Backing field for SelectSequel. An empty string means "not built yet", so setting the
        /// property to empty brings back the default query on the next read.
        /// </summary>
        private string selectSequel = string.Empty;
        protected string SelectSequel
        {
            get
            {
                if (selectSequel == string.Empty)
                    selectSequel = "Select [ID],[Member],[GarrenixID],[Headline],[Contents],[Picture],[Sctime],[Number],1 PersistStatus  From [PelneLor_GarrenixRelease] ";
                return selectSequel;
            }
            set { selectSequel = value; }
        }

        public List<PelneLor.Model.GarrenixRelease> GetAllq()
        {
            // Reads SelectSequel from a new instance, so a value set on this instance is not used
            // here or in GetListByColumn. GetId uses this instance's value.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, new GarrenixRelease().SelectSequel).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        public List<PelneLor.Model.GarrenixRelease> GetListByColumn(string columnName, object value)
        {
            string sqlSelect = new GarrenixRelease().SelectSequel + " Where [" + QuoteColumn(columnName) + "] =@Value ";
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@Value", value) };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sqlSelect, paras).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        /// <summary>
        /// Builds one model per row, in the order of the view, and returns an empty list when the
        /// view has no rows.
        /// </summary>
        protected List<PelneLor.Model.GarrenixRelease> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.GarrenixRelease> lt = new List<PelneLor.Model.GarrenixRelease>();
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                lt.Add(new PelneLor.Model.GarrenixRelease(dv[i].Row));
            }
            return lt;
        }


        /// <summary>
        /// Returns one page of rows whose given column equals the value, newest ID first, and
        /// reports the totals through RecordCount and PageCount.
        /// </summary>
        public List<PelneLor.Model.GarrenixRelease> GetListByColumnb(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            string sqlSelect = " [ID],[Member],[GarrenixID],[Headline],[Contents],[Picture],[Sctime],[Number], 1 PersistStatus";
            // The filter is folded into the table-name argument, because ExecutePage takes no
            // separate WHERE argument. The @Value parameter is passed along with it.
            string sqlTableName = "PelneLor_GarrenixRelease where [" + QuoteColumn(columnName) + "] =@Value";
            string sqlPK = "ID";
            string sqlOrderBy = "order by ID Desc";
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@Value", value) };
            DataTable dt = DbHelper.ExecutePage(sqlSelect, sqlTableName, sqlPK, sqlOrderBy, PageIndex, PageSize, out RecordCount, out PageCount, paras);
            return LoadListFromDataTable(dt.DefaultView);
        }

        /// <summary>
        /// Returns every column of every row, or only the rows that match strWhere when it is not
        /// blank. strWhere goes straight into the SQL text after " where ".
        /// </summary>
        public List<PelneLor.Model.GarrenixRelease> GetListtj(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select *  ");
            strSql.Append(" from PelneLor_GarrenixRelease");
            // Whitespace-only input adds no WHERE clause. A null strWhere throws here, because
            // Trim is called on it.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            List<PelneLor.Model.GarrenixRelease> lt = new List<PelneLor.Model.GarrenixRelease>();
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    lt.Add(new PelneLor.Model.GarrenixRelease(dr));
                }
            }
            return lt;
        }

        /// <summary>
        /// Returns at most 20 rows. The caller's text is appended with no keyword in front, so it
        /// must start with its own clause, for example "where Number &gt; 0" or "order by ID desc".
        /// </summary>
        public List<PelneLor.Model.GarrenixRelease> GetListpx(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 20 * ");
            strSql.Append(" from PelneLor_GarrenixRelease ");
          
            if (strWhere.Trim() != "")
            {
                strSql.Append(strWhere);
            }
            List<PelneLor.Model.GarrenixRelease> lt = new List<PelneLor.Model.GarrenixRelease>();
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    lt.Add(new PelneLor.Model.GarrenixRelease(dr));
                }
            }
            return lt;
        }
        public List<PelneLor.Model.GarrenixRelease> GetListpx1(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Works the same way as GetListpx, but caps the result at 10 rows.
            strSql.Append("select top 10 * ");
            strSql.Append(" from PelneLor_GarrenixRelease ");

            if (strWhere.Trim() != "")
            {
                strSql.Append(strWhere);
            }
            List<PelneLor.Model.GarrenixRelease> lt = new List<PelneLor.Model.GarrenixRelease>();
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    lt.Add(new PelneLor.Model.GarrenixRelease(dr));
                }
            }
            return lt;
        }
        /// <summary>
        /// Never returns null. If no row has the ID, the result is a fresh model whose only set
        /// field is ID, so callers have to check the other fields to tell a miss apart.
        /// </summary>
        public PelneLor.Model.GarrenixRelease GetId(int uID)
        {
            PelneLor.Model.GarrenixRelease bd = new PelneLor.Model.GarrenixRelease();
            bd.ID = uID;
            string sqlSelect = SelectSequel + UpdateWhereSequel;
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@ID", uID) };
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sqlSelect, paras);
            if (ds.Tables[0].Rows.Count == 0)
            {
                return bd;
            }
            else
            {
                // Only the first row is loaded. ID is the filter column, so at most one row is
                // expected.
                bd.LoadFromDataRow(ds.Tables[0].Rows[0]);
                return bd;
            }
        }
        #endregion
        /// <summary>
        /// Returns one page of all rows, newest ID first. Null is passed as the parameter array
        /// because the query has no filter.
        /// </summary>
        public List<PelneLor.Model.GarrenixRelease> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            string sqlSelect = "[ID],[Member],[GarrenixID],[Headline],[Contents],[Picture],[Sctime],[Number], 1 PersistStatus";
            string sqlTableName = "PelneLor_GarrenixRelease";
            string sqlPK = "ID";
            string sqlOrderBy = "order by ID Desc";
            DataTable dt = DbHelper.ExecutePage(sqlSelect, sqlTableName, sqlPK, sqlOrderBy, PageIndex, PageSize, out RecordCount, out PageCount, null);
            return LoadListFromDataTable(dt.DefaultView);
        }
        protected string UpdateWhereSequel
        {
            get
            {
                return " Where [ID] = @ID";
            }
        }
        protected string UpdateWhereSequelq
        {
            get
            {
                return " Where [GarrenixID] = @ID";
            }
        }
        #region Update and others Method
        /// <summary>
        /// Builds the full parameter set for Create and Amend. Empty strings go to the database as
        /// NULL. The value of Number is always sent as it is.
        /// </summary>
        public IDbDataParameter[] ValueParas(PelneLor.Model.GarrenixRelease mo)
        {
            SqlParameter[] Paras = new SqlParameter[] {
				new SqlParameter("@ID",mo.ID),
				new SqlParameter("@Member",(mo.Member==string.Empty)?(object)DBNull.Value:mo.Member),
				new SqlParameter("@GarrenixID",mo.GarrenixID),
				new SqlParameter("@Headline",(mo.Headline==string.Empty)?(object)DBNull.Value:mo.Headline),
				new SqlParameter("@Contents",(mo.Contents==string.Empty)?(object)DBNull.Value:mo.Contents),
				new SqlParameter("@Picture",(mo.Picture==string.Empty)?(object)DBNull.Value:mo.Picture),
				new SqlParameter("@Sctime",(mo.Sctime==null)?(object)DBNull.Value:mo.Sctime),
				new SqlParameter("@Number",mo.Number)};
            // Each DbType is set by array position, so reordering the parameters above means
            // reordering these lines too. Otherwise the wrong column types are sent.
            Paras[0].DbType = DbType.Int32;
            Paras[1].DbType = DbType.String;
            Paras[2].DbType = DbType.Int32;
            Paras[3].DbType = DbType.String;
            Paras[4].DbType = DbType.String;
            Paras[5].DbType = DbType.String;
            Paras[6].DbType = DbType.DateTime;
            Paras[7].DbType = DbType.Int32;
            return Paras;
        }
        public IDbDataParameter[] UpdateParas(int id)
        {
            SqlParameter[] Paras = new SqlParameter[]
			{
				new SqlParameter("@ID",id)};
            Paras[0].DbType = DbType.Int32;
            return Paras;
        }
        public IDbDataParameter[] UpdateParas(PelneLor.Model.GarrenixHy mo)
        {
            SqlParameter[] Paras = new SqlParameter[] { new SqlParameter("@ID", mo.ID) };
            Paras[0].DbType = DbType.String;
            return Paras;
        }
        #endregion
    }
}
