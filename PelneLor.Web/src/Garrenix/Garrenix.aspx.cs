/*
 * Page code-behind whose load handler does nothing, leaving all output to the page markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PelneLor.Web.Garrenix
{
    public partial class Garrenixxx4 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
