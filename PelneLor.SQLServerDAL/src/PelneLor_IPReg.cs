/*
 * Manages registrations in the PelneLor_IPReg table by sending inline SQL text through SqlHelper,
 * and builds HTML table rows for a member's group-purchase page. PelneLor_myTeamShopping reads the
 * member name from the web session and loads that member's registrations. For each registration it
 * calls PelneLor_Pro_Name, countPerson and PelneLor_IntePurchaseState to fill the product link,
 * head count and status cells. Paged listing goes through DbHelper.ExecutePage and then
 * LoadListFromDataTable, which maps each row through the model's DataRow constructor. The class
 * holds no instance state, and every other call passes Configuration.ConnectionString.
 */
using System;
using System.Data;
using PelneLor.DALProfile;
using System.Text;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.Model;
using System.Collections.Generic;
using System.Web;
namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 数据访问类:PelneLor_IPReg
    /// </summary>
    public class PelneLor_IPReg:DbBase, IYXShop_IPReg
    {
       public PelneLor_IPReg()
        { }
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Create(PelneLor.Model.PelneLor_IPReg model)
        {
            // IPR_ID and IPR_Time are not supplied, so their values are left to the database;
            // Pro_ID is written here but never changed by Amend.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PelneLor_IPReg(");
            strSql.Append("Pur_ID,IPR_UserName,IPR_Mobile,IPR_Phone,IPR_IsCashDeposit,IPR_IsRegUser,IPR_FailProcess,IPR_Content,Pro_ID)");
            strSql.Append(" values (");
            strSql.Append("@Pur_ID,@IPR_UserName,@IPR_Mobile,@IPR_Phone,@IPR_IsCashDeposit,@IPR_IsRegUser,@IPR_FailProcess,@IPR_Content,@Pro_ID)");
            SqlParameter[] parameters = {
					new SqlParameter("@Pur_ID", SqlDbType.Int,4),
					new SqlParameter("@IPR_UserName", SqlDbType.NVarChar,20),
					new SqlParameter("@IPR_Mobile", SqlDbType.NVarChar,13),
					new SqlParameter("@IPR_Phone", SqlDbType.NVarChar,50),
					new SqlParameter("@IPR_IsCashDeposit", SqlDbType.Int,4),
					new SqlParameter("@IPR_IsRegUser", SqlDbType.Int,4),
					new SqlParameter("@IPR_FailProcess", SqlDbType.Int,4),
					new SqlParameter("@IPR_Content", SqlDbType.NVarChar,3000),
					new SqlParameter("@Pro_ID", SqlDbType.Int,4)};
            parameters[0].Value = model.Pur_ID;
            parameters[1].Value = model.IPR_UserName;
            parameters[2].Value = model.IPR_Mobile;
            parameters[3].Value = model.IPR_Phone;
            parameters[4].Value = model.IPR_IsCashDeposit;
            parameters[5].Value = model.IPR_IsRegUser;
            parameters[6].Value = model.IPR_FailProcess;
            parameters[7].Value = model.IPR_Content;
            parameters[8].Value = model.Pro_ID;
            try
            {
                SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
                // Returns 1 whenever the insert runs without throwing; any exception is rethrown,
                // so callers never see any other return value.
                return 1;
            }
            catch (Exception e2)
            {

                throw e2;
            }

        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Amend(PelneLor.Model.PelneLor_IPReg model)
        {
            // Updates every column except Pro_ID and IPR_Time, matching the row by IPR_ID; an
            // IPR_ID that matches no row changes nothing and reports nothing.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PelneLor_IPReg set ");
            strSql.Append("Pur_ID=@Pur_ID,");
            strSql.Append("IPR_UserName=@IPR_UserName,");
            strSql.Append("IPR_Mobile=@IPR_Mobile,");
            strSql.Append("IPR_Phone=@IPR_Phone,");
            strSql.Append("IPR_IsCashDeposit=@IPR_IsCashDeposit,");
            strSql.Append("IPR_IsRegUser=@IPR_IsRegUser,");
            strSql.Append("IPR_FailProcess=@IPR_FailProcess,");
            strSql.Append("IPR_Content=@IPR_Content");                                     
            strSql.Append(" where IPR_ID=@IPR_ID ");
            // Parameters bind to the SQL text by name, not by position, so the array order only
            // matters for the index assignments below.
            SqlParameter[] parameters = {
					new SqlParameter("@IPR_ID", SqlDbType.Int,4),
					new SqlParameter("@Pur_ID", SqlDbType.Int,4),
					new SqlParameter("@IPR_UserName", SqlDbType.NVarChar,20),
					new SqlParameter("@IPR_Mobile", SqlDbType.NVarChar,13),
					new SqlParameter("@IPR_Phone", SqlDbType.NVarChar,50),
					new SqlParameter("@IPR_IsCashDeposit", SqlDbType.Int,4),
					new SqlParameter("@IPR_IsRegUser", SqlDbType.Int,4),
					new SqlParameter("@IPR_FailProcess", SqlDbType.Int,4),
					new SqlParameter("@IPR_Content", SqlDbType.NVarChar,3000)};
            parameters[0].Value = model.IPR_ID;
            parameters[1].Value = model.Pur_ID;
            parameters[2].Value = model.IPR_UserName;
            parameters[3].Value = model.IPR_Mobile;
            parameters[4].Value = model.IPR_Phone;
            parameters[5].Value = model.IPR_IsCashDeposit;
            parameters[6].Value = model.IPR_IsRegUser;
            parameters[7].Value = model.IPR_FailProcess;
            parameters[8].Value = model.IPR_Content;
            SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Del(int IPR_ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete PelneLor_IPReg ");
            strSql.Append(" where IPR_ID=@IPR_ID ");
            SqlParameter[] parameters = {
					new SqlParameter("@IPR_ID", SqlDbType.Int,4)			};
            parameters[0].Value = IPR_ID;

            SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }
        /// <summary>
        /// Takes a comma-separated id list. For example, " 3, x,7" keeps 3 and 7 and builds "delete
        /// ... where IPR_ID in (3,7)".
        /// </summary>
        public int DeleteAll(string IPR_ID)
        {                     
            List<string> ids = new List<string>();
            // A null argument is treated as empty, parts that do not parse as int are dropped, and
            // rewriting each id with ToString means only the parsed numbers reach the SQL text.
            foreach (string part in (IPR_ID ?? "").Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    ids.Add(id.ToString());
                }
            }
            // With no valid ids the list reads "in ()", which SQL Server rejects, and the catch
            // below then returns 0.
            string strSql = "delete from PelneLor_IPReg where IPR_ID in (" + string.Join(",", ids) + ")";
            try
            {
                SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql);
                // A return of 1 means the statement ran, not how many rows it removed; any failure
                // returns 0.
                return 1;
            }
            catch
            {
                return 0;
            }

        }  
        /// <summary>
        /// 计算满足团购的人次
        /// </summary>
        public string countPerson(int Pro_ID)
        {
            try
            {
                // Counts every registration for the product. On error, the exception text is
                // returned instead of a number and ends up in the page cell built by
                // PelneLor_myTeamShopping.
                string str = Convert.ToString(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, "select count(IPR_ID) from PelneLor_IPReg where Pro_ID=" + Pro_ID));
                return str;
            }
            catch (Exception e)
            {
                return e.ToString();
            }
        }  
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PelneLor.Model.PelneLor_IPReg GetModel(int IPR_ID)
        {

            StringBuilder strSql = new StringBuilder();
            // Pro_ID is not selected, so the returned model keeps its default Pro_ID.
            strSql.Append("select IPR_ID,IPR_Time,Pur_ID,IPR_UserName,IPR_Mobile,IPR_Phone,IPR_IsCashDeposit,IPR_IsRegUser,IPR_FailProcess,IPR_Content from PelneLor_IPReg ");
            strSql.Append(" where IPR_ID=@IPR_ID ");
            SqlParameter[] parameters = {
					new SqlParameter("@IPR_ID", SqlDbType.Int,4)			};
            parameters[0].Value = IPR_ID;

            PelneLor.Model.PelneLor_IPReg model = new PelneLor.Model.PelneLor_IPReg();
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Non-string columns are parsed only when non-empty; a DBNull column gives an
                // empty string through ToString and leaves the model default.
                if (ds.Tables[0].Rows[0]["IPR_ID"].ToString() != "")
                {
                    model.IPR_ID = int.Parse(ds.Tables[0].Rows[0]["IPR_ID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IPR_Time"].ToString() != "")
                {
                    model.IPR_Time = DateTime.Parse(ds.Tables[0].Rows[0]["IPR_Time"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Pur_ID"].ToString() != "")
                {
                    model.Pur_ID = int.Parse(ds.Tables[0].Rows[0]["Pur_ID"].ToString());
                }
                // String columns are copied directly, so a null column becomes an empty string.
                model.IPR_UserName = ds.Tables[0].Rows[0]["IPR_UserName"].ToString();
                model.IPR_Mobile = ds.Tables[0].Rows[0]["IPR_Mobile"].ToString();
                model.IPR_Phone = ds.Tables[0].Rows[0]["IPR_Phone"].ToString();
                if (ds.Tables[0].Rows[0]["IPR_IsCashDeposit"].ToString() != "")
                {
                    model.IPR_IsCashDeposit = int.Parse(ds.Tables[0].Rows[0]["IPR_IsCashDeposit"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IPR_IsRegUser"].ToString() != "")
                {
                    model.IPR_IsRegUser = int.Parse(ds.Tables[0].Rows[0]["IPR_IsRegUser"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IPR_FailProcess"].ToString() != "")
                {
                    model.IPR_FailProcess = int.Parse(ds.Tables[0].Rows[0]["IPR_FailProcess"].ToString());
                }
                model.IPR_Content = ds.Tables[0].Rows[0]["IPR_Content"].ToString();
                return model;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 查看我的团购信息   页为MyTeamShopping.aspx
        /// </summary>
        /// <returns>String</returns>
        public string PelneLor_myTeamShopping()
        {                  
                StringBuilder resStr = new StringBuilder();

                // When the session has no MemberName, Convert.ToString returns an empty string and
                // the query filters on that empty name.
                string userName = Convert.ToString(HttpContext.Current.Session["MemberName"]);
                string sql = "select pro_ID,IPR_Time from PelneLor_IPReg where IPR_UserName=@IPR_UserName order by IPR_ID DESC";
                SqlParameter[] parameters = {
					new SqlParameter("@IPR_UserName", SqlDbType.NVarChar,20)};
                parameters[0].Value = userName;
                // Rows come newest first because they are ordered by descending IPR_ID.
                DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql, parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow r in ds.Tables[0].Rows)
                    {
                        // Each registration row costs three further queries, all keyed by the same
                        // pro_ID: the product name, the registration count and the latest purchase
                        // state.
                        resStr.Append("<tr><td><a href=\"../../ProductContent.aspx?ID=" + r["pro_ID"] + "\" title=\"查看该商品\" target=\"_blank\">" + PelneLor_Pro_Name(Convert.ToInt32(r["pro_ID"])) + "</a></td>");
                        resStr.Append("<td>" + countPerson(Convert.ToInt32(r["pro_ID"])) + "</td>");
                        resStr.Append("<td>" + r["IPR_Time"] + "</td>");
                        resStr.Append("<td>" + PelneLor_IntePurchaseState(Convert.ToString(r["pro_ID"])) + "</td></tr>");
                    }
                    return resStr.ToString();
                }
                else
                {
                    // The fallback row spans all four columns so that the table keeps its shape
                    // when the member has no registrations.
                    return "<tr><td colspan=\"4\">您暂时没有参与任何团购活动，<a href=\"../TeamShopping.aspx\" class=\"linkToTeamShopping\" target=\"_blank\">点击进入团购专区</a></td></tr>";
                }
            }                     
        /// <summary>
        ///转换PID为商品名称
        /// </summary>
        /// <param name="ProID"></param>
        /// <returns>应该返回商品名称</returns>
        public string PelneLor_Pro_Name(int ProID)
        {
            // ProID is an int, so only digits and a sign can enter the SQL text.
            string sql = "select Pro_Name from PelneLor_Product where pro_ID=" + ProID;
            try
            {
                // A null or DBNull scalar converts to an empty string, so an unknown product gives
                // an empty name; errors return the exception text instead.
                string str = Convert.ToString(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql));
                return str;

            }
            catch (Exception e)
            {
                return e.ToString();
            }
        }       
        /// <summary>
        ///根据时间判断团购状态
        /// </summary>
        /// <param name="Pro_ID">商品ID</param>
        public string PelneLor_IntePurchaseState(string Pro_ID)
        {
            // Only the newest purchase for the product, the one with the highest Pur_ID, decides
            // the status.
            string sql = "select top 1 Pur_ID,Pur_ActStartTime,Pur_ActEndTime,Pur_Deposit from PelneLor_IntePurchase where Pro_ID =@Pro_ID order by Pur_ID desc";
            SqlParameter[] parameters = {
					new SqlParameter("@Pro_ID", SqlDbType.NVarChar,50)};
            parameters[0].Value = Pro_ID;
            DataSet dsy = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql, parameters);
            if (dsy.Tables[0].Rows.Count > 0)
            {
                try
                {
                    DataRow r = dsy.Tables[0].Rows[0];
                    //判断当前的订单时间是否截至
                    if (DateTime.Now >= Convert.ToDateTime(r["Pur_ActStartTime"]) && DateTime.Now <= Convert.ToDateTime(r["Pur_ActEndTime"]))
                    {
                        return "<span class=\"IPInTime\">进行中</span>";
                    }
                    else
                    {
                        return "<span class=\"IPTimeOut\">已过期</span>";
                    }
                }
                catch
                {
                    // A missing or unconvertible date lands in the same expired span as a product
                    // that has no purchase row at all.
                    return "<span class=\"IPTimeOut\">已过期</span>";
                }
            }
            else
            {
                return "<span class=\"IPTimeOut\">已过期</span>";
            }
        }       

        #endregion  BasicMethod
        #region  ExtensionMethod
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<PelneLor.Model.PelneLor_IPReg> GetList(string strWhere, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // Besides the table columns, a constant 1 is selected as PersistStatus for each row.
            string fldName = "IPR_ID,IPR_Time,Pur_ID,IPR_UserName,IPR_Mobile,IPR_Phone,IPR_IsCashDeposit,IPR_IsRegUser,IPR_FailProcess,Pro_ID,IPR_Content, 1 PersistStatus";
            string tblName = "PelneLor_IPReg ";
            string fldSort = "IPR_ID";
            string strOrder = "order by IPR_ID Desc";
            // strWhere is appended straight after the table name, so callers must pass it either
            // empty or starting with its own where keyword. RecordCount and PageCount come back
            // from ExecutePage through the out parameters.
            DataTable dt = DbHelper.ExecutePage(fldName, tblName + strWhere, fldSort, strOrder, PageIndex, PageSize, out RecordCount, out PageCount, null);
            return LoadListFromDataTable(dt.DefaultView);
        }
        protected List<PelneLor.Model.PelneLor_IPReg> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.PelneLor_IPReg> ModelList = new List<PelneLor.Model.PelneLor_IPReg >();
            // Walks the view's rows in order, so the ordering requested from ExecutePage carries
            // over into the list.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                ModelList.Add(new PelneLor.Model.PelneLor_IPReg(dv[i].Row));
            }
            return ModelList;
        }
        #endregion  ExtensionMethod
    }
}
