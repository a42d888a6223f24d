/*
 * Deletes one of the logged-in member's linkmen, given by the LinkmanID query value, and then
 * returns to DefaultLinkman.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace PelneLor.Web.Membercenter
{
    /// <summary>
    /// linkmanDel 的摘要说明
    /// </summary>
    public partial class linkmanDel : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Redirect with a single argument ends the response, so unauthenticated requests stop
            // here.
            if (Session["MemberID"] == null)
            {
                Response.Redirect("../Default.aspx");
            }
            else
            {
                if (string.IsNullOrEmpty(Session["MemberID"].ToString()))
                {
                    // An empty MemberID is cleared from the session before the visitor is sent
                    // back to the default page.
                    Session["MemberID"] = null;
                    Response.Redirect("../Default.aspx");
                }
            }

            string LinkManId = Request.QueryString["LinkmanID"];
            // A non-numeric LinkmanID does nothing, and the page renders without deleting.
            if (!Common.WebUtility.isNumeric(LinkManId))
            {

            }
            else
            {
                int MemberId = Session["MemberID"] != null ? Convert.ToInt32(Session["MemberID"]) : 0;
                string MemberName = Session["MemberName"] != null ? Session["MemberName"].ToString() : string.Empty;
                // Deletion also needs a MemberName in the session and a non-zero member ID.
                // Otherwise the page returns quietly.
                if (string.IsNullOrEmpty(MemberName) || MemberId == 0)
                {
                    return;
                }
                BLL.PelneLor_Linkman bll = new BLL.PelneLor_Linkman();
                Model.PelneLor_Linkman model = bll.GetModel(Convert.ToInt32(LinkManId));
                // Only a linkman that exists and whose uUserID matches the session's member is
                // deleted.
                if (model == null || model.uUserID != MemberId)
                {
                    return;
                }
                bll.Delete(Convert.ToInt32(LinkManId));
                Response.Redirect("DefaultLinkman.aspx", true);
            }
        }
    }
}
