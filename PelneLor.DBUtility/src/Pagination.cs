/*
 * Builds top-n T-SQL by string concatenation for one table, sorted descending on one field, and
 * runs it through SqlHelper on the SQLConnString1 connection. Each page skips earlier rows with a
 * not-in subquery over keyField. GetPageCount returns the matching row count under the same kind
 * of where clause.
 */
using System;
using System.Data;

namespace PelneLor.DBUtility
{
    /// <summary>
    /// 单表分页：按排序字段倒序，页码从0开始；条件不含where关键字，可为null。
    /// </summary>
    public class Pagination
    {
        /// <summary>
        /// 取第pageIndex页（从0开始）的数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="keyField">主键</param>
        /// <param name="fields">查询字段</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="pageIndex">页码（从0开始）</param>
        /// <param name="orderField">排序字段（倒序）</param>
        /// <param name="where">条件（不含where），可为null</param>
        public static DataSet Pages(string tableName, string keyField, string fields, int pageSize, int pageIndex, string orderField, string where)
        {
            // A condition made only of whitespace counts as no condition.
            bool hasWhere = !string.IsNullOrEmpty(where) && where.Trim() != "";
            string orderBy = " order by " + orderField + " desc";
            string sql = "select top " + pageSize + " " + fields + " from " + tableName;
            // pageIndex is zero-based here, unlike in DbHelper.ExecutePage. Page 2 with pageSize
            // 10 skips the top 20 keys, and a zero or negative index takes the first rows.
            if (pageIndex > 0)
            {
                // The subquery repeats the filter and the descending order so that the skipped
                // keys are exactly those of the earlier pages.
                sql += " where " + (hasWhere ? "(" + where + ") and " : "") + keyField + " not in (select top " + (pageIndex * pageSize) + " " + keyField
                    + " from " + tableName + (hasWhere ? " where " + where : "") + orderBy + ")";
            }
            else if (hasWhere)
            {
                sql += " where " + where;
            }
            sql += orderBy;
            return SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, sql);
        }

        /// <summary>
        /// 取记录总数
        /// </summary>
        public static int GetPageCount(string keyField, string tableName, string where)
        {
            // count(keyField) counts only rows where keyField is not NULL.
            string sql = "select count(" + keyField + ") from " + tableName;
            if (!string.IsNullOrEmpty(where) && where.Trim() != "")
                sql += " where " + where;
            return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, sql));
        }
    }
}
