/*
 * Reads and writes rows of the PelneLor_TerraceManage table. Inserts and updates take their values
 * from ValueParas. By-id statements append the " Where [TM_ID] = @TM_ID" suffix and get @TM_ID
 * from either ValueParas or UpdateParas. Paged reads hand a column list, a from-clause that may
 * carry its own where, a key and an order by to DbHelper.ExecutePage. Every select adds a constant
 * PersistStatus column of 1, and LoadListFromDataTable turns the rows into models.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using System.Collections.Generic;
using PelneLor.DALProfile;

namespace PelneLor.SQLServerDAL
{
    [Serializable]
    public class TerraceManage : DbBase, PelneLor.IDAL.ITerraceManage
    {
        public int Create(PelneLor.Model.TerraceManage tm)
        {
            string sql = "Insert into [PelneLor_TerraceManage](";
            sql = sql + "[TM_Seller], [TM_key], [TM_Expenses],[TM_Sz],[TM_name],[TM_Payment],[TM_PutoutID],[TM_PutoutTypeID],[TM_paixu],[TM_Account])";
            sql = sql + "Values(";
            sql = sql + "@TM_Seller, @TM_key, @TM_Expenses,@TM_Sz,@TM_name,@TM_Payment,@TM_PutoutID,@TM_PutoutTypeID,@TM_paixu,@TM_Account) Select scope_IDENTITY() ";
            SqlParameter[] prams = (SqlParameter[]) ValueParas(tm);
            // scope_IDENTITY() in the same batch returns the TM_ID generated by this insert, and
            // Create returns it. The @TM_ID that ValueParas also supplies is not referenced by the
            // insert.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, prams));
        }

        public int Delete(int id)
        {
            string sql = string.Empty;
            sql = "Delete From [PelneLor_TerraceManage]" + UpdateWhereSequel;
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, (SqlParameter[])UpdateParas(id)));
        }

        public int Amend(PelneLor.Model.TerraceManage tm)
        {
            string sql = "Update [PelneLor_TerraceManage] set  ";
            sql = sql + "[TM_Seller] =@TM_Seller,[TM_key] =@TM_key ,[TM_Expenses] =@TM_Expenses ,[TM_Sz]=@TM_Sz ,[TM_name] =@TM_name ,[TM_Payment] =@TM_Payment ,[TM_PutoutID] =@TM_PutoutID,[TM_PutoutTypeID] =@TM_PutoutTypeID,[TM_paixu] =@TM_paixu,[TM_Account]=@TM_Account";
            sql = sql + UpdateWhereSequel;
            // ValueParas carries @TM_ID from tm.TM_ID, so the row updated is the one whose id the
            // model holds.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, (SqlParameter[])ValueParas(tm)));
        }

        public PelneLor.Model.TerraceManage GetId(int ID)
        {
            PelneLor.Model.TerraceManage tm = new PelneLor.Model.TerraceManage();
            tm.TM_ID = ID;
            string sql = SelectSequel + UpdateWhereSequel;
            SqlParameter[] prams = { new SqlParameter("@TM_ID", ID) };
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql, prams);
            // A model is always returned. When no row matches, it carries only the TM_ID from this
            // call, so callers cannot detect a missing row by checking for null.
            if (ds.Tables[0].Rows.Count == 0) return tm;
            DataRow dr = ds.Tables[0].Rows[0];
            tm.LoadFromRow(dr);
            return tm;
        }

        public List<PelneLor.Model.TerraceManage> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // The constant "1 PersistStatus" column is added to every row; pages are ordered by
            // TM_paixu and keyed on TM_ID.
            string columns = "*, 1 PersistStatus";
            string tables = "PelneLor_TerraceManage "; string pk = "TM_ID"; string orderby = "order by TM_paixu ";
            DataTable dt = DbHelper.ExecutePage(columns, tables, pk, orderby, PageIndex, PageSize, out RecordCount, out PageCount, null);
            return LoadListFromDataTable(dt.DefaultView);
        }
        public List<PelneLor.Model.TerraceManage> getPayOnLine()
        {
            // Excludes rows whose TM_Payment is 4, and also rows where it is NULL, since NULL <> 4
            // is not true in SQL.
            string sql = "select *, 1 PersistStatus from PelneLor_TerraceManage where TM_Payment<>4";
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        public List<PelneLor.Model.TerraceManage> GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            string columns = "*, 1 PersistStatus";
            // The column name is bracketed with any ] doubled, so "a]b" becomes [a]]b] and stays
            // one identifier. The compared value is bound through @Value, and the where clause
            // travels inside the tables argument.
            string tables = "PelneLor_TerraceManage where [" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value";
            string pk = "TM_ID";
            string orderby = "order by TM_ID Desc";
            SqlParameter[] prams = { new SqlParameter("@Value", value) };
            DataTable dt = DbHelper.ExecutePage(columns, tables, pk, orderby, PageIndex, PageSize, out RecordCount, out PageCount, prams);
            return LoadListFromDataTable(dt.DefaultView);
        }

        public List<PelneLor.Model.TerraceManage> GetListwhere(string where, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            string columns = "*, 1 PersistStatus";
            // The caller's text follows "1=1", so it must begin with a connector, as in "and
            // TM_Sz=0"; blank text returns every row.
            string tables = "PelneLor_TerraceManage where 1=1  " + where;
            string pk = "TM_ID";
            string orderby = "order by TM_ID Desc";
            string value = "0";
            // @Value is bound to the string "0" and is available to any where text that references
            // it.
            SqlParameter[] prams = { new SqlParameter("@Value", value) };
            DataTable dt = DbHelper.ExecutePage(columns, tables, pk, orderby, PageIndex, PageSize, out RecordCount, out PageCount, prams);
            return LoadListFromDataTable(dt.DefaultView);
        }
        public List<PelneLor.Model.TerraceManage> GetAllPutout()
        {
            string sql = "SELECT *,1 PersistStatus FROM PelneLor_TerraceManage where TM_Sz=0";
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        protected List<PelneLor.Model.TerraceManage> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.TerraceManage> al = new List<PelneLor.Model.TerraceManage>();
            // Builds one model per row in the view's order; an empty view gives an empty list.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                al.Add(new PelneLor.Model.TerraceManage(dv[i].Row));
            }
            return al;
        }
        private string selectSequel = string.Empty;
        protected string SelectSequel
        {
            get
            {
                // Filled on first read. A value assigned through the setter replaces it, and
                // assigning an empty string restores this default on the next read.
                if (selectSequel == string.Empty) selectSequel = "Select	*, 1 PersistStatus  From [PelneLor_TerraceManage] ";
                return selectSequel;
            }
            set { selectSequel = value; }
        }
        protected string UpdateWhereSequel
        {
            get
            {
                // The leading space lets callers append this directly after a table name or a set
                // list.
                return " Where [TM_ID] = @TM_ID";
            }
        }
        protected new IDbDataParameter[] ValueParas(PelneLor.Model.TerraceManage Proc)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@TM_ID", Proc.TM_ID),
					new SqlParameter("@TM_Seller", Proc.TM_Seller == string.Empty ? (object)DBNull.Value : Proc.TM_Seller),
					new SqlParameter("@TM_key", Proc.TM_key == string.Empty ? (object)DBNull.Value : Proc.TM_key),
                    new SqlParameter("@TM_Sz", Proc.TM_Sz),
                    new SqlParameter("@TM_Expenses", Proc.TM_Expenses.HasValue == false ? DBNull.Value : (object)Proc.TM_Expenses),
					new SqlParameter("@TM_name", Proc.TM_name == string.Empty ? (object)DBNull.Value : Proc.TM_name),
					new SqlParameter("@TM_Payment", Proc.TM_Payment),
                    new SqlParameter("@TM_PutoutID", Proc.TM_PutoutID),
                    new SqlParameter("@TM_PutoutTypeID", Proc.TM_PutoutTypeID),
                    new SqlParameter("@TM_paixu", Proc.TM_paixu),
                    new SqlParameter("@TM_Account",Proc.TM_Account)
					};
            parameters[0].DbType = DbType.Int32;
            parameters[1].DbType = DbType.String;
            parameters[2].DbType = DbType.String;
            parameters[3].DbType = DbType.Int32;
            parameters[4].DbType = DbType.Decimal;
            parameters[5].DbType = DbType.String;
            parameters[6].DbType = DbType.Int32;
            parameters[7].DbType = DbType.Int32;
            parameters[8].DbType = DbType.Int32;
            parameters[9].DbType = DbType.Int32;
            parameters[10].DbType = DbType.String;
            return parameters;
        }

        protected new IDbDataParameter[] UpdateParas(int id)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@TM_ID",id)
                    };
            parameters[0].DbType = DbType.Int32;
            return parameters;
        }
    }
}
