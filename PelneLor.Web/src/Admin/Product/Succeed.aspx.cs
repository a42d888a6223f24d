/*
 * Message page that exposes three strings to its markup. Key and Url are copied from the query
 * string on a first request that carries Key. Back holds the referring URL, or an empty string
 * when there is none.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;
using System.Web.Hosting;

namespace PelneLor.Web.Admin.Product
{
    public partial class Succeed : System.Web.UI.Page
    {
        protected string Key;
        protected string Url;
        protected string Back;

        protected void Page_Load(object sender, EventArgs e)
        {
            // When Key is present but Url is missing, ToString on null throws, and the empty catch
            // leaves Key set and Url null.
            try
            {
                if (!IsPostBack && !(Request.QueryString["Key"] == null))
                {
                    Key = (Request.QueryString["Key"].ToString());
                    Url = (Request.QueryString["Url"].ToString());
                }
            }
            catch
            {
            }

            Back = (Request.UrlReferrer == null) ? "" : (Request.UrlReferrer.ToString());
        }
    }
}
