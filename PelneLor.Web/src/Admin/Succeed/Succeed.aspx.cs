/*
 * Reads the message key, the target Url and the referring page on first load and keeps them in
 * protected fields that the page markup can read.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;

namespace PelneLor.Web.Admin.Succeed
{
    public partial class Succeed : System.Web.UI.Page
    {
        protected string Key;
        protected string Url;
        protected string Back;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // All three fields stay null on postbacks and when Key is missing or empty. Url
                // and Back fall back to empty strings only when Key is present.
                if (!string.IsNullOrEmpty(Request.QueryString["Key"]))
                {
                    Key = Request.QueryString["Key"].ToString();
                    Url = Request.QueryString["Url"] ?? string.Empty;
                    Back = Request.UrlReferrer != null ? Request.UrlReferrer.ToString() : string.Empty;
                }
            }
        }
    }
}
