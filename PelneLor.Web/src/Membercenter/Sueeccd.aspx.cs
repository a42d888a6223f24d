/*
 * On first load, when the Key query value is non-empty, this copies Key, Url and the referring
 * address into protected fields for the page markup. Otherwise all three fields stay null.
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
    public class Sueeccd : System.Web.UI.Page
    {
        protected string Key;
        protected string Url;
        protected string Back;
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label Label2;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request.QueryString["Key"]))
                {
                    Key = Request.QueryString["Key"].ToString();
                    // Url falls back to empty when it is absent, and Back is empty when the
                    // browser sent no referrer.
                    Url = Request.QueryString["Url"] ?? string.Empty;
                    Back = Request.UrlReferrer != null ? Request.UrlReferrer.ToString() : string.Empty;
                }
            }
        }
    }
}
