/*
 * Code-behind for a page class named System_Manage that only declares a SysContorl control field
 * and has an empty load handler.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using PelneLor.BLL;
using PelneLor.DBUtility;
using PelneLor.Common;
using PelneLor.Web;

namespace PelneLor.Web.Admin {
    public partial class System_Manage : System.Web.UI.Page
    {
        protected PelneLor.Web.Admin.Control.System_Manage SysContorl;
        protected void Page_Load(object sender, EventArgs e)
        {
        }


    }
}
