/*
 * Lets a signed-in member delete their own comment, then renders the member comment page from a
 * template. Visitors without a MemberID go to login, and act=del removes the comment named by
 * cmtID only when its owner matches.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.DBUtility;
using System.Data.SqlClient;
using PelneLor.TemplateAction;

namespace PelneLor.Web.Membercenter
{
    public partial class myComment : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect with one argument ends the response, so nothing below runs for
            // visitors without a member session.
            if (Session["MemberID"] == null || string.IsNullOrEmpty(Session["MemberID"].ToString()))
            {
                Response.Redirect("../login.aspx");
            }
            if (Request.QueryString["act"] == "del")
            {
                BLL.PelneLor_Comment bll = new BLL.PelneLor_Comment();
                try
                {
                    // A missing cmtID converts to 0, while a non-numeric one throws and reaches
                    // the catch's failure alert.
                    var own = bll.GetListByWhere("Cmt_ID=" + Convert.ToInt32(Request.QueryString["cmtID"]));
                    // Ownership is judged by the registered-user flag and by user name equal to
                    // the session's MemberName, not by MemberID.
                    if (own.Count > 0 && own[0].Cmt_IsRegUser == 1 && own[0].Cmt_UserName == Convert.ToString(Session["MemberName"]))
                    {
                        bll.Delete(Convert.ToInt32(Request.QueryString["cmtID"]));
                        Common.alert.showAndGo("删除成功！", "myComment.aspx");
                    }
                    else
                    {
                        Common.alert.show("对不起，删除失败，请重试！");
                    }
                }
                catch
                {
                    Common.alert.show("对不起，删除失败，请重试！");
                }
            }

            Response.Write(TemplateDo.GetAnalysisContent(7, 38));
        }
    }
}
