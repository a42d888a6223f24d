/*
 * Empty page code-behind for the admin bank page; its load handler does nothing, so the page only
 * renders its markup.
 */
using System;
using PowerTree;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.Common;
using PelneLor.DBUtility;

namespace PelneLor.Web.Admin.Accessories
{
    public partial class BankManage : System.Web.UI.Page
    {
       
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }

    }
}
