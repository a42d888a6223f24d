/*
 * Runs the generic query stored procedure PelneLor_GetCommonQuery, whose inputs come from an XML
 * file under ~/XML. GetRecord picks the DataTable element whose genre matches Eyes and gathers the
 * field list, where clauses, table name and record count from it. It passes these as parameters
 * and returns the first result table. The explicit interface member only forwards to the static
 * method.
 */
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Xml.XPath;
using System.Web;

namespace PelneLor.SQLServerDAL
{
    public class SelectQueryString : PelneLor.IDAL.ISelectQueryString
    {
        DataTable PelneLor.IDAL.ISelectQueryString.GetRecord(string Eyes, string XmlName)
        {
            return GetRecord(Eyes, XmlName);
        }

        /// <summary>
        /// 数据必须传到所选遇存储过程：PelneLor_GetCommonQuery
        /// </summary>
        /// <param name="Eyes">所选控件的类型</param>
        /// <param name="XmlName">所选配置的XML的文件名</param>
        /// <returns>返回所有查询数据所在的表(DataTable)</returns>
        public static DataTable GetRecord(string Eyes, string XmlName)
        {
            string FiledValue = "";                                         //查询返回的字段
            string whereStr = "";                                           //多个where分解
            string whereValue = "";                                         //where条件字符串
            string RecordValue = "";                                        //查询的记录总数
            string TableName = "";                                          //查询的表的名称
            string Exp = "";                                                 //公共空间名
            // With XmlName Q and Eyes list this is /Q/DataTable[@genre='list']/; every query below
            // appends a child name to it.
            Exp = @"/" + XmlName + @"/DataTable[@genre='" + Eyes + @"']/";    //查询读取XML的范围表达式

            #region  使用XPath组织查询字段
            XPathDocument doc = new XPathDocument(HttpContext.Current.Server.MapPath(@"~/XML/" + XmlName + ".xml"));
            XPathNavigator navigator = doc.CreateNavigator();
            XPathNodeIterator iterator = navigator.Select(Exp + "Field");
            while (iterator.MoveNext())
            {
                // Every descendant element of each Field node adds its text plus a comma. For
                // example, children a and b give a,b, with the trailing comma kept.
                XPathNodeIterator it0 = iterator.Current.SelectDescendants(XPathNodeType.Element, false);
                while (it0.MoveNext())
                {
                    FiledValue += it0.Current.Value + @",";
                }
            }
            #endregion

            #region  使用XPath组织查询条件
            iterator = navigator.Select(Exp + "WhereField");
            while (iterator.MoveNext())
            {
                // Each WhereField is followed by ' and '; the final five-character ' and ' is cut
                // off after the loops.
                whereStr += iterator.Current.Value + @" and ";
            }
            #endregion

            #region  使用XPath指定要查询的表
            // If several TableName or Record nodes match, the last one wins.
            iterator = navigator.Select(Exp + "TableName");
            while (iterator.MoveNext())
            {
                TableName = iterator.Current.Value;
            }
            #endregion

            #region  使用XPath指定要返回的记录总数
            iterator = navigator.Select(Exp + "Record");
            while (iterator.MoveNext())
            {
                RecordValue = iterator.Current.Value;
            }
            #endregion

            // Any WhereField leaves whereStr at least five characters long, so this trims whenever
            // one exists. For example, x=1 and y=2 and  becomes x=1 and y=2.
            if (whereStr.Length > 2)
                whereValue = whereStr.Substring(0, whereStr.Length - 5);
            // A setting that came out empty puts a null entry in its slot instead of a parameter.
            SqlParameter[] Param =
            {
                RecordValue==""?null:new SqlParameter("@RecordCount",RecordValue),
                FiledValue==""?null:new SqlParameter("@Filed", FiledValue),
                TableName==""?null:new SqlParameter("@TableName",TableName),
                whereStr==""?null:new SqlParameter("@Pro_Designation", whereValue)
            };
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "PelneLor_GetCommonQuery", Param);
            DataTable dt = null;
            // dt stays null when the procedure returns no result set, so callers must check for
            // null.
            if (ds.Tables.Count > 0)
                dt = ds.Tables[0];
            return dt;
        }
    }
}
