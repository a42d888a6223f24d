/*
 * A product picker page that only copies request values into protected fields for the markup to
 * read. These are the posted category, the gjz keyword, tchid, tchname, the type query value and
 * the page number. On first load all of them are read; on a Button1 postback only type, category
 * and keyword are read again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Web.Admin.Control;

namespace PelneLor.Web.Admin.Product
{
    public class SelProduct : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected PelneLor.Web.Admin.Control.ProductCategories ProductCategories1;
        protected Button Button1;
        protected int bm = 0;
        protected int page2 = 1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.Form["ProductCategories"] != null)
                {
                    // bm stays 0 when no category was posted.
                    bm = Convert.ToInt32(Request.Form["ProductCategories"]);
                }
                gjz = Request.Params["gjz"];
                // A missing keyword becomes an empty string, so the markup can use gjz without a
                // null check.
                if (gjz == null)
                {
                    gjz = string.Empty;
                }
                jgbh = Request.Params["tchid"];
                jgxm = Request["tchname"];
                type = Request.QueryString["type"];

                if (Request.Params["page"] != null)
                {
                    // page2 defaults to 1, and non-numeric text makes int.Parse throw.
                    page2 = int.Parse(Request.Params["page"]);
                }
            }
        }
        /// <summary>
        /// On this postback jgbh, jgxm and page2 are not read again, so they keep their field
        /// defaults of null, null and 1 for the render.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            type = Request.QueryString["type"];
            bm = Convert.ToInt32(Request.Form["ProductCategories"]);
            gjz = Request.Params["gjz"];
        }

        protected string gjz;
        protected string jgbh;
        protected string jgxm;
        protected string type;
    }
}
