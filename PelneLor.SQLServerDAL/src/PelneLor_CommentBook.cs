/*
 * Reads and writes rows of the PelneLor_CommentBook table through SqlHelper, using the connection
 * string from Configuration. Create, Amend and Delete each build a fixed SQL statement and take
 * their values from CreateParas, UpdateParas or DeleteParas, which map a model's fields onto typed
 * SqlParameters. The three read methods each run a select that adds a constant PersistStatus = 1
 * column to every row. They then pass the table's DefaultView to LoadListFromDataTable, which
 * builds one model per row. No state is kept between calls, so the methods may be called in any
 * order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 属性信息类
    /// </summary>
    [Serializable]
    public class PelneLor_CommentBook : PelneLor.IDAL.IYXShop_CommentBook
    {
        /// <summary>
        /// 插入一个新的类型属性
        /// </summary>
        /// <param name="cb">PelneLor_CommentBook</param>
        /// <returns>返回插入条目数，若为1则表示插入成功</returns>
        public int Create(PelneLor.Model.PelneLor_CommentBook cb)
        {
            // CF_ID is left out of the column list, so the insert never supplies it; only the
            // seven descriptive columns are written.
            System.Text.StringBuilder ls_sqlStr = new System.Text.StringBuilder();
            ls_sqlStr.Append("insert into PelneLor_CommentBook(");
            ls_sqlStr.Append("CF_ProClassList,CF_Type,CF_Name,CF_Text,CF_Value,CF_Required,CF_Order");
            ls_sqlStr.Append(")");
            ls_sqlStr.Append(" values (");
            ls_sqlStr.Append("@CF_ProClassList,");
            ls_sqlStr.Append("@CF_Type,");
            ls_sqlStr.Append("@CF_Name,");
            ls_sqlStr.Append("@CF_Text,");
            ls_sqlStr.Append("@CF_Value,");
            ls_sqlStr.Append("@CF_Required,");
            ls_sqlStr.Append("@CF_Order");
            ls_sqlStr.Append(")");

            // CreateParas also returns an @CF_ID parameter, but the statement refers only to the
            // other seven, matched by name rather than by position.
            SqlParameter[] myParameters = (SqlParameter[])CreateParas(cb);

            // ExecuteNonQuery gives the number of affected rows, so a successful single insert
            // returns 1.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, ls_sqlStr.ToString(), myParameters));
        }
        /// <summary>
        /// 修改一个类型属性
        /// </summary>
        /// <param name="cb">PelneLor_CommentBook</param>
        /// <returns>返回修改条目数，若为1则表示修改成功</returns>
        public int Amend(PelneLor.Model.PelneLor_CommentBook cb)
        {
            // Every one of the seven columns is overwritten, so a caller must pass a fully loaded
            // model; a model whose CF_ID matches no row updates nothing and returns 0.
            System.Text.StringBuilder ls_sqlStr = new System.Text.StringBuilder();
            ls_sqlStr.Append("update PelneLor_CommentBook set ");
            ls_sqlStr.Append("CF_ProClassList=@CF_ProClassList,");
            ls_sqlStr.Append("CF_Type=@CF_Type,");
            ls_sqlStr.Append("CF_Name=@CF_Name,");
            ls_sqlStr.Append("CF_Text=@CF_Text,");
            ls_sqlStr.Append("CF_Value=@CF_Value,");
            ls_sqlStr.Append("CF_Required=@CF_Required,");
            ls_sqlStr.Append("CF_Order=@CF_Order");
            ls_sqlStr.Append(" where CF_ID=@CF_ID ");
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, ls_sqlStr.ToString(), (SqlParameter[])UpdateParas(cb)));
        }
        /// <summary>
        ///  删除一个类型属性
        /// </summary>
        /// <param name="cb">PelneLor_CommentBook</param>
        /// <returns>返回删除条目数，若为1则表示删除成功</returns>
        public int Delete(PelneLor.Model.PelneLor_CommentBook cb)
        {
            // Only the key is needed here, which is why DeleteParas builds a single parameter
            // instead of reusing CreateParas.
            System.Text.StringBuilder ls_sqlStr = new System.Text.StringBuilder();
            ls_sqlStr.Append("delete PelneLor_CommentBook ");
            ls_sqlStr.Append(" where CF_ID=@CF_ID");
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, ls_sqlStr.ToString(), (SqlParameter[])DeleteParas(cb)));
        }
        /// <summary>
        /// 按CF_ID获取属性列表
        /// </summary>
        /// <param name="CF_ID">条目ID</param>
        /// <returns>List</returns>
        public System.Collections.Generic.List<PelneLor.Model.PelneLor_CommentBook> GetModel(int CF_ID)
        {
            // The integer ID is written straight into the SQL text. A list is returned even though
            // at most one row is expected per key, and it is empty when the ID is not found.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, "select *,1 PersistStatus from PelneLor_CommentBook where CF_ID=" + CF_ID).Tables[0];
            System.Collections.Generic.List<PelneLor.Model.PelneLor_CommentBook> customers = LoadListFromDataTable(dt.DefaultView);
            return customers;
        }
        /// <summary>
        /// 获取全部属性
        /// </summary>
        /// <returns>List</returns>
        public System.Collections.Generic.List<PelneLor.Model.PelneLor_CommentBook> GetAll()
        {
            // Rows come back sorted by CF_Order ascending, which fixes the order of the list built
            // from the default view.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, "select *,1 PersistStatus from PelneLor_CommentBook order by CF_Order").Tables[0];
            System.Collections.Generic.List<PelneLor.Model.PelneLor_CommentBook> customers = LoadListFromDataTable(dt.DefaultView);
            return customers;
        }
        /// <summary>
        /// 获取类信息
        /// </summary>
        /// <returns>List</returns>
        public System.Collections.Generic.List<PelneLor.Model.PelneLor_CommentBook> GetModelByClssID(string classID)
        {
            // Both the stored list and the searched ID are wrapped in commas so that only whole
            // entries match. For example, CF_ProClassList '3,12,7' becomes ',3,12,7,', which
            // matches '%,12,%' for classID "12" but not '%,1,%' for "1". Rows whose list is
            // exactly '0' are returned for every class; sorting is by CF_Type, then CF_Order.
            string strSql = "select * ,1 PersistStatus from PelneLor_CommentBook where ','+CF_ProClassList+',' like '%,'+@classID+',%'  or CF_ProClassList='0' order by CF_Type,CF_Order";
            // A null classID is sent as an empty string, so the pattern becomes '%,,%' and, apart
            // from lists containing an empty entry, only the '0' rows match.
            SqlParameter[] parameters = { new SqlParameter("@classID", classID ?? string.Empty) };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql, parameters).Tables[0];
            System.Collections.Generic.List<PelneLor.Model.PelneLor_CommentBook> customers = LoadListFromDataTable(dt.DefaultView);
            return customers;
        }
        /// <summary>
        /// 创建一个IDbDataParameter数组，此方法视IDbDataParameter语法类型而定
        /// </summary>
        /// <param name="cb">PelneLor_CommentBook</param>
        /// <returns>IDbDataParameter[]</returns>
        public IDbDataParameter[] CreateParas(PelneLor.Model.PelneLor_CommentBook cb)
        {
            // Slots 0 to 7 follow the column order CF_ID, CF_ProClassList, CF_Type, CF_Name,
            // CF_Text, CF_Value, CF_Required, CF_Order. The SQL finds each parameter by its name,
            // so the slot order only matters for the DbType assignments below.
            SqlParameter[] prams = new SqlParameter[8];
            prams[0] = new SqlParameter("@CF_ID", cb.CF_ID);
            prams[1] = new SqlParameter("@CF_ProClassList", cb.CF_ProClassList);
            prams[2] = new SqlParameter("@CF_Type", cb.CF_Type);
            // An empty CF_Name, CF_Text or CF_Value is stored as SQL NULL rather than as '', while
            // CF_ProClassList is passed through unchanged.
            prams[3] = new SqlParameter("@CF_Name", (cb.CF_Name == string.Empty ? ((object)System.DBNull.Value) : cb.CF_Name));
            prams[4] = new SqlParameter("@CF_Text", (cb.CF_Text == string.Empty ? ((object)System.DBNull.Value) : cb.CF_Text));
            prams[5] = new SqlParameter("@CF_Value", (cb.CF_Value == string.Empty ? ((object)System.DBNull.Value) : cb.CF_Value));
            prams[6] = new SqlParameter("@CF_Required", cb.CF_Required);
            prams[7] = new SqlParameter("@CF_Order", cb.CF_Order);

            // The types are forced after construction, so the integer columns go as Int32 and the
            // text columns as String, whatever type was inferred from the values.
            prams[0].DbType = (DbType)System.Data.DbType.Int32;
            prams[1].DbType = (DbType)System.Data.DbType.String;
            prams[2].DbType = (DbType)System.Data.DbType.Int32;
            prams[3].DbType = (DbType)System.Data.DbType.String;
            prams[4].DbType = (DbType)System.Data.DbType.String;
            prams[5].DbType = (DbType)System.Data.DbType.String;
            prams[6].DbType = (DbType)System.Data.DbType.Int32;
            prams[7].DbType = (DbType)System.Data.DbType.Int32;

            return prams;
        }
        /// <summary>
        /// 创建一个IDbDataParameter数组，此方法视IDbDataParameter语法类型而定
        /// </summary>
        /// <param name="cb">PelneLor_CommentBook</param>
        /// <returns>IDbDataParameter[]</returns>
        public IDbDataParameter[] UpdateParas(PelneLor.Model.PelneLor_CommentBook cb)
        {
            // The mapping here is identical to CreateParas, and both must be changed together when
            // a column is added. Unlike the insert, the update statement uses @CF_ID in its where
            // clause.
            SqlParameter[] prams = new SqlParameter[8];
            prams[0] = new SqlParameter("@CF_ID", cb.CF_ID);
            prams[1] = new SqlParameter("@CF_ProClassList", cb.CF_ProClassList);
            prams[2] = new SqlParameter("@CF_Type", cb.CF_Type);
            prams[3] = new SqlParameter("@CF_Name", (cb.CF_Name == string.Empty ? ((object)System.DBNull.Value) : cb.CF_Name));
            prams[4] = new SqlParameter("@CF_Text", (cb.CF_Text == string.Empty ? ((object)System.DBNull.Value) : cb.CF_Text));
            prams[5] = new SqlParameter("@CF_Value", (cb.CF_Value == string.Empty ? ((object)System.DBNull.Value) : cb.CF_Value));
            prams[6] = new SqlParameter("@CF_Required", cb.CF_Required);
            prams[7] = new SqlParameter("@CF_Order", cb.CF_Order);

            prams[0].DbType = (DbType)System.Data.DbType.Int32;
            prams[1].DbType = (DbType)System.Data.DbType.String;
            prams[2].DbType = (DbType)System.Data.DbType.Int32;
            prams[3].DbType = (DbType)System.Data.DbType.String;
            prams[4].DbType = (DbType)System.Data.DbType.String;
            prams[5].DbType = (DbType)System.Data.DbType.String;
            prams[6].DbType = (DbType)System.Data.DbType.Int32;
            prams[7].DbType = (DbType)System.Data.DbType.Int32;

            return prams;
        }
        /// <summary>
        /// 创建一个IDbDataParameter数组，此方法视IDbDataParameter语法类型而定
        /// </summary>
        /// <param name="cb">PelneLor_CommentBook</param>
        /// <returns>IDbDataParameter[]</returns>
        public IDbDataParameter[] DeleteParas(PelneLor.Model.PelneLor_CommentBook cb)
        {
            // The key is the only value read from the model, so a model carrying just CF_ID is
            // enough to delete a row.
            SqlParameter[] prams = new SqlParameter[1];
            prams[0] = new SqlParameter("@CF_ID", cb.CF_ID);
            prams[0].DbType = (DbType)System.Data.DbType.Int32;
            return prams;
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        protected System.Collections.Generic.List<PelneLor.Model.PelneLor_CommentBook> LoadListFromDataTable(DataView dv)
        {
            // A new list is built on each call; an empty view produces an empty list, never null.
            System.Collections.Generic.List<PelneLor.Model.PelneLor_CommentBook> Customers = new System.Collections.Generic.List<PelneLor.Model.PelneLor_CommentBook>();

            // The loop walks the view in its current order, so any sort from the query carries
            // over into the list. Each DataRowView's underlying Row is handed to the model's
            // DataRow constructor.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                Customers.Add(new PelneLor.Model.PelneLor_CommentBook(dv[i].Row));
            }
            return Customers;
        }
    }
}
