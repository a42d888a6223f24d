/*
 * Evaluates the CusLabelContent request value through GetStringData.GetResultStr and puts the
 * result in the public msg field for the page markup; any exception is swallowed, which leaves msg
 * empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.TemplateAction;


namespace PelneLor.Web.Admin.Templates
{
    public class Mo_ViewModiCusLabel : System.Web.UI.Page
    {
        public string msg = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                GetStringData g = new GetStringData();
                msg = g.GetResultStr(Request["CusLabelContent"]);
            }
            catch
            { 
                
            }
        }
    }
}
