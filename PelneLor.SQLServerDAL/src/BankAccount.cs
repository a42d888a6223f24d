/*
 * Maps BankAccount models to rows of the PelneLor_BankAccount table, using parameterized SQL run
 * through SqlHelper and paged reads run through DbHelper.ExecutePage. Create and Amend share the
 * parameter array built by ValueParas. Delete and GetId match on the single @BC_Id parameter that
 * UpdateWhereSequel expects. Every read adds a constant PersistStatus column of 1 and turns each
 * row into a model through LoadListFromDataTable or LoadFromRow. Two lookups turn a user name or a
 * rank name into its numeric ID and return 0 when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using PelneLor.DALProfile;
using PelneLor.IDAL;
using PelneLor.Model;
using PelneLor.DBUtility;
namespace PelneLor.SQLServerDAL
{
    [Serializable]
    public class BankAccount : DbBase, PelneLor.IDAL.IBankAccount
    {
        #region Method
        /// <summary>
        /// 创建新行
        /// </summary>
        /// <param name="tm">实体模型</param>
        public int Create(PelneLor.Model.BankAccount tm)
        {
            // The batch ends with Select scope_IDENTITY(), so ExecuteScalar yields the identity
            // generated by this insert, and that identity is the method's return value.
            string sql = "Insert into [PelneLor_BankAccount](";
            sql += "[BC_Name], [BC_Bankac], [BC_Account],[BC_Number],[BC_Diagram],[BC_Icon],[BC_Putout],[BC_PutoutID],[BC_PutoutTypeID],[BC_OrderNum])";
            sql += "Values(";
            sql += "@BC_Name, @BC_Bankac, @BC_Account,@BC_Number,@BC_Diagram,@BC_Icon,@BC_Putout,@BC_PutoutID,@BC_PutoutTypeID,@BC_OrderNum) Select scope_IDENTITY() ";
            SqlParameter[] parameters = (SqlParameter[])ValueParas(tm);
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, parameters));
        }
        /// <summary>
        /// 删除数据行
        /// </summary>
        /// <param name="id">ID</param>
        public int Delete(int id)
        {
            string sql = string.Empty;
            // The trailing Select @@ROWCOUNT makes the scalar result the number of rows deleted,
            // so a call with an ID that has no row returns 0.
            sql = "Delete From [PelneLor_BankAccount]" + UpdateWhereSequel + " Select @@ROWCOUNT";
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, (SqlParameter[])UpdateParas(id)));
        }
        /// <summary>
        /// 更新数据行
        /// </summary>
        /// <param name="tm">实体模型</param>
        public int Amend(PelneLor.Model.BankAccount tm)
        {
            string sql = "Update [PelneLor_BankAccount] set  ";
            sql += "[BC_Name] =@BC_Name,[BC_Bankac] =@BC_Bankac ,[BC_Account] =@BC_Account ,[BC_Number]=@BC_Number ,[BC_Diagram] =@BC_Diagram ,[BC_Icon] =@BC_Icon ,[BC_Putout] =@BC_Putout,[BC_PutoutID] =@BC_PutoutID,[BC_PutoutTypeID]=@BC_PutoutTypeID,[BC_OrderNum]=@BC_OrderNum";
            // Every listed column is overwritten, and empty strings become NULL through
            // ValueParas, so a partly filled model clears the other columns. The row is chosen by
            // @BC_Id from the same parameter array, and @@ROWCOUNT returns how many rows changed.
            sql += UpdateWhereSequel + " Select @@ROWCOUNT";
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, (SqlParameter[])ValueParas(tm)));
        }
        /// <summary>
        /// 通过ID获取数据行
        /// </summary>
        /// <param name="ID">ID</param>
        public PelneLor.Model.BankAccount GetId(int ID)
        {
            PelneLor.Model.BankAccount mo = new PelneLor.Model.BankAccount();
            mo.BC_Id = ID;
            string sql = SelectSequel + UpdateWhereSequel;
            SqlParameter[] parameters ={
									   new SqlParameter("@BC_Id",ID)};
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql, parameters);
            // When no row matches, the caller gets a new model whose only field set from input is
            // BC_Id, not null.
            if (ds.Tables[0].Rows.Count == 0) return mo;
            else mo.LoadFromRow(ds.Tables[0].Rows[0]);
            return mo;
        }
        /// <summary>
        /// 获得数据行
        /// </summary>
        public List<PelneLor.Model.BankAccount> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // The constant column matches the one SelectSequel adds. Paging, RecordCount and
            // PageCount all come from ExecutePage, which receives BC_Id as orderColumn and the
            // ORDER BY text separately.
            string columns = "*, 1 PersistStatus";
            string tables = "PelneLor_BankAccount ";
            string orderColumn = "BC_Id";
            string orderType = "order by BC_OrderNum Desc";
            DataTable table = DbHelper.ExecutePage(columns, tables, orderColumn, orderType, PageIndex, PageSize, out RecordCount, out PageCount);
            return LoadListFromDataTable(table.DefaultView);
        }

        public List<PelneLor.Model.BankAccount> GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            string columns = "*, 1 PersistStatus";
            // The column name is wrapped in brackets with every ] doubled, so a]b becomes [a]]b],
            // and a null name gives []. The value to compare is sent as the @Value parameter.
            string tables = "PelneLor_BankAccount where [" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value";
            string orderColumn = "BC_Id";
            string orderType = "order by BC_OrderNum Desc";
            SqlParameter[] parameters = {
                    new SqlParameter("@Value", value)};
            DataTable table = DbHelper.ExecutePage(columns, tables, orderColumn, orderType, PageIndex, PageSize, out RecordCount, out PageCount, parameters);
            return LoadListFromDataTable(table.DefaultView);
        }
        protected List<PelneLor.Model.BankAccount> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.BankAccount> modelList = new List<PelneLor.Model.BankAccount>();
            // Walks the view from index 0 to Count - 1 in the view's order, so an empty view
            // yields an empty list rather than null.
            for (int n = 0; n <= dv.Count - 1; n++)
            {
                modelList.Add(new PelneLor.Model.BankAccount(dv[n].Row));
            }
            return modelList;
        }
        protected string SelectSequel
        {
            get
            {
                // The select text is built on the first read. Assigning an empty string through
                // the setter makes the next read rebuild the default.
                if (selectSequel == string.Empty)
                    selectSequel = "Select\t*, 1 PersistStatus  From [PelneLor_BankAccount] ";
                return selectSequel;
            }
            set
            {
                selectSequel = value;
            }
        }
        string selectSequel = string.Empty;
        protected string UpdateWhereSequel
        {
            // Delete, Amend and GetId all append this clause, so each must supply a parameter
            // named @BC_Id.
            get { return " Where [BC_Id] = @BC_Id"; }
        }
        protected IDbDataParameter[] ValueParas(PelneLor.Model.BankAccount Proc)
        {
            SqlParameter[] parameters = new SqlParameter[11];
            parameters[0] = new SqlParameter("@BC_Id", Proc.BC_Id);
            // An empty string is stored as NULL. A null string is not equal to string.Empty, so it
            // is passed on unchanged.
            parameters[1] = new SqlParameter("@BC_Name", Proc.BC_Name != string.Empty ? Proc.BC_Name : (object)DBNull.Value);
            parameters[2] = new SqlParameter("@BC_Bankac", Proc.BC_Bankac != string.Empty ? Proc.BC_Bankac : (object)DBNull.Value);
            parameters[3] = new SqlParameter("@BC_Account", Proc.BC_Account != string.Empty ? Proc.BC_Account : (object)DBNull.Value);
            parameters[4] = new SqlParameter("@BC_Number", Proc.BC_Number != string.Empty ? Proc.BC_Number : (object)DBNull.Value);
            parameters[5] = new SqlParameter("@BC_Diagram", Proc.BC_Diagram != string.Empty ? Proc.BC_Diagram : (object)DBNull.Value);
            parameters[6] = new SqlParameter("@BC_Icon", Proc.BC_Icon != string.Empty ? Proc.BC_Icon : (object)DBNull.Value);
            parameters[7] = new SqlParameter("@BC_Putout", Proc.BC_Putout);
            parameters[8] = new SqlParameter("@BC_PutoutID", Proc.BC_PutoutID);
            parameters[9] = new SqlParameter("@BC_PutoutTypeID", Proc.BC_PutoutTypeID);
            parameters[10] = new SqlParameter("@BC_OrderNum",Proc.BC_OrderNum);
            parameters[0].DbType = DbType.Int32;
            parameters[1].DbType = DbType.String;
            parameters[2].DbType = DbType.String;
            parameters[3].DbType = DbType.String;
            parameters[4].DbType = DbType.String;
            parameters[5].DbType = DbType.String;
            parameters[6].DbType = DbType.String;
            parameters[7].DbType = DbType.Int32;
            parameters[8].DbType = DbType.Int32;
            parameters[9].DbType = DbType.Int32;
            parameters[10].DbType = DbType.Int32;
            return parameters;
        }
        protected IDbDataParameter[] UpdateParas(int id)
        {
            SqlParameter[] parameters = {
										new SqlParameter("@BC_Id",id)};
            parameters[0].DbType = DbType.Int32;
            return parameters;
        }
        #endregion

        public List<PelneLor.Model.BankAccount> GetPages(int PageIndex, int PageSize, out int RecordCount, out int PageCount, string strWhere, string strOrder)
        {
            string columns = "*, 1 PersistStatus";
            // A non-empty strWhere is appended verbatim after where, so BC_Putout=1 gives
            // PelneLor_BankAccount  where BC_Putout=1. A null or empty filter pages the whole
            // table.
            if (!string.IsNullOrEmpty(strWhere))
                strWhere = " where " + strWhere;
            string tables = "PelneLor_BankAccount " + strWhere;
            string orderColumn = "BC_Id";
            // A custom order gets a leading space, while the default does not. BC_OrderNum Desc is
            // used whenever strOrder is null or empty.
            if (!string.IsNullOrEmpty(strOrder))
                strOrder = " order by " + strOrder;
            else
                strOrder = "order by BC_OrderNum Desc";
            string orderType = strOrder;
            DataTable table = DbHelper.ExecutePage(columns, tables, orderColumn, orderType, PageIndex, PageSize, out RecordCount, out PageCount);
            return LoadListFromDataTable(table.DefaultView);
        }
        /// <summary>
        /// 根据用户名获取用户id值
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <returns></returns>
        public int GetUserID(string userName)
        {
            int id = 0;
            SqlParameter[] sqlparams = new SqlParameter[] { new SqlParameter("@name", SqlDbType.VarChar, 50) };
            sqlparams[0].Value = userName;
            // Two statements run in one batch and give two result tables. The first holds the UIDs
            // from PelneLor_UserCommon and the second the Admin_IDs from PelneLor_Administrators.
            string sqlStr = @"select UID from PelneLor_UserCommon where UserName=@name;";
            sqlStr += @"select Admin_ID from PelneLor_Administrators where Admin_Name=@name";
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sqlStr, sqlparams);
            // A common user is chosen over an administrator with the same name. Only the first row
            // of each table is read, and id stays 0 when neither table has a match.
            if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                id = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
            }
            else if (ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
            {
                id = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
            }
            return id;
        }

        public int GetTypeID(string typeName)
        {
            int id = 0;
            SqlParameter[] sqlparams = new SqlParameter[] { new  SqlParameter("@rankname",   SqlDbType.VarChar, 50) };
            sqlparams[0].Value = typeName;
            string sqlStr = @"select Rank_ID from PelneLor_MemberRank where Rank_name=@rankname";
            // Only the first value of the result is used. When the call returns null, the method
            // returns 0.
            object o = SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sqlStr, sqlparams);
            if (o != null)
            {
                id = Convert.ToInt32(o);
            }
            return id;
        }
    }
}
