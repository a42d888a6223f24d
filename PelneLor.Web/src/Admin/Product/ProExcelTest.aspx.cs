/*
 * Backs a page whose load handler does nothing, so the page renders only its markup and its single
 * declared form.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;


using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using PowerTree;
using Shop.Web.UI;

namespace PelneLor.Web.Admin.Product
{
    public partial class ProExcelTest : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
    }


}
