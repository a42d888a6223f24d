/*
 * Fills two labels with the signed-in member's ID and name from session when the page loads, and
 * sends the browser to goods.aspx when the button is clicked.
 */
using System;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.TemplateAction;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using PelneLor.Model;

namespace PelneLor.Web.Membercenter
{
    public class goods : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Label Label3;
        protected Label Label4;
        protected Button Button1;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Labels are set only when a member ID is in session; otherwise they keep the text
            // given in the markup.
            if (Session["MemberID"] != null)
            {
                Label3.Text = Session["MemberID"].ToString();
                Label4.Text = Session["MemberName"].ToString();
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            System.Web.HttpContext.Current.Response.Redirect("goods.aspx");
        }
    }
}
