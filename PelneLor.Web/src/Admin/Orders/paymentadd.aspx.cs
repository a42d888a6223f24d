/*
 * Admin page with an empty Page_Load, so a request runs only the base Page behaviour and the page
 * markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;

using PelneLor.Common;
using PowerTree;

namespace PelneLor.Web.Admin.Orders
{
    public class productAdd : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

    }
}
