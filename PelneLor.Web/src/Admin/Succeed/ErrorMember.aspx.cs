/*
 * Copies the Key and UserID query-string values into protected fields on the first, non-postback
 * load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PelneLor.Web.Admin.Succeed {
    public partial class ErrorMember : System.Web.UI.Page
    {
        protected string Key;
        protected string UserID;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both fields stay null on postbacks and when Key is missing or empty, even if UserID
            // is given.
            if (!IsPostBack && !string.IsNullOrEmpty(Request.QueryString["Key"]))
            {
                Key = Request.QueryString["Key"].ToString();
                UserID = Convert.ToString(Request.QueryString["UserID"]);
            
            }
        }
    }

}
