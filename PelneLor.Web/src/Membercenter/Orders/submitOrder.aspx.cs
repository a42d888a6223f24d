/*
 * Order confirmation page: it writes the template rendered for arguments 7 and 9 and passes the
 * session's MemberID as a parameter, or an empty string when no member is in the session.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.TemplateAction;
using System.Collections.Generic;

namespace PelneLor.Web.Membercenter.Orders
{
    /// <summary>
    /// 确认订单UI
    /// </summary>
    public partial class submitOrder : System.Web.UI.Page
    {
        
        protected void Page_Load(object sender, EventArgs e)
        {
            string MemberID = "";
            if (Session["MemberID"] != null)
                MemberID = Session["MemberID"].ToString();
            Dictionary<string, string> paramDic = new Dictionary<string, string>();
            paramDic.Add("MemberID", MemberID);
            Response.Write(TemplateDo.GetAnalysisContent(7, 9, paramDic));

        }
    }
}
