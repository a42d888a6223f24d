/*
 * A page shell whose Page_Load is empty. It only declares the form control, so the markup renders
 * without any server-side work.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;

namespace PelneLor.Web.Admin.Product
{
    public class Pro_DutchAuctionAdd : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected void Page_Load(object sender, EventArgs e)
        {
        }

    }
}
