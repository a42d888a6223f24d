/*
 * Reads the Key and OrderId query values on the first load, but only when Key is non-empty, and
 * exposes them to the page markup.
 */
using System;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Model;
namespace PelneLor.Web.Admin.Succeed
{
    public class SueeccdOrder : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label Label2;
        /// <summary>
        /// Both stay empty on postbacks and when Key is absent.
        /// </summary>
        protected string Key = string.Empty;
        protected string OrderId = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && !string.IsNullOrEmpty(Request.QueryString["Key"]))
            {
                Key = Request.QueryString["Key"].ToString();
                OrderId = Request.QueryString["OrderId"].ToString();
            }
        }
    }
}
