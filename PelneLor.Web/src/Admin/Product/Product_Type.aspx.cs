/*
 * Page code-behind whose load handler does nothing, so the page renders only what its markup
 * defines.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.BLL;
using PelneLor.Model;
using System.Data.SqlClient;
using Shop.Web.UI;
using DatePicker;
using PowerTree;

namespace PelneLor.Web.Admin.Product
{
    public class Product_Type : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
