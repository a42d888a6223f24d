/*
 * Reads Key and OrderId from the query string on the first load so the markup can show them. Both
 * stay null when Key is missing or empty, even if OrderId is present.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace PelneLor.Web.Admin.Succeed
{
    public partial class ErrorOrder : System.Web.UI.Page
    {
        protected string Key;
        protected string OrderID;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request.QueryString["Key"]))
                {
                    Key = Request.QueryString["Key"].ToString();
                    OrderID = Convert.ToString(Request.QueryString["OrderId"]);
                }
            }
        }
    }
}
