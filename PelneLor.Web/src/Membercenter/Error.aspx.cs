/*
 * Reads an error key from the query string on the first load and keeps the referring URL, so the
 * page markup can show the message and offer a way back.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace PelneLor.Web.Membercenter
{
    public partial class Error : System.Web.UI.Page
    {
        protected string Key;
        protected string Back;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack && !string.IsNullOrEmpty(Request.QueryString["Key"]))
            {
                Key = Request.QueryString["Key"].ToString();
                // Back is empty when the browser sent no referrer; both fields stay null on
                // postbacks or when Key is missing or empty.
                Back = Request.UrlReferrer == null ? "" : Request.UrlReferrer.ToString();
            }
        }
    }
}
