/*
 * Member comment page: when the query has act=del, it deletes the comment named by cmtID and shows
 * a success or failure alert; in every case it then writes the template rendered for arguments 7
 * and 38.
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
            if (Request.QueryString["act"] == "del")
            {
                BLL.PelneLor_Comment bll = new BLL.PelneLor_Comment();
                try
                {
                    // A missing cmtID converts to 0, because Convert.ToInt32 returns 0 for a null
                    // string; a non-numeric one throws and leads to the failure alert.
                    bll.Delete(Convert.ToInt32(Request.QueryString["cmtID"]));
                    Common.alert.showAndGo("删除成功！", "myComment.aspx");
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
