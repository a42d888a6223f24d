/*
 * Maps Model.Garrenix objects to rows of the PelneLor_Garrenix table using parameterised SQL that
 * SqlHelper runs against Configuration.ConnectionString. Create and Amend take their parameters
 * from ValueParas, while Delete takes only the key from UpdateParas. Delete and both Amend
 * overloads append UpdateWhereSequel, so each of those statements needs an @ID parameter. Reads
 * start from the SelectSequel text, may add a single-column filter, fill a DataTable and pass its
 * DefaultView to LoadListFromDataTable, which builds one model per row. Column names from callers
 * are bracket-quoted with any ']' doubled, and values travel as parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data.Common;
using PelneLor.DALProfile;
using PelneLor.IDAL;
using PelneLor.Model;

namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// 转换
	/// </summary>
	public class Garrenix:IGarrenix
	{
		#region property
        /// <summary>
        /// Backing field for SelectSequel. The empty string marks it as not yet set, so the getter
        /// fills in the default query on first read.
        /// </summary>
        private string selectSequel = string.Empty;
		#endregion
        public Garrenix()
        { }

		#region auto create

        public int Create(Model.Garrenix mo)
        {
            // ID is left out of the column list, so only the five Ts_ fields are written. The @ID
            // parameter that ValueParas also supplies is not referenced by this statement.
            string sqlcmd = "Insert into [PelneLor_Garrenix](";
            sqlcmd += "[Ts_name], [Ts_Flid], [Ts_id],[Ts_Lineup],[Ts_Describe])";
            sqlcmd += "Values(@Ts_name,@Ts_Flid,@Ts_id,@Ts_Lineup,@Ts_Describe)";
            // ValueParas is declared to return IDbDataParameter[] but builds a SqlParameter[], so
            // this cast succeeds at runtime.
            System.Data.SqlClient.SqlParameter[] parameters = (System.Data.SqlClient.SqlParameter[])ValueParas(mo);
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sqlcmd, parameters));

        }//end method



        public int Delete(Model.Garrenix mo)
        {
            string sqlcmd = string.Empty;

            // The WHERE clause matches on [ID] only, so only rows whose ID equals mo.ID are
            // removed. UpdateParas supplies just that @ID value.
            sqlcmd = "Delete From [PelneLor_Garrenix]" + this.UpdateWhereSequel;
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sqlcmd, (System.Data.SqlClient.SqlParameter[])this.UpdateParas(mo));

        }//end method


        public int Amend(Model.Garrenix mo)
        {

            string sqlcmd = "Update [PelneLor_Garrenix] set ";
            sqlcmd += "[Ts_name]=@Ts_name, [Ts_Flid]=@Ts_Flid, [Ts_id]=@Ts_id, [Ts_Lineup]=@Ts_Lineup,[Ts_Describe]=@Ts_Describe";
            // Appending the ID filter limits the update to one key; without it every row of the
            // table would be overwritten with these values.
            sqlcmd += this.UpdateWhereSequel;
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sqlcmd, (System.Data.SqlClient.SqlParameter[])this.ValueParas(mo)));

        }//end method


        /// <summary>
        /// 仅修改单个字段的值
        /// </summary>
        /// <param name="id"></param>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public int Amend(int id, string columnName, object value)
        {

            string sqlcmd = "Update [PelneLor_Garrenix] set ";
            // A column name cannot be a parameter, so it is spliced into the text inside brackets
            // with each ']' doubled, e.g. a]b becomes [a]]b]. The value itself still travels as
            // @Value.
            sqlcmd = sqlcmd + "[" + columnName.Replace("]", "]]") + "] =@Value";
            sqlcmd += this.UpdateWhereSequel;
            // @ID here feeds the WHERE clause from UpdateWhereSequel, so the two names must stay
            // in step.
            System.Data.SqlClient.SqlParameter[] _param = new System.Data.SqlClient.SqlParameter[]{
                new System.Data.SqlClient.SqlParameter("@Value",value),
                new System.Data.SqlClient.SqlParameter("@ID",id)                
            };
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sqlcmd, _param));

        }//end method




        /// <summary>
        /// 得到全部转换
        /// </summary>
        /// <returns></returns>
        public List<Model.Garrenix> GetAll()
        {
            // SelectSequel is read from a new instance, so this always runs the default query even
            // if this object's SelectSequel was set. Only the first table of the result set is
            // used.
            System.Data.DataTable _dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, new Garrenix().SelectSequel).Tables[0];
            return this.LoadListFromDataTable(_dt.DefaultView);

        }//end method  



        /// <summary>
        /// 根据指定属性的值获取转换
        /// </summary>
        /// <param name="columnName">属性名</param>
        /// <param name="value">属性值</param>
        /// <returns></returns>
        public List<Model.Garrenix> GetListByColumn(string columnName, object value)
        {
            // Uses the same bracket quoting as the single-field Amend. The filter is appended
            // after the FROM clause of the default select, so the column must exist in
            // PelneLor_Garrenix or the query fails.
            string sqlcmd = new Garrenix().SelectSequel + " Where [" + columnName.Replace("]", "]]") + "] =@Value ";
            System.Data.SqlClient.SqlParameter[] _param = new System.Data.SqlClient.SqlParameter[]{
                new System.Data.SqlClient.SqlParameter("@Value",value)                
            };

            System.Data.DataTable _dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sqlcmd, _param).Tables[0];
            return this.LoadListFromDataTable(_dt.DefaultView);
        }//end method


        /// <summary>
        /// 将数据加载到DATALIST中.
        /// </summary>
        /// <param name="dv"></param>
        protected List<Model.Garrenix> LoadListFromDataTable(System.Data.DataView dv)
        {
            List<Model.Garrenix> _list = new List<Model.Garrenix>();
            // An empty view yields an empty list, never null. Each DataRowView is unwrapped to its
            // DataRow for the model constructor.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                _list.Add(new Model.Garrenix(dv[i].Row));
            }

            return _list;
        }


        protected string UpdateWhereSequel
        {
            get { return " Where [ID] = @ID"; }
        }


        protected string SelectSequel
        {
            get
            {
                if (selectSequel == string.Empty)
                    selectSequel = "Select [ID],[Ts_name], [Ts_Flid], [Ts_id], [Ts_Lineup],[Ts_Describe],1 PersistStatus  From [PelneLor_Garrenix] ";
                return this.selectSequel;
            }
            set
            {
                this.selectSequel = value;
            }
        }

        #endregion end autocreate



        #region other method


        #region auto create

        /// <summary>
        ///为MO的属性值创建Parameters.
        /// </summary>
        /// <param name="mo"></param>
        /// <returns></returns>
        public IDbDataParameter[] ValueParas(Model.Garrenix mo)
        {
            // Empty strings in the three text fields are sent as DBNull, so the database stores
            // NULL rather than ''. The DbType assignments below address these parameters by index,
            // so they rely on this array order.
            System.Data.SqlClient.SqlParameter[] parameters ={
                	new System.Data.SqlClient.SqlParameter("@Ts_name",(mo.Ts_name==string.Empty)?System.DBNull.Value:(object)mo.Ts_name),
					new System.Data.SqlClient.SqlParameter("@Ts_Flid",(mo.Ts_Flid==string.Empty)?System.DBNull.Value:(object)mo.Ts_Flid),
					new System.Data.SqlClient.SqlParameter("@Ts_id",mo.Ts_id),
					new System.Data.SqlClient.SqlParameter("@Ts_Lineup",mo.Ts_Lineup),
					new System.Data.SqlClient.SqlParameter("@Ts_Describe",(mo.Ts_Describe==string.Empty)?System.DBNull.Value:(object)mo.Ts_Describe),
					new System.Data.SqlClient.SqlParameter("@ID",mo.ID)
				};

            // Indexes 0 to 5 match @Ts_name, @Ts_Flid, @Ts_id, @Ts_Lineup, @Ts_Describe and @ID in
            // that order. Reordering the array above without changing these lines would give the
            // wrong parameter the wrong type.
            parameters[0].DbType = System.Data.DbType.String;
            parameters[1].DbType = System.Data.DbType.String;
            parameters[2].DbType = System.Data.DbType.Int32;
            parameters[3].DbType = System.Data.DbType.Int32;
            parameters[4].DbType = System.Data.DbType.String;
            parameters[5].DbType = System.Data.DbType.Int32;
            return parameters;

        }
        /// <summary>
        /// 为更新的条件创建Parameters
        /// </summary>
        /// <param name="mo"></param>
        /// <returns></returns>
        public IDbDataParameter[] UpdateParas(Model.Garrenix mo)
        {
            // Only the key is needed, because Delete's statement references nothing but @ID from
            // UpdateWhereSequel.
            System.Data.SqlClient.SqlParameter[] parameters ={
                    new System.Data.SqlClient.SqlParameter("@ID",mo.ID)
                };

            parameters[0].DbType = System.Data.DbType.String;

            return parameters;
        }
      
        #endregion




        #endregion

    }
}
