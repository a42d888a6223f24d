/*
 * Creates, deletes, updates and loads PelneLor_IntePurchase rows, mostly through the
 * PelneLor_IntePurchase_* stored procedures called via SqlHelper on
 * Configuration.ConnectionString. Create sends the nine fields built by ValueParas, which do not
 * include Pur_ID. Amend sends the ten built by UpdateWherePara, with Pur_ID first. Both send
 * DBNull for the nullable fields that are null and the string fields that are empty. Reads turn
 * returned rows into models through LoadListFromDataTable or directly in GetList.
 * PelneLor_IsIntePurchase instead turns the latest row for a product into an HTML fragment.
 */
#region System Using
using System;
using System.Data.OleDb;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.DBUtility;
#endregion

namespace PelneLor.SQLServerDAL
{
    [Serializable]
    public class Pro_intePurchase : IProintePurchase
    {
        #region 添加方法
        //添加
        public int Create(PelneLor.Model.Pro_intePurchase Proc)
        {
            SqlParameter[] paras = (SqlParameter[])ValueParas(Proc);
            // The procedure's first result value is converted to int, and Convert.ToInt32 gives 0
            // when that value is null.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_IntePurchase_ADD", paras));
        }
        #endregion

        #region 删除方法
        //删除
        public int Delete(PelneLor.Model.Pro_intePurchase Proc)
        {
            // Only Pur_ID is read from the model, and the other fields are ignored.
            SqlParameter[] paras = new SqlParameter[1] { new SqlParameter("@Pur_ID", Proc.Pur_ID) };
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_IntePurchase_Delete", paras));
        }
        #endregion

        #region 修改方法
        //修改
        public int Amend(PelneLor.Model.Pro_intePurchase Proc)
        {
            SqlParameter[] paras = (SqlParameter[])UpdateWherePara(Proc);
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_IntePurchase_Update", paras));
        }
        #endregion

