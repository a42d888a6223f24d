/*
 * Deletes a batch of rows by passing a table name, a field name and an ID string to the
 * PelneLor_BatchDel stored procedure, then returns the scalar the procedure yields as an int.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using PelneLor.IDAL;
using PelneLor.DBUtility;

namespace PelneLor.SQLServerDAL
{
    public class Communal : ICommunal
    {
        public int BatchDelete(string TableName, string Field, string Str)
        {
            // Convert.ToInt32 turns a null scalar into 0, so a procedure that selects nothing
            // reads as 0.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_BatchDel", (SqlParameter[])DelPara(TableName, Field, Str))); 
        }

        protected IDbDataParameter[] DelPara(string TableName, string Field, string Str)
        {
            // Any argument equal to string.Empty is sent as DBNull, so the procedure receives NULL
            // for it rather than an empty string.
            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@TableName",TableName==string.Empty?DBNull.Value :(object)TableName) ,
                new SqlParameter("@Field",Field==string.Empty?DBNull.Value :(object)Field) ,
                new SqlParameter("@IDStr",Str==string.Empty?DBNull.Value :(object)Str) 
            };
            // DbType.String is set on all three parameters so that they are typed even when the
            // value is DBNull.
            param[0].DbType = DbType.String;
            param[1].DbType = DbType.String;
            param[2].DbType = DbType.String;
            return param;
        }  
    }
}
