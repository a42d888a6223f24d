/*
 * Stores roles in the PelneLor_Role table using parameterized SQL text that is run through
 * SqlHelper. Create inserts a row and reads back the new identity. Amend and Delete pick a single
 * row through the shared UpdateWhereSequel clause on @RoleID. The list readers run the cached
 * select text and turn each returned row into a Model.Role. ValueParas binds the key and both
 * columns, and UpdateParas binds only the key. Their @names must match the placeholders written
 * into each statement.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.DBUtility;
namespace PelneLor.SQLServerDAL
{
    [Serializable()]
    public class Role : IRole
    {
        public Role()
		{
        }

        public int Create(Model.Role mi)
        {
            string strSql = "Insert into [PelneLor_Role](";
            strSql += "[RoleName],[Description])";
            strSql += "Values(";
            // The trailing Select scope_IDENTITY() runs in the same batch as the insert. It
            // returns the identity created by this insert in this scope, and ExecuteScalar passes
            // that back as the new RoleID.
            strSql += "@RoleName,@Description) Select scope_IDENTITY() ";
            SqlParameter[] parameters = (SqlParameter[])ValueParas(mi);
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql,parameters));
			}


        public int Delete(Model.Role mi)
        {
            string strSql = string.Empty;
            strSql = "Delete From [PelneLor_Role]" + UpdateWhereSequel;
            // UpdateParas binds only @RoleID, because the WHERE clause holds the only placeholder
            // in this statement.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql, (SqlParameter[])UpdateParas(mi)));
        }

        public int Amend(Model.Role hfl)
        {
            string strSql = "Update [PelneLor_Role] set ";
            strSql += "[RoleName] =@RoleName , [Description] =@Description";
            strSql += UpdateWhereSequel;
            // ValueParas supplies @RoleID for the WHERE clause along with the new name and
            // description, so hfl.RoleID picks the row that is changed.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql, (SqlParameter[])ValueParas(hfl)));
			}

        public List<Model.Role> GetAll()
        {
            // A new Role is created only to read SelectSequel. Its selectSequel field starts
            // empty, so the getter builds the default query for the table.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, (new Role()).SelectSequel).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }

        public List<Model.Role> GetAlllist()
        {
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, (new Role()).SelectSequel).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }

        public List<Model.Role> GetListByColumn(string columnName, object value)
        {
            // A column name cannot be bound as a parameter, so it is bracketed into the text with
            // each ] doubled. For example, a]b becomes [a]]b]. The compared value goes through
            // @Value.
            string strSql = (new Role()).SelectSequel + " Where [" + (columnName == null ? columnName : columnName.Replace("]", "]]")) + "] =@Value ";
            SqlParameter[] parameter = new SqlParameter[] { new SqlParameter("@Value", value) };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql, parameter).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }

        protected List<Model.Role> LoadListFromDataTable(DataView dv)
        {
            List<Model.Role> adsList = new List<Model.Role>();
            // Rows are read in the view's current order. An empty view produces an empty list, not
            // null.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                adsList.Add(new Model.Role(dv[i].Row));
            }
            return adsList;
        }

        protected string SelectSequel
        {
            get
            {
                // The text is built on first read and cached in selectSequel. A non-empty value
                // assigned through the setter replaces it for this instance. The constant 1
                // PersistStatus column is added to every row handed to Model.Role.
                if (selectSequel == string.Empty)
                    selectSequel = "Select\t[RoleID],[RoleName],[Description], 1 PersistStatus  From [PelneLor_Role] ";
                return selectSequel;
            }
            set
            {
                selectSequel = value;
            }
        }

        protected string SelectSequellist
        {
            get
            {
                if (selectSequel == string.Empty)
                    selectSequel = "Select  b.RoleName, b.Description, b.RoleID, 1 PersistStatus  From dbo.PelneLor_Administrators a LEFT OUTER JOIN dbo.PelneLor_Role b ON a.Admin_ID = b.RoleID ";
                return selectSequel;
            }
            set
            {
                selectSequel = value;
            }
        } 

        protected string UpdateWhereSequel
        {
            get
            {
                // Delete and Amend both append this clause so that each matches rows by @RoleID.
                // The leading space lets the clause be concatenated straight onto the statement.
                return @" Where [RoleID] = @RoleID";
            }
        } 

        public IDbDataParameter[] ValueParas(Model.Role mi)
        {
            SqlParameter[] param = new SqlParameter[]
		    {
			    new SqlParameter("@RoleID", mi.RoleID) ,
			    new SqlParameter("@RoleName", mi.RoleName==string.Empty?DBNull.Value:(object)mi.RoleName) ,
			    new SqlParameter("@Description", mi.Description==string.Empty?DBNull.Value:(object)mi.Description) 
		    };
            // The types are set by position and must follow the array order: 0 RoleID, 1 RoleName,
            // 2 Description.
            param[0].DbType = DbType.Int32;
            param[1].DbType = DbType.String;
            param[2].DbType = DbType.String;
            return param;
        } 

        public IDbDataParameter[] UpdateParas(Model.Role mi)
        {
            SqlParameter[] param = new SqlParameter[]
		    {
			    new SqlParameter("@RoleID", mi.RoleID) 
		    };
            param[0].DbType = DbType.Int32;
            return param;
        }

        /// <summary>
        /// Holds the cached select text for this instance. string.Empty means the text has not been
        /// built yet.
        /// </summary>
        string selectSequel = string.Empty;
    }
}
