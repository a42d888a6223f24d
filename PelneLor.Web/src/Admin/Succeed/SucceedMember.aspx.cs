/*
 * Exposes the Key and UserID query values to the page markup through protected fields, read on
 * first load only when Key is non-empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace PelneLor.Web.Admin.Succeed
{
    public class SucceedMember : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label Label2;

        /// <summary>
        /// Both fields default to empty strings, which they keep on postbacks or when Key is
        /// absent.
        /// </summary>
        protected string Key = string.Empty;
        protected string UserID = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // When Key is given, UserID is expected in the query string too, since it is read
                // without its own check.
                if (!string.IsNullOrEmpty(Request.QueryString["Key"]))
                {
                    Key = Request.QueryString["Key"].ToString();
                    UserID = Request.QueryString["UserID"].ToString();
                }
            }
        }
    }
}
