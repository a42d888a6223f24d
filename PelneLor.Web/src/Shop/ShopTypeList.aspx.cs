/*
 * Writes the result of TemplateDo.GetAnalysisContent(10, 1) straight to the response on every
 * request, postbacks included, from Page_Load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.DBUtility;
using System.Data.SqlClient;
using PelneLor.TemplateAction;

namespace PelneLor.Web.Shop
{
    public class ShopTypeList : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Write(TemplateDo.GetAnalysisContent(10, 1));
        }

       
    }
}
