/*
 * A member-centre page that declares a grid and add and delete buttons, but its Page_Load is
 * empty, so no code here binds data or handles clicks.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace PelneLor.Web.Membercenter.Dynamic
{
    public class ConsignmentList : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.GridView GridView1;
        protected System.Web.UI.WebControls.Button DelBtn;
        protected System.Web.UI.WebControls.Button AddBtn;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
