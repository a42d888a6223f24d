/*
 * Stores and reads questionnaire IP records through stored procedures, converting between
 * Model.QuestionnaireIp and SqlParameter arrays or DataTable rows. Create sends the four value
 * fields from ValueParas, Amend adds the @QAIP_ID key through UpdateWherePara, and Delete and
 * GetId send only that key. GetIdg selects by questionnaire ID and lx value together. Every read
 * turns each row of the first returned table into a Model.QuestionnaireIp through
 * LoadListFromDataTable.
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
    /// 视图 QuestionnaireIp的数据测访问操作（QuestionnaireIp的 增删改查）
    /// </summary>
    [Serializable]
    public class QuestionnaireIp:PelneLor.IDAL.IQuestionnaireIp
    {
        /// <summary>
        /// 添加相关的IP
        /// </summary>
        /// <param name="Proc">相关IP的实体类</param>
        /// <returns>是否添加成功</returns>
        public int Create(Model.QuestionnaireIp Proc)
        {
            // The cast succeeds because ValueParas creates its array as SqlParameter[].
            SqlParameter[] SQLParameter = (SqlParameter[])ValueParas(Proc);
            // The result is the first cell PelneLor_QuestionnaireIp_ADD returns, converted to int;
            // a null result gives 0.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_QuestionnaireIp_ADD", SQLParameter));
        }
        /// <summary>
        /// 删除相关的IP
        /// </summary>
        /// <param name="Proc">相关IP的实体类</param>
        /// <returns>是否删除成功</returns>
        public int Delete(Model.QuestionnaireIp Proc)
        {
            SqlParameter[] SQLParameter ={
                                        new SqlParameter("@QAIP_ID",Proc.QAIP_ID)
                                     };
            // Delete and Amend go through ExecuteNonQuery, so they return the number
            // SqlHelper.ExecuteNonQuery yields rather than a value the procedure selects.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_QuestionnaireIp_Delete", SQLParameter));
        }
        /// <summary>
        /// 执行相关IP的修改操作
        /// </summary>
        /// <param name="Proc">相关IP的实体类</param>
        /// <returns>是否修改成功</returns>
        public int Amend(Model.QuestionnaireIp Proc)
        {
            // Sends all five fields, with @QAIP_ID at index 0, to PelneLor_QuestionnaireIp_Update.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_QuestionnaireIp_Update", (SqlParameter[])UpdateWherePara(Proc)));
        }
        /// <summary>
        /// 按照条件选择相关的IP列表
        /// </summary>
        /// <param name="yx_ID">相关IP的编号</param>
        /// <returns>相关IP的对象列表</returns>
        public List<Model.QuestionnaireIp> GetId(int yx_ID)
        {
            SqlParameter[] SQLParameter ={
                                        new SqlParameter("@QAIP_ID",yx_ID)
                                    };
            // Matching rows come back as a list, empty when the procedure returns no rows.
            DataTable dv = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_QuestionnaireIp_GetModel", SQLParameter).Tables[0];
            return LoadListFromDataTable(dv.DefaultView);
        }

        /// <summary>
        /// 按照条件选择相关的IP列表
        /// </summary>
        /// <param name="yx_ID">问卷编号</param>
        /// <param name="lx">类型</param>
        /// <returns>相关IP的对象列表</returns>
        public List<Model.QuestionnaireIp> GetIdg(string yx_ID,string lx)
        {
            // Both arguments are sent as given, without the empty-to-DBNull mapping ValueParas
            // uses, so an empty lx reaches the procedure as an empty string.
            SqlParameter[] SQLParameter ={
                                        new SqlParameter("@QA_ID",yx_ID),new SqlParameter("@QAIP_lx",lx)
                                    };
            // Only the first table of the result is read; its rows are converted in view order.
            DataTable dv = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_QuestionnaireIp_GetModelg", SQLParameter).Tables[0];
            return LoadListFromDataTable(dv.DefaultView);
        }


        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="dv">数据视图</param>
        /// <returns>视图的对象列表</returns>
        protected List<Model.QuestionnaireIp> LoadListFromDataTable(DataView dv)
        {
            var serviceInvocieList = new List<Model.QuestionnaireIp>();
            // Runs over view indexes 0 to Count - 1; an empty view gives an empty list rather than
            // null.
            for (var i = 0; i <= dv.Count - 1; i++)
            {
                serviceInvocieList.Add(new Model.QuestionnaireIp(dv[i].Row));
            }
            return serviceInvocieList;
        }


        /// <summary>
        /// 获取视图数据
        /// </summary>
        /// <returns>视图的对象列表</returns>
        public List<Model.QuestionnaireIp> GetAll()
        {
             // Calls PelneLor_QuestionnaireIp_GetList with no parameters and converts every row of
             // its first table.
             DataTable dv = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_QuestionnaireIp_GetList").Tables[0];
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
                // Fixed filter on the key column, named to match the @QAIP_ID parameter that
                // UpdateWherePara puts at index 0.
                return " Where [QAIP_ID] = @QAIP_ID";
            }
        }
        #endregion
        #region 实体类数据装载方法
        /// <summary>
        /// 类型装载方法（根据需添加）
        /// </summary>
        /// <param name="Proc"></param>
        /// <returns></returns>
        protected IDbDataParameter[] ValueParas(Model.QuestionnaireIp Proc)
        {
            // An empty string is sent as SQL NULL, so blank fields are stored as NULL rather than
            // as empty text. The order here has to match what PelneLor_QuestionnaireIp_ADD expects
            // only by name, since SqlClient binds procedure parameters by name.
            IDbDataParameter[] Proces = new SqlParameter[] {new SqlParameter("@QA_ID",Proc.QA_ID==string.Empty? (object)DBNull.Value:Proc.QA_ID),
                                           new SqlParameter("@QAIP_IPStart",Proc.QAIP_IPStart==string.Empty? (object)DBNull.Value:Proc.QAIP_IPStart),
                                           new SqlParameter("@QAIP_IEnd",Proc.QAIP_IEnd==string.Empty? (object)DBNull.Value:Proc.QAIP_IEnd), 
                                           new SqlParameter("@QAIP_lx",Proc.QAIP_lx==string.Empty? (object)DBNull.Value:Proc.QAIP_lx)};
            return Proces;
        }
        protected IDbDataParameter[] UpdateWherePara(Model.QuestionnaireIp Proc)
        {
            // Uses the same empty-to-DBNull mapping as ValueParas; the key comes first and is
            // passed unchanged.
            IDbDataParameter[] Proces = new SqlParameter[] {
                                           new SqlParameter("@QAIP_ID",Proc.QAIP_ID),
                                           new SqlParameter("@QA_ID",Proc.QA_ID==string.Empty?(object)DBNull.Value:Proc.QA_ID),
                                           new SqlParameter("@QAIP_IPStart",Proc.QAIP_IPStart==string.Empty?(object)DBNull.Value:Proc.QAIP_IPStart),
                                           new SqlParameter("@QAIP_IEnd",Proc.QAIP_IEnd==string.Empty?(object)DBNull.Value:Proc.QAIP_IEnd),
                                           new SqlParameter("@QAIP_lx",Proc.QAIP_lx==string.Empty?(object)DBNull.Value:Proc.QAIP_lx)
                                      };
            // Types follow position: index 0, @QAIP_ID, is Int32 and the four text fields at
            // indexes 1 to 4 are String, so these lines must stay in step with the initializer
            // order.
            Proces[0].DbType=DbType.Int32;
  Proces[1].DbType=DbType.String;
  Proces[2].DbType=DbType.String;
  Proces[3].DbType=DbType.String;
  Proces[4].DbType=DbType.String;
            return Proces;
        }
        #endregion
    }
}
