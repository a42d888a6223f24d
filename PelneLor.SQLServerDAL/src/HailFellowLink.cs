/*
 * Reads and writes rows of the PelneLor_HailHellowLink table through SqlHelper on
 * Configuration.ConnectionString, with each public method building one parameterized SQL text
 * command. Create returns the new identity through a trailing SELECT SCOPE_IDENTITY(). Delete and
 * both Amend overloads use ExecuteNonQuery and return its affected-row count. Reads start from
 * SelectSequel, may add a WHERE on one or two caller-named columns passed through EscapeColumn,
 * and turn the first result table into model objects via LoadListFromDataTable. ValueParas builds
 * every column parameter including @ID, which lets the full-row update run on it alone.
 */
namespace PelneLor.SQLServerDAL
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using IDAL;
    using PelneLor.Model;
    using PelneLor.DBUtility;

    /// <summary>
    /// 数据访问类。
	/// </summary>
	[Serializable]
    public class HailFellowLink : IHailFellowLink
    {
        #region Create

        /// <summary>
        /// 创建
        /// </summary>
        /// <returns>受影响的行数</returns>
        public int Create(PelneLor.Model.HailFellowLink hfl)
        {
            // ID and CreateDate are not in the column list. CreateDate is read back by
            // SelectSequel but is never written here or by Amend.
            string commandSequel = "Insert into [PelneLor_HailHellowLink](";
            commandSequel += "[SiteName], [SiteUrl], [SiteLogo], [SiteLevel], [SiteContent], [SiteLinkType], [SiteState], [SiteOnClick], [Update],[PutoutID],[PutoutTyID],[Aread])";
            commandSequel += "Values(";
            commandSequel += "@SiteName, @SiteUrl, @SiteLogo, @SiteLevel, @SiteContent, @SiteLinkType, @SiteState, @SiteOnClick, @Update,@PutoutID,@PutoutTyID,@Aread) Select scope_IDENTITY() ";
            // ValueParas also carries an @ID parameter, which this INSERT text never references.
            SqlParameter[] myParms = (SqlParameter[])ValueParas(hfl);
            // The identity from SCOPE_IDENTITY() is narrowed to int by Convert.ToInt32.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, commandSequel, myParms));
        }
        #endregion

        #region Delete

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns>受影响的行数</returns>
        public int Delete(PelneLor.Model.HailFellowLink hfl)
        {
            string commandSequel = string.Empty;
            // No SELECT @@ROWCOUNT is appended here; the affected-row count comes from
            // ExecuteNonQuery instead.
            commandSequel = "Delete From [PelneLor_HailHellowLink]" + UpdateWhereSequel;
            // Only hfl.ID is read, through UpdateParas, so the other fields of hfl do not affect
            // which row is deleted.
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, commandSequel, (SqlParameter[])UpdateParas(hfl));
        }
        #endregion

        #region Update

        /// <summary>
        /// 修改
        /// </summary>
        /// <returns>受影响的行数</returns>
        public int Amend(PelneLor.Model.HailFellowLink hfl)
        {
            string commandSequel = "Update [PelneLor_HailHellowLink] set ";
            // Every column except ID and CreateDate is overwritten. Empty strings and nullables
            // without a value on hfl therefore become NULL.
            commandSequel += "[SiteName] =@SiteName , [SiteUrl] =@SiteUrl ,  [SiteLogo] =@SiteLogo ,  [SiteLevel] =@SiteLevel ,  [SiteContent] =@SiteContent ,  [SiteLinkType] =@SiteLinkType ,  [SiteState] =@SiteState ,  [SiteOnClick] =@SiteOnClick ,  [Update] =@Update ,[PutoutID] = @PutoutID,[PutoutTyID]=@PutoutTyID,[Aread]=@Aread";
            commandSequel += UpdateWhereSequel;
            // ValueParas alone is enough because it already contains @ID for the WHERE taken from
            // UpdateWhereSequel.
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, commandSequel, (SqlParameter[])ValueParas(hfl));
        }
        #endregion

        #region Update

        /// <summary>
        /// 修改
        /// </summary>
        /// <returns>受影响的行数</returns>
        public int Amend(int id, string columnName, object value)
        {
            string commandSequel = "Update [PelneLor_HailHellowLink] set ";
            // Only the column name is spliced into the text, escaped so that "a]b" becomes [a]]b];
            // the value stays the @Value parameter.
            commandSequel += "[" + EscapeColumn(columnName) + "] =@Value";
            commandSequel += UpdateWhereSequel;
            // @ID is built inline from id, so no model object is needed for this single-column
            // update.
            SqlParameter[] myParms ={ 
                                             new SqlParameter("@Value", value),
                                             new SqlParameter("@ID", id),
                                     };
            // Returns ExecuteNonQuery's count of updated rows, 0 when no row has that ID.
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, commandSequel, myParms);
        }
        #endregion

        #region GetAll

        /// <summary>
        /// 获取所有列表
        /// </summary>
        /// <returns>所有的列表</returns>
        public List<PelneLor.Model.HailFellowLink> GetAll()
        {
            // A fresh instance supplies the default SelectSequel text, even if it was set on this
            // instance.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, new HailFellowLink().SelectSequel).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        #endregion

        #region GetListByColumn

        /// <summary>
        /// 获取按某列作为条件筛选的相应的属性列表
        /// </summary>
        /// <param name="columnName">属性列名</param>
        /// <param name="value">参数</param>
        /// <returns>列表</returns>
        public List<PelneLor.Model.HailFellowLink> GetListByColumn(string columnName, object value)
        {
            // Adds one equality filter after the trailing space of SelectSequel, with the value
            // bound as @Value.
            string commandSequel = new HailFellowLink().SelectSequel + " Where [" + EscapeColumn(columnName) + "] =@Value ";
            SqlParameter[] myParms ={ new SqlParameter("@Value", value) };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, commandSequel, myParms).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        #endregion

        #region GetListByColumn

        /// <summary>
        /// 获取按某列作为条件筛选的相应的属性列表
        /// </summary>
        /// <param name="columnName">属性列名</param>
        /// <param name="value">参数</param>
        /// <returns>列表</returns>
        public List<PelneLor.Model.HailFellowLink> GetListByColumn(string columnName, object value, string columnName1, object value1)
        {
            // Both conditions must hold. For example, SiteState 1 and SiteLinkType 2 give "Where
            // [SiteState] =@Value and [SiteLinkType] =@Value1" with @Value 1 and @Value1 2.
            string commandSequel = new HailFellowLink().SelectSequel + " Where [" + EscapeColumn(columnName) + "] =@Value and [" + EscapeColumn(columnName1) + "] =@Value1";
            SqlParameter[] myParms ={ 
                                             new SqlParameter("@Value", value),
                                             new SqlParameter("@Value1", value1)
                                     };
            // Only the first result table is used; no matching rows gives an empty list.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, commandSequel, myParms).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        #endregion

        #region LoadListFromDataTable

        /// <summary>
        /// 将DATATABLE加载到实体类
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        protected List<PelneLor.Model.HailFellowLink> LoadListFromDataTable(DataView dv)
        {
            // The list starts empty, so an empty view returns an empty list.
            List<PelneLor.Model.HailFellowLink> yxMenu = new List<PelneLor.Model.HailFellowLink>();
            // Rows are read by index in the view's order, and each DataRow is handed to the model
            // constructor.
            for (int i = 0; i <= dv.Count - 1; i++)
                yxMenu.Add(new PelneLor.Model.HailFellowLink(dv[i].Row));
            return yxMenu;
        }
        #endregion

        #region sql
        /// <summary>
        /// 用来存放selectSequel的内容
        /// </summary>
        private string selectSequel = string.Empty;
        /// <summary>
        /// selectSequel属性
        /// </summary>
        protected string SelectSequel
        {
            get
            {
                // Built once per instance. string.Empty marks "not built", so setting it to
                // string.Empty restores this default on the next read.
                if (selectSequel == string.Empty)
                    selectSequel = "Select\t[ID], [SiteName], [SiteUrl], [SiteLogo], [SiteLevel], [SiteContent], [SiteLinkType], [SiteState], [SiteOnClick], [CreateDate], [Update],[PutoutID],[PutoutTyID],[Aread], 1 PersistStatus  From [PelneLor_HailHellowLink] ";
                return selectSequel;
            }
            set { selectSequel = value; }
        }

        /// <summary>
        /// 修改条件
        /// </summary>
        protected string UpdateWhereSequel
        {
            get
            {
                // Requires a parameter named @ID, which ValueParas, UpdateParas or the inline
                // array supplies.
                return " Where [ID] = @ID";
            }
        }

        /// <summary>
        /// 转义列名中的右方括号
        /// </summary>
        private static string EscapeColumn(string columnName)
        {
            // Doubles ] so the name stays inside one bracketed identifier. null returns null,
            // which callers concatenate as [].
            return columnName == null ? null : columnName.Replace("]", "]]");
        }

        #region Create

        /// <summary>
        /// 创建设置参数
        /// </summary>
        /// <param name="hfl"></param>
        /// <returns></returns>
        public IDbDataParameter[] ValueParas(PelneLor.Model.HailFellowLink hfl)
        {
            // Empty strings and nullables without a value become DBNull. The array order matters,
            // because the DbType lines below address parameters by index 0 to 12 in exactly this
            // order.
            SqlParameter[] myParms = new SqlParameter[]{
                    new SqlParameter("@ID",hfl.ID),	
                    new SqlParameter("@SiteName",hfl.SiteName==string.Empty?(object)DBNull.Value:hfl.SiteName),	
                    new SqlParameter("@SiteUrl",hfl.SiteUrl==string.Empty?(object)DBNull.Value:hfl.SiteUrl),	
                    new SqlParameter("@SiteLogo",hfl.SiteLogo==string.Empty?(object)DBNull.Value:hfl.SiteLogo),	
                    new SqlParameter("@SiteLevel",!hfl.SiteLevel.HasValue?(object)DBNull.Value:hfl.SiteLevel),	
                    new SqlParameter("@SiteContent",hfl.SiteContent==string.Empty?(object)DBNull.Value:hfl.SiteContent),	
                    new SqlParameter("@SiteLinkType",!hfl.SiteLinkType.HasValue?(object)DBNull.Value:hfl.SiteLinkType),	
                    new SqlParameter("@SiteState",!hfl.SiteState.HasValue?(object)DBNull.Value:hfl.SiteState),	
                    new SqlParameter("@SiteOnClick",!hfl.SiteOnClick.HasValue?(object)DBNull.Value:hfl.SiteOnClick),	
                    new SqlParameter("@Update",!hfl.Update.HasValue?(object)DBNull.Value:hfl.Update),	
                    new SqlParameter("@PutoutID",!hfl.PutoutID.HasValue?(object)DBNull.Value:hfl.PutoutID),	
                    new SqlParameter("@PutoutTyID",!hfl.PutoutTyID.HasValue?(object)DBNull.Value:hfl.PutoutTyID),	
                    new SqlParameter("@Aread",hfl.Aread==string.Empty?(object)DBNull.Value:hfl.Aread)	
            };
            // Each index sets the type of the parameter at that position above. Inserting or
            // reordering a parameter shifts every later index.
            myParms[0].DbType = DbType.Int32;
            myParms[1].DbType = DbType.String;
            myParms[2].DbType = DbType.String;
            myParms[3].DbType = DbType.String;
            myParms[4].DbType = DbType.Int32;
            myParms[5].DbType = DbType.String;
            myParms[6].DbType = DbType.Int32;
            myParms[7].DbType = DbType.Int32;
            myParms[8].DbType = DbType.String;
            // Index 9 is @Update, the only parameter sent as DateTime.
            myParms[9].DbType = DbType.DateTime;
            myParms[10].DbType = DbType.Int32;
            myParms[11].DbType = DbType.Int32;
            myParms[12].DbType = DbType.String;
            return myParms;
        }
        #endregion

        #region UpdateParas
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="hfl"></param>
        /// <returns></returns>
        public IDbDataParameter[] UpdateParas(PelneLor.Model.HailFellowLink hfl)
        {
            // Only the key is taken from hfl; it feeds the WHERE in Delete.
            SqlParameter[] myParms = new SqlParameter[] {
					new SqlParameter("@ID", hfl.ID)
				};
            myParms[0].DbType = DbType.String;
            return myParms;
        }
        #endregion
        #endregion
    }
}
