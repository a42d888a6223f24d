/*
 * Reads and writes rows of the PelneLor_GarrenixEstablish table on SQL Server and maps them to and
 * from the model class of the same name. Each write builds a SQL text statement and takes its
 * parameters from ValueParas or UpdateParas. It runs the statement through SqlHelper against
 * Configuration.ConnectionString and returns the count selected by @@ROWCOUNT. Reads run
 * SelectSequel or an ad hoc query, then turn each DataRow into a model through
 * LoadListFromDataTable or the model's DataRow constructor. Paged reads hand a field list, a
 * primary key and an ordering to DbHelper.ExecutePage, which also fills the record and page
 * counts.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using PelneLor.DALProfile;
using PelneLor.IDAL;
using PelneLor.Model;


namespace PelneLor.SQLServerDAL
{
    public class GarrenixEstablish : DbBase, IGarrenixEstablish
    {
        public int Create(PelneLor.Model.GarrenixEstablish mo)
        {
            string sql = "Insert into [PelneLor_GarrenixEstablish](";
            sql += "[Member],[GarrenixID],[Datetime],[Garrenixname],[Garrenixnamegj],[Province],[City],[Opengrade],[Joinaway],[Picture],[Briefintroduction],[Area],[Announce])";
            sql += "Values(@Member,@GarrenixID,@Datetime,@Garrenixname,@Garrenixnamegj,@Province,@City,@Opengrade,@Joinaway,@Picture,@Briefintroduction,@Area,@Announce);select @@ROWCOUNT";
            SqlParameter[] paras = (SqlParameter[])ValueParas(mo);
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, paras));
        }

        public int Delete(int id)
        {
            string sql = string.Empty;
            // UpdateWhereSequel starts with a space, so plain concatenation gives "Delete From
            // [PelneLor_GarrenixEstablish] Where [ID] = @ID". UpdateParas(id) supplies @ID typed
            // as Int32, and the result is 0 when no row has that ID.
            sql = "Delete From [PelneLor_GarrenixEstablish]" + UpdateWhereSequel + ";select @@ROWCOUNT";
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, (SqlParameter[])UpdateParas(id)));
        }

        public int Amend(PelneLor.Model.GarrenixEstablish mo)
        {
            string sql = "Update [PelneLor_GarrenixEstablish] set ";
            sql += "[Member]=@Member, [GarrenixID]=@GarrenixID, [Datetime]=@Datetime, [Garrenixname]=@Garrenixname,[Garrenixnamegj]=@Garrenixnamegj,[Province]=@Province,[City]=@City,[Opengrade]=@Opengrade,[Joinaway]=@Joinaway,[Picture]=@Picture,[Briefintroduction]=@Briefintroduction,[Area]=@Area,[Number]=@Number,[sticksnumber]=@sticksnumber,[Announce]=@Announce ";
            sql += UpdateWhereSequel + ";select @@ROWCOUNT";
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, (SqlParameter[])ValueParas(mo)));
        }

        public int Amend(int id, string columnName, object value)
        {
            string sql = "Update [PelneLor_GarrenixEstablish] set ";
            // The column name is wrapped in brackets with each ] doubled, so "a]b" becomes [a]]b].
            // A null name becomes [], which the server rejects. The value itself always travels as
            // the @Value parameter.
            sql += "[" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value";
            sql += UpdateWhereSequel + ";select @@ROWCOUNT";

            SqlParameter[] paras = {
					new SqlParameter("@Value",value),
					new SqlParameter("@ID",id)
			};

            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, paras));

        }

        public List<PelneLor.Model.GarrenixEstablish> GetAllq()
        {
            // SelectSequel is read from a fresh instance, so a query assigned to this instance's
            // SelectSequel is not used here.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, new GarrenixEstablish().SelectSequel).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }


        public List<PelneLor.Model.GarrenixEstablish> GetListByColumn(string columnName, object value)
        {
            // Uses the same bracket escaping as Amend(id, columnName, value); the match is exact
            // equality against @Value.
            string sql = new GarrenixEstablish().SelectSequel + " Where [" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value ";
            SqlParameter[] paras =
				{
					new SqlParameter("@Value",value)
				};
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql, paras).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }

        /// <summary>
        /// Builds one model per row in view order; an empty view yields an empty list, never null.
        /// </summary>
        protected List<PelneLor.Model.GarrenixEstablish> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.GarrenixEstablish> list = new List<PelneLor.Model.GarrenixEstablish>();
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                list.Add((new PelneLor.Model.GarrenixEstablish(dv[i].Row)));
            }
            return list;
        }

        public List<PelneLor.Model.GarrenixEstablish> GetListByColumnb(string Condition, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {

            // Condition is passed to ExecutePage in the position where GetAll passes the table
            // name, and it is also bound as @Value. The field list leaves out Announce, unlike
            // GetAll and SelectSequel, and rows come newest Datetime first.
            object condition = Condition;
            string fields = "[ID],[Member],[GarrenixID],[Datetime],[Garrenixname],[Garrenixnamegj],[Province],[City],[Opengrade],[Joinaway],[Picture],[Briefintroduction],[Area],[Number],[sticksnumber],[Recommend],[Merchandise], 1 PersistStatus";
            string primaryKey = "ID";
            string orderBy = "order by Datetime Desc";

            SqlParameter[] paras =
				{
					new SqlParameter("@Value",condition)
				};
            DataTable dt = DbHelper.ExecutePage(fields, Condition, primaryKey, orderBy, PageIndex, PageSize, out RecordCount, out PageCount, paras);
            return LoadListFromDataTable(dt.DefaultView);
        }

        public GarrenixEstablish() { }

        /// <summary>
        /// Always returns a model. When no row matches, the model holds only the requested ID and
        /// its other fields keep their constructor defaults, so callers cannot test for null to
        /// detect a missing row.
        /// </summary>
        public PelneLor.Model.GarrenixEstablish GetId(int uID)
        {
            PelneLor.Model.GarrenixEstablish mo = new PelneLor.Model.GarrenixEstablish();
            mo.ID = uID;
            string sql = SelectSequel + UpdateWhereSequel;
            SqlParameter[] paras =
				{
					new SqlParameter("@ID",uID)
				};
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql, paras);
            if (ds.Tables[0].Rows.Count == 0)
                return mo;
            mo.LoadFromDataRow(ds.Tables[0].Rows[0]);
            return mo;
        }

        public List<PelneLor.Model.GarrenixEstablish> GetListtj(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select b.id,a.* ,a.id as sl ");
            // The right outer join keeps every PelneLor_GarrenixHy row. For a GarrenixID with no
            // matching establishment, the a.* columns come back null while b.id is still present,
            // and a.id is also exposed under the alias sl.
            strSql.Append(" from dbo.PelneLor_GarrenixEstablish a RIGHT OUTER JOIN dbo.PelneLor_GarrenixHy b ON a.ID = b.GarrenixID");
            // strWhere is appended as SQL text after " where ", and a null strWhere throws at
            // Trim. A blank value returns all joined rows.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            List<PelneLor.Model.GarrenixEstablish> li = new List<PelneLor.Model.GarrenixEstablish>();
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    li.Add(new PelneLor.Model.GarrenixEstablish(dr));
                }
            }
            return li;
        }
        public List<PelneLor.Model.GarrenixEstablish> GetListqz(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" from PelneLor_GarrenixEstablish ");
            // A non-blank strWhere is appended after "where" as SQL text; a blank one returns
            // every row of the table.
            if (strWhere.Trim() != "")
            {
                strSql.Append("where " + strWhere);
            }
            List<PelneLor.Model.GarrenixEstablish> li = new List<PelneLor.Model.GarrenixEstablish>();
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    li.Add(new PelneLor.Model.GarrenixEstablish(dr));
                }
            }
            return li;
        }
        public List<PelneLor.Model.GarrenixEstablish> GetListpx(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Returns at most ten rows.
            strSql.Append("select top 10 * ");
            strSql.Append(" from PelneLor_GarrenixEstablish ");
            if (strWhere.Trim() != "")
            {
                // Unlike GetListqz, no "where" keyword is added here, so the caller passes the
                // whole tail of the statement, including any WHERE or ORDER BY.
                strSql.Append(strWhere);
            }
            List<PelneLor.Model.GarrenixEstablish> li = new List<PelneLor.Model.GarrenixEstablish>();
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    li.Add(new PelneLor.Model.GarrenixEstablish(dr));
                }
            }
            return li;
        }


        public List<PelneLor.Model.GarrenixEstablish> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            string fields = "[ID],[Member],[GarrenixID],[Datetime],[Garrenixname],[Garrenixnamegj],[Province],[City],[Opengrade],[Joinaway],[Picture],[Briefintroduction],[Area],[Number],[sticksnumber],[Recommend],[Merchandise],[Announce], 1 PersistStatus";
            string tables = "PelneLor_GarrenixEstablish";
            string primaryKey = "ID";
            string orderBy = "order by ID Desc";
            // Pages over the whole table, newest ID first, and passes null instead of a parameter
            // array because the query has no placeholders.
            DataTable dt = DbHelper.ExecutePage(fields, tables, primaryKey, orderBy, PageIndex, PageSize, out RecordCount, out PageCount, null);
            return LoadListFromDataTable(dt.DefaultView);
        }

        /// <summary>
        /// Shared by Delete, Amend and GetId; the leading space lets it follow a table name or a
        /// SET list directly.
        /// </summary>
        protected string UpdateWhereSequel
        {
            get { return " Where [ID] = @ID"; }
        }
        private string selectSequel = string.Empty;
        protected string SelectSequel
        {
            get
            {
                // Built lazily on first read. Assigning string.Empty makes the next read fall back
                // to this default query. Every row read this way carries the constant column 1
                // PersistStatus.
                if (selectSequel == string.Empty)
                    selectSequel = "Select [ID],[Member],[GarrenixID],[Datetime],[Garrenixname],[Garrenixnamegj],[Province],[City],[Opengrade],[Joinaway],[Picture],[Briefintroduction],[Area],[Number],[sticksnumber],[Recommend],[Merchandise],[Announce], 1 PersistStatus  From [PelneLor_GarrenixEstablish] ";
                return selectSequel;
            }
            set { selectSequel = value; }
        }

        /// <summary>
        /// Builds the full parameter set used by Create and Amend. Text fields equal to
        /// string.Empty are sent as DBNull and stored as NULL; a null string does not meet that
        /// test and is passed on as is.
        /// </summary>
        public IDbDataParameter[] ValueParas(PelneLor.Model.GarrenixEstablish mo)
        {
            SqlParameter[] paras =
				{
					new SqlParameter("@ID",mo.ID),
					(mo.Member == string.Empty)?new SqlParameter("@Member",DBNull.Value):new SqlParameter("@Member",mo.Member),
					new SqlParameter("@GarrenixID",mo.GarrenixID),
					(mo.Datetime == null)?new SqlParameter("@Datetime",DBNull.Value):new SqlParameter("@Datetime",mo.Datetime),
					(mo.Garrenixname == string.Empty)?new SqlParameter("@Garrenixname",DBNull.Value):new SqlParameter("@Garrenixname",mo.Garrenixname),
					(mo.Garrenixnamegj == string.Empty)?new SqlParameter("@Garrenixnamegj",DBNull.Value):new SqlParameter("@Garrenixnamegj",mo.Garrenixnamegj),
					(mo.Province == string.Empty)?new SqlParameter("@Province",DBNull.Value):new SqlParameter("@Province",mo.Province),
					(mo.City == string.Empty)?new SqlParameter("@City",DBNull.Value):new SqlParameter("@City",mo.City),
					(mo.Opengrade == string.Empty)?new SqlParameter("@Opengrade",DBNull.Value):new SqlParameter("@Opengrade",mo.Opengrade),
					(mo.Joinaway == string.Empty)?new SqlParameter("@Joinaway",DBNull.Value):new SqlParameter("@Joinaway",mo.Joinaway),
					(mo.Picture == string.Empty)?new SqlParameter("@Picture",DBNull.Value):new SqlParameter("@Picture",mo.Picture),
					(mo.Briefintroduction == string.Empty)?new SqlParameter("@Briefintroduction",DBNull.Value):new SqlParameter("@Briefintroduction",mo.Briefintroduction),
					(mo.Area == string.Empty)?new SqlParameter("@Area",DBNull.Value):new SqlParameter("@Area",mo.Area),
					new SqlParameter("@Number",mo.Number),
                    new SqlParameter("@sticksnumber",mo.sticksnumber),
                    new SqlParameter("@Recommend",mo.Recommend),
                    (mo.Merchandise == string.Empty)?new SqlParameter("@Merchandise",DBNull.Value):new SqlParameter("@Merchandise",mo.Merchandise),
                    (mo.Announce == string.Empty)?new SqlParameter("@Announce",DBNull.Value):new SqlParameter("@Announce",mo.Announce)

			};
            // These assignments go by array position, so adding, removing or reordering an entry
            // above means updating the indices too. Index 0 is @ID and 17 is @Announce.
            paras[0].DbType = DbType.Int32;
            paras[1].DbType = DbType.String;
            paras[2].DbType = DbType.Int32;
            paras[3].DbType = DbType.DateTime;
            paras[4].DbType = DbType.String;
            paras[5].DbType = DbType.String;
            paras[6].DbType = DbType.String;
            paras[7].DbType = DbType.String;
            paras[8].DbType = DbType.String;
            paras[9].DbType = DbType.String;
            paras[10].DbType = DbType.String;
            paras[11].DbType = DbType.String;
            paras[12].DbType = DbType.String;
            paras[13].DbType = DbType.Int32;
            paras[14].DbType = DbType.Int32;
            paras[15].DbType = DbType.Int32;
            paras[16].DbType = DbType.String;
            paras[17].DbType = DbType.String;
            return paras;
        }

        public IDbDataParameter[] UpdateParas(int id)
        {
            SqlParameter[] paras =
				{
					new SqlParameter("@ID",id)
			};
            paras[0].DbType = DbType.Int32;
            return paras;
        }


        public IDbDataParameter[] UpdateParas(PelneLor.Model.GarrenixEstablish mo)
        {
            SqlParameter[] paras =
				{
					new SqlParameter("@ID",mo.ID)
			};
            paras[0].DbType = DbType.String;
            return paras;
        }


    }
}
