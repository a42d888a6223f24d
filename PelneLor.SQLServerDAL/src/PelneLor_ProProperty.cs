/*
 * Reads and writes product property rows in SQL Server. The write methods get typed SqlParameter
 * arrays from AddParas, UpdateParas or DeleteParas, run a stored procedure through
 * SqlHelper.ExecuteScalar and convert the scalar to int. The read methods fetch a DataTable,
 * either from a stored procedure or through DbHelper.ExecutePage for paging. They pass its
 * DefaultView to LoadListFromDataTable, which builds one model per row. The class has no fields,
 * so calls share no state beyond Configuration.ConnectionString.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.DBUtility;//Please add references
using PelneLor.Model;
using System.Collections.Generic;
using PelneLor.DALProfile;
namespace PelneLor.SQLServerDAL
{
	[Serializable]
	public class PelneLor_ProProperty : PelneLor.IDAL.IYXShop_ProProperty
  {

        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int  Add(PelneLor.Model.PelneLor_ProProperty model)
		{
            // The cast holds because AddParas builds a SqlParameter[] behind its
            // IDbDataParameter[] return type.
            SqlParameter[] parameters = (SqlParameter[])AddParas(model);
            // Convert.ToInt32 turns a null scalar into 0, so a procedure that selects nothing
            // yields 0. Any other number means whatever PelneLor_ProPropertyCreate selects.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_ProPropertyCreate", parameters));
		}

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int id)
        {
            // Returns the first column of the first row that PelneLor_ProPropertyDel selects, as
            // an int; a null result gives 0.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_ProPropertyDel", (SqlParameter[])DeleteParas(id)));
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(PelneLor.Model.PelneLor_ProProperty model)
        {
            // UpdateParas adds @ProP_ID as a seventh parameter after the six column values, so
            // model.ProP_ID must hold the key of the row to change.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_ProPropertyModify", (SqlParameter[])UpdateParas(model)));
        }

        /// <summary>
        /// 存储过程得到一个对象实体
        /// </summary>
        public List<PelneLor.Model.PelneLor_ProProperty> GetModel(int id)
        {

            // The result is a list even for a single id: it is empty when no row comes back and
            // has one model per returned row otherwise.
            SqlParameter[] parameters = {
					new SqlParameter("@ProP_ID", id)
                                        };

            // Tables[0] requires the procedure to return at least one result set.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_getProProperty_GetModel", parameters).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);

        }
        
        /// <summary>
        /// 按类型查询
        /// </summary>
        /// <param name="clssID"></param>
        /// <returns></returns>
        public List<PelneLor.Model.PelneLor_ProProperty> GetModelByClssID(string clssID)
        {

            // The class id goes in as a string, so the parameter's type is inferred from a string
            // value rather than set to an integer type.
            SqlParameter[] parameters = {
					new SqlParameter("@classID",clssID)};

            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_getPropertyByClassID", parameters).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);

        }

        /// <summary>
        /// 通用分页
        /// </summary>
        /// <param name="columnName">column to filter</param>
        /// <param name="value">column value</param>
        /// <param name="PageIndex">page index</param>
        /// <param name="PageSize">page size</param>
        /// <param name="RecordCount">total count</param>
        /// <param name="PageCount">page count</param>
        /// <returns></returns>
        public List<PelneLor.Model.PelneLor_ProProperty> GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // Selects every column plus a constant column named PersistStatus, holding 1 on every
            // row.
            string fields = @"*, 1 PersistStatus";
            // The WHERE clause travels inside the table-name argument to ExecutePage. The column
            // name is wrapped in brackets with each ] doubled, so "Pro]x" becomes [Pro]]x]. The
            // compared value stays a parameter.
            string tblName = "PelneLor_ProProperty where [" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value";
            string prkey = @"ProP_ID";
            // Rows come ordered by ProP_ID descending, so the highest ids come first.
            string order = "order by " + prkey + " Desc";

            SqlParameter[] parameters = {
									new SqlParameter("@Value",value)};

            // RecordCount and PageCount are filled through ExecutePage's out parameters.
            DataTable dt = DbHelper.ExecutePage(fields, tblName, prkey, order, PageIndex, PageSize, out RecordCount, out PageCount, parameters);
            return LoadListFromDataTable(dt.DefaultView);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<PelneLor.Model.PelneLor_ProProperty> GetList()
        {
            // No filter and no paging: every row the procedure returns becomes a model.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_getProProperty").Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }

        #endregion  BasicMethod
        #region ExtensionMethod
        /// <summary>
        /// 从DataView创建对象集合
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        protected List<PelneLor.Model.PelneLor_ProProperty> LoadListFromDataTable(System.Data.DataView dv)
        {
            List<PelneLor.Model.PelneLor_ProProperty> lit = new List<PelneLor.Model.PelneLor_ProProperty>();
            // The index runs from 0 to Count-1, so an empty view yields an empty list. Models
            // follow the view's order, which for an unsorted DefaultView is the table's row order.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                lit.Add(new PelneLor.Model.PelneLor_ProProperty(dv[i].Row));
            }
            return lit;
        }
        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="Prb"></param>
        /// <returns></returns>
        public IDbDataParameter[] AddParas(PelneLor.Model.PelneLor_ProProperty Prb)
        {
            // String fields equal to string.Empty become DBNull; the three numeric fields become
            // DBNull when null. The array order must match the DbType assignments below, which
            // work by index.
            SqlParameter[] parms = {
					new SqlParameter("@Pro_ID", Prb.Pro_ID == string.Empty ? (object)DBNull.Value : Prb.Pro_ID),
					new SqlParameter("@ProP_Filed", Prb.ProP_Filed == string.Empty ? (object)DBNull.Value : Prb.ProP_Filed),
					new SqlParameter("@ProP_Value", Prb.ProP_Value == string.Empty ? (object)DBNull.Value : Prb.ProP_Value),
					new SqlParameter("@ProP_Type", Prb.ProP_Type==null ? (object) DBNull.Value : Prb.ProP_Type),
                    new SqlParameter("@ProP_Term", Prb.ProP_Term==null ? (object) DBNull.Value : Prb.ProP_Term),
					new SqlParameter("@ProP_Order", Prb.ProP_Order==null ? (object) DBNull.Value : Prb.ProP_Order)
                                      };

            // Types are fixed explicitly so they do not depend on the value, which matters when
            // the value is DBNull and carries no type.
            parms[0].DbType = DbType.String;
            parms[1].DbType = DbType.String;
            parms[2].DbType = DbType.String;
            parms[3].DbType = DbType.Int32;
            parms[4].DbType = DbType.Int32;

            parms[5].DbType = DbType.Int32;
            return parms;
        }

        /// <summary>
        /// 修改参数
        /// </summary>
        /// <param name="Prb"></param>
        /// <returns></returns>
        public IDbDataParameter[] UpdateParas(PelneLor.Model.PelneLor_ProProperty Prb)
        {
            // Same six values and DbTypes as AddParas, plus @ProP_ID at index 6, which picks the
            // row to change.
            SqlParameter[] parms = {
					new SqlParameter("@Pro_ID", Prb.Pro_ID == string.Empty ? (object)DBNull.Value : Prb.Pro_ID),
					new SqlParameter("@ProP_Filed", Prb.ProP_Filed == string.Empty ? (object)DBNull.Value : Prb.ProP_Filed),
					new SqlParameter("@ProP_Value", Prb.ProP_Value == string.Empty ? (object)DBNull.Value : Prb.ProP_Value),
					new SqlParameter("@ProP_Type", Prb.ProP_Type==null ? (object) DBNull.Value : Prb.ProP_Type),
                    new SqlParameter("@ProP_Term", Prb.ProP_Term==null ? (object) DBNull.Value : Prb.ProP_Term),
					new SqlParameter("@ProP_Order", Prb.ProP_Order==null ? (object) DBNull.Value : Prb.ProP_Order),
                    new SqlParameter("@ProP_ID", Prb.ProP_ID)};
            parms[0].DbType = DbType.String;
            parms[1].DbType = DbType.String;
            parms[2].DbType = DbType.String;
            parms[3].DbType = DbType.Int32;
            parms[4].DbType = DbType.Int32;
            parms[5].DbType = DbType.Int32;
            parms[6].DbType = DbType.Int32;
            return parms;
        }
        /// <summary>
        /// 删除参数
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IDbDataParameter[] DeleteParas(int id)
        {
            // Only the key is sent, typed as Int32.
            SqlParameter[] parms = {
					new SqlParameter("@ProP_ID", id)
                                      };

            parms[0].DbType = DbType.Int32;
            return parms;
        }

        #endregion ExtensionMethod

    }
}
