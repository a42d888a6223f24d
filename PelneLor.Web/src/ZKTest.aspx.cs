/*
 * Runs template code typed into txtCode through the template engine and shows the result in
 * ltlHtml. The skin token is replaced both before and after dynamic tag replacement, so tokens
 * produced by the tag step are resolved as well.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelneLor.TemplateAction;
using PelneLor.Model;
using System.Data.SqlClient;
using System.Data;
using PelneLor.DBUtility;
using PelneLor.BLL;
namespace PelneLor.Web
{
    public class ZKTest : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox txtCode;
        protected Button btnSubmit;
        protected Literal ltlHtml;

        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
        private int GetSql(int Fid)
        {
            // Counts the rows of PelneLor_provinces whose fid equals Fid, passing the value as a
            // SQL parameter.
            string strsql = "Select count(1) from PelneLor_provinces where fid=@fid";
            return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, strsql, new SqlParameter[] { new SqlParameter("@fid", Fid) }));
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            TemplateAction.GetStringData templatedo = new TemplateAction.GetStringData();
            ltlHtml.Text = templatedo.GetResultStr(Teat(TemplateAction.TemplateDo.PelneLor_ReplaceDynamicTag(Teat(txtCode.Text)))); 
        }

        private string Teat(string code)
        {
            // For example, "[$WebSkins$]/a.css" becomes "Skins/Skins9/a.css".
            return code.Replace("[$WebSkins$]", "Skins/Skins9");
        }
    }
}
