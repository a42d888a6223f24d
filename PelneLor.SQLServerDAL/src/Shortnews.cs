/*
 * Reads and writes PelneLor_Manage rows for the IShortnews contract, mostly through
 * PelneLor_Manage_* stored procedures that SqlHelper runs on Configuration.ConnectionString. Write
 * methods get their parameter arrays from ValueParas, UpdateWherePara, UpdateWhereParadel or
 * UpdateWhereParared. Those helpers copy a Model.Shortnews into named parameters, sending empty
 * strings and a missing send time as DBNull. Every read method ends in LoadListFromDataTable,
 * which wraps each row of the first result table in a Model.Shortnews. GetListByColumns is the
 * only method that builds SQL text, starting from the SELECT cached by the lazily filled
 * SelectSequel property.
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
    /// <summary>
    /// Holds one instance field, selectSequel, which only caches the default SELECT text. Every
    /// other member works from its arguments, so one instance can serve any number of calls.
    /// </summary>
    [Serializable]
    public class Shortnews : PelneLor.IDAL.IShortnews
    {
        /// <summary>
        /// Binds the eight value fields through ValueParas and returns the procedure's scalar
        /// result as int. NM_ID is not among the parameters.
        /// </summary>
        public int Create(PelneLor.Model.Shortnews Proc)
        {
            SqlParameter[] prams = (SqlParameter[])ValueParas(Proc);
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Manage_ADD", prams));
        }
        /// <summary>
        /// Only NM_ID is read from the model. The return is the count ExecuteNonQuery reports,
        /// converted to int.
        /// </summary>
        public int Delete(PelneLor.Model.Shortnews Proc)
        {
            SqlParameter[] prams = { new SqlParameter("@NM_ID", Proc.NM_ID) };//prams为存储过程的参数
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Manage_Delete", prams));
        }
        /// <summary>
        /// Sends NM_MemberID and NM_Addresser instead of NM_ID, so which rows match is decided by
        /// the procedure from that pair.
        /// </summary>
        public int Deleteid(PelneLor.Model.Shortnews Proc)
        {
            SqlParameter[] prams = { new SqlParameter("@NM_MemberID", Proc.NM_MemberID), new SqlParameter("@NM_Addresser", Proc.NM_Addresser) };//prams为存储过程的参数
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Manage_DeleteID", prams));
        }
        /// <summary>
        /// Deletet, Deletest, Deleteqt, Deletey and Deleteall send no parameters, so the rows each
        /// one affects are fixed inside its procedure.
        /// </summary>
        public int Deletet()
        {
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Manage_DeleteIDt"));
        }
        public int Deletest()
        {
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Manage_DeleteIDst"));
        }
        public int Deleteqt()
        {
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Manage_DeleteIDqt"));
        }
        public int Deletey()
        {
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Manage_DeleteIDy"));
        }
        public int Deleteall()
        {
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Manage_DeleteIDall"));
        }
        /// <summary>
        /// Sends the key plus all eight value fields, with explicit DbTypes, from UpdateWherePara.
        /// </summary>
        public int Amend(PelneLor.Model.Shortnews Proc)
        {
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Manage_Update", (SqlParameter[])UpdateWherePara(Proc)));
        }
        /// <summary>
        /// Sends only NM_ID and NM_Appearance from the model.
        /// </summary>
        public int Amenddel(PelneLor.Model.Shortnews Proc)
        {
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Manage_Updatedel", (SqlParameter[])UpdateWhereParadel(Proc)));
        }
        /// <summary>
        /// Sends only NM_ID and NM_Read from the model.
        /// </summary>
        public int Amendred(PelneLor.Model.Shortnews Proc)
        {
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Manage_Updatered", (SqlParameter[])UpdateWhereParared(Proc)));
        }

        /// <summary>
        /// Looks up by NM_ID through PelneLor_Manage_GetModel and returns a list, which is empty
        /// when nothing matches.
        /// </summary>
        public List<PelneLor.Model.Shortnews> GetId(int yx_ID)
        {
            SqlParameter[] prams = { new SqlParameter("@NM_ID", yx_ID) };//prams为存储过程的参数
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Manage_GetModel", prams).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        protected List<PelneLor.Model.Shortnews> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.Shortnews> al = new List<PelneLor.Model.Shortnews>();
            // Indexes the view from 0 to Count-1 and builds one model per row. An empty view gives
            // an empty list.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                al.Add(new PelneLor.Model.Shortnews(dv[i].Row));
            }
            return al;
        }
        public List<PelneLor.Model.Shortnews> GetAll(int zid, int hyid)
        {
             // zid is bound as @NM_Appearance and hyid as @NM_MemberID.
             SqlParameter[] prams = { new SqlParameter("@NM_Appearance", zid), new SqlParameter("@NM_MemberID", hyid) };//prams为存储过程的参数
             DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Manage_GetList", prams).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        public List<PelneLor.Model.Shortnews> GetAllgl(int hyid)
        {
            // Filters by member only; @NM_Appearance is not sent.
            SqlParameter[] prams = {new SqlParameter("@NM_MemberID", hyid) };//prams为存储过程的参数
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Manage_GetListgl", prams).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        public List<PelneLor.Model.Shortnews> GetAlltj(int zid, int hyid, string bt)
        {
            // Adds bt as @NM_Headline to the appearance and member filters.
            SqlParameter[] prams = { new SqlParameter("@NM_Appearance", zid), new SqlParameter("@NM_MemberID", hyid), new SqlParameter("@NM_Headline", bt) };//prams为存储过程的参数
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Manage_GetListtj", prams).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        public List<PelneLor.Model.Shortnews> GetAlllr(int zid, int hyid, string lr)
        {
            // Adds lr as @NM_Text to the appearance and member filters.
            SqlParameter[] prams = { new SqlParameter("@NM_Appearance", zid), new SqlParameter("@NM_MemberID", hyid), new SqlParameter("@NM_Text", lr) };//prams为存储过程的参数
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Manage_GetListlr", prams).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        public List<PelneLor.Model.Shortnews> GetAlltjgl(int hyid, string bt)
        {
            // Sends member and headline only, with no appearance value.
            SqlParameter[] prams = { new SqlParameter("@NM_MemberID", hyid), new SqlParameter("@NM_Headline", bt) };//prams为存储过程的参数
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Manage_GetListtjgl", prams).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        public List<PelneLor.Model.Shortnews> GetAlllrgl(int hyid, string lr)
        {
            // Sends member and text only, with no appearance value.
            SqlParameter[] prams = { new SqlParameter("@NM_MemberID", hyid), new SqlParameter("@NM_Text", lr) };//prams为存储过程的参数
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_Manage_GetListlrgl", prams).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        public List<PelneLor.Model.Shortnews> GetListByColumns(string columnName, object value, string columnName1, object value1)
        {
            // A fresh Shortnews supplies the SELECT, so text assigned through this instance's
            // SelectSequel setter cannot change the query. Both column names are bracket-quoted
            // with ] doubled, and both values are bound. For NM_MemberID and NM_Read the text ends
            // Where [NM_MemberID] =@Value and [NM_Read] =@Value1.
            string sql = new Shortnews().SelectSequel + " Where [" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value" + " and [" + (columnName1 ?? string.Empty).Replace("]", "]]") + "] =@Value1";
            SqlParameter[] prams = { new SqlParameter("@Value", value), new SqlParameter("@Value1", value1) };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql, prams).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        /// <summary>
        /// An empty string marks the SELECT as not yet built, so assigning string.Empty through the
        /// setter makes the next read restore the default text.
        /// </summary>
        private string selectSequel = string.Empty;
        protected string SelectSequel
        {
            get
            {
                // The text ends with a space so that a Where clause can be appended directly. It
                // also returns a constant PersistStatus column with the value 1 on every row.
                if (selectSequel == string.Empty) selectSequel = "SELECT NM_ID,NM_MemberID,NM_Consignee,NM_Text,NM_Addresser,NM_SendoutTime,NM_Appearance,NM_Read,NM_Headline,1 PersistStatus FROM PelneLor_Manage ";
                return selectSequel;
            }
            set { selectSequel = value; }
        }
        protected string UpdateWhereSequel
        {
            get
            {
                // Filters on NM_ID, the same @NM_ID name that UpdateWherePara binds first.
                return " Where [NM_ID] = @NM_ID";
            }
        }
        protected IDbDataParameter[] ValueParas(PelneLor.Model.Shortnews Proc)
        {
            // Strings equal to string.Empty are sent as DBNull, and NM_SendoutTime becomes DBNull
            // when it has no value. Int fields pass through unchanged, and types are inferred from
            // the values rather than set as in UpdateWherePara.
            SqlParameter[] parameters = {
					new SqlParameter("@NM_MemberID",Proc.NM_MemberID), new SqlParameter("@NM_Consignee", Proc.NM_Consignee == string.Empty ? (object)DBNull.Value : Proc.NM_Consignee), new SqlParameter("@NM_Text", Proc.NM_Text == string.Empty ? (object)DBNull.Value : Proc.NM_Text), new SqlParameter("@NM_Addresser", Proc.NM_Addresser == string.Empty ? (object)DBNull.Value : Proc.NM_Addresser),
					new SqlParameter("@NM_SendoutTime",Proc.NM_SendoutTime.HasValue == false ? DBNull.Value : (object)Proc.NM_SendoutTime),new SqlParameter("@NM_Appearance",Proc.NM_Appearance),new SqlParameter("@NM_Read",Proc.NM_Read),new SqlParameter("@NM_Headline",Proc.NM_Headline == string.Empty ? (object)DBNull.Value : Proc.NM_Headline)
				};
            return parameters;
        }
        protected IDbDataParameter[] UpdateWherePara(PelneLor.Model.Shortnews Proc)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@NM_ID", Proc.NM_ID),
					new SqlParameter("@NM_MemberID",Proc.NM_MemberID), new SqlParameter("@NM_Consignee", Proc.NM_Consignee == string.Empty ? (object)DBNull.Value : Proc.NM_Consignee), new SqlParameter("@NM_Text", Proc.NM_Text == string.Empty ? (object)DBNull.Value : Proc.NM_Text), new SqlParameter("@NM_Addresser", Proc.NM_Addresser == string.Empty ? (object)DBNull.Value : Proc.NM_Addresser),
					new SqlParameter("@NM_SendoutTime",Proc.NM_SendoutTime.HasValue == false ? DBNull.Value : (object)Proc.NM_SendoutTime),new SqlParameter("@NM_Appearance",Proc.NM_Appearance),new SqlParameter("@NM_Read",Proc.NM_Read),new SqlParameter("@NM_Headline",Proc.NM_Headline == string.Empty ? (object)DBNull.Value : Proc.NM_Headline)
                    };
            // DbTypes are set by array position: 0 NM_ID, 1 NM_MemberID, 2 NM_Consignee, 3
            // NM_Text, 4 NM_Addresser, 5 NM_SendoutTime, 6 NM_Appearance, 7 NM_Read, 8
            // NM_Headline. Inserting or reordering an entry above shifts these indexes, so both
            // lists must change together. The explicit type also covers entries holding DBNull,
            // which carries no type of its own.
            parameters[0].DbType = DbType.Int32;
            parameters[1].DbType = DbType.Int32;
            parameters[2].DbType = DbType.String;
            parameters[3].DbType = DbType.String;
            parameters[4].DbType = DbType.String;
            parameters[5].DbType = DbType.DateTime;
            parameters[6].DbType = DbType.Int32;
            parameters[7].DbType = DbType.Int32;
            parameters[8].DbType = DbType.String;
            return parameters;
        }

        protected  IDbDataParameter[] UpdateWhereParadel(PelneLor.Model.Shortnews Proc)
        {
            // Builds just the key and NM_Appearance, both typed as Int32 below.
            SqlParameter[] parameters = {
					new SqlParameter("@NM_ID", Proc.NM_ID), new SqlParameter("@NM_Appearance", Proc.NM_Appearance)
					};
            parameters[0].DbType = DbType.Int32;
            parameters[1].DbType = DbType.Int32;
            return parameters;
        }

        protected IDbDataParameter[] UpdateWhereParared(PelneLor.Model.Shortnews Proc)
        {
            // Builds just the key and NM_Read, both typed as Int32 below.
            SqlParameter[] parameters = {
					new SqlParameter("@NM_ID", Proc.NM_ID), new SqlParameter("@NM_Read", Proc.NM_Read)
					};
            parameters[0].DbType = DbType.Int32;
            parameters[1].DbType = DbType.Int32;
            return parameters;
        }
    }
}
