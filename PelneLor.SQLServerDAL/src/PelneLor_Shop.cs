/*
 * Maps PelneLor_Shop rows to model objects using SQL text built in code. Reads start either from
 * SelectSequel or from a source-plus-condition string handed to DbHelper.ExecutePage for paging,
 * and LoadListFromDataTable turns each DataRow into a model. Writes share ValueParas, which builds
 * one named parameter per column plus @SID, and UpdateWhereSequel, which restricts updates and
 * deletes to the row whose SID matches @SID. Single-column filters and updates bracket-escape the
 * column name and bind the value as @Value. The paging methods that take whereStr, strWhere,
 * Condition, Order or OrderBy splice that text into the SQL unchanged, so callers must pass it
 * ready to run.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections.Generic;
using System.Text;
using PelneLor.IDAL;
using PelneLor.Model;
using PelneLor.DBUtility;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 数据访问类:PelneLor_Shop
    /// </summary>
    public class PelneLor_Shop :DbBase,IYXShop_Shop
    {
      
        /// <summary>
        /// This field backs SelectSequel. An empty value means it has not been set, and the getter
        /// then fills in the default on first read.
        /// </summary>
        private string selectSequel = string.Empty;

        #region 扩展方法
        /// <summary>
        /// 获得列表
        /// </summary>
        /// <returns>Collection集合</returns>
        public List<PelneLor.Model.PelneLor_Shop> GetList()
        {
            List<PelneLor.Model.PelneLor_Shop> moList = new List<PelneLor.Model.PelneLor_Shop>();
            // Runs the default select with no parameters. Rows are converted only when the first
            // table has any; otherwise the empty list created above is returned.
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, SelectSequel);
            if (ds.Tables[0].Rows.Count > 0)
            {
                moList = LoadListFromDataTable(ds.Tables[0].DefaultView);
            }

            return moList;
        }

        /// <summary>
        /// 获得列表
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        public List<PelneLor.Model.PelneLor_Shop> GetListByColumn(string columnName, object value)
        {
            // A new instance is created just to read its SelectSequel, so a value set through the
            // setter on this instance is not used here. The column name is bracketed with each ]
            // doubled, and the value is bound as @Value.
            string strSQL = new PelneLor_Shop().SelectSequel + " Where [" + (columnName ?? "").Replace("]", "]]") + "] =@Value ";
            System.Data.SqlClient.SqlParameter[] cmdParms ={
                    new SqlParameter("@Value",value)
                           };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSQL, cmdParms).Tables[0];
            // The list from LoadListFromDataTable is copied into a new list through ToArray. An
            // empty table gives an empty list.
            return new List<PelneLor.Model.PelneLor_Shop>(LoadListFromDataTable(dt.DefaultView).ToArray());
        }

        /// <summary>
        /// 获得列表
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        public List<PelneLor.Model.PelneLor_Shop> GetListByColumnByIsUse(string columnName, object value)
        {
            // This works like GetListByColumn, except that a row must also have State equal to 1
            // to be returned.
            string strSQL = new PelneLor_Shop().SelectSequel + " Where State=1 and  [" + (columnName ?? "").Replace("]", "]]") + "] =@Value ";
            System.Data.SqlClient.SqlParameter[] cmdParms ={
                    new SqlParameter("@Value",value)
                           };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSQL, cmdParms).Tables[0];
            return new List<PelneLor.Model.PelneLor_Shop>(LoadListFromDataTable(dt.DefaultView).ToArray());
        }

        /// <summary>
        /// 根据Column获取分页列表
        /// </summary>
        /// <param name="columnName">指定Column名</param>
        /// <param name="value">Column的Value</param>
        public List<PelneLor.Model.PelneLor_Shop> GetListByColumn(string columnName, object value,int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // Selects all columns plus a constant PersistStatus of 1.
            string str_sp = "*,1 PersistStatus";  //执行查询的表名或列名
            string str_where = "PelneLor_Shop where [" + (columnName ?? "").Replace("]", "]]") + "] =@Value";     //执行查询的条件：为Column是columnName名的记录

            // The newest AddTime comes first on each page.
            string str_sortname = "AddTime";    //排序条件
            string str_sort = "order by AddTime Desc";            //排序方法，需要加Order By
            
            SqlParameter[] parameters ={
                    new SqlParameter("@Value",value)
                           };

            // Each page is converted to models the same way as the unpaged lists.
            DataTable dt = PelneLor.DALProfile.DbHelper.ExecutePage(str_sp, str_where, str_sortname, str_sort, PageIndex, PageSize, out RecordCount, out PageCount, parameters);
            return new List<PelneLor.Model.PelneLor_Shop>(LoadListFromDataTable(dt.DefaultView).ToArray());         

        }


        /// <summary>
        /// 分页获取数据
        /// </summary>
        /// <param name="PageIndex">PageIndex</param>
        /// <param name="PageSize">PageSize</param>
        /// <param name="RecordCount">0</param>
        /// <param name="PageCount">0</param>
        /// <returns>返回数据列表</returns>
        public List<PelneLor.Model.PelneLor_Shop> GetPages(string whereStr, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            string str_sp = "*,1 PersistStatus";  //执行查询的表名或列名
            string Dstr_where = "";
            // A null or empty whereStr pages the whole table. Any other text is placed after where
            // exactly as given.
            if (string.IsNullOrEmpty(whereStr))
            {
                Dstr_where =  " PelneLor_Shop ";
            }
            else
            {
                Dstr_where = " PelneLor_Shop where " + whereStr;
            }

            string str_sortname = "AddTime";    //排序条件
            string str_sort = "order by AddTime Desc";            //排序方法，需要加Order By
            

            // An empty DbParameter array is passed because the condition carries no placeholders.
            DataTable dt = PelneLor.DALProfile.DbHelper.ExecutePage(str_sp, Dstr_where, str_sortname, str_sort, PageIndex, PageSize, out RecordCount, out PageCount, new DbParameter[0]);
            return new List<PelneLor.Model.PelneLor_Shop>(LoadListFromDataTable(dt.DefaultView).ToArray());         

        }


        /// <summary>
        /// 分页查询 将前台条件组合
        /// </summary>
        /// <param name="strWhere">  查询条件</param>
        /// <param name="OrderBy">   排序字段</param>
        /// <param name="PageIndex"> 分页页码</param>
        /// <param name="PageSize">  分页条数</param>
        /// <param name="RecordCount"> 总记录数</param>
        public DataTable GetSearch(string strWhere, string OrderBy, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // Every column is qualified by alias: t0 is PelneLor_UserCommon and t1 is
            // PelneLor_Shop. Only UserName comes from t0.
            string str_sp = "[t0].[UserName], [t1].[SID], [t1].[UID], [t1].[ShopName], [t1].[ShopType], [t1].[Categories], [t1].[ShopRank], [t1].[Affiche], [t1].[Discription], [t1].[StartDate], [t1].[EndDate], [t1].[State], [t1].[ShopSign], [t1].[ShopStyle], [t1].[TWODomainName], [t1].[AttestationPic], [t1].[AttestationState], [t1].[PrestigeRank], [t1].[VisitNo], [t1].[Attribute], [t1].[AddTime],[t1].[UpDateTime], [t1].[ShopState], [t1].[ShopNum], [t1].[AreatID]";  //执行查询的表名或列名
            // State=1 is always applied, and strWhere is joined to it with and. strWhere must
            // therefore be a complete, non-empty condition such as [t1].[ShopType]=2.
            string str_where = "[PelneLor_UserCommon] AS [t0] INNER JOIN [PelneLor_Shop] AS [t1] ON [t0].[UID] = [t1].[UID] where State=1 and " + strWhere;     //执行查询的表及条件

            string str_sortname = "[t1].[SID]";    //排序条件
            // OrderBy is a bare column expression, and Desc is added here. For example,
            // [t1].[AddTime] gives order by [t1].[AddTime] Desc.
            string str_sort = "order by  " + OrderBy + " Desc";                  //排序方法，需要加Order By

            // A null parameter array is passed because strWhere carries no placeholders.
            DataTable dt = PelneLor.DALProfile.DbHelper.ExecutePage(str_sp, str_where, str_sortname, str_sort, PageIndex, PageSize, out RecordCount, out PageCount, (DbParameter[])null);
            return dt;
        }

        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="whereStr">   查询条件</param>
        /// <param name="PageIndex">  分页页码</param>
        /// <param name="PageSize">   分页条数</param>
        /// <param name="RecordCount">   总记录数</param>
        /// <param name="Order">   排序</param>
        public DataSet GetPages(string whereStr, int PageIndex, int PageSize, out int RecordCount, out int PageCount,string Order)
        {
            string str_sp = "*,1 PersistStatus";  //执行查询的表名或列名
            string Dstr_where = "";
            if (string.IsNullOrEmpty(whereStr))
            {
                // The inner joins on UID keep only shops whose UID has rows in both
                // PelneLor_CompanyMember and PelneLor_UserCommon. The * in str_sp then returns the
                // columns of all three tables.
                Dstr_where = " PelneLor_Shop S inner join PelneLor_CompanyMember C on S.UID=C.UID inner join PelneLor_UserCommon U on U.UID=S.UID ";
            }
            else
            {
                Dstr_where = " PelneLor_Shop S inner join PelneLor_CompanyMember C on S.UID=C.UID inner join PelneLor_UserCommon U on U.UID=S.UID where " + whereStr;
            }

            // With no Order given, the highest SID comes first. A caller's Order must include its
            // own direction, because nothing is appended to it.
            if (string.IsNullOrEmpty(Order))
            {
                Order = " S.SID Desc ";
            }
            // str_sortname stays AddTime even when Order names another column.
            string str_sortname = "AddTime";    //排序条件
            string str_sort = "order by " + Order;            //排序方法，需要加Order By

            DataTable dt = PelneLor.DALProfile.DbHelper.ExecutePage(str_sp, Dstr_where, str_sortname, str_sort, PageIndex, PageSize, out RecordCount, out PageCount, new DbParameter[0]);
            // The page table is placed in a new DataSet for callers that expect one.
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            return ds;  
        }

        /// <summary>
        /// A general pager over caller-supplied pieces: Field is the select list, Table is the
        /// source text and Condition is the filter, combined as Table where 1=1 and Condition.
        /// Condition must be a complete predicate. OrderBy gets Desc added, and SID is the sort
        /// name passed to ExecutePage.
        /// </summary>
        public DataTable SalesPromotion(String Field, String Condition, String Table, string OrderBy,int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            string str_sp = Field;  //执行查询的表名或列名
            string str_where = Table + " where 1=1 and " + Condition;     //执行查询的表及条件

            string str_sortname = "SID";    //排序条件
            string str_sort = "order by  " + OrderBy + " Desc";                  //排序方法，需要加Order By

            DataTable dt = PelneLor.DALProfile.DbHelper.ExecutePage(str_sp, str_where, str_sortname, str_sort, PageIndex, PageSize, out RecordCount, out PageCount, (DbParameter[])null);
            return dt;
        
        
        }
       


        #endregion

      
        /// <summary>
        /// 从DataView中加载数据列表
        /// </summary>
        /// <param name="dv">dv</param>
        protected List<PelneLor.Model.PelneLor_Shop> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.PelneLor_Shop> moList = new List<PelneLor.Model.PelneLor_Shop>();
            // The loop walks dv.Table.Rows, the underlying table, so any RowFilter or Sort set on
            // the view is not applied. Each row goes through the model's DataRow constructor.
            foreach (DataRow dr in dv.Table.Rows)
            {
                moList.Add(new PelneLor.Model.PelneLor_Shop(dr));
            }
            return moList;
        }

        #region Create, Amend, Delete

        /// <summary>
        /// Create
        /// </summary>
        public  int Create(PelneLor.Model.PelneLor_Shop mo)
        {
            // The result stays -1 when the scalar comes back null.
            int result = -1;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PelneLor_Shop(");
            strSql.Append("UID,ShopName,ShopType,Categories,ShopRank,Affiche,Discription,StartDate,EndDate,State,ShopSign,ShopStyle,TWODomainName,AttestationPic,AttestationState,PrestigeRank,VisitNo,Attribute,AddTime,UpDateTime,ShopState,ShopNum,AreatID)");
            strSql.Append(" values (");
            // select @@identity runs in the same batch as the insert, so ExecuteScalar returns the
            // new key, which is converted to int below.
            strSql.Append("@UID,@ShopName,@ShopType,@Categories,@ShopRank,@Affiche,@Discription,@StartDate,@EndDate,@State,@ShopSign,@ShopStyle,@TWODomainName,@AttestationPic,@AttestationState,@PrestigeRank,@VisitNo,@Attribute,@AddTime,@UpDateTime,@ShopState,@ShopNum,@AreatID);select @@identity");
            // The as cast yields a SqlParameter array because ValueParas builds one.
            SqlParameter[] parameters = ValueParas(mo) as SqlParameter[];
            object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters) ;
            if (obj != null)
            {
                result = Convert.ToInt32(obj);
            }
            return result;
        }

        /// <summary>
        /// Delete
        /// </summary>
        public  int Delete(PelneLor.Model.PelneLor_Shop mo)
        {
            string strSql = string.Empty;
            // Only the SID from UpdateParas is bound, so mo.SID alone decides which row is
            // deleted. The call returns the number of rows affected.
            strSql = "Delete From [PelneLor_Shop]" + UpdateWhereSequel;

            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql, UpdateParas(mo) as SqlParameter[]) ;
        }

        /// <summary>
        /// Amend
        /// </summary>
        public  int Amend(PelneLor.Model.PelneLor_Shop mo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PelneLor_Shop set ");
            // Every column is overwritten from the model, including AddTime, so the model must
            // carry the stored values of any fields that should not change. SID is used only in
            // the where clause.
            strSql.Append("UID=@UID,ShopName=@ShopName,ShopType=@ShopType,Categories=@Categories,ShopRank=@ShopRank,Affiche=@Affiche,Discription=@Discription,");
            strSql.Append("StartDate=@StartDate,EndDate=@EndDate,State=@State,ShopSign=@ShopSign,ShopStyle=@ShopStyle,TWODomainName=@TWODomainName,");
            strSql.Append("AttestationPic=@AttestationPic,AttestationState=@AttestationState,PrestigeRank=@PrestigeRank,VisitNo=@VisitNo,Attribute=@Attribute,AddTime=@AddTime,UpDateTime=@UpDateTime,ShopState=@ShopState,ShopNum=@ShopNum,AreatID=@AreatID");
            strSql.Append(UpdateWhereSequel);

            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), ValueParas(mo) as SqlParameter[]) ;
        }

        /// <summary>
        /// Sets one column on the row whose SID equals id. The column name is bracket-escaped, and
        /// the call returns the number of rows affected.
        /// </summary>
        public int Amend(int id, string columnName, object value)
        {
            string strSQL = "Update [PelneLor_Shop] set ";
            strSQL = strSQL + "[" + (columnName ?? "").Replace("]", "]]") + "] =@Value ";
            strSQL += UpdateWhereSequel;

            System.Data.SqlClient.SqlParameter[] cmdParms ={
                    new SqlParameter("@Value",value),                   
                     new SqlParameter("@SID", id)
                    };
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSQL, cmdParms);
        }

        /// <summary>
        /// Rows are matched by UID instead of SID, so every shop row with that UID receives the new
        /// value. The call returns the number of rows changed.
        /// </summary>
        public int Amend(int UID, string columnName, object value,int type)
        {
            string strSQL = "Update [PelneLor_Shop] set ";
            strSQL = strSQL + "[" + (columnName ?? "").Replace("]", "]]") + "] =@Value";
            strSQL += " Where [UID] = @UID";

            System.Data.SqlClient.SqlParameter[] cmdParms ={
                    new SqlParameter("@Value",value),                   
                     new SqlParameter("@UID", UID)
                    };
            return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text,strSQL, cmdParms) ;
        } 
        #endregion

        /// <summary>
        /// update where sequel
        /// </summary>
        protected string UpdateWhereSequel
        {
            // This where clause is shared by Delete and both Amend forms that match on SID. Every
            // caller must bind @SID.
            get { return " Where [SID] = @SID"; }
        }

        /// <summary>
        /// select Sequel
        /// </summary>
        protected string SelectSequel
        {
            get
            {
                // On first read this fills in a default select that returns every column plus
                // PersistStatus 1. Callers append a Where clause to it directly, so it ends with a
                // space.
                if (selectSequel == string.Empty)
                    selectSequel = "Select\t*,1 PersistStatus  From [PelneLor_Shop] ";

                return selectSequel;
            }
            // Setting an empty string makes the next read fall back to the default again.
            set { selectSequel = value; }
        }

        /// <summary>
        /// valueParas
        /// </summary>
        public System.Data.IDbDataParameter[] ValueParas(PelneLor.Model.PelneLor_Shop mo)
        {
            // Empty or null strings are sent as DBNull rather than as empty text. Numbers and
            // dates are sent as they are.
            SqlParameter[] cmdParms = new SqlParameter[]{
		            new SqlParameter("@SID", mo.SID),
		            new SqlParameter("@UID", mo.UID),
		            new SqlParameter("@ShopName", string.IsNullOrEmpty(mo.ShopName) ? DBNull.Value : (Object)mo.ShopName),
		            new SqlParameter("@ShopType", mo.ShopType),
                    new SqlParameter("@Categories", mo.Categories),
                    new SqlParameter("@ShopRank", mo.ShopRank),
		            new SqlParameter("@Affiche", string.IsNullOrEmpty(mo.Affiche) ? DBNull.Value : (Object)mo.Affiche),
		            new SqlParameter("@Discription", string.IsNullOrEmpty(mo.Discription) ? DBNull.Value : (Object)mo.Discription),
		            new SqlParameter("@StartDate", mo.StartDate),
		            new SqlParameter("@EndDate", mo.EndDate),
		            new SqlParameter("@State", mo.State),
		            new SqlParameter("@ShopSign", string.IsNullOrEmpty(mo.ShopSign) ? DBNull.Value : (Object)mo.ShopSign),
		            new SqlParameter("@ShopStyle", mo.ShopStyle),
		            new SqlParameter("@TWODomainName", string.IsNullOrEmpty(mo.TWODomainName) ? DBNull.Value : (Object)mo.TWODomainName),
		            new SqlParameter("@AttestationPic", string.IsNullOrEmpty(mo.AttestationPic) ? DBNull.Value : (Object)mo.AttestationPic),
		            new SqlParameter("@AttestationState", mo.AttestationState),
		            new SqlParameter("@PrestigeRank", mo.PrestigeRank),
		            new SqlParameter("@VisitNo", mo.VisitNo),
		            new SqlParameter("@Attribute", string.IsNullOrEmpty(mo.Attribute) ? DBNull.Value : (Object)mo.Attribute),
                    new SqlParameter("@AddTime", mo.AddTime),
                    new SqlParameter("@UpDateTime", mo.UpDateTime),
                    new SqlParameter("@ShopState", mo.ShopState),
                    new SqlParameter("@ShopNum", string.IsNullOrEmpty(mo.ShopNum) ? DBNull.Value : (Object)mo.ShopNum),
                    new SqlParameter("@AreatID", mo.AreatID),
                    new SqlParameter("@shopjj", string.IsNullOrEmpty(mo.shopjj) ? DBNull.Value : (Object)mo.shopjj)
		        };
            // DbType is set by position in the array, so adding or reordering parameters above
            // requires changing these indexes as well.
            cmdParms[0].DbType = System.Data.DbType.Int32;
            cmdParms[1].DbType = System.Data.DbType.Int32;
            cmdParms[2].DbType = System.Data.DbType.String;
            cmdParms[3].DbType = System.Data.DbType.Int32;
            cmdParms[4].DbType = System.Data.DbType.Int32;
            cmdParms[5].DbType = System.Data.DbType.Int32;
            cmdParms[6].DbType = System.Data.DbType.String;
            cmdParms[7].DbType = System.Data.DbType.String;
            cmdParms[8].DbType = System.Data.DbType.Date;
            cmdParms[9].DbType = System.Data.DbType.Date;
            cmdParms[10].DbType = System.Data.DbType.Int32;
            cmdParms[11].DbType = System.Data.DbType.String;
            cmdParms[12].DbType = System.Data.DbType.Int32;
            cmdParms[13].DbType = System.Data.DbType.String;
            cmdParms[14].DbType = System.Data.DbType.String;
            cmdParms[15].DbType = System.Data.DbType.Int32;
            cmdParms[16].DbType = System.Data.DbType.String;
            cmdParms[17].DbType = System.Data.DbType.Int32;
            cmdParms[18].DbType = System.Data.DbType.String;
            cmdParms[19].DbType = System.Data.DbType.DateTime;
            cmdParms[20].DbType = System.Data.DbType.DateTime;
            cmdParms[21].DbType = System.Data.DbType.Int16;
            cmdParms[22].DbType = System.Data.DbType.String;
            cmdParms[23].DbType = System.Data.DbType.String;
            cmdParms[24].DbType = System.Data.DbType.String;
            return cmdParms;
        }

        /// <summary>
        /// updateParas
        /// </summary>
        public System.Data.IDbDataParameter[] UpdateParas(PelneLor.Model.PelneLor_Shop mo)
        {
            // Holds only the key. Delete uses it to fill @SID in UpdateWhereSequel.
            SqlParameter[] cmdParms = new SqlParameter[]{ 
		            new SqlParameter("@SID", mo.SID)}; 
            cmdParms[0].DbType = System.Data.DbType.Int32; 
            return cmdParms;
        }



      
    }
}
