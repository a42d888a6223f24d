/*
 * Page with an empty Page_Load, so it adds no server-side behaviour of its own.
 */
using System;
using System.Web;
using PelneLor.Common;
namespace PelneLor.Web.configuration.system
{
    public   class selectArea : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
          
        }
    }
}
