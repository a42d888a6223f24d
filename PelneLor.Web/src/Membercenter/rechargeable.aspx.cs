/*
 * Renders the member recharge page for a logged-in member. Page_Load sends any request without a
 * non-empty MemberID in session back to the site home page. Otherwise it writes a template fetched
 * from TemplateDo, with its member placeholder replaced by table rows. GetSomeMemberInfo builds
 * those rows: it turns the session value into an id, reads one account row through UserCommon, and
 * emits the name, current funds, points, coupon count and validity.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.TemplateAction;
using PelneLor.Model;

namespace PelneLor.Web.Membercenter
{
    public class rechargeable : System.Web.UI.Page
    {
        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {

            if (Session["MemberID"] == null)
            {
                // Passing true ends the response, so the template write below runs only for a
                // session that holds a member id.
                Response.Redirect("../Default.aspx", true);
            }
            else
            {
                if (string.IsNullOrEmpty(Session["MemberID"].ToString()))
                {
                    // Clearing the empty value makes later requests take the null branch above
                    // directly.
                    Session["MemberID"] = null;
                    Response.Redirect("../Default.aspx", true);
                }
            }

            // The {$MemberSInfo$} placeholder becomes the generated rows, or an empty string when
            // no account row is read.
            Response.Write(TemplateDo.GetAnalysisContent(7, 6).Replace("{$MemberSInfo$}", GetSomeMemberInfo(Session["MemberID"])));
        }
        #endregion

        #region 查询数据
        /// <summary>
        /// 查询数据
        /// </summary>
        private string GetSomeMemberInfo(object UserID)
        {
            // A non-numeric session value leaves the id at 0, and that 0 is still passed to the
            // lookup.
            int intUserID = 0;
            //验证Session
            if (WebUtility.isNumeric(UserID))
            {
                intUserID = Convert.ToInt32(UserID);
            }
            StringBuilder html = new StringBuilder();
            PelneLor.BLL.UserCommon bll = new PelneLor.BLL.UserCommon();
            //得到数据
            SqlDataReader dr = bll.GetRealName(intUserID);
            // Only the first row is used. If the reader has no row, the method returns an empty
            // string.
            if (dr.Read())
            {
                html.Append("<tr><td width='40%'><div align='right'>充值给：</div></div></td><td>" + HttpUtility.HtmlEncode(dr["UserName"] != null ? dr["UserName"].ToString() : string.Empty) + "</td></tr>");
                html.Append("<tr><td><div align='right'>当前资金：</div></td><td>" + (dr["fSurplusCapital"] != null ? dr["fSurplusCapital"].ToString() : string.Empty) + "</td></tr>");
                html.Append("<tr><td><div align='right'>积分：</div></td><td>" + (dr["fIntegral"] != null ? dr["fIntegral"].ToString() : string.Empty) + "</td></tr>");
                html.Append("<tr><td><div align='right'>点券数：</div></td><td>" + (dr["fUsableStamps"] != null ? dr["fUsableStamps"].ToString() : string.Empty) + " </td></tr>");
                html.Append("<tr><td><div align='right'>有效期：</div></td><td>" + (dr["PeriodOfValidity"] != null ? dr["PeriodOfValidity"].ToString() : string.Empty) + "</td></tr>");
                
            }

            dr.Dispose();
            dr.Close();

            return html.ToString();
        }
        #endregion
    }


}
