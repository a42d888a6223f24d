/*
 * Answers an AJAX check of whether an email address is already in use. Given a checkValue request
 * parameter, it looks up UserCommon rows whose UEmail equals it, writes the plain text True or
 * False and ends the response. Without checkValue the page renders normally.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;

namespace PelneLor.Web
{
    public partial class ajaxtest : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string checkValue = Request.Params["checkValue"];
            if (!string.IsNullOrEmpty(checkValue))
            {
                PelneLor.BLL.UserCommon boll = new PelneLor.BLL.UserCommon();
                List<PelneLor.Model.UserCommon> list = boll.GetListByColumn("UEmail", checkValue);
               
                // Any number of matches, not just one, yields True.
                if (list.Count > 0)
                {
                    Response.Write("True");
                    Response.End();
                }
                else
                {
                    Response.Write("False");
                    Response.End();
                }
            }
        }
    }
}
