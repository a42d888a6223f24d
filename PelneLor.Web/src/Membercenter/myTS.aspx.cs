/*
 * Writes the page body straight from the template entry 41 under FunctionActionXml.Advertising,
 * read through TemplateDo, with no other processing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.TemplateAction;
namespace PelneLor.Web.Membercenter
{
    public partial class myTS : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Write(TemplateDo.GetAnalysisContent(FunctionActionXml.Advertising, 41));
        }
    }
}
