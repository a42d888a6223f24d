/*
 * Serves the member's tag page: visitors without a session MemberID go to login, a delete request
 * removes the tag only when its Tag_UserName equals the session's MemberName, and the rendered
 * template is then written out.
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

namespace PelneLor.Web.Membercenter
{
    public partial class myTag : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["MemberID"] == null || string.IsNullOrEmpty(Session["MemberID"].ToString()))
            {
                // With one argument, Response.Redirect ends the response, so nothing below runs
                // for such visitors.
                Response.Redirect("../login.aspx");
            }
            if (Request.QueryString["act"] == "del")
            {
                PelneLor_Tag yt = new PelneLor_Tag();
                try
                {
                    PelneLor.Model.PelneLor_Tag own = yt.GetModel(Convert.ToInt32(Request.QueryString["tagID"]));
                    // A missing tag, or one owned by someone else, gets the same failure message
                    // as a non-numeric tagID, which throws and lands in the catch.
                    if (own != null && own.Tag_UserName == Convert.ToString(Session["MemberName"]))
                    {
                        yt.Delete(Convert.ToInt32(Request.QueryString["tagID"]));
                        alert.showAndGo("删除成功！","myTag.aspx");
                    }
                    else
                    {
                        alert.show("对不起，删除失败，请重试！");
                    }
                }
                catch
                {
                    alert.show("对不起，删除失败，请重试！");
                }
            }
            Response.Write(PelneLor.TemplateAction.TemplateDo.GetAnalysisContent(7, 40));
        }
    }
}
