/*
 * Reads and writes PelneLor_Product rows on SQL Server for the IProduct contract. About half the
 * methods run stored procedures and the rest run SQL text that the method builds itself. Parameter
 * arrays for create and update come from CreateParas and UpdatePara. Every read ends by turning
 * DataRows into Model.Product objects, either through LoadListFromDataTable or an inline loop.
 * Batch status changes go through operatePro, which first filters the ID list with SafeIdList and
 * then splices it into an IN clause. No field is read or written here, so calls can come in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.Model;
using PelneLor.DBUtility;
namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 类Product。
    /// </summary>
    [Serializable]
    public partial class Product : DbBase,IProduct
    {
        #region 增加操作

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Create(PelneLor.Model.Product Pro)
        {

            // CreateParas returns a general parameter array that is cast to SqlParameter[] here.
            // The scalar that PelneLor_ProductCreate yields is converted to int and returned.
            SqlParameter[] parameters =(SqlParameter[]) CreateParas(Pro);
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure
, "PelneLor_ProductCreate", parameters));
        }



        #endregion
        #region 删除操作

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int id)
        {
            // Matches only the row whose Pro_ID equals id, bound as @Pro_ID. The return is
            // Convert.ToInt32 of the ExecuteScalar result.
            string sql = string.Empty;
            sql = @"Delete From [PelneLor_Product] where Pro_ID=@Pro_ID";
           SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@Pro_ID", id)			};
		return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text,sql, parameters));
        }

        /// <summary>
        /// 操作产品列表
        /// 1:审核通过 2:删除 3:回收站操作 4:待审核
        /// </summary>
        /// <param name="proIDList">产品ID列表</param>
        public int operatePro(string proIDList, int command)
        {
            // The ID list is rebuilt from integer entries before it is concatenated into the IN
            // clauses below, so "3, 7,x" becomes "3,7". If no entry parses, the list is empty and
            // the statement ends in "in ()". SQL Server rejects that, and the catch below returns
            // 0.
            proIDList = SafeIdList(proIDList);
            string sqlText = "";
            // command picks one statement: 1 sets Pro_Audit to 3, 2 deletes the rows, 3 inserts
            // copies, 4 sets Pro_Audit to 1, and 5 sets it to 1 only on rows now at 3.
            switch (command)
            {
                case 1://审核通过
                    sqlText = "update PelneLor_Product set Pro_Audit=3 where Pro_ID in (" + proIDList + ")";
                    break;
                case 2://删除
                    sqlText = "delete PelneLor_Product where Pro_ID in (" + proIDList + ")";
                    break;
                case 3://回收站操作
                    // Inserts one new row per listed ID, copying each named column from the
                    // existing row, and leaves the source rows unchanged. Pro_ID is absent from
                    // both lists, so the new rows get whatever the table definition assigns. The
                    // INSERT list and the SELECT list pair columns by position, so a column added
                    // to one must go at the same place in the other.
                    sqlText = @"INSERT INTO PelneLor_Product (
	[ProP_ID],
	[Pro_PValues],
	[Pro_CID],
	[Brand_ID],
	[Pro_Name],
	[Pro_MOdel],
	[Pro_NO],
	[Pro_KeyWord],
	[Pro_Description],
	[Pro_ShopPrice],
	[Pro_MarketPrice],
	[Pro_RatingDiscount],
	[Pro_VirtualCurrencies],
	[Pro_Integral],
	[Pro_SmallImages],
	[Pro_MarkPic],
	[Pro_Content],
	[Pro_MetaKeywords],
	[Pro_MetaDescription],
	[Pro_MetaTitle],
	[Pro_Weight],
	[Pro_WeightUnit],
	[Pro_Stock],
	[ProU_ID],
	[Pro_Alarm],
	[Pro_AuditCount],
	[Pro_Audit],
	[Pro_State],
	[Pro_Designation],
	[Pro_RelatingProID],
	[Pro_RelatingArtID],
	[Pro_CreateTime],
	[Pro_UpdateTime],
	[Pro_onClicks],
	[Pro_IsAllowComment],
	[Pro_SaleNum],
	[Pro_CostPrice],
	[Pro_AutoUp],
	[Pro_AutoDown],
	[Pro_IsAuto],
	[Pro_SaleType],
	[Pro_IntegralPrice],
	[Pro_PutoutID],
    [Pro_PutoutTypeId]
) SELECT 
	[ProP_ID],
	[Pro_PValues],
	[Pro_CID],
	[Brand_ID],
	[Pro_Name],
	[Pro_MOdel],
	[Pro_NO],
	[Pro_KeyWord],
	[Pro_Description],
	[Pro_ShopPrice],
	[Pro_MarketPrice],
	[Pro_RatingDiscount],
	[Pro_VirtualCurrencies],
	[Pro_Integral],
	[Pro_SmallImages],
	[Pro_MarkPic],
	[Pro_Content],
	[Pro_MetaKeywords],
	[Pro_MetaDescription],
	[Pro_MetaTitle],
	[Pro_Weight],
	[Pro_WeightUnit],
	[Pro_Stock],
	[ProU_ID],
	[Pro_Alarm],
	[Pro_AuditCount],
	[Pro_Audit],
	[Pro_State],
	[Pro_Designation],
	[Pro_RelatingProID],
	[Pro_RelatingArtID],
	[Pro_CreateTime],
	[Pro_UpdateTime],
	[Pro_onClicks],
	[Pro_IsAllowComment],
	[Pro_SaleNum],
	[Pro_CostPrice],
	[Pro_AutoUp],
	[Pro_AutoDown],
	[Pro_IsAuto],
	[Pro_SaleType],
	[Pro_IntegralPrice],
	[Pro_PutoutID],
    [Pro_PutoutTypeId]
 FROM PelneLor_Product where Pro_ID in (" + proIDList + ")";
                    break;
                case 4://待审核
                    sqlText = "update PelneLor_Product set Pro_Audit=1 where Pro_ID in (" + proIDList + ")";
                    break;
                case 5://回收站-》回复
                    // Only rows whose Pro_Audit is currently 3 move to 1. Listed rows at any other
                    // status are left as they are.
                    sqlText = "update PelneLor_Product set Pro_Audit=1 where Pro_Audit=3 and Pro_ID in (" + proIDList + ")";
                    break;
                default:
                    // Any command outside 1 to 5, including 0 or a negative value, runs the same
                    // update as case 1.
                    sqlText = "update PelneLor_Product set Pro_Audit=3 where Pro_ID in (" + proIDList + ")";
                    break;
            }
            try
            {
                // Success is reported as 1 whatever number of rows the statement touched,
                // including none. Any exception, from an empty list or from the database, is
                // swallowed and reported as 0.
                SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sqlText);
                return 1;               
            }
            catch
            {

                return 0;
            }

        }

        /// <summary>
        /// 只保留列表中的整数ID
        /// </summary>
        private static string SafeIdList(string idList)
        {
            // Each comma-separated piece is trimmed and kept only if int.TryParse accepts it. The
            // kept piece is rewritten from the parsed int, so "+5" becomes "5" and " 007" becomes
            // "7", and values beyond the int range are dropped.
            List<string> ids = new List<string>();
            // A null list skips the loop and yields an empty string.
            if (idList != null)
            {
                foreach (string part in idList.Split(','))
                {
                    int id;
                    if (int.TryParse(part.Trim(), out id))
                    {
                        ids.Add(id.ToString());
                    }
                }
            }
            return string.Join(",", ids.ToArray());
        }
        #endregion

        #region 更新操作

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Amend(PelneLor.Model.Product Pro)
        {

            // UpdatePara supplies the parameter array for PelneLor_ProductModify. The procedure's
            // scalar result is returned as int.
            SqlParameter[] parameters = (SqlParameter[])UpdatePara(Pro);
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.StoredProcedure
, "PelneLor_ProductModify", parameters));
        }

        /// <summary>
        /// 字段名转为带方括号的标识符
        /// </summary>
        private static string QuoteColumn(string columnName)
        {
            // Wraps the name in brackets and doubles any closing bracket inside it, so a]b becomes
            // [a]]b]. A null name is treated as empty and gives [].
            return "[" + (columnName ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// 更新某产品的某个字段
        /// </summary>
        /// <param name="id">产品的ID</param>
        /// <param name="columnName">需要更新的字段名</param>
        /// <param name="value">字段要更新的值</param>
        public int Amend(int id, string columnName, object value)
        {
            // Only the column name is spliced into the text, through QuoteColumn. The new value
            // and the key travel as @Value and @Pro_ID. For Pro_Stock the text reads Update
            // [PelneLor_Product] set [Pro_Stock] =@Value where Pro_ID=@Pro_ID.
            string sql = "Update [PelneLor_Product] set ";
            sql += QuoteColumn(columnName) + " =@Value"; 
            sql += " where Pro_ID=@Pro_ID";
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@Value", value),
                    new SqlParameter("@Pro_ID", id)
			};
			return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text,sql, parameters));
        }

        /// <summary>
        /// 更新某产品的某个字段（减去给定的值）
        /// </summary>
        /// <param name="id">产品的ID</param>
        /// <param name="columnName">需要更新的字段名</param>
        /// <param name="value">字段要更新的值</param>
        /// <param name="jiaOrjian">加或减</param>
        public int Amend(int id, string columnName, object value, string jiaOrjian)
        {
            string sql = "Update [PelneLor_Product] set ";
            // The column is decremented in place by @Value. With Pro_Stock at 10 and value 2,
            // [Pro_Stock] =[Pro_Stock]-@Value leaves 8.
            sql += QuoteColumn(columnName) + " =" + QuoteColumn(columnName) + "-@Value";  
            sql += " where Pro_ID=@Pro_ID";
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@Value", value),
                    new SqlParameter("@Pro_ID", id)
			};
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text,sql, parameters));
        }

        #endregion
        #region  获取数据列表
        /// <summary>
        /// 根据ID获取产品信息
        /// </summary>
        public List<PelneLor.Model.Product> GetId(int id)
        {
            // Maps the first result table of PelneLor_getProductID. The list is empty when nothing
            // matches, and it holds one product per row if the procedure returns several rows.
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@Pro_ID", id)			};
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure
, "PelneLor_getProductID", parameters).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
     
        }

        /// <summary>
        /// 获取所有产品信息
        /// </summary>
        public List<PelneLor.Model.Product> GetAll()
        {
            // Uses the same procedure as GetList and getcolumn, here with no parameters at all.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_getProduct").Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
            
        }

        /// <summary>
        /// 根据属性获取产品信息
        /// </summary>
        public List<PelneLor.Model.Product> GetList(string columnName, object value, string ProP_ID, string Pro_CID, string Brand_ID)
        {
            // All five filters are passed to PelneLor_getProduct as values. How they combine,
            // including which column columnName selects, is decided inside the procedure.
            SqlParameter[] parameters = new SqlParameter[] {
            new SqlParameter("@columnName",columnName),
            new SqlParameter("@Value",value),
            new SqlParameter("@ProP_ID",ProP_ID),
            new SqlParameter("@Pro_CID",Pro_CID),
            new SqlParameter("@Brand_ID",Brand_ID)
            };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure
, "PelneLor_getProduct",parameters).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
     

        }
          /// <summary>
        /// 获得数据列表(查询精选推荐)
        /// </summary>
        public List<PelneLor.Model.Product> GetListyz(string strWhere)
        {
            // strWhere is appended right after the table name with no space or keyword added, so
            // the caller supplies both, as in " where Pro_Designation=1". It must not be null,
            // because Trim is called on it. No ORDER BY is added here, so which four rows TOP
            // returns depends on strWhere.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 4 *  ");
            strSql.Append(" from PelneLor_Product");
            if (strWhere.Trim() != "")
            {
                strSql.Append(strWhere);
            }

            List<PelneLor.Model.Product> modelList = new List<PelneLor.Model.Product>();
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            // Each row goes through the Product(DataRow) constructor. A query with no rows returns
            // an empty list, not null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    modelList.Add(new PelneLor.Model.Product(row));
                }
            }
            return modelList;
        }

        ///获得数据列表(查询产品是否转为登记)＊
        public List<PelneLor.Model.Product> GetListSort(string strWhere)
        {
            // Follows the same text rule as GetListyz but with no row limit: strWhere must begin
            // with a space and carry its own where or order by.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select *  ");
            strSql.Append(" from PelneLor_Product");
            if (strWhere.Trim() != "")
            {
                strSql.Append(strWhere);
            }

            List<PelneLor.Model.Product> modelList = new List<PelneLor.Model.Product>();          
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    modelList.Add(new PelneLor.Model.Product(row));
                }
            }
            return modelList;
        }
        
        /// <summary>
        /// 根据属性获取产品信息
        /// </summary>
        public List<PelneLor.Model.Product> getcolumn(string columnName, object value)
        {
            // Calls the same procedure as GetList but sends only the column name and value. The
            // other three parameters are not sent at all.
            SqlParameter[] parameters = new SqlParameter[] {
            new SqlParameter("@columnName",columnName),
            new SqlParameter("@Value",value)
            };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_getProduct", parameters).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }


        /// <summary>
        /// 获取商品信息
        /// </summary>
        public List<PelneLor.Model.Product> PjList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Categories are the left side of the join, so a category with no products still
            // yields one row whose product columns are null. Each row, with its extra category
            // columns such as the pdid alias, is handed to the Product(DataRow) constructor.
            strSql.Append("SELECT b.*, a.ProC_FatherID AS pdid, a.ProC_OrderID,a.ProC_Name,a.ProC_ID  ");
            strSql.Append("FROM dbo.PelneLor_ProCategories a LEFT OUTER JOIN ");
            strSql.Append(" dbo.PelneLor_Product b ON a.ProC_ID = b.Pro_CID ");
            if (strWhere.Trim() != "")
            {
                // Unlike GetListyz and GetListSort, the where keyword is added here, so strWhere
                // holds only the condition, such as a.ProC_ID=5.
                strSql.Append(" where " + strWhere);
            }
            List<PelneLor.Model.Product> modelList = new List<PelneLor.Model.Product>();
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    modelList.Add(new PelneLor.Model.Product(row));
                }
            }
            return modelList;
        }


        /// <summary>
        /// 根据DataView加载列表
        /// </summary>
        protected List<PelneLor.Model.Product> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.Product> modelList = new List<PelneLor.Model.Product>();
            // Walks the view by index from 0 to Count-1 and builds one Product per underlying
            // DataRow, so the list follows the view's order. An empty view gives an empty list.
            for (int n = 0; n <= dv.Count - 1; n++)
            {
                modelList.Add(new PelneLor.Model.Product(dv[n].Row));
            }
            return modelList;
        }

        /// <summary>
        /// 推荐产品
        ///</summary>
        public List<PelneLor.Model.Product> GetSpeArea(string columnName, string Key, string Pro_Designation, int CID)
        {
            // Key is trimmed before binding, so a null Key throws NullReferenceException before
            // the database is reached.
            SqlParameter[] parameters = new SqlParameter[] {
            new SqlParameter("@columnName",columnName),
            new SqlParameter("@Pro_CID",CID),
            new SqlParameter("@Key",Key.Trim()),
            new SqlParameter("@Pro_Designation",Pro_Designation)};
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_getProductSales", parameters).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }


        /// <summary>
        /// 获得搜索关键词
        /// </summary>
        public DataSet GetSearchKey(int num,string columnList, string tableName, string where, string order)
        {
            // The row count, column list, table name, filter and sort all go to
            // PelneLor_getDataByWhere as parameter values. The DataSet is returned without
            // mapping, so callers read its tables and columns by name.
            SqlParameter[] parameters ={
                                         new SqlParameter("@num",num),
                                         new SqlParameter("@columnList",columnList),
                                         new SqlParameter("@tableName",tableName),
                                         new SqlParameter("@where",where),
                                         new SqlParameter("@order",order)};
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_getDataByWhere", parameters);
            return ds;
        }

        #endregion

        #region 商品详情 同类最好（最热）  同类最佳销售


        /// <summary>
        /// 商品详情 同类最好（最热） 同类最佳销售
        /// </summary>
        public DataSet GetSameSaleTop(int Num,string classID,int proID,string condition)
        {
            string Sql="";
            // With proID 0 the filter uses classID directly, as a string literal with single
            // quotes doubled. Any other proID looks up that product's Pro_CID in a subquery, so
            // the product itself is among the rows TOP can return.
            if (proID == 0)
            {
                Sql = "select Top " + Num + " Pro_Name,Pro_ID,Pro_SmallImages,Pro_CID,Pro_ShopPrice from PelneLor_Product where Pro_CID='" + (classID ?? "").Replace("'", "''") + "' ";
            }
            else
            {
                Sql = "select Top " + Num + " Pro_Name,Pro_ID,Pro_SmallImages,Pro_CID,Pro_ShopPrice from PelneLor_Product where Pro_CID=(select Pro_CID from PelneLor_Product where Pro_ID="+proID+") ";
            }
            // condition "1" sorts by Pro_onClicks and "2" by Pro_SaleNum, both descending. Any
            // other string, including null, adds no ORDER BY.
            switch (condition)
            {
                //1热卖商品
                case "1":
                    Sql += " order by Pro_onClicks desc";
                    break;

                //2最佳商品
                case "2":
                    Sql += " order by Pro_SaleNum desc";
                    break;
            }

            try
            {
                return SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, Sql);
            }
            catch(Exception ex) 
            {
                throw ex;
            }
        }

        #endregion
        /// <summary>
        /// 取商品的最后一条ID
        /// </summary>
        public int getLastPro_ID()
        {
            string Sql = "select max(pro_id) from pelnelor_product";
            try
            {
                // The scalar is unboxed with a direct int cast. A query error, or a result that is
                // not a boxed int such as a null maximum, lands in the catch and yields 0.
                return (int)SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, Sql); 
            }
            catch
            {
                return 0;
            }
        }
      
       
    }
}
