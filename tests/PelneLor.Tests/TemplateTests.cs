using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.CompilerServices;
using System.Web;
using PelneLor.DBUtility;
using PelneLor.TemplateAction;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// Front pages are template rows (YX_Templates) of the default template scheme; the template engine
    /// replaces their labels with data from the database.
    /// </summary>
    public class TemplateTests
    {
        [Fact]
        public void TemplateRowRendersSystemAndDataLabelsIntoHtml()
        {
            // A request context makes ASP.NET take over the process's configuration, so the request
            // runs in an application domain of its own.
            AppDomain domain = AppDomain.CreateDomain("TemplateTests", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(RenderTemplateRow);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void RenderTemplateRow()
        {
            // The settings (connection strings, WebDAL) are read from app.config before the request
            // context exists.
            Assert.NotNull(PelneLor.SQLServerDAL.Configuration.ConnectionString);
            Assert.NotNull(SqlHelper.ConnectionStringLocalTransaction);
            RuntimeHelpers.RunClassConstructor(typeof(PelneLor.DALFactory.DataAccess).TypeHandle);
            HttpContext.Current = new HttpContext(new HttpRequest("default.aspx", "http://127.0.0.1/default.aspx", ""),
                new HttpResponse(new StringWriter()));
            string content = "<h1>[$WebName$]</h1><ul><!--$[*PelneLor_ProUnit*]{10 order<ProU_Order asc>}<li>[ProU_Name]</li>$--></ul>";
            object tp = SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text,
                "select TP_ID from YX_TemplateProgramme where TP_IsDefault=1");
            object id = SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text,
                "insert into YX_Templates (Mo_Tp, Mo_Channel, Mo_Type, Mo_IsDefault, Mo_Name, Mo_Content) values (@Tp, 901, 1, 1, 'test', @Content); select scope_identity()",
                new SqlParameter("@Tp", tp), new SqlParameter("@Content", content));
            try
            {
                string html = PelneLor_TemplateReplace.GetAnalysisContent(901, 1);
                string siteName = Convert.ToString(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text,
                    "select top 1 WP_Mc from PelneLor_WebsitePz"));
                Assert.Contains("<h1>" + siteName + "</h1>", html);
                Assert.Contains("<ul><li>件</li><li>个</li><li>台</li><li>套</li>", html);
                Assert.DoesNotContain("[$", html);
            }
            finally
            {
                SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text,
                    "delete from YX_Templates where Mo_ID=@ID", new SqlParameter("@ID", Convert.ToInt32(id)));
            }
        }
    }
}
