/*
 * Serves a template label page whose load handler does nothing.
 */
using System;

namespace PelneLor.Web.Admin.Templates
{
    public class usualLabel : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
