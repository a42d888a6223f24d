/*
 * On the first, non-postback request, copies the Key value from the request into the protected Key
 * field for the page markup; postbacks leave Key null.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace PelneLor.Web.Admin.PayTerrace
{
    public class Kaput : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label Label2;
        protected string Key;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && Request["Key"] != null)
            {
                Key = Request["Key"].ToString();
            }

        }
    }
}
