/*
 * Reads and writes advertisement records in SQL Server only through stored procedures, using
 * SqlHelper with the shared connection string from Configuration. Create and Amend turn a model
 * into a parameter array: ValueParas for inserts, and UpdateWherePara for updates, which adds the
 * key first. Delete sends only the key, and both read methods pass the first result table through
 * LoadListFromDataTable. Empty strings and missing dates on the model are sent as database NULL.
 * No state is kept between calls, so the methods can be called in any order.
 */
using System;
using System.Data;
using System.Collections.Generic;
using PelneLor.Profile;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using PelneLor.IDAL;
using PelneLor.Model;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// AdvertiseManage
    /// </summary>
    [Serializable]
    public class AdvertiseManage : IAdvertiseManage
    {
        #region 构造函数/析构函数 
        private string selectSequel = String.Empty;
        #endregion

        #region 插入数据,得到插入编号 
        /// <summary>
        /// 插入数据,得到插入编号
        /// <param name="Proc">广告实体</param>
        /// <returns>返回插入编号</returns>
        /// </summary>
        public int Create(PelneLor.Model.AdvertiseManage Proc)
        {
            // ValueParas carries no @AD_ID, so the procedure itself must produce the key. The cast
            // back to SqlParameter[] holds because the helper builds that array type.
            SqlParameter[] parameters = (SqlParameter[])ValueParas(Proc);
            // ExecuteScalar returns the first column of the first row the procedure yields.
            // Convert.ToInt32 turns a null result into 0, so 0 means no identifier came back.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_AdvertiseManage_ADD", parameters));
        }

        #endregion

        #region 根据编号删除数据 
        /// <summary>
        /// 根据编号删除数据
        /// <param name="Proc">广告实体</param>
        /// </summary>
        public int Delete(PelneLor.Model.AdvertiseManage Proc)
        {
            SqlParameter[] parameters ={
 					new SqlParameter("@AD_ID",Proc.AD_ID)			    
										};
            // The result is the affected-row count that ExecuteNonQuery reports, passed through
            // unchanged.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_AdvertiseManage_Delete", parameters));
        }
        #endregion 删除数据

        #region 修改数据 
        /// <summary>
        /// 修改数据
        /// <param name="Proc">广告实体</param>
        /// </summary>
        public int Amend(PelneLor.Model.AdvertiseManage Proc)
        {
            // UpdateWherePara supplies @AD_ID plus every column, so each field of Proc overwrites
            // its stored value, including empty strings, which become NULL.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_AdvertiseManage_Update", (SqlParameter[])UpdateWherePara(Proc)));
        }

        #endregion

        #region 按条件查询列表 
        /// <summary>
        /// 按条件查询列表
        /// <param name="yx_ID">广告编号</param>
        /// return 结果列表
        /// </summary>
        public List<PelneLor.Model.AdvertiseManage> GetId(int yx_ID)
        {
            SqlParameter[] parameters = {
 					new SqlParameter("@AD_ID",yx_ID)			    
								         };
            // Only the first table of the returned DataSet is read, and any further result sets
            // are ignored.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_AdvertiseManage_GetModel", parameters).Tables[0];
            // The result is a list even for a single key: it is empty when no row matches and has
            // one entry per returned row otherwise.
            return LoadListFromDataTable(dt.DefaultView); ;
        }

        /// <summary>
        /// Builds one model per row of the view, in view order, by passing the underlying DataRow
        /// to the model's constructor. An empty view gives an empty list, never null.
        /// </summary>
        protected List<PelneLor.Model.AdvertiseManage> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.AdvertiseManage> ret = new List<PelneLor.Model.AdvertiseManage>();
            for (int i = 0; i <= dv.Count - 1; i++)
                ret.Add(new PelneLor.Model.AdvertiseManage(dv[i].Row));
            return ret;
        }

        #endregion 查询列表

        #region 广告管理列表

        public List<PelneLor.Model.AdvertiseManage> GetAll()
        {
            // Runs the list procedure with no parameters and maps every row of its first table.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_AdvertiseManage_GetList").Tables[0];
            return LoadListFromDataTable(dt.DefaultView); ;

        }


        #endregion

        #region property

        protected string UpdateWhereSequel
        {
            get
            {
                return " Where [AD_ID] = @AD_ID";
            }
        }
        #endregion

        #region Misc. routines

        protected IDbDataParameter[] ValueParas(PelneLor.Model.AdvertiseManage Proc)
        {
            // Only values equal to string.Empty become DBNull, so a string of spaces is sent as it
            // is. Dates become NULL when the nullable has no value, and numbers are sent
            // unchanged. No DbType is set here, so each parameter's type is inferred from its
            // value.
            SqlParameter[] sqlParameters ={
 					new SqlParameter("@AD_Name",Proc.AD_Name == string.Empty ? ( object )DBNull.Value : Proc.AD_Name),
					new SqlParameter("@AD_Power",Proc.AD_Power),
					new SqlParameter("@AD_StatBrowse",Proc.AD_StatBrowse),
					new SqlParameter("@AD_StatClick",Proc.AD_StatClick),
					new SqlParameter("@AD_OverdueTime",!Proc.AD_OverdueTime.HasValue ? ( object )DBNull.Value : Proc.AD_OverdueTime),
					new SqlParameter("@AD_Examine",Proc.AD_Examine),
					new SqlParameter("@AD_UpspreadAdd",Proc.AD_UpspreadAdd == string.Empty ? ( object )DBNull.Value : Proc.AD_UpspreadAdd),
					new SqlParameter("@AD_SizeBreadth",Proc.AD_SizeBreadth == string.Empty ? ( object )DBNull.Value : Proc.AD_SizeBreadth),
					new SqlParameter("@AD_Hight",Proc.AD_Hight == string.Empty ? ( object )DBNull.Value : Proc.AD_Hight),
					new SqlParameter("@AD_LinkAddress",Proc.AD_LinkAddress == string.Empty ? ( object )DBNull.Value : Proc.AD_LinkAddress),
					new SqlParameter("@AD_Hint",Proc.AD_Hint == string.Empty ? ( object )DBNull.Value : Proc.AD_Hint),
					new SqlParameter("@AD_BackgorTarget",Proc.AD_BackgorTarget ),
					new SqlParameter("@AD_Advertisecont",Proc.AD_Advertisecont == string.Empty ? ( object )DBNull.Value : Proc.AD_Advertisecont),
					new SqlParameter("@AD_BrowseCount",Proc.AD_BrowseCount),
					new SqlParameter("@AD_ClickCount",Proc.AD_ClickCount),
					new SqlParameter("@AD_lx",Proc.AD_lx)
										};
            return sqlParameters;
        }

        protected IDbDataParameter[] UpdateWherePara(PelneLor.Model.AdvertiseManage Proc)
        {
            // Uses the same mapping as ValueParas with @AD_ID placed first. The DbType assignments
            // below address parameters by position, so adding, removing or reordering an entry
            // here means renumbering them too.
            SqlParameter[] sqlParameters ={
                    new SqlParameter("@AD_ID",Proc.AD_ID),
 					new SqlParameter("@AD_Name",Proc.AD_Name == string.Empty ? ( object )DBNull.Value : Proc.AD_Name),
					new SqlParameter("@AD_Power",Proc.AD_Power),
					new SqlParameter("@AD_StatBrowse",Proc.AD_StatBrowse),
					new SqlParameter("@AD_StatClick",Proc.AD_StatClick),
					new SqlParameter("@AD_OverdueTime",!Proc.AD_OverdueTime.HasValue ? ( object )DBNull.Value : Proc.AD_OverdueTime),
					new SqlParameter("@AD_Examine",Proc.AD_Examine),
					new SqlParameter("@AD_UpspreadAdd",Proc.AD_UpspreadAdd == string.Empty ? ( object )DBNull.Value : Proc.AD_UpspreadAdd),
					new SqlParameter("@AD_SizeBreadth",Proc.AD_SizeBreadth == string.Empty ? ( object )DBNull.Value : Proc.AD_SizeBreadth),
					new SqlParameter("@AD_Hight",Proc.AD_Hight == string.Empty ? ( object )DBNull.Value : Proc.AD_Hight),
					new SqlParameter("@AD_LinkAddress",Proc.AD_LinkAddress == string.Empty ? ( object )DBNull.Value : Proc.AD_LinkAddress),
					new SqlParameter("@AD_Hint",Proc.AD_Hint == string.Empty ? ( object )DBNull.Value : Proc.AD_Hint),
					new SqlParameter("@AD_BackgorTarget",Proc.AD_BackgorTarget ),
					new SqlParameter("@AD_Advertisecont",Proc.AD_Advertisecont == string.Empty ? ( object )DBNull.Value : Proc.AD_Advertisecont),
					new SqlParameter("@AD_BrowseCount",Proc.AD_BrowseCount),
					new SqlParameter("@AD_ClickCount",Proc.AD_ClickCount),
					new SqlParameter("@AD_lx",Proc.AD_lx)
										};
            // Explicit DbTypes keep the intended type even when a value is DBNull. For example,
            // index 5 is @AD_OverdueTime and stays DateTime when the model has no date.
            sqlParameters[0].DbType = DbType.Int32;
            sqlParameters[1].DbType = DbType.String;
            sqlParameters[2].DbType = DbType.Int32;
            sqlParameters[3].DbType = DbType.Int32;
            sqlParameters[4].DbType = DbType.Int32;
            sqlParameters[5].DbType = DbType.DateTime;
            sqlParameters[6].DbType = DbType.Int32;
            sqlParameters[7].DbType = DbType.String;
            sqlParameters[8].DbType = DbType.String;
            sqlParameters[9].DbType = DbType.String;
            sqlParameters[10].DbType = DbType.String;
            sqlParameters[11].DbType = DbType.String;
            sqlParameters[12].DbType = DbType.Int32;
            sqlParameters[13].DbType = DbType.String;
            sqlParameters[14].DbType = DbType.Int32;
            sqlParameters[15].DbType = DbType.Int32;
            sqlParameters[16].DbType = DbType.Int32;
            return sqlParameters;
        }
        #endregion
    }
}
