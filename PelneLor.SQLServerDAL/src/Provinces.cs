/*
 * Reads and writes rows of PelneLor_Provinces, a tree in which each row points to its parent
 * through Fid, using text SQL run through SqlHelper or DbHelper. List queries join SelectSequel or
 * a TOP form to a where clause and map the rows to models through LoadListFromDataTable. Writes
 * that target one row share UpdateWhereSequel and take @ID from ValueParas, UpdateParas or an
 * explicit id. Column names from callers are bracketed through QuoteColumn, and GetValue returns
 * single numbers such as the largest OrderID under a parent, with 0 whenever nothing usable comes
 * back.
 */
using System;
using System.Data;
using System.Configuration;
using PelneLor.DALProfile;
using PelneLor.IDAL;
using System.Data.SqlClient;
using PelneLor.Model;
using System.Collections.Generic;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 数据访问类:Provinces
    /// </summary>
    [Serializable]
    public class Provinces : IProvinces
    {
        /// <summary>
        /// 联动
        /// </summary>
        /// <param name="ParentId"></param>
        /// <returns></returns>
        public IDataReader GetajaxsProvinceList(string ParentId)
        {
            // ParentId is sent as a parameter and compared with Fid, so only rows directly under
            // that parent are returned.
            SqlParameter par = new SqlParameter("@ParentId", ParentId);//参数变量
            // HasSub counts the rows whose Fid equals each returned row's ID, so a row with three
            // children gets 3 and a leaf gets 0; siblings come out with the highest OrderID first.
            string strSql = "Select [ID],[Province_city],(Select Count(ID) from PelneLor_Provinces where Fid=a.ID ) as HasSub from PelneLor_Provinces a where Fid=@ParentId order by OrderID desc";
            // Nothing here closes the reader, so the caller must read and dispose it.
            return DbHelper.ExecuteReader(CommandType.Text, strSql, par);
        }
        /// <summary>
        /// 用列名做条件找记录
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public List<PelneLor.Model.Provinces> GetListByColumn(string columnName, object value)
        {
            // A new instance is used so the default SelectSequel text applies even if this
            // instance's setter was used. The column name is bracketed, for example a]b becomes
            // [a]]b], while the value travels as @Value.
            string selectSql = new Provinces().SelectSequel + " Where [" + QuoteColumn(columnName) + "] =@Value ";
            SqlParameter[] sqlParas = { new SqlParameter("@Value", value) };
            DataTable table = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, selectSql, sqlParas).Tables[0];
            return LoadListFromDataTable(table.DefaultView);
        }
        /// <summary>
        /// 用自定义的条件选取记录
        /// </summary>
        /// <param name="condition">条件 如 id&gt;1 and type='1'</param>
        /// <returns></returns>
        public List<PelneLor.Model.Provinces> GetListByColumn(string condition)
        {
            // A null or empty condition becomes 1=1, so every row is returned.
            if (string.IsNullOrEmpty(condition)) condition = " 1=1 ";
            // The condition is appended verbatim, so it must be a complete SQL predicate on
            // PelneLor_Provinces columns.
            string selectSql = new Provinces().SelectSequel + " Where " + condition;
            DataTable table = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, selectSql).Tables[0];
            return LoadListFromDataTable(table.DefaultView);
        }
        /// <summary>
        /// 用自定义的条件选取记录
        /// </summary>
        /// <param name="top">选取最前面的条数,如果为0则表示全部</param>
        /// <param name="condition">条件 如 id>1 and type='1'</param>
        /// <returns></returns>
        public List<PelneLor.Model.Provinces> GetListByColumn(int top, string condition)
        {
            if (string.IsNullOrEmpty(condition)) condition = " 1=1 ";
            // With top 5 the text starts "Select TOP 5 *,1 PersistStatus"; top 0 or below drops
            // TOP and returns all matching rows. Both overloads add the same PersistStatus column,
            // so the model constructor sees the same row shape.
            string selectSql = String.Format("Select {0}*,1 PersistStatus from PelneLor_Provinces Where " + condition, top > 0 ? "TOP " + top + " " : "");
            DataTable table = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, selectSql).Tables[0];
            return LoadListFromDataTable(table.DefaultView);
        }
        /// <summary>
        /// 装载dataview中的记录为对象集合
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        protected List<PelneLor.Model.Provinces> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.Provinces> ret = new List<PelneLor.Model.Provinces>();
            // An empty view gives an empty list, never null.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                ret.Add(new PelneLor.Model.Provinces(dv[i].Row));
            }
            return ret;
        }
        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="mo"></param>
        /// <returns></returns>
        public int Create(PelneLor.Model.Provinces mo)
        {
            string strSql = "insert into PelneLor_Provinces(";
            // ID and AddDate are not written by this insert.
            strSql += "Province_city,Enprovince_city,Fid,ParentPath,Depth,OrderID,Child,IsUse)";
            strSql += "Values(@Province_city,@Enprovince_city,@Fid,@ParentPath,@Depth,@OrderID,@Child,@IsUse)";
            // ValueParas also carries @ID and @AddDate, which this insert text never references.
            SqlParameter[] sqlParas = (SqlParameter[])ValueParas(mo);
            // Returns the count that ExecuteNonQuery reports for the insert.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql, sqlParas));
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="mo"></param>
        /// <returns></returns>
        public int Delete(PelneLor.Model.Provinces mo)
        {
            string strSql = string.Empty;
            // Deletes by ID only; UpdateParas supplies just that @ID.
            strSql = "Delete From [PelneLor_Provinces]" + UpdateWhereSequel;
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql, (SqlParameter[])UpdateParas(mo));
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="mo"></param>
        /// <returns></returns>
        public int Amend(PelneLor.Model.Provinces mo)
        {
            string strSql = "Update [PelneLor_Provinces] set ";
            // Every column including AddDate is overwritten, and the row is found through @ID at
            // index 0 of ValueParas.
            strSql += "[Province_city] =@Province_city , [Enprovince_city] =@Enprovince_city ,[Fid] =@Fid ,[ParentPath] =@ParentPath ,[Depth] =@Depth , [OrderID] =@OrderID ,  [Child] =@Child,[IsUse]=@IsUse,[AddDate]=@AddDate";
            strSql += UpdateWhereSequel;
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql, (SqlParameter[])ValueParas(mo)));
        }

        /// <summary>
        /// 设置下级记录数
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public int Amend(int ID)
        {
            string strSql = "Update [PelneLor_Provinces] set ";
            strSql += "Child =Child+1 ";
            // ID is an int, so the text stays numeric; ID 7 gives "Update [PelneLor_Provinces] set
            // Child =Child+1  where ID=7".
            strSql += " where ID=" + ID + "";
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql));
        }
        public int Amend(int id, string columnName, object value)
        {
            string strSql = "Update [PelneLor_Provinces] set ";
            // Only the one named column of the row with the given id changes.
            strSql += "[" + QuoteColumn(columnName) + "] =@Value";
            strSql += UpdateWhereSequel;
            SqlParameter[] sqlParas ={
									  new SqlParameter("@Value", value),
									  new SqlParameter("@ID", id)
				 };
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql, sqlParas));
        }
        public int Amend(string condition, string columnName, object value)
        {
            string strSql = "Update [PelneLor_Provinces] set ";
            strSql += "[" + QuoteColumn(columnName) + "] =@Value";
            // The condition follows "=@Value" with no separator, so it must start with a space and
            // its own Where, as in " Where Fid=3"; an empty condition updates every row.
            strSql += condition;
            SqlParameter[] sqlParas = { new SqlParameter("@Value", value) };
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql, sqlParas));
        }

        public int GetValue(string dataType, PelneLor.Model.Provinces model)
        {
            string strSql = string.Empty;
            SqlParameter[] sqlParas = null;
            // A dataType that matches no case leaves strSql empty, which ends in the catch below
            // and a result of 0.
            switch (dataType)
            {
                case "MaxId":
                    strSql = "select Max(ID) From PelneLor_Provinces";
                    break;
                case "MinTaxis":
                    strSql = "select Min(ID) From PelneLor_Provinces";
                    break;
                case "MaxOrderId":
                    // Largest OrderID among the direct children of model.Fid.
                    strSql = "select Max(OrderID) From PelneLor_Provinces where Fid=" + model.Fid;
                    break;
                case "MaxOrderIdOld":
                    strSql = "select Max(OrderID) From PelneLor_Provinces where ParentPath like @ParentPath";
                    // ParentPath "0,3" becomes the pattern "0,3,%", which matches paths such as
                    // "0,3,8" but not "0,3" itself.
                    sqlParas = new SqlParameter[] { new SqlParameter("@ParentPath", model.ParentPath + ",%") };
                    break;
                case "ID":
                    // Finds the id of the child of model.Fid that holds model.OrderID.
                    strSql = "select [id] from PelneLor_Provinces where Fid=" + model.Fid + " and OrderID=" + model.OrderID;
                    break;
            }
            int ret = 0;
            try
            {
                // Any exception is swallowed and leaves ret at 0, and a NULL result such as MAX
                // over no rows does not parse; so 0 means both a real value and no value.
                int.TryParse(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql, sqlParas).ToString(), out ret);
            }
            catch { }
            return ret;
        }
        private static string QuoteColumn(string columnName)
        {
            // A null name is returned as null; otherwise each ] is doubled so the name stays
            // inside its brackets.
            return columnName == null ? columnName : columnName.Replace("]", "]]");
        }
        protected string UpdateWhereSequel
        {
            // Shared by Delete and the Amend overloads that target one row; each must supply an
            // @ID parameter.
            get { return " Where [ID] = @ID"; }
        }
        private string selectSequel = string.Empty;
        protected string SelectSequel
        {
            // Filled lazily; setting an empty string puts the default text back on the next read.
            get { if (this.selectSequel == string.Empty) this.selectSequel = "Select	*,1 PersistStatus  From [PelneLor_Provinces] "; return this.selectSequel; }
            set { this.selectSequel = value; }
        }
        public IDbDataParameter[] ValueParas(PelneLor.Model.Provinces mo)
        {
            // Empty strings in the text fields become DBNull, while numeric fields and AddDate are
            // sent as they are.
            SqlParameter[] sqlParams ={
									  new SqlParameter("@ID", mo.ID),
				 new SqlParameter("@Province_city", mo.Province_city == string.Empty ? (Object)System.DBNull.Value:mo.Province_city),
				 new SqlParameter("@Enprovince_city", mo.Enprovince_city == string.Empty ? (Object)System.DBNull.Value:mo.Enprovince_city),
				 new SqlParameter("@Fid", mo.Fid),
				 new SqlParameter("@ParentPath", mo.ParentPath == string.Empty ? (Object)System.DBNull.Value:mo.ParentPath),
				 new SqlParameter("@Depth", mo.Depth),
				 new SqlParameter("@OrderID", mo.OrderID),
				 new SqlParameter("@Child", mo.Child),
				 new SqlParameter("@IsUse", mo.IsUse),
					new SqlParameter("@AddDate", mo.AddDate),
				 null,
				 null,
				 null
				 };
            // Types are set by position, so these indexes must match the array order above; index
            // 9 is @AddDate.
            sqlParams[0].DbType = DbType.Int32;
            sqlParams[1].DbType = DbType.String;
            sqlParams[2].DbType = DbType.String;
            sqlParams[3].DbType = DbType.Int32;
            sqlParams[4].DbType = DbType.String;
            sqlParams[5].DbType = DbType.Int32;
            sqlParams[6].DbType = DbType.Int32;
            sqlParams[7].DbType = DbType.Int32;
            sqlParams[8].DbType = DbType.Int32;
            sqlParams[9].DbType = DbType.Date;
            return sqlParams;
        }
        public IDbDataParameter[] UpdateParas(PelneLor.Model.Provinces mo)
        {
            // Supplies only the @ID that UpdateWhereSequel needs.
            SqlParameter[] sqlParams ={
									  new SqlParameter("@ID", mo.ID)
				 };
            sqlParams[0].DbType = DbType.String;
            return sqlParams;
        }
    }
}
