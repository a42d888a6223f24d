/*
 * Reads a named column from the reader's current row and maps DBNull to a fixed default instead of
 * failing on conversion.
 */
using System;
using System.Data;

namespace PelneLor.DBUtility
{
    /// <summary>
    /// 从DataReader安全取值：列值为DBNull时返回默认值（空串、0、DateTime.MinValue）。
    /// </summary>
    public class GetSafeData
    {
        /// <summary>
        /// 取字符串列
        /// </summary>
        public static string ValidateDataReader_S(IDataReader dr, string columnName)
        {
            object o = dr[columnName];
            // An empty-string result cannot tell a NULL column apart from a stored empty string.
            return o == DBNull.Value ? string.Empty : o.ToString();
        }

        /// <summary>
        /// 取整数列
        /// </summary>
        public static int ValidateDataReader_N(IDataReader dr, string columnName)
        {
            object o = dr[columnName];
            // 0 likewise stands for NULL. Convert.ToInt32 throws if the value cannot be converted
            // or lies outside the Int32 range.
            return o == DBNull.Value ? 0 : Convert.ToInt32(o);
        }

        /// <summary>
        /// 取日期列
        /// </summary>
        public static DateTime ValidateDataReader_T(IDataReader dr, string columnName)
        {
            object o = dr[columnName];
            return o == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(o);
        }
    }
}
