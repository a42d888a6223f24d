/*
 * Stores and reads PelneLor_Integral rows for the Integral model, following the same pattern as
 * GarrenixEstablish. SQL text comes from SelectSequel or UpdateWhereSequel, parameters from
 * ValueParas or UpdateParas, and execution goes through SqlHelper with
 * Configuration.ConnectionString. LoadListFromDataTable maps rows to models. Unlike
 * GarrenixEstablish, this class has no base class and no paging. Create returns the new identity,
 * while Delete and Amend return the ExecuteNonQuery result rather than a selected count.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using PelneLor.DALProfile;
using PelneLor.IDAL;
using PelneLor.Model;


namespace PelneLor.SQLServerDAL
{

    [Serializable]
    public class Integral : IIntegral
    {
        public int Create(PelneLor.Model.Integral mo)
        {
            string sql = "Insert into [PelneLor_Integral](";
            sql += "[UserID], [IntegralClass], [Number], [Integral], [GainDate], [NoteName], [Remark], [IntegralStatus])";
            sql += "Values(";
            // scope_IDENTITY() yields the identity of the row just inserted in this scope, and
            // Convert.ToInt32 turns it into the returned new ID. The @ID entry from ValueParas is
            // not referenced by this statement.
            sql += "@UserID, @IntegralClass, @Number, @Integral, @GainDate, @NoteName, @Remark, @IntegralStatus) Select scope_IDENTITY() ";
            SqlParameter[] paras = (SqlParameter[])ValueParas(mo);
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, paras));
        }

        public int Delete(PelneLor.Model.Integral mo)
        {
            string sql = string.Empty;
            // Deletes by mo.ID only; every other field of the model is ignored.
            sql = "Delete From [PelneLor_Integral]" + UpdateWhereSequel;
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sql, (SqlParameter[])UpdateParas(mo));
        }

        public int Amend(PelneLor.Model.Integral mo)
        {
            string sql = "Update [PelneLor_Integral] set ";
            // Updates every column except ID on the row whose ID equals mo.ID, which is taken from
            // the last entry of ValueParas.
            sql += "[UserID] =@UserID ,  [IntegralClass] =@IntegralClass ,  [Number] =@Number ,  [Integral] =@Integral ,  [GainDate] =@GainDate ,  [NoteName] =@NoteName ,  [Remark] =@Remark ,  [IntegralStatus] =@IntegralStatus ";
            sql += UpdateWhereSequel;
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sql, (SqlParameter[])ValueParas(mo));
        }

        public int Amend(int id, string columnName, object value)
        {
            string sql = "Update [PelneLor_Integral] set ";
            // Uses the same escaping as GetListByColumn: each ] is doubled and a null name becomes
            // [].
            sql += "[" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value";
            sql += UpdateWhereSequel;

            SqlParameter[] paras = {
					new SqlParameter("@Value",value),
					new SqlParameter("@ID",id)
			};

            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sql, paras);

        }

        public List<PelneLor.Model.Integral> GetAll()
        {
            // Reads SelectSequel from a fresh instance, so a query assigned to this instance is
            // ignored.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, new Integral().SelectSequel).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }


        public List<PelneLor.Model.Integral> GetListByColumn(string columnName, object value)
        {
            string sql = new Integral().SelectSequel + " Where [" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value ";
            SqlParameter[] paras =
				{
					new SqlParameter("@Value",value)
				};
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql, paras).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }

        public List<PelneLor.Model.Integral> GetListByColumn(string columnName, object value, string columnName1, object value1)
        {
            // Both conditions must hold. Each column name is escaped on its own and bound to
            // @Value and @Value1 respectively.
            string sql = new Integral().SelectSequel + " Where [" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value and [" + (columnName1 ?? string.Empty).Replace("]", "]]") + "] =@Value1 ";
            SqlParameter[] paras =
				{
					new SqlParameter("@Value",value),
					new SqlParameter("@Value1",value1)
				};
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql, paras).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }

        protected List<PelneLor.Model.Integral> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.Integral> list = new List<PelneLor.Model.Integral>();
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                list.Add((new PelneLor.Model.Integral(dv[i].Row)));
            }
            return list;
        }

        public List<PelneLor.Model.Integral> QuickSearch(string columnName, string searchKey)
        {
            // Performs a case-insensitive substring match because the column is upper-cased in SQL
            // and the key is upper-cased too.
            string sql = "Select [ID], [UserID], [IntegralClass], [Number], [Integral], [GainDate],[NoteDate], [NoteName], [Remark], [IntegralStatus], 1 PersistStatus  From [PelneLor_Integral] where  Upper([" + (columnName ?? string.Empty).Replace("]", "]]") + "]) like @SearchKey  order by ID desc";

            SqlParameter[] paras =
				{
					new SqlParameter("@searchKey","%" + searchKey.ToUpper().Trim() + "%")
				};

            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql, paras).Tables[0];

            return LoadListFromDataTable(dt.DefaultView);

        }

        private string selectSequel = string.Empty;
        protected string SelectSequel
        {
            get
            {
                // Built lazily on first read, and assigning string.Empty restores this default on
                // the next read. NoteDate is read here, but Create and Amend never write it.
                if (selectSequel == string.Empty)
                    selectSequel = "Select	[ID],[UserID], [IntegralClass], [Number], [Integral], [GainDate],[NoteDate], [NoteName], [Remark], [IntegralStatus], 1 PersistStatus  From [PelneLor_Integral] ";
                return selectSequel;
            }
            set { selectSequel = value; }
        }

        protected string UpdateWhereSequel
        {
            get { return " Where [ID] = @ID"; }
        }

        public IDbDataParameter[] ValueParas(PelneLor.Model.Integral mo)
        {
            SqlParameter[] paras =
				{
					new SqlParameter("@UserID",mo.UserId),
					new SqlParameter("@IntegralClass",mo.IntegralClass),
					(mo.Number == string.Empty)?new SqlParameter("@Number",DBNull.Value):new SqlParameter("@Number",mo.Number),
					new SqlParameter("@Integral",mo.Integrals),
					(!mo.GainDate.HasValue || mo.GainDate.Value == DateTime.MinValue)?new SqlParameter("@GainDate",DBNull.Value):new SqlParameter("@GainDate",mo.GainDate),
					(mo.NoteName == string.Empty)?new SqlParameter("@NoteName",DBNull.Value):new SqlParameter("@NoteName",mo.NoteName),
					(mo.Remark == string.Empty)?new SqlParameter("@Remark",DBNull.Value):new SqlParameter("@Remark",mo.Remark),
					new SqlParameter("@IntegralStatus",mo.IntegralStatus),
					new SqlParameter("@ID",mo.ID)
			};
            paras[0].DbType = DbType.Int32;
            paras[1].DbType = DbType.Int32;
            paras[2].DbType = DbType.String;
            paras[3].DbType = DbType.Int32;
            // DbType.Date carries only the date part, so any time of day in GainDate is dropped.
            paras[4].DbType = DbType.Date;
            paras[5].DbType = DbType.String;
            paras[6].DbType = DbType.String;
            paras[7].DbType = DbType.Int32;
            paras[8].DbType = DbType.Int32;
            return paras;
        }


        public IDbDataParameter[] UpdateParas(PelneLor.Model.Integral mo)
        {
            SqlParameter[] paras =
				{
					new SqlParameter("@ID",mo.ID)
			};
            paras[0].DbType = DbType.Int32;
            return paras;
        }


    }
}
