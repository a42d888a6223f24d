/*
 * Stores and reads gift records through stored procedures, converting between Model.Pro_Gift and
 * SqlParameter arrays or DataTable rows. Create sends ValueParas, which carries no ID. Amend sends
 * UpdateWherePara, which adds @ProG_ID and sets explicit DbTypes, while Delete and GetId send only
 * the ID. Reads take the first table of the returned DataSet and turn each row of its DefaultView
 * into a Model.Pro_Gift.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using PelneLor.DBUtility;
using PelneLor.Model;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 视图 ProGiftAdd的数据测访问操作（ProGiftAdd的 增删改查）
    /// </summary>
    [Serializable]
    public class Pro_Gift:PelneLor.IDAL.IProGiftAdd
    {
        /// <summary>
        /// 添加礼品信息介绍
        /// </summary>
        /// <param name="Proc">礼品信息介绍的实体类</param>
        /// <returns>是否添加成功</returns>
        public int Create(Model.Pro_Gift Proc)
        {
            // The cast succeeds because ValueParas creates its array as SqlParameter[]; the six
            // parameters carry no ID.
            SqlParameter[] SQLParameter = (SqlParameter[])ValueParas(Proc);
            // Result is the first column of the first row returned by PelneLor_ProGift_ADD; a null
            // result becomes 0.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_ProGift_ADD", SQLParameter));
        }
        /// <summary>
        /// 删除礼品信息介绍
        /// </summary>
        /// <param name="Proc">礼品信息介绍的实体类</param>
        /// <returns>是否删除成功</returns>
        public int Delete(Model.Pro_Gift Proc)
        {
            SqlParameter[] SQLParameter ={
                                        new SqlParameter("@ProG_ID",Proc.ProG_ID)
                                     };
            // Unlike Create, this goes through ExecuteNonQuery, so the result is the number
            // SqlHelper.ExecuteNonQuery returns rather than a value the procedure selects.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_ProGift_Delete", SQLParameter));
        }
        /// <summary>
        /// 执行礼品信息介绍的修改操作
        /// </summary>
        /// <param name="Proc">礼品信息介绍的实体类</param>
        /// <returns>是否修改成功</returns>
        public int Amend(Model.Pro_Gift Proc)
        {
            // Sends all seven fields with the key at index 0; the result again comes from
            // ExecuteNonQuery, not from a selected value.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_ProGift_Update", (SqlParameter[])UpdateWherePara(Proc)));
        }
        /// <summary>
        /// 按照条件选择礼品信息介绍列表
        /// </summary>
        /// <param name="yx_ID">礼品编号</param>
        /// <returns>礼品信息介绍的对象列表</returns>
        public List<Model.Pro_Gift> GetId(int yx_ID)
        {
            SqlParameter[] SQLParameter ={
                                        new SqlParameter("@ProG_ID",yx_ID)
                                    };
            // Returns a list rather than a single object, so a missing ID gives an empty list when
            // the procedure returns no rows.
            DataTable dv = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_ProGift_GetModel", SQLParameter).Tables[0];
            return LoadListFromDataTable(dv.DefaultView);
        }

        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="dv">数据视图</param>
        /// <returns>视图的对象列表</returns>
        protected List<Model.Pro_Gift> LoadListFromDataTable(DataView dv)
        {
            var serviceInvocieList = new List<Model.Pro_Gift>();
            // Runs over view indexes 0 to Count - 1 in view order; an empty view gives an empty
            // list.
            for (var i = 0; i <= dv.Count - 1; i++)
            {
                serviceInvocieList.Add(new Model.Pro_Gift(dv[i].Row));
            }
            return serviceInvocieList;
        }


        /// <summary>
        /// 获取视图数据
        /// </summary>
        /// <returns>视图的对象列表</returns>
        public List<Model.Pro_Gift> GetAll()
        {
             // Calls PelneLor_ProGift_GetList with no parameters and converts every row of its
             // first table.
             DataTable dv = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_ProGift_GetList").Tables[0];
            return LoadListFromDataTable(dv.DefaultView);
        }
        /// <summary>
        /// sql视图语句
        /// </summary>
        string selectSequel = string.Empty;
        #region  编辑或删除时的where条件
        /// <summary>
        /// 编辑时的where条件
        /// </summary>
        protected string UpdateWhereSequel
        {
            get
            {
                // Fixed filter on the key column, named to match the @ProG_ID parameter that
                // UpdateWherePara puts at index 0.
                return " Where [ProG_ID] = @ProG_ID";
            }
        }
        #endregion
        #region 实体类数据装载方法
        /// <summary>
        /// 类型装载方法（根据需添加）
        /// </summary>
        /// <param name="Proc"></param>
        /// <returns></returns>
        protected IDbDataParameter[] ValueParas(Model.Pro_Gift Proc)
        {
            // Empty strings and null numbers become DBNull. No DbType is set here, so each
            // parameter's type is inferred from its value, unlike in UpdateWherePara.
            IDbDataParameter[] Proces = new SqlParameter[] {new SqlParameter("@ProG_Name",Proc.ProG_Name==string.Empty? (object)DBNull.Value:Proc.ProG_Name),
                                           new SqlParameter("@ProG_Images",Proc.ProG_Images==string.Empty? (object)DBNull.Value:Proc.ProG_Images),
                                           new SqlParameter("@ProG_Price",Proc.ProG_Price==null ? (object)DBNull.Value:Proc.ProG_Price), 
                                           new SqlParameter("@ProG_Ingegral",Proc.ProG_Ingegral==null ? (object)DBNull.Value:Proc.ProG_Ingegral),
                                           new SqlParameter("@ProG_Number",Proc.ProG_Number==null ? (object)DBNull.Value:Proc.ProG_Number),
                                           new SqlParameter("@ProG_Descriptoin",Proc.ProG_Descriptoin==string.Empty? (object)DBNull.Value:Proc.ProG_Descriptoin)};
            return Proces;
        }
        protected IDbDataParameter[] UpdateWherePara(Model.Pro_Gift Proc)
        {
            IDbDataParameter[] Proces = new SqlParameter[] {
                                           new SqlParameter("@ProG_ID",Proc.ProG_ID),
                                           new SqlParameter("@ProG_Name",Proc.ProG_Name==string.Empty?(object)DBNull.Value:Proc.ProG_Name),
                                           new SqlParameter("@ProG_Images",Proc.ProG_Images==string.Empty?(object)DBNull.Value:Proc.ProG_Images),
                                           new SqlParameter("@ProG_Price",Proc.ProG_Price==null ?(object)DBNull.Value:Proc.ProG_Price),
                                           new SqlParameter("@ProG_Ingegral",Proc.ProG_Ingegral==null ?(object)DBNull.Value:Proc.ProG_Ingegral),
                                           new SqlParameter("@ProG_Number",Proc.ProG_Number==null ?(object)DBNull.Value:Proc.ProG_Number),
                                           new SqlParameter("@ProG_Descriptoin",Proc.ProG_Descriptoin==string.Empty?(object)DBNull.Value:Proc.ProG_Descriptoin)
                                      };
            // Types are set by position, so these seven lines must follow the initializer order:
            // index 0 @ProG_ID as Int32, 3 and 4 price and @ProG_Ingegral as Double, 5
            // @ProG_Number as Int32, and the text fields as String.
            Proces[0].DbType=DbType.Int32;
  Proces[1].DbType=DbType.String;
  Proces[2].DbType=DbType.String;
  Proces[3].DbType=DbType.Double;
  Proces[4].DbType=DbType.Double;
  Proces[5].DbType=DbType.Int32;
  Proces[6].DbType=DbType.String;
            return Proces;
        }
        #endregion
    }
}