        #region 查询方法
        public string PelneLor_IsIntePurchase(string Pro_ID)
        {
            // The combination of top 1 and order by Pur_ID desc picks the row with the highest
            // Pur_ID for the product. Other entries for the same Pro_ID never decide the result.
            string sql = "select top 1 Pur_ID,Pur_ActStartTime,Pur_ActEndTime,Pur_Deposit from PelneLor_IntePurchase where Pro_ID =@Pro_ID order by Pur_ID desc";
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@Pro_ID", Pro_ID == null ? (object)DBNull.Value : Pro_ID) };
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.Text, sql, paras);
            if (ds.Tables[0].Rows.Count > 0)
            {
                try
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    // Both bounds are inclusive and DateTime.Now is read once per comparison. Any
                    // time outside the window gives the second image, whether it is before the
                    // start or after the end. Inside the window the link carries the product id
                    // and the row's Pur_ID in the query string.
                    if (DateTime.Now >= Convert.ToDateTime(dr["Pur_ActStartTime"]) && DateTime.Now <= Convert.ToDateTime(dr["Pur_ActEndTime"]))
                        return "<a href=\"IPReg.aspx?ID=" + Pro_ID + "&Pur_ID=" + dr["Pur_ID"] + "\"><img src=\"images/IntePurchase.jpg\" border=\"0px\" class=\"IntePurchaseImg\" alt=\"参与团购\" /></a>";
                    else
                        return "<img src=\"images/IntePurchasePassed.jpg\" class=\"IntePurchasePassedImg\" alt=\"团购已结束\" />";
                }
                catch { return ""; }
            }
            else
                return "";
        }
        //查询单个对象
        public List<PelneLor.Model.Pro_intePurchase> GetId(int yx_ID)
        {
            // Although one id is passed in, the result is a list of whatever rows the procedure
            // returns, and it is empty when there are none.
            SqlParameter[] paras = new SqlParameter[1] { new SqlParameter("@Pur_ID", yx_ID) };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.StoredProcedure,"PelneLor_IntePurchase_GetModel", paras).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
            
        }
        //查询数据表数据集
        protected List<PelneLor.Model.Pro_intePurchase> LoadListFromDataTable(DataView dv)
        {
            // Rows are converted in the view's order, and an empty view gives an empty list.
            List<PelneLor.Model.Pro_intePurchase> list = new List<PelneLor.Model.Pro_intePurchase>();
            for (int i = 0; i <= dv.Count - 1; i++)
                list.Add(new PelneLor.Model.Pro_intePurchase(dv[i].Row));
            return list;
        }
        //查询所有
        public List<PelneLor.Model.Pro_intePurchase> GetAll()
        {
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.StoredProcedure, "PelneLor_IntePurchase_GetList").Tables[0];
            return LoadListFromDataTable(dt.DefaultView);

        }

        #endregion

        #region 数据实体
        //获取sqlserver修改条件语句
        protected string UpdateWhereSequel
        {
            // This is the key filter on Pur_ID, and it expects an @Pur_ID parameter.
            get { return " Where [Pur_ID] = @Pur_ID"; }
        }
        //加载添加sql参数
        protected IDbDataParameter[] ValueParas(PelneLor.Model.Pro_intePurchase Proc)
        {
            // No DbType is set here, so SqlParameter infers each type from the value's runtime
            // type. Pro_ID, Pur_ActEndTime and Pur_Count are passed as they are, with no DBNull
            // mapping.
            SqlParameter[] para = new SqlParameter[] 
			{	
				new SqlParameter("@Pro_ID",Proc.Pro_ID),
                new SqlParameter("@Pur_ActStartTime",Proc.Pur_ActStartTime==null?(object)DBNull.Value:Proc.Pur_ActStartTime),
                new SqlParameter("@Pur_ActEndTime",Proc.Pur_ActEndTime),
                new SqlParameter("@Pur_Deposit",Proc.Pur_Deposit==null?(object)DBNull.Value:Proc.Pur_Deposit),
				new SqlParameter("@Pur_Count",Proc.Pur_Count),
                new SqlParameter("@Pur_LargessIntegral",Proc.Pur_LargessIntegral==null?(object)DBNull.Value:Proc.Pur_LargessIntegral),
                new SqlParameter("@Pur_ladderCount",Proc.Pur_ladderCount==string.Empty?(object)DBNull.Value:Proc.Pur_ladderCount),
                new SqlParameter("@Pur_ladderPrice",Proc.Pur_ladderPrice==string.Empty?(object)DBNull.Value:Proc.Pur_ladderPrice),
				new SqlParameter("@Pur_ActDescription",Proc.Pur_ActDescription==string.Empty?(object)DBNull.Value:Proc.Pur_ActDescription)
			};
            return para;
        }
        //加载修改sql参数
        protected IDbDataParameter[] UpdateWherePara(PelneLor.Model.Pro_intePurchase Proc)
        {
            SqlParameter[] para = new SqlParameter[] 
			{	
			    new SqlParameter("@Pur_ID",Proc.Pur_ID),
                new SqlParameter("@Pro_ID",Proc.Pro_ID),
                new SqlParameter("@Pur_ActStartTime",Proc.Pur_ActStartTime==null?(object)DBNull.Value:Proc.Pur_ActStartTime),
                new SqlParameter("@Pur_ActEndTime",Proc.Pur_ActEndTime),
                new SqlParameter("@Pur_Deposit",Proc.Pur_Deposit==null?(object)DBNull.Value:Proc.Pur_Deposit),
				new SqlParameter("@Pur_Count",Proc.Pur_Count),
                new SqlParameter("@Pur_LargessIntegral",Proc.Pur_LargessIntegral==null?(object)DBNull.Value:Proc.Pur_LargessIntegral),
                new SqlParameter("@Pur_ladderCount",Proc.Pur_ladderCount==string.Empty?(object)DBNull.Value:Proc.Pur_ladderCount),
                new SqlParameter("@Pur_ladderPrice",Proc.Pur_ladderPrice==string.Empty?(object)DBNull.Value:Proc.Pur_ladderPrice),
				new SqlParameter("@Pur_ActDescription",Proc.Pur_ActDescription==string.Empty?(object)DBNull.Value:Proc.Pur_ActDescription)
			};
            // The indexes follow the array order: 0 is @Pur_ID, 1 is @Pro_ID, 2 and 3 are the two
            // times, 4 is @Pur_Deposit, 5 is @Pur_Count, 6 is @Pur_LargessIntegral, and 7 to 9 are
            // the strings. These lines must change whenever the array does.
            para[0].DbType = DbType.Int32;
            para[1].DbType = DbType.Int32;
            para[2].DbType = DbType.DateTime;
            para[3].DbType = DbType.DateTime;
            para[4].DbType = DbType.Decimal;
            para[5].DbType = DbType.Int32;
            para[6].DbType = DbType.Decimal;
            para[7].DbType = DbType.String;
            para[8].DbType = DbType.String;
            para[9].DbType = DbType.String;


            return para;
        }


        #endregion
        public List<PelneLor.Model.Pro_intePurchase> GetList(string strWhere)
        {
            // The caller's strWhere is appended as raw SQL after "where", and nothing is appended
            // when it is null or empty. Because of top 1 at most one row comes back, and with no
            // order by, which row that is depends on the server.
            string sql = "select top 1 *,1 PersistStatus from PelneLor_IntePurchase ";
            if (!string.IsNullOrEmpty(strWhere))
            {
                strWhere = " where " + strWhere;
            }
            sql = sql + strWhere;

            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString,CommandType.Text, sql);
            List<PelneLor.Model.Pro_intePurchase> ls = new List<PelneLor.Model.Pro_intePurchase>();
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ls.Add(new PelneLor.Model.Pro_intePurchase(dr));
                }
            }
            else
            {
                // With no match the list still holds one default-constructed model, so the result
                // always has exactly one element. Callers must therefore check its fields rather
                // than the count.
                ls.Add(new PelneLor.Model.Pro_intePurchase());
            }
            return ls;
        }
        
    

        public Pro_intePurchase(){ }
    }
}
