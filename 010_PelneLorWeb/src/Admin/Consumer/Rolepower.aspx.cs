using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace PelneLor.Web.Admin.Consumer
{
    public class Rolepower : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.TreeView TreeView1;
        protected System.Web.UI.WebControls.Button Button2;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
