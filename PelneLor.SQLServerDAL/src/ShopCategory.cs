/*
 * Stores and loads shop category rows in PelneLor_ShopCategory. Writes build SQL text and take
 * their parameters from ValueParas, which maps every model field, or from UpdateParas, which
 * supplies only scID for the shared Where [scID] = @scID suffix. Reads run SelectSequel,
 * optionally with a single-column filter, and LoadListFromDataTable turns each row into a model.
 * The select text is cached per instance after its first read.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using PelneLor.Common;
using PelneLor.DALProfile;
using PelneLor.Model;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 数据访问类:ShopCategory
    /// </summary>
    [Serializable]
    public class ShopCategory : DbBase,PelneLor.IDAL.IShopCategory
    {
        #region  BasicMethod

        #region  ExtensionMethod
        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model">实体Model</param>
        public int Create(PelneLor.Model.ShopCategory cm)
        {
            string SQLString = @"Insert into [PelneLor_ShopCategory](";
            SQLString += @"scName,scPID,scPath,scOrderBy,IsUse,AddDate)";
            SQLString += @"Values(";
            SQLString += @"@scName,@scPID,@scPath,@scOrderBy,@IsUse,@AddDate)";
            // The statement names six columns and no scID. The return value is ExecuteNonQuery's
            // affected-row count, which is 1 for a successful insert, not the new key.
            SqlParameter[] parm = (SqlParameter[])ValueParas(cm);
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, SQLString, parm);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="model">实体Model</param>
        public int Delete(PelneLor.Model.ShopCategory cm)
        {
            string SQLString = string.Empty;
            SQLString = "Delete From [PelneLor_ShopCategory]" + UpdateWhereSequel;
            // Only scID is taken from the model; all other fields are ignored.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, SQLString, (SqlParameter[])UpdateParas(cm)));
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="cm">参数集</param>
        /// <returns>返回更新过的条数。</returns>
        public int Amend(PelneLor.Model.ShopCategory cm)
        {
            //更新一条数据
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PelneLor_ShopCategory set ");
            strSql.Append("scName=@scName,");
            strSql.Append("scPID=@scPID,");
            strSql.Append("scPath=@scPath,");
            strSql.Append("scOrderBy=@scOrderBy,");
            strSql.Append("IsUse=@IsUse");
            strSql.Append(" where scID=@scID ");
            // The same seven-parameter set is used here. AddDate is supplied but is not in the set
            // list, so this method never changes a row's add date.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), (SqlParameter[])ValueParas(cm)));
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model">实体Model</param>
        public int Amend(int scID, string columnName, object value)
        {
            PelneLor.Model.ShopCategory mi = new PelneLor.Model.ShopCategory();
            mi.scID = scID;
            string SQLString = @"Update [PelneLor_ShopCategory] set ";
            // The column name is wrapped in brackets with any ] doubled, so a name like a]b
            // becomes [a]]b] and stays one identifier. A null name gives [].
            SQLString += @"[" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@value ";
            SQLString += UpdateWhereSequel;
            SqlParameter[] parm =
            {
               new SqlParameter("@Value",value),
               new SqlParameter("@scID",scID)
            };
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, SQLString, parm));
        }

        /// <summary>
        /// 获取数据条目 
        /// </summary>
        public List<PelneLor.Model.ShopCategory> GetAll()
        {
            // SelectSequel is read from a new instance, so the default select text is used even if
            // this instance's text was changed.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, new ShopCategory().SelectSequel).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }

        /// <summary>
        /// 通过列名得到YXShop_ShopCategory集合
        /// </summary>
        public List<PelneLor.Model.ShopCategory> GetListByColumn(string columnName, object value)
        {
            // This uses the same bracketing as the single-column Amend, and the filter is a plain
            // equality test against @Value.
            string SqlString = new ShopCategory().SelectSequel + " Where [" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value ";
            SqlParameter[] prams =
            {
                new SqlParameter("@Value",value)
            };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, SqlString, prams).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }

        /// <summary>
        /// 把数据装配到List中。
        /// </summary>
        protected List<PelneLor.Model.ShopCategory> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.ShopCategory> ReValue = new List<PelneLor.Model.ShopCategory>();
            // Rows are read in the view's order; an empty view gives an empty list, never null.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                ReValue.Add(new PelneLor.Model.ShopCategory(dv[i].Row));
            }
            return ReValue;
        }
        #endregion  ExtensionMethod
        #endregion  BasicMethod
        #region  Attribute
        string selectSequel = string.Empty;
        protected string SelectSequel
        {
            set { this.selectSequel = value; }
            get
            {
                // An empty string counts as unset, so assigning empty restores the default. The
                // constant column PersistStatus is 1 on every returned row.
                if (this.selectSequel == string.Empty)
                    this.selectSequel = "Select\t*, 1 PersistStatus  From [PelneLor_ShopCategory] ";
                return this.selectSequel;
            }
        }

        protected string UpdateWhereSequel
        {
            get
            {
                // This suffix is shared by Delete and the single-column Amend, and both must
                // supply an @scID parameter.
                return " Where [scID] = @scID";
            }
        }
        #endregion
        /// <summary>
        /// 设置参数
        /// </summary>
        public IDbDataParameter[] ValueParas(PelneLor.Model.ShopCategory cm)
        {
            SqlParameter[] parm = new SqlParameter[7];
            parm[0] = new SqlParameter("@scID", cm.scID);
            // An empty name or path is sent as DBNull, so an empty string is stored as NULL.
            parm[1] = new SqlParameter("@scName", cm.scName == string.Empty ? (object)DBNull.Value : (object)cm.scName);
            parm[2] = new SqlParameter("@scPID", cm.scPID);
            parm[3] = new SqlParameter("@scPath", cm.scPath == string.Empty ? (object)DBNull.Value : (object)cm.scPath);
            parm[4] = new SqlParameter("@scOrderBy", cm.scOrderBy);
            parm[5] = new SqlParameter("@IsUse", cm.IsUse);
            parm[6] = new SqlParameter("@AddDate", cm.AddDate); 
            // Setting DbType after construction replaces the type that SqlParameter inferred from
            // the value.
            parm[0].DbType = DbType.Int32;
            parm[1].DbType = DbType.String;
            parm[2].DbType = DbType.Int32;
            parm[3].DbType = DbType.String;
            parm[4].DbType = DbType.Int32;
            parm[5].DbType = DbType.Int32;
            parm[6].DbType = DbType.DateTime;
            return parm;
        }

        /// <summary>
        /// 设置参数（更新专用）
        /// </summary>
        public IDbDataParameter[] UpdateParas(PelneLor.Model.ShopCategory cm)
        {
            SqlParameter[] parm = new SqlParameter[1];
            parm[0] = new SqlParameter("@scID", cm.scID);
            parm[0].DbType = DbType.Int32;
            return parm;
        }
    }
}
