/*
 * Reads the Key query-string value on the first load and exposes it to the page markup; it stays
 * empty when the value is missing or blank.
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
    public partial class SucceedSave : System.Web.UI.Page
    {
        /// <summary>
        /// Protected so the markup can emit it; postbacks never set it, so it is empty on them.
        /// </summary>
        protected string Key = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request.QueryString["Key"]))
                {
                    this.Key =Request.QueryString["Key"].ToString();
                }
            }
        }
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label Label2;
    }
}
