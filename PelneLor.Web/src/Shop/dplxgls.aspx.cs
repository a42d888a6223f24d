/*
 * Shows one message's title and content and saves a reply to it. Page_Load loads the record named
 * by WZ_ID into two labels. Button1_Click stores the text box as the reply, marks the record
 * replied and redirects to dplxgl.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.Security;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace PelneLor.Web.Shop
{
    public class dplxgls : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label Label1;
        protected Label Label2;
        protected Label Label3;
        protected TextBox TextBox1;
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {
            PelneLor.BLL.PelneLor_LeaveWord Bll = new PelneLor.BLL.PelneLor_LeaveWord();
            string wzId = HttpContext.Current.Request["WZ_ID"].ToString();
            int id;
            // A non-numeric WZ_ID leaves id at 0 instead of throwing.
            int.TryParse(wzId, out id);
            string sqlwhere = " LW_ID = " + id;
            List<PelneLor.Model.PelneLor_LeaveWord> list = Bll.GetListtj(sqlwhere);
            // An empty result makes list[0] throw ArgumentOutOfRangeException.
            Label1.Text = HttpUtility.HtmlEncode(list[0].LW_Title);
            Label2.Text = HttpUtility.HtmlEncode(list[0].LW_Content);
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            PelneLor.BLL.PelneLor_LeaveWord Bll = new PelneLor.BLL.PelneLor_LeaveWord();
            string xzid = HttpContext.Current.Request["WZ_ID"].ToString();
            // Here Convert.ToInt32 throws on non-numeric WZ_ID, unlike the TryParse in Page_Load.
            Bll.Amend(Convert.ToInt32(xzid), "LW_RevertContent", TextBox1.Text.Trim());
            // The flag is set to 1 by a separate call after the reply text is saved.
            Bll.Amend(Convert.ToInt32(xzid), "LW_IsRevert", 1);
            HttpContext.Current.Response.Redirect("dplxgl.aspx");
        }
    }
}
