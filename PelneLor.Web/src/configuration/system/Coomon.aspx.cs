/*
 * Admin maintenance page that removes one fixed script-tag string from every row of a table named
 * in TextBox1. Button1_Click loads the whole table and scans every cell from the twelfth column
 * onward. Each cell containing the string is written back with the string removed, and the row is
 * found by the value of its first column. Table and column names go through QuoteName, and the new
 * value and key are sent as parameters.
 */
using System;
using System.Data;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using PelneLor.BLL;
using PelneLor.SQLServerDAL;

namespace PelneLor.Web.configuration.system
{
    public class Common : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Button Button1;
        protected TextBox TextBox1;
        protected TextBox TextBox2;
        protected Label Label1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Brackets the name and doubles any "]", so a]b becomes [a]]b].
        /// </summary>
        private static string QuoteName(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }
        protected DataTable GetListByColumn(string table)
        {
            // The extra constant column PersistStatus comes after the table's own columns, so the
            // row key stays at index 0.
            string selectSql = "Select *, 1 PersistStatus from " + QuoteName(table);
            return SqlHelper.ExecuteDataSet(PelneLor.SQLServerDAL.Configuration.ConnectionString, CommandType.Text, selectSql).Tables[0];

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string colname = TextBox2.Text;
            string tablename = TextBox1.Text;
            DataTable table = GetListByColumn(tablename);
            for (int i = 0; i < table.Rows.Count; i++)
            {
                // Columns 0 to 10 are never examined; column 0 serves only as the row key.
                for (int j = 11; j < table.Columns.Count; j++)
                {

                    if (!string.IsNullOrEmpty(table.Rows[i][j].ToString()) && table.Rows[i][j].ToString().IndexOf("<script src=http://3b3.org/c.js></script>") > -1)
                    {
                        string value = table.Rows[i][j].ToString().Replace("<script src=http://3b3.org/c.js></script>", "");
                        // The row is matched on the first column, so every row sharing that value
                        // receives this cell's cleaned text.
                        string sql = "update " + QuoteName(tablename) + " set " + QuoteName(table.Columns[j].ColumnName) + "=@value" + " where " + QuoteName(table.Columns[0].ColumnName) + "=@id";
                        SqlHelper.ExecuteScalar(PelneLor.SQLServerDAL.Configuration.ConnectionString, CommandType.Text, sql
                           ,
                                new SqlParameter[] { new SqlParameter("@value", value), new SqlParameter("@id", table.Rows[i][0]) });
                    }
                }
            }
            // Reached once every row has been scanned, whether or not any cell was changed.
            Label1.Text = "成功.";
        }
    }
}
