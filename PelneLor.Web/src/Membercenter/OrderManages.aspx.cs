/*
 * ASP.NET Web Forms page class that keeps a reference to its server form and does no work when
 * loading.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.DBUtility;
using PelneLor.Model;
using Shop.Web.UI;
using GemBox.ExcelLite;
using PelneLor.TemplateAction;

namespace PelneLor.Web.Membercenter
{
    public class OrderManages : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        #region 页面事件
        /// <summary>
        /// Runs on each request for the page, but the empty body means loading adds no server-side
        /// processing.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
