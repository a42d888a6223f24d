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
            if (!IsPostBack && Request.QueryString["Key"] != string.Empty)
            {
                Key = Request.QueryString["Key"].ToString();
                Url = Request.QueryString["Url"].ToString();
                Back = Request.UrlReferrer.ToString();
            }
        }
    }
}
