/*
 * Turns the ProgrammeContent request value into a result string through GetStringData and exposes
 * it in the public msg field; any exception leaves msg empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PowerTree;
using PelneLor.TemplateAction;

namespace PelneLor.Web.Admin.Templates
{
    public partial class Mo_ViewTemplateContent : System.Web.UI.Page
    {
        public string msg = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                GetStringData d = new GetStringData();
               msg= d.GetResultStr(Request["ProgrammeContent"]);
            }
            catch
            {
            }
        }
    }
}
