/*
 * Maps WebsitePz model objects to and from SQL Server through named stored procedures, each run by
 * SqlHelper with the connection string from Configuration. Writes use one of two parameter
 * builders: ValueParas feeds the add procedure and UpdateWherePara feeds the update procedure, and
 * both turn empty strings into DBNull. Reads take the first table of the returned DataSet and pass
 * its default view to LoadListFromDataTable, which builds one model per row. No method reads or
 * writes an instance field, so the calls need no particular order.
 */
namespace PelneLor.SQLServerDAL
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using PelneLor.IDAL;
    using PelneLor.DBUtility;
    using PelneLor.Model;
    /// <summary>
    /// WebsitePz数据层
    /// </summary>
    [Serializable()]
    public class Websitepz : IWebsitepz
    {
        private string selectSequel = String.Empty;
        #region 基本函数
        #region ConstructionFunction
        /// <summary>
        /// 构造函数
        /// </summary>
        public Websitepz()
        {
        }
        #endregion
        #endregion

        #region IDAL.IWebsitepz 成员
        /// <summary>
        /// 新建WebsitePz对象
        /// </summary>
        public int Create(Model.WebsitePz Proc)
        {
            // The cast to SqlParameter[] succeeds because ValueParas builds a SqlParameter array
            // behind its IDbDataParameter[] return type.
            SqlParameter[] parameters = (SqlParameter[])ValueParas(Proc);
            // Returns the scalar from the add procedure converted to int; a null result converts
            // to 0, while DBNull makes Convert.ToInt32 throw. Only the 18 fields from ValueParas
            // are sent, so @WP_ID, @WhetherShop, @WhetherSites and @SiteHttp are not passed on
            // create.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_WebsitePz_ADD", parameters));
        }
        /// <summary>
        /// 删除WebsitePz对象
        /// </summary>
        public int Delete(Model.WebsitePz Proc)
        {
            // Only the key is sent; every other field of Proc is ignored.
            SqlParameter[] parameters = {
                new SqlParameter("@WP_ID",Proc.WP_ID),
                        };
            // The result is whatever integer SqlHelper.ExecuteNonQuery reports for the delete
            // procedure.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_WebsitePz_Delete", parameters));
        }
        /// <summary>
        /// 修改WebsitePz对象
        /// </summary>
        public int Amend(Model.WebsitePz Proc)
        {
            // Sends all 22 parameters from UpdateWherePara, including the key @WP_ID that picks
            // the row and the WhetherShop, WhetherSites and SiteHttp fields that Create never
            // sends.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_WebsitePz_Update", (SqlParameter[])UpdateWherePara(Proc)));
        }
        /// <summary>
        /// 根据参数，得到WebsitePz对象
        /// </summary>
        public List<Model.WebsitePz> GetId(int yx_ID)
        {
            SqlParameter[] parameters = {
                                  new SqlParameter("@WP_ID", yx_ID),
                              };
            // Tables[0] assumes the procedure returns at least one result set; with none, indexing
            // the DataSet throws.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_WebsitePz_GetModel", parameters).Tables[0];
            // Returns a list rather than a single object: no match gives an empty list, and
            // several rows with the same id would all be returned.
            return LoadListFromDataTable(dt.DefaultView);
        }
        /// <summary>
        /// 获得结果集
        /// </summary>
        /// <param name="dv">数据源</param>
        /// <returns>集合</returns>
        protected List<Model.WebsitePz> LoadListFromDataTable(DataView dv)
        {
            List<Model.WebsitePz> list = new List<Model.WebsitePz>();
            // i <= Count - 1 is the same bound as i < Count; an empty view skips the loop and
            // returns an empty list.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                // Mapping columns to properties is left to the Model.WebsitePz constructor that
                // takes a DataRow; a fresh table's DefaultView has no filter or sort, so rows keep
                // the procedure's order.
                list.Add(new Model.WebsitePz(dv[i].Row));
            }
            return list;
        }
        /// <summary>
        /// 获得WebsitePz对象集合
        /// </summary>
        public List<Model.WebsitePz> GetAll()
        {
            // Same read path as GetId but without parameters, so the list holds every row the list
            // procedure returns.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_WebsitePz_GetList").Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        # endregion

        #region 公用方法
        protected string UpdateWhereSequel
        {
            get
            {
                return " Where [WP_ID] = @WP_ID";
            }
        }
        /// <summary>
        /// 获得Proc参数
        /// </summary>
        protected IDbDataParameter[] ValueParas(Model.WebsitePz Proc)
        {
            // The array size must match the number of assignments below; an unassigned slot would
            // stay null inside the array passed to SqlHelper.
            SqlParameter[] parameters = new SqlParameter[18];
            // Only an exact empty string becomes DBNull.Value; a null reference fails the ==
            // comparison and is passed on unchanged. For example WP_Pt = "" sends NULL, while
            // WP_Pt = "a" sends "a".
            parameters[0] = new SqlParameter("@WP_Pt", (Proc.WP_Pt == String.Empty) ? (object)DBNull.Value : Proc.WP_Pt);
            parameters[1] = new SqlParameter("@WP_Dh", (Proc.WP_Dh == String.Empty) ? (object)DBNull.Value : Proc.WP_Dh);
            parameters[2] = new SqlParameter("@WP_Cz", (Proc.WP_Cz == String.Empty) ? (object)DBNull.Value : Proc.WP_Cz);
            parameters[3] = new SqlParameter("@WP_Email", (Proc.WP_Email == String.Empty) ? (object)DBNull.Value : Proc.WP_Email);
            parameters[4] = new SqlParameter("@WP_Wzdz", (Proc.WP_Wzdz == String.Empty) ? (object)DBNull.Value : Proc.WP_Wzdz);
            parameters[5] = new SqlParameter("@WP_Logdz", (Proc.WP_Logdz == String.Empty) ? (object)DBNull.Value : Proc.WP_Logdz);
            parameters[6] = new SqlParameter("@WP_WbanDZ", (Proc.WP_WbanDZ == String.Empty) ? (object)DBNull.Value : Proc.WP_WbanDZ);
            parameters[7] = new SqlParameter("@WP_Bqxx", (Proc.WP_Bqxx == String.Empty) ? (object)DBNull.Value : Proc.WP_Bqxx);
            parameters[8] = new SqlParameter("@WP_Mgjc", (Proc.WP_Mgjc == String.Empty) ? (object)DBNull.Value : Proc.WP_Mgjc);
            parameters[9] = new SqlParameter("@WP_Nms", (Proc.WP_Nms == String.Empty) ? (object)DBNull.Value : Proc.WP_Nms);
            // WP_Ms, WP_Gb, WP_Gblt and WP_GeneralID are passed without the empty-string check,
            // and since this method sets no DbType, SqlParameter infers each parameter's type from
            // its value.
            parameters[10] = new SqlParameter("@WP_Ms", Proc.WP_Ms);
            parameters[11] = new SqlParameter("@WP_Gb", Proc.WP_Gb);
            parameters[12] = new SqlParameter("@WP_Gbms", (Proc.WP_Gbms == String.Empty) ? (object)DBNull.Value : Proc.WP_Gbms);
            parameters[13] = new SqlParameter("@WP_Gblt", Proc.WP_Gblt);
            parameters[14] = new SqlParameter("@WP_Gbltms", (Proc.WP_Gbltms == String.Empty) ? (object)DBNull.Value : Proc.WP_Gbltms);
            parameters[15] = new SqlParameter("@WP_GeneralID", Proc.WP_GeneralID);
            parameters[16] = new SqlParameter("@WP_Mc", (Proc.WP_Mc == String.Empty) ? (object)DBNull.Value : Proc.WP_Mc);
            parameters[17] = new SqlParameter("@WP_yongfuxieyi", (Proc.WP_yongfuxieyi == String.Empty) ? (object)DBNull.Value : Proc.WP_yongfuxieyi);
            return parameters;
        }
        /// <summary>
        /// 修改Proc参数
        /// </summary>
        protected IDbDataParameter[] UpdateWherePara(Model.WebsitePz Proc)
        {
            // Same fields as ValueParas, with @WP_ID first and WhetherShop, WhetherSites and
            // SiteHttp added; the parameter names, not their positions, must match the update
            // procedure, because stored-procedure parameters are bound by name.
            SqlParameter[] parameters = new SqlParameter[22];
            parameters[0] = new SqlParameter("@WP_ID", Proc.WP_ID);
            parameters[1] = new SqlParameter("@WP_Pt", (Proc.WP_Pt == String.Empty) ? (object)DBNull.Value : Proc.WP_Pt);
            parameters[2] = new SqlParameter("@WP_Dh", (Proc.WP_Dh == String.Empty) ? (object)DBNull.Value : Proc.WP_Dh);
            parameters[3] = new SqlParameter("@WP_Cz", (Proc.WP_Cz == String.Empty) ? (object)DBNull.Value : Proc.WP_Cz);
            parameters[4] = new SqlParameter("@WP_Email", (Proc.WP_Email == String.Empty) ? (object)DBNull.Value : Proc.WP_Email);
            parameters[5] = new SqlParameter("@WP_Wzdz", (Proc.WP_Wzdz == String.Empty) ? (object)DBNull.Value : Proc.WP_Wzdz);
            parameters[6] = new SqlParameter("@WP_Logdz", (Proc.WP_Logdz == String.Empty) ? (object)DBNull.Value : Proc.WP_Logdz);
            parameters[7] = new SqlParameter("@WP_WbanDZ", (Proc.WP_WbanDZ == String.Empty) ? (object)DBNull.Value : Proc.WP_WbanDZ);
            parameters[8] = new SqlParameter("@WP_Bqxx", (Proc.WP_Bqxx == String.Empty) ? (object)DBNull.Value : Proc.WP_Bqxx);
            parameters[9] = new SqlParameter("@WP_Mgjc", (Proc.WP_Mgjc == String.Empty) ? (object)DBNull.Value : Proc.WP_Mgjc);
            parameters[10] = new SqlParameter("@WP_Nms", (Proc.WP_Nms == String.Empty) ? (object)DBNull.Value : Proc.WP_Nms);
            parameters[11] = new SqlParameter("@WP_Ms", Proc.WP_Ms);
            parameters[12] = new SqlParameter("@WP_Gb", Proc.WP_Gb);
            parameters[13] = new SqlParameter("@WP_Gbms", (Proc.WP_Gbms == String.Empty) ? (object)DBNull.Value : Proc.WP_Gbms);
            parameters[14] = new SqlParameter("@WP_Gblt", Proc.WP_Gblt);
            parameters[15] = new SqlParameter("@WP_Gbltms", (Proc.WP_Gbltms == String.Empty) ? (object)DBNull.Value : Proc.WP_Gbltms);
            parameters[16] = new SqlParameter("@WP_GeneralID", Proc.WP_GeneralID);
            parameters[17] = new SqlParameter("@WP_Mc", (Proc.WP_Mc == String.Empty) ? (object)DBNull.Value : Proc.WP_Mc);
            parameters[18] = new SqlParameter("@WhetherShop", Proc.WhetherShop);
            parameters[19] = new SqlParameter("@WhetherSites", Proc.WhetherSites);
            parameters[20] = new SqlParameter("@SiteHttp", (Proc.SiteHttp == String.Empty) ? (object)DBNull.Value : Proc.SiteHttp);
            parameters[21] = new SqlParameter("@WP_yongfuxieyi", (Proc.WP_yongfuxieyi == String.Empty) ? (object)DBNull.Value : Proc.WP_yongfuxieyi);
            // DbType is set explicitly after construction so that a DBNull value still goes out as
            // a string type and the key and flag fields go out as Int32. Each index here must stay
            // aligned with the assignment of the same index above; for example index 18 is
            // @WhetherShop and gets Int32.
            parameters[0].DbType = DbType.Int32;
            parameters[1].DbType = DbType.String;
            parameters[2].DbType = DbType.String;
            parameters[3].DbType = DbType.String;
            parameters[4].DbType = DbType.String;
            parameters[5].DbType = DbType.String;
            parameters[6].DbType = DbType.String;
            parameters[7].DbType = DbType.String;
            parameters[8].DbType = DbType.String;
            parameters[9].DbType = DbType.String;
            parameters[10].DbType = DbType.String;
            parameters[11].DbType = DbType.Int32;
            parameters[12].DbType = DbType.Int32;
            parameters[13].DbType = DbType.String;
            parameters[14].DbType = DbType.Int32;
            parameters[15].DbType = DbType.String;
            parameters[16].DbType = DbType.Int32;
            parameters[17].DbType = DbType.String;
            parameters[18].DbType = DbType.Int32;
            parameters[19].DbType = DbType.Int32;
            parameters[20].DbType = DbType.String;
            parameters[21].DbType = DbType.String;
            return parameters;
        }
        #endregion
    }
}
