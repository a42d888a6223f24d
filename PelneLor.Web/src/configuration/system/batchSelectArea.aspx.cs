/*
 * Page class whose load handler does nothing, so no data is bound from code on load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;

namespace PelneLor.Web.configuration.system {
    public partial class batchSelectArea : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
