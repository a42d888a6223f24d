/*
 * Builds SQL text for the product table from caller-supplied field, filter and order fragments,
 * runs it on the configured connection through SqlHelper or DbHelper, and returns a DataTable or a
 * formatted string. Each method first adds any missing where or order by keyword to its fragments,
 * then joins them into one statement; no state is shared between calls. GetProductInfoBase picks a
 * row window with nested top queries, GetPages passes paging to DbHelper.ExecutePage, and the two
 * string methods read counts or IDs from the returned rows.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using PelneLor.DALProfile;
using PelneLor.IDAL;
using PelneLor.DBUtility;
using Model = PelneLor.Model;
namespace PelneLor.SQLServerDAL
{
    public partial class Product : DbBase,IProduct
    {
        public DataTable GetProductInfoBase(string indexField, string showField, int minNum, int maxNum, string whereStr, string orderStr)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            string tmpStr = "";
            DataSet ds;
            if (string.IsNullOrEmpty(whereStr))
                whereStr = " where 1=1 ";
            if (string.IsNullOrEmpty(orderStr))
                orderStr = "order by " + indexField;
            // A filter without a leading where gets one added, so "Pro_ID>5" and " where Pro_ID>5"
            // both work; the check ignores case and surrounding spaces.
            if (!whereStr.ToLower().Trim().StartsWith("where "))
                whereStr = " where " + whereStr;
            // "Pro_ID desc" becomes " order by Pro_ID desc", while "order Pro_ID" loses its word
            // order and is rebuilt as " order by  Pro_ID".
            if (!orderStr.ToLower().Trim().StartsWith("order"))
                orderStr = " order by " + orderStr;
            else if (!orderStr.ToLower().Replace("order", "").Trim().StartsWith("by"))
                orderStr = " order by " + orderStr.Replace("order", "");
            tmpStr = "";
            // The window applies only when minNum < maxNum and maxNum > 0; for example min 0, max
            // 0 or min 5, max 3 return every matching row.
            if (!(minNum < maxNum && maxNum > 0))
            {
                tmpStr = strSql.Append("select " + showField + " from pelnelor_product " + whereStr + " " + orderStr).ToString();
            }
            else
            {
                strSql.Remove(0, tmpStr.Length);
                // A minNum of zero or less means the first maxNum rows, so min 0, max 10 gives top
                // 10.
                if (minNum <= 0)
                    tmpStr = strSql.Append("select top " + maxNum + " " + showField + " from pelnelor_product " + whereStr + " " + orderStr).ToString();
                else
                {
                    // Skips the first minNum rows by keeping only rows whose indexField exceeds
                    // the largest indexField among the first minNum in the given order, then takes
                    // maxNum - minNum of those; min 20, max 30 yields up to 10 rows after the
                    // 20th. This needs the order to be ascending on indexField, and " and " can
                    // follow whereStr because it now starts with where.
                    tmpStr = strSql.Append("select top " + (maxNum - minNum).ToString() + " " + showField + " from pelnelor_product " + whereStr + " and " + indexField + "> (select max(" + indexField + ") from (select top " + minNum.ToString() + " " + indexField + " from pelnelor_product " + whereStr + " " + orderStr + " ) as tempTB)" + orderStr)
                        .ToString();
                }
            }
            ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, tmpStr);
            // With no result set, the empty DataTable created at the start is returned.
            if (ds.Tables.Count > 0)
                dt = ds.Tables[0];
            return dt;
        }
        /// <summary>
        /// 执行 作为分页存储过程
        /// </summary>
        /// <param name="fldlist">显示的字段列表</param>
        /// <param name="contentflds">实际实用到sql语句的字段列表</param>
        /// <param name="PageIndex">当前显示的页码</param>
        /// <param name="PageSize">要求显示的记录数</param> 
        /// <param name="RecordCount">记录总数(出参)</param>
        /// <param name="PageCount">分页总数(出参)</param>
        /// <param name="strWhere">Sql语句的筛选条件(不含where关键字)</param>
        /// <param name="strOrder">Sql语句的排序条件(不含order by 关键词) 如果没定义值，则默认从新到旧</param>
        /// <returns>数据表</returns>  
        public DataTable GetPages(string fldlist, string contentflds, int PageIndex, int PageSize, out int RecordCount, out int PageCount, string strWhere, string strOrder)
        {
            // By default every column is selected, plus a constant PersistStatus column set to 1.
            string strpage_fldlist = " *, 1 PersistStatus";
            string strpage_keyid = "[t0].[Pro_ID]";
            string strpage_orderstr;
            if (!string.IsNullOrEmpty(fldlist))
                strpage_fldlist = fldlist;
            if (!string.IsNullOrEmpty(strWhere))
                strWhere = " where " + strWhere;
            if (!string.IsNullOrEmpty(strOrder))
                strOrder = " order by " + strOrder;
            else        //默认排序
                strOrder = " order by [t0].[Pro_ID] Desc";
            // contentflds is used as the from-clause text, so it must hold the table source
            // aliased as [t0], which the key column and the default order refer to, followed by
            // the filter.
            string strpage_fromstr = " " + contentflds + " " + strWhere;
            strpage_orderstr = strOrder.Trim();

            return DbHelper.ExecutePage(strpage_fldlist, strpage_fromstr, strpage_keyid, strpage_orderstr, PageIndex, PageSize, out RecordCount, out PageCount, null);
        }

        /// <summary>
        /// 获得分类、品牌、商品的记录数
        /// </summary>
        /// <param name="strWhere">Sql语句的筛选条件(不含where关键字)</param>
        /// <returns></returns>
        public string GetFormentStr(string strWhere)
        {
            string formstr = "";
            StringBuilder strSql = new StringBuilder();
            if (!string.IsNullOrEmpty(strWhere))
                strWhere = " where " + strWhere;
            // One batch returns three result sets in this order, all under the same filter:
            // distinct categories, distinct brands and the total number of products.
            strSql.Append("select count(*) from (select distinct [t0].Pro_CID  from [PelneLor_Product] AS [t0] " + strWhere + ") as tempTB;");
            strSql.Append("select count(*) from (select distinct [t0].Brand_ID  from [PelneLor_Product] AS [t0] " + strWhere + ") as tempTB;");
            strSql.Append("select count(*) from [PelneLor_Product] AS [t0] " + strWhere + ";");
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString());

            if (ds != null)
            {
                // Each count is read from the first cell of its own table and placed in an HTML
                // span, so counts 3, 2 and 15 fill the category, brand and product labels in that
                // order.
                if (ds.Tables[0] != null)
                    formstr += "分类：<span>" + ds.Tables[0].Rows[0][0].ToString() + "</span>个 ";
                if (ds.Tables[1] != null)
                    formstr += "品牌：<span>" + ds.Tables[1].Rows[0][0].ToString() + "</span>个 ";
                if (ds.Tables[2] != null)
                    formstr += "商品：<span>" + ds.Tables[2].Rows[0][0].ToString() + "<span>条";
            }
            return formstr;
        }
        /// <summary>
        /// 获得ID列以“，”分割
        /// </summary>
        /// <param name="strWhere">Sql语句的筛选条件(不含where关键字)</param>
        /// <returns></returns>
        public string GetIdListStr(string strWhere)
        {
            string formstr = string.Empty;
            if (!string.IsNullOrEmpty(strWhere))
                strWhere = " where " + strWhere;
            string sql = "select [t0].Pro_ID  from [PelneLor_Product] AS [t0] " + strWhere;
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql);
            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Every ID gets a trailing comma, and the final Trim removes the last one,
                        // so IDs 4 and 7 give "4,7" and no rows give an empty string.
                        formstr += string.Format("{0},", row["Pro_ID"]);
                    }
                }
            }
            return formstr.Trim(',');
        }
    }
}
