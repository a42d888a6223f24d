using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace PelneLor.Common
{
    /// <summary>
    /// CSV 操作类
    /// </summary>
    public class CSVOperator
    {
        #region StreamWriter

        /// <summary>
        /// 写出CSV文件
        /// </summary>
        /// <param name="filePathName">文件路径名称</param>
        /// <param name="ls">待写入数据</param>
        public static void WriteCSV(string filePathName, List<string[]> ls)
        {
            WriteCSV(filePathName, false, ls);
        }

        /// <summary>
        /// 写出CSV文件
        /// </summary>
        /// <param name="filePathName">文件路径名称</param>
        /// <param name="append">是否是数据追加，true为追加数据，false覆盖文件重新写入</param>
        /// <param name="ls">数据</param>
        public static void WriteCSV(string filePathName, bool append, List<string[]> ls)
        {
            // Writes with the system's default ANSI code page; fields are joined with commas and
            // nothing is quoted, so a field that holds a comma or line break splits into extra
            // columns when read back.
            StreamWriter sw = new StreamWriter(filePathName, append, Encoding.Default);
            foreach (string[] m in ls)
            {
                sw.WriteLine(string.Join(",", m));
            }
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// 读取CSV文件
        /// </summary>
        /// <param name="filePathName">csv文件路径名称</param>
        /// <returns>返回List，通过索引访问某一行的数据</returns>
        public static List<string[]> ReadCSV(string filePathName)
        {
            List<string[]> ls = new List<string[]>();
            // Opens with the same default code page the writer uses.
            StreamReader sr = new StreamReader(filePathName, Encoding.Default);
            string strLine = string.Empty;
            while (strLine != null)
            {
                strLine = sr.ReadLine();
                // Blank lines are skipped, so list indexes do not match line numbers in the file
                // when blanks exist.
                if (strLine != null && strLine.Length > 0)
                {
                    ls.Add(strLine.Split(','));
                }
            }
            sr.Close();

            return ls;
        }
        #endregion
    }
}
