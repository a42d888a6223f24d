/*
 * Reads the Key query value on first load and exposes it, HTML-encoded, together with the encoded
 * referring URL as Back for the page markup to show.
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
    public class Error : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label Label2;
        protected string Key;
        protected string Back;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && !string.IsNullOrEmpty(Request.QueryString["Key"]))
            {
                Key = HttpUtility.HtmlEncode(Request.QueryString["Key"].ToString());
                // Back is empty when the browser sent no referrer.
                Back = Request.UrlReferrer != null ? HttpUtility.HtmlAttributeEncode(Request.UrlReferrer.ToString()) : string.Empty;
            }
        }
    }
}
