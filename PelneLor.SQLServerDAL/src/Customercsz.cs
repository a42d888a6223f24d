/*
 * Reads and writes customer setting records in SQL Server through stored procedures, with
 * SqlHelper running each call against Configuration.ConnectionString. Create and Amend turn a
 * Model.Customercsz into a parameter array. ValueParas builds the insert set, and UpdateWherePara
 * builds the update set with CP_ID added first and a DbType fixed for each entry. Delete sends
 * only CP_ID. The three queries take the first table of the returned DataSet and hand its default
 * view to LoadListFromDataTable, which builds one model object per row.
 */
using System;
using System.Data.SqlClient;
using PelneLor.DBUtility;
using System.Data;
using PelneLor.IDAL;
using PelneLor.SQLServerDAL;



namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// Implements the ICustomercsz data access contract, so callers working through that interface
	/// reach these stored procedure calls without depending on SQL Server types.
	/// </summary>
	[Serializable]
	public class Customercsz:ICustomercsz
	{
			 public Customercsz(){}
			#region		


		   // 用作查询where子句的字符串
		  private string selectSequel = string.Empty;
		  #region 创建数据
		  public int Create(Model.Customercsz Proc)
		     {
                // The cast back to SqlParameter[] holds because ValueParas always builds a
                // SqlParameter array, even though it is declared to return IDbDataParameter[].
                SqlParameter[] pars = (SqlParameter[])ValueParas(Proc);
                // Whatever single value the ADD procedure returns is converted to int. A null
                // result converts to 0, while a DBNull result would make Convert.ToInt32 throw.
                return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_CustomerPz_ADD", pars));
		     }

		  #endregion


        #region 删除数据
        public int Delete(Model.Customercsz Proc)
        {
            // Delete needs only the key, so one parameter is enough. Which row goes is decided
            // entirely by @CP_ID matching in the Delete procedure.
            SqlParameter[] pars = {
              new SqlParameter("@CP_ID",Proc.CP_ID)
                                };
            // The int returned here is the value SqlHelper.ExecuteNonQuery reports, passed through
            // Convert.ToInt32 unchanged.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_CustomerPz_Delete", pars));
        }
        #endregion

        #region 修改数据
        public int Amend(Model.Customercsz Proc)
        {
            // The update sends all 31 parameters from UpdateWherePara. Its first entry, @CP_ID,
            // identifies the row, and the rest carry the new field values.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_CustomerPz_Update", (SqlParameter[])UpdateWherePara(Proc)));
        }
	    #endregion

        #region 通过ID查询*-*************
        public System.Collections.Generic.List<Model.Customercsz> GetId(int yx_ID)
        {
            // The method parameter is named yx_ID, but it is sent as @CP_ID. It is the same key
            // that Delete and Amend use.
            SqlParameter[] pars = {
                                   new SqlParameter("@CP_ID",yx_ID)
                                }; 
            // Only Tables[0] is read, so any extra result sets from the procedure are ignored. If
            // the key matches nothing, the table is empty and the list below comes back empty
            // rather than null.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_CustomerPz_GetModel",pars).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        public System.Collections.Generic.List<Model.Customercsz> Getwt(string wone, string wtwo, string hdone, string hdtwo)
        {
           
            // Unlike ValueParas, these values are passed as given. An empty string stays an empty
            // string here rather than becoming DBNull.
            SqlParameter[] pars = {
                                   new SqlParameter("@CP_Hdyzwtone",wone)
                                   ,new SqlParameter("@CP_Hdyzwttwo",wtwo)
                                   ,new SqlParameter("@CP_Wthdone",hdone)
                                   ,new SqlParameter("@CP_Wthdtwo",hdtwo)
                                }; 
            // Calls the same GetModel procedure as GetId, differing only in which parameters are
            // sent.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_CustomerPz_GetModel",pars).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        #endregion

        /// <summary>
        /// Shared by every query method to turn a result view into model objects, keeping the
        /// view's row order. The DataRow to field mapping lives in the Model.Customercsz
        /// constructor, so column changes in the procedures must be matched there.
        /// </summary>
        protected System.Collections.Generic.List<Model.Customercsz> LoadListFromDataTable(DataView dv)
        {
            System.Collections.Generic.List<Model.Customercsz> _List = new System.Collections.Generic.List<Model.Customercsz>();
            // Runs from 0 to Count - 1, so a view with 3 rows yields indexes 0, 1 and 2, and an
            // empty view skips the loop entirely.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                // dv[i].Row reaches the underlying DataRow behind the view entry. A table's
                // DefaultView has no filter or sort unless one is set, so here it lists every row
                // of the table.
                _List.Add(new Model.Customercsz(dv[i].Row));
            }
            return _List;
        }

        #region 得到所有客户信息
        /// <summary>
        /// 得到所有客户信息
        /// </summary>
        /// <returns>返回类</returns>
        public System.Collections.Generic.List<Model.Customercsz> GetAll()
        { 
            // GetList is called with no parameters. The list holds whatever rows that procedure
            // returns in its first result set.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_CustomerPz_GetList").Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        #endregion

        #region  成员方法

        #region 修改SQL语句
        // 修改数据时用作判断的where子句
        protected string UpdateWhereSequel
        {
            // Returns a fixed clause that matches on [CP_ID] through the @CP_ID parameter name,
            // the same name UpdateWherePara places first.
            get
            {
                return @" Where [CP_ID] = @CP_ID";
            }
        }
        #endregion

        #region 创建时赋值SQL语句

        //客户创建赋值
        protected IDbDataParameter[] ValueParas(Model.Customercsz Proc)
        {
            // Builds the 30 insert parameters, one per model field, with CP_ID left out. For
            // string fields, an empty string is sent as DBNull, so the column gets NULL. CP_Dljf,
            // CP_Zsqsj and CP_Zsjsj are instead compared with null. The other fields are passed as
            // they are. Each value's SQL type is inferred from its runtime type, since no DbType
            // is set here.
            SqlParameter[] pars =
			{
                                     new SqlParameter("@CP_Email",Proc.CP_Email)
                                    ,new SqlParameter("@CP_Jzzc",Proc.CP_Jzzc==string.Empty?(object)DBNull.Value:Proc.CP_Jzzc)
                                    ,new SqlParameter("@CP_Zcbt",Proc.CP_Zcbt==string.Empty?(object)DBNull.Value:Proc.CP_Zcbt)
                                    ,new SqlParameter("@CP_Hdyz",Proc.CP_Hdyz)
                                    ,new SqlParameter("@CP_Hdyzwtone",Proc.CP_Hdyzwtone==string.Empty?(object)DBNull.Value:Proc.CP_Hdyzwtone)
                                    ,new SqlParameter("@CP_Hdyzwttwo",Proc.CP_Hdyzwttwo==string.Empty?(object)DBNull.Value:Proc.CP_Hdyzwttwo)
                                    ,new SqlParameter("@CP_Glyrz",Proc.CP_Glyrz)
                                    ,new SqlParameter("@CP_Yjyz",Proc.CP_Yjyz)
                                    ,new SqlParameter("@CP_Fsyzyjlr",Proc.CP_Fsyzyjlr==string.Empty?(object)DBNull.Value:Proc.CP_Fsyzyjlr)
                                    ,new SqlParameter("@CP_Zchssz",Proc.CP_Zchssz==string.Empty?(object)DBNull.Value:Proc.CP_Zchssz)
                                    ,new SqlParameter("@CP_Zcsjf",Proc.CP_Zcsjf==string.Empty?(object)DBNull.Value:Proc.CP_Zcsjf)
                                    ,new SqlParameter("@CP_Zhmmfs",Proc.CP_Zhmmfs)
                                    ,new SqlParameter("@CP_Dljf",Proc.CP_Dljf==null?(object)DBNull.Value:Proc.CP_Dljf)
                                    ,new SqlParameter("@CP_Wthdone",Proc.CP_Wthdone==string.Empty?(object)DBNull.Value:Proc.CP_Wthdone)
                                    ,new SqlParameter("@CP_Wthdtwo",Proc.CP_Wthdtwo==string.Empty?(object)DBNull.Value:Proc.CP_Wthdtwo)
                                    ,new SqlParameter("@CP_Zczsdj",Proc.CP_Zczsdj)
                                    ,new SqlParameter("@CP_Zcdjsl",Proc.CP_Zcdjsl)
                                    ,new SqlParameter("@CP_Zsqsj",Proc.CP_Zsqsj==null?(object)DBNull.Value:Proc.CP_Zsqsj)
                                    ,new SqlParameter("@CP_Zsjsj",Proc.CP_Zsjsj==null?(object)DBNull.Value:Proc.CP_Zsjsj)
                                    ,new SqlParameter("@CP_Hyduyz",Proc.CP_Hyduyz)
                                    ,new SqlParameter("@CP_Hyddl",Proc.CP_Hyddl)
                                    ,new SqlParameter("@CP_Jzdjrh",Proc.CP_Jzdjrh==string.Empty?(object)DBNull.Value:Proc.CP_Jzdjrh)
                                    ,new SqlParameter("@CP_Jzyxqbl",Proc.CP_Jzyxqbl==string.Empty?(object)DBNull.Value:Proc.CP_Jzyxqbl)
                                    ,new SqlParameter("@CP_Jfdjbl",Proc.CP_Jfdjbl==string.Empty?(object)DBNull.Value:Proc.CP_Jfdjbl)
                                    ,new SqlParameter("@CP_Jfyxqbl",Proc.CP_Jfyxqbl==string.Empty?(object)DBNull.Value:Proc.CP_Jfyxqbl)
                                    ,new SqlParameter("@CP_Djmc",Proc.CP_Djmc==string.Empty?(object)DBNull.Value:Proc.CP_Djmc)
                                    ,new SqlParameter("@CP_Djdw",Proc.CP_Djdw==string.Empty?(object)DBNull.Value:Proc.CP_Djdw)
                                    ,new SqlParameter("@CP_Zckx",Proc.CP_Zckx==string.Empty?(object)DBNull.Value:Proc.CP_Zckx)
                                    ,new SqlParameter("@CP_ByID",Proc.CP_ByID)
                                    ,new SqlParameter("@CP_Kqzc",Proc.CP_Kqzc)
	        };
            // The parameter names must match those declared by the ADD procedure. Their order
            // matters only to the update copy below, whose indexes depend on it.
            return pars;
        }

        #endregion

        #region 修改时赋值SQL语句
        //客户修改赋值
        protected IDbDataParameter[] UpdateWherePara(Model.Customercsz Proc)
        {
            // Holds the same fields in the same order as ValueParas, shifted one place by CP_ID at
            // index 0. The DbType assignments below depend on this exact order.
            SqlParameter[] pars ={ 
                                     new SqlParameter("@CP_ID",Proc.CP_ID)
                                    ,new SqlParameter("@CP_Email",Proc.CP_Email)
                                    ,new SqlParameter("@CP_Jzzc",Proc.CP_Jzzc==string.Empty?(object)DBNull.Value:Proc.CP_Jzzc)
                                    ,new SqlParameter("@CP_Zcbt",Proc.CP_Zcbt==string.Empty?(object)DBNull.Value:Proc.CP_Zcbt)
                                    ,new SqlParameter("@CP_Hdyz",Proc.CP_Hdyz)
                                    ,new SqlParameter("@CP_Hdyzwtone",Proc.CP_Hdyzwtone==string.Empty?(object)DBNull.Value:Proc.CP_Hdyzwtone)
                                    ,new SqlParameter("@CP_Hdyzwttwo",Proc.CP_Hdyzwttwo==string.Empty?(object)DBNull.Value:Proc.CP_Hdyzwttwo)
                                    ,new SqlParameter("@CP_Glyrz",Proc.CP_Glyrz)
                                    ,new SqlParameter("@CP_Yjyz",Proc.CP_Yjyz)
                                    ,new SqlParameter("@CP_Fsyzyjlr",Proc.CP_Fsyzyjlr==string.Empty?(object)DBNull.Value:Proc.CP_Fsyzyjlr)
                                    ,new SqlParameter("@CP_Zchssz",Proc.CP_Zchssz==string.Empty?(object)DBNull.Value:Proc.CP_Zchssz)
                                    ,new SqlParameter("@CP_Zcsjf",Proc.CP_Zcsjf==string.Empty?(object)DBNull.Value:Proc.CP_Zcsjf)
                                    ,new SqlParameter("@CP_Zhmmfs",Proc.CP_Zhmmfs)
                                    ,new SqlParameter("@CP_Dljf",Proc.CP_Dljf==null?(object)DBNull.Value:Proc.CP_Dljf)
                                    ,new SqlParameter("@CP_Wthdone",Proc.CP_Wthdone==string.Empty?(object)DBNull.Value:Proc.CP_Wthdone)
                                    ,new SqlParameter("@CP_Wthdtwo",Proc.CP_Wthdtwo==string.Empty?(object)DBNull.Value:Proc.CP_Wthdtwo)
                                    ,new SqlParameter("@CP_Zczsdj",Proc.CP_Zczsdj)
                                    ,new SqlParameter("@CP_Zcdjsl",Proc.CP_Zcdjsl)
                                    ,new SqlParameter("@CP_Zsqsj",Proc.CP_Zsqsj==null?(object)DBNull.Value:Proc.CP_Zsqsj)
                                    ,new SqlParameter("@CP_Zsjsj",Proc.CP_Zsjsj==null?(object)DBNull.Value:Proc.CP_Zsjsj)
                                    ,new SqlParameter("@CP_Hyduyz",Proc.CP_Hyduyz)
                                    ,new SqlParameter("@CP_Hyddl",Proc.CP_Hyddl)
                                    ,new SqlParameter("@CP_Jzdjrh",Proc.CP_Jzdjrh==string.Empty?(object)DBNull.Value:Proc.CP_Jzdjrh)
                                    ,new SqlParameter("@CP_Jzyxqbl",Proc.CP_Jzyxqbl==string.Empty?(object)DBNull.Value:Proc.CP_Jzyxqbl)
                                    ,new SqlParameter("@CP_Jfdjbl",Proc.CP_Jfdjbl==string.Empty?(object)DBNull.Value:Proc.CP_Jfdjbl)
                                    ,new SqlParameter("@CP_Jfyxqbl",Proc.CP_Jfyxqbl==string.Empty?(object)DBNull.Value:Proc.CP_Jfyxqbl)
                                    ,new SqlParameter("@CP_Djmc",Proc.CP_Djmc==string.Empty?(object)DBNull.Value:Proc.CP_Djmc)
                                    ,new SqlParameter("@CP_Djdw",Proc.CP_Djdw==string.Empty?(object)DBNull.Value:Proc.CP_Djdw)
                                    ,new SqlParameter("@CP_Zckx",Proc.CP_Zckx==string.Empty?(object)DBNull.Value:Proc.CP_Zckx)
                                    ,new SqlParameter("@CP_ByID",Proc.CP_ByID)
                                    ,new SqlParameter("@CP_Kqzc",Proc.CP_Kqzc)
	        };

            // DbType is assigned by array index, not by name. Index 13 is CP_Dljf as Decimal, and
            // 18 and 19 are CP_Zsqsj and CP_Zsjsj as DateTime. Inserting or removing a parameter
            // above shifts every later index, so this list must be updated in step.
            pars[0].DbType = DbType.Int32;
            pars[1].DbType = DbType.Int32;
            // Setting DbType explicitly overrides the type SqlParameter would infer from the
            // value. Entries holding DBNull are therefore still sent with a definite type.
            pars[2].DbType = DbType.String;
            pars[3].DbType = DbType.String;
            pars[4].DbType = DbType.Int32;
            pars[5].DbType = DbType.String;
            pars[6].DbType = DbType.String;
            pars[7].DbType = DbType.Int32;
            pars[8].DbType = DbType.Int32;
            pars[9].DbType = DbType.String;
            pars[10].DbType = DbType.String;
            pars[11].DbType = DbType.String;
            pars[12].DbType = DbType.Int32;
            pars[13].DbType = DbType.Decimal;
            pars[14].DbType = DbType.String;
            pars[15].DbType = DbType.String;
            pars[16].DbType = DbType.Int32;
            pars[17].DbType = DbType.Int32;
            pars[18].DbType = DbType.DateTime;
            pars[19].DbType = DbType.DateTime;
            pars[20].DbType = DbType.Int32;
            pars[21].DbType = DbType.Int32;
            pars[22].DbType = DbType.String;
            pars[23].DbType = DbType.String;
            pars[24].DbType = DbType.String;
            pars[25].DbType = DbType.String;
            pars[26].DbType = DbType.String;
            pars[27].DbType = DbType.String;
            pars[28].DbType = DbType.String;
            pars[29].DbType = DbType.Int32;
            pars[30].DbType = DbType.Int32;
            // All 31 entries, 0 through 30, now carry an explicit DbType, and the array goes to
            // Amend as a SqlParameter[].
            return pars;
        }
        #endregion

        #endregion

        #endregion

    }
}
