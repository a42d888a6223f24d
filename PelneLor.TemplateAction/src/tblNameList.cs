/*
 * Validates and rewrites the pieces of a custom data tag before they are put into SQL text or
 * links. Table and column names must match one shared name pattern, and @name@ placeholders are
 * filled from the current request's query string. The current path is also rebuilt without its
 * page parameter for paging links. All methods are static and share only the compiled pattern; the
 * query-string methods need an active HttpContext.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using PelneLor.DBUtility;

namespace PelneLor.TemplateAction
{
    /// <summary>
    /// 自定义数据标签 &lt;!--$[*表名*]{...}[字段]$--&gt; 中的表名、字段、条件和地址参数：表名和字段名即数据库中的名称，
    /// 只接受由字母、数字和下划线组成的名称
    /// </summary>
    public class tblNameList
    {
        /// <summary>
        /// A name must start with a letter or underscore and continue with letters, digits or
        /// underscores, so spaces, dots and brackets fail the match.
        /// </summary>
        private static readonly Regex name = new Regex(@"^[A-Za-z_][A-Za-z0-9_]*$", RegexOptions.Compiled);

        /// <summary>
        /// 标签中的表名；不合法时返回空字符串
        /// </summary>
        public static string GetTBLName(string tableName)
        {
            // Null becomes empty, then whitespace and surrounding brackets are stripped: "
            // [Product] " yields Product, while "dbo.Product" fails the pattern and yields an
            // empty string.
            tableName = (tableName ?? string.Empty).Trim().Trim('[', ']');
            return name.IsMatch(tableName) ? tableName : string.Empty;
        }

        /// <summary>
        /// 标签中的筛选条件或排序（字段名即列名，原样使用）
        /// </summary>
        public static string GetWhere(string where, string tableName)
        {
            return where ?? string.Empty;
        }

        /// <summary>
        /// 把 @参数名@ 换成地址栏中同名参数的值（单引号加倍）；地址栏中没有的参数保持原样
        /// </summary>
        public static string GetQueryStringParams(string text, string paramNames)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(paramNames))
                return text;
            // Names are split on commas without trimming, so "id, cat" looks up the key " cat".
            // Only keys present in the query replace their placeholder; with id=O'Neil,
            // "ID='@id@'" becomes "ID='O''Neil'".
            foreach (string p in paramNames.Split(','))
            {
                string value = HttpContext.Current.Request.QueryString[p];
                if (value != null)
                    text = text.Replace("@" + p + "@", value.Replace("'", "''"));
            }
            return text;
        }

        /// <summary>
        /// 表的主键（表的第一列）
        /// </summary>
        public static string GetKeyName(string tableName)
        {
            // A name that fails the pattern returns an empty string before any query runs; a
            // passing name is wrapped in brackets in the query text.
            if (!name.IsMatch(tableName ?? string.Empty))
                return string.Empty;
            DataTable dt = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text,
                "select top 1 * from [" + tableName + "]").Tables[0];
            // The first column of the result set is taken as the key; a result with no columns
            // gives an empty string.
            return dt.Columns.Count > 0 ? dt.Columns[0].ColumnName : string.Empty;
        }

        /// <summary>
        /// 标签中的字段列表（逗号分隔），去掉不合法的名称
        /// </summary>
        public static string GetColName(string columns, string tableName)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string c in (columns ?? string.Empty).Split(','))
            {
                // Example: " [Name] ,Price,,bad-col" yields "Name,Price". Empty and invalid
                // entries are dropped, and a comma is only written between kept names.
                string col = c.Trim().Trim('[', ']');
                if (name.IsMatch(col))
                    sb.Append(sb.Length > 0 ? "," : string.Empty).Append(col);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 同 GetColName(columns, tableName)
        /// </summary>
        public static string GetColName(string webConfig, string columns, string tableName)
        {
            return GetColName(columns, tableName);
        }

        /// <summary>
        /// 当前地址（去掉 page 参数），供分页链接使用
        /// </summary>
        public static string GetUrl()
        {
            HttpRequest request = HttpContext.Current.Request;
            StringBuilder sb = new StringBuilder();
            foreach (string key in request.QueryString.AllKeys)
            {
                // AllKeys holds null for query items without '=', and those are skipped; page is
                // dropped in any letter case. Example: /list.aspx?cat=2&Page=3&q=a b gives
                // /list.aspx?cat=2&q=a+b.
                if (key == null || key.Equals("page", StringComparison.OrdinalIgnoreCase))
                    continue;
                sb.Append(sb.Length > 0 ? "&" : "?").Append(HttpUtility.UrlEncode(key)).Append("=").Append(HttpUtility.UrlEncode(request.QueryString[key]));
            }
            return request.Path + sb.ToString();
        }
    }
}
