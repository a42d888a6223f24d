/*
 * Page with a form and one TextBox; its Page_Load does nothing, so the page shows only what its
 * markup renders.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;

namespace PelneLor.Web.Membercenter.Shop
{
    public class ShopThemes : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox TextBox1;

        protected void Page_Load(object sender, EventArgs e)
        {


        }

        
    }
}
