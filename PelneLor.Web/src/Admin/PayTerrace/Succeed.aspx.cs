/*
 * On the first request that carries a Key query value, reads Key, Url and the referring page into
 * protected fields for the page markup. Otherwise all three stay null, and a missing Url or
 * referrer becomes an empty string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace PelneLor.Web.Admin.PayTerrace
{
    public partial class Succeed : System.Web.UI.Page
    {
        protected string Key, Url, Back;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && !string.IsNullOrEmpty(Request.QueryString["Key"]))
            {
                Key = Request.QueryString["Key"];
                Url = Request.QueryString["Url"] ?? string.Empty;
                Back = Request.UrlReferrer != null ? Request.UrlReferrer.ToString() : string.Empty;
            }
        }
    }
}
