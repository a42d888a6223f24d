/*
 * Maps questionnaire entities to and from SQL Server through SqlHelper and
 * Configuration.ConnectionString, using stored procedures for add, delete, update, fetch by id and
 * fetch all, plus one text query with a caller-supplied filter. Add and update build a ten-element
 * parameter array from the entity, through ValueParas and UpdateWherePara respectively, sending
 * empty strings and an unset end time as DBNull. Read paths take the first table of the returned
 * DataSet and build one entity per row with the entity's DataRow constructor. The class keeps no
 * state between calls, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Text;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 问卷调查数据层
    /// </summary>
    [Serializable]
    public class Questionnaire : PelneLor.IDAL.IQuestionnaire
    {
        #region 增

        /// <summary>
        /// 添加问卷调查
        /// </summary>
        /// <param name="Proc">添加对象</param>
        /// <returns>返回主键</returns>
        public int Create(PelneLor.Model.Questionnaire Proc)
        {
            // The cast succeeds because ValueParas builds a SqlParameter[] even though its
            // declared return type is IDbDataParameter[].
            SqlParameter[] paras = (SqlParameter[])ValueParas(Proc);
            // The scalar that the add procedure returns is converted to int and handed back as the
            // new record's key.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, System.Data.CommandType.StoredProcedure, "PelneLor_Questionnaire_ADD", paras));
        }

        #endregion

        #region 删
        
        /// <summary>
        /// 删除问卷调查
        /// </summary>
        /// <param name="Proc">删除条件</param>
        /// <returns>受影响的行数</returns>
        public int Delete(PelneLor.Model.Questionnaire Proc)
        {
            // Only QA_ID is sent, so every other property of the passed entity has no effect on
            // the delete.
            SqlParameter[] paras = new SqlParameter[] {
            new SqlParameter("@QA_ID", Proc.QA_ID)
			};
            // The affected-row count comes from the delete procedure, so 0 means no row matched
            // the given QA_ID.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, System.Data.CommandType.StoredProcedure, "PelneLor_Questionnaire_Delete", paras));
        }

        #endregion

        #region 改
        
        /// <summary>
        /// 修改问卷调查
        /// </summary>
        /// <param name="Proc">带修改属性的对象</param>
        /// <returns>受影响的行数</returns>
        public int Amend(PelneLor.Model.Questionnaire Proc)
        {
            // Uses UpdateWherePara rather than ValueParas: the values are the same, but each
            // parameter's DbType is set explicitly.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, System.Data.CommandType.StoredProcedure, "PelneLor_Questionnaire_Update", (SqlParameter[])UpdateWherePara(Proc)));
        }
        
        #endregion

        #region 根据ID查询实体
        
        /// <summary>
        /// 查询指定编号、条件的问卷调查
        /// </summary>
        /// <param name="yx_ID">编号条件</param>
        /// <returns>问卷调查</returns>
        public List<PelneLor.Model.Questionnaire> GetId(string yx_ID)
        {
            // The id is passed as a parameter value, so it is never spliced into SQL text.
            SqlParameter[] paras = new SqlParameter[] {
            new SqlParameter("@QA_ID", yx_ID)
			};
            // Only the first result set is read, and it may hold zero, one or several rows, which
            // is why a list is returned.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, System.Data.CommandType.StoredProcedure, "PelneLor_Questionnaire_GetModel", paras).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }

        /// <summary>
        /// 用于通过DataTable为参数构建列表,此方法不对外公开
        /// </summary>
        /// <param name="dv">数据视图</param>
        /// <returns>返回IList对象</returns>
        protected List<PelneLor.Model.Questionnaire> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.Questionnaire> ls = new List<PelneLor.Model.Questionnaire>();
            // Walks the view in its own order and takes each view row's underlying DataRow, so an
            // empty view gives an empty list, never null.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                ls.Add(new PelneLor.Model.Questionnaire(dv[i].Row));
            }
            return ls;
        }

        #endregion
 
        #region 查询全部数据

        /// <summary>
        /// 查询全部数据
        /// </summary>
        /// <returns></returns>
        public List<PelneLor.Model.Questionnaire> GetAll()
        {
            // Runs the list procedure with no parameters and reads only its first result set.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, System.Data.CommandType.StoredProcedure, "PelneLor_Questionnaire_GetList").Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }

        #endregion 查询全部数据

        #region 获取实体集合(带查询条件)

        /// <summary>
        /// 获取实体集合(带查询条件)
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>返回实体集合列表</returns>
        public List<PelneLor.Model.Questionnaire> GetList(string strWhere)
        {
            StringBuilder strSql=new StringBuilder();
            // Adds a constant column named PersistStatus, with value 1, beside every table column
            // in each returned row.
            strSql.Append("select *,1 PersistStatus ");
            strSql.Append(" FROM PelneLor_Questionnaire");
            // A filter that is empty or only whitespace adds no where clause, so every row is
            // returned; a null filter throws at Trim.
            if (strWhere.Trim() != "")
            {
                // The filter text is appended to the SQL as it stands, so it must already be a
                // valid SQL condition.
                strSql.Append(" where " + strWhere);
            }
            List<PelneLor.Model.Questionnaire> list = new List<PelneLor.Model.Questionnaire>();
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, System.Data.CommandType.Text, strSql.ToString());
            // When no rows come back the list stays empty rather than null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    list.Add(new PelneLor.Model.Questionnaire(dr));
                }
            }
            return list;
        }

        #endregion 获取实体集合

        #region 动态持久化存储过程构造之日志型持久化存储过程
        /// <summary>
        /// 更新Sql语句
        /// </summary>
        protected string UpdateWhereSequel
        {
            get
            {
                // The fragment matches rows on QA_ID through the same @QA_ID parameter name that
                // the parameter builders use.
                return " Where [QA_ID] = @QA_ID";
            }
        }
         
        /// <summary>
        /// 数据实体转成对应的参数值
        /// </summary>
        /// <param name="Proc">包涵数据的问卷调查</param>
        /// <returns>对应数据库字段的参数集合</returns>
        protected IDbDataParameter[] ValueParas(PelneLor.Model.Questionnaire Proc)
        {
            SqlParameter[] paras = new SqlParameter[10];
            // An empty string becomes DBNull: "" is sent as NULL, while "abc" is sent unchanged. A
            // null string is not equal to string.Empty, so it passes through without conversion.
            paras[0] = new SqlParameter("@QA_ID", Proc.QA_ID == string.Empty?(object)DBNull.Value:Proc.QA_ID);
            paras[1] = new SqlParameter("@QA_Name", Proc.QA_Name == string.Empty?(object)DBNull.Value:Proc.QA_Name);
            paras[2] = new SqlParameter("@QA_Describe", Proc.QA_Describe == string.Empty?(object)DBNull.Value:Proc.QA_Describe);
            // Integer properties are sent as they are, without the empty-value substitution.
            paras[3] = new SqlParameter("@QA_IPHand", Proc.QA_IPHand);
            paras[4] = new SqlParameter("@QA_Vote", Proc.QA_Vote);
            paras[5] = new SqlParameter("@QA_Pwd", Proc.QA_Pwd == string.Empty?(object)DBNull.Value:Proc.QA_Pwd);
            paras[6] = new SqlParameter("@QA_Way", Proc.QA_Way);
            // The (object) cast gives both branches a common type. A nullable end time without a
            // value is sent as DBNull, and one with a value is sent boxed.
            paras[7] = new SqlParameter("@QA_Endtime", Proc.QA_Endtime.HasValue ? (object)Proc.QA_Endtime : DBNull.Value);
            paras[8] = new SqlParameter("@QA_Rowform", Proc.QA_Rowform == string.Empty?(object)DBNull.Value:Proc.QA_Rowform);
            paras[9] = new SqlParameter("@QA_Appearance", Proc.QA_Appearance);          
            return paras;
        }
        /// <summary>
        /// 数据实体转成对应的参数值
        /// </summary>
        /// <param name="Proc">包涵数据的问卷调查</param>
        /// <returns>对应数据库字段的参数集合</returns>
        protected IDbDataParameter[] UpdateWherePara(PelneLor.Model.Questionnaire Proc)
        {
            // Builds the same ten values in the same order as ValueParas, so both parameter sets
            // line up with the same fields.
            SqlParameter[] paras = new SqlParameter[10];
            paras[0] = new SqlParameter("@QA_ID", Proc.QA_ID == string.Empty?(object)DBNull.Value:Proc.QA_ID);
            paras[1] = new SqlParameter("@QA_Name", Proc.QA_Name == string.Empty?(object)DBNull.Value:Proc.QA_Name);
            paras[2] = new SqlParameter("@QA_Describe", Proc.QA_Describe == string.Empty?(object)DBNull.Value:Proc.QA_Describe);
            paras[3] = new SqlParameter("@QA_IPHand", Proc.QA_IPHand);
            paras[4] = new SqlParameter("@QA_Vote", Proc.QA_Vote);
            paras[5] = new SqlParameter("@QA_Pwd", Proc.QA_Pwd == string.Empty?(object)DBNull.Value:Proc.QA_Pwd);
            paras[6] = new SqlParameter("@QA_Way", Proc.QA_Way);
            paras[7] = new SqlParameter("@QA_Endtime", Proc.QA_Endtime.HasValue ? (object)Proc.QA_Endtime : DBNull.Value);
            paras[8] = new SqlParameter("@QA_Rowform", Proc.QA_Rowform == string.Empty?(object)DBNull.Value:Proc.QA_Rowform);
            paras[9] = new SqlParameter("@QA_Appearance", Proc.QA_Appearance);
            // Setting DbType after construction replaces the type inferred from each value, so the
            // types sent for an update follow these ten settings by index.
            paras[0].DbType = DbType.String;
            paras[1].DbType = DbType.String;
            paras[2].DbType = DbType.String;
            paras[3].DbType = DbType.Int32;
            paras[4].DbType = DbType.Int32;
            paras[5].DbType = DbType.String;
            paras[6].DbType = DbType.Int32;
            paras[7].DbType = DbType.String;
            paras[8].DbType = DbType.String;
            paras[9].DbType = DbType.Int32;            
            return paras;
        }
        private string selectSequel = string.Empty;

        #endregion
    }
}
