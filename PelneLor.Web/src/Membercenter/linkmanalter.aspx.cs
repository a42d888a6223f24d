/*
 * Updates one contact record from submitted fields and returns to DefaultLinkman.aspx. It runs the
 * same session checks as the delete page. It then needs a numeric LinkmanID, a member ID and name
 * in session, and a non-empty contact name, address, phone and email. If any check fails it
 * returns without saving. The saved record is stamped with the session member as its owner.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Model;

namespace PelneLor.Web.Membercenter
{
    /// <summary>
    /// linkmanalter 的摘要说明
    /// </summary>
    public partial class linkmanalter : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["MemberID"] == null)
            {
                Response.Redirect("../Default.aspx");
            }
            else
            {
                // An empty MemberID is cleared before the redirect, so the next request meets the
                // null branch.
                if (string.IsNullOrEmpty(Session["MemberID"].ToString()))
                {
                    Session["MemberID"] = null;
                    Response.Redirect("../Default.aspx");
                }
            }

            string LinkManId = Request.QueryString["LinkmanID"];
            // A missing or non-numeric LinkmanID skips the update, and the page renders normally.
            if (!WebUtility.isNumeric(LinkManId))
            {

            }
            else
            {
                int MemberId = Session["MemberID"] != null ? Convert.ToInt32(Session["MemberID"]) : 0;
                string MemberName = Session["MemberName"] != null ? Session["MemberName"].ToString() : string.Empty;
                if (string.IsNullOrEmpty(MemberName) || MemberId == 0)
                {
                    return;
                }

                Model.PelneLor_Linkman model = new Model.PelneLor_Linkman();
                // Request.Params reads each value from the query string, form, cookies or server
                // variables, and replaceStr cleans it before use.
                string linkman = WebUtility.replaceStr(Request.Params["linkman"]);
                string mobile = WebUtility.replaceStr(Request.Params["mobile"]);
                string phone = WebUtility.replaceStr(Request.Params["phone"]);
                string fax = WebUtility.replaceStr(Request.Params["fax"]);
                string state = WebUtility.replaceStr(Request.Params["state"]);
                string city = WebUtility.replaceStr(Request.Params["city"]);
                string county = WebUtility.replaceStr(Request.Params["county"]);
                string addr = WebUtility.replaceStr(Request.Params["addr"]);
                string zip = WebUtility.replaceStr(Request.Params["zip"]);
                string email = WebUtility.replaceStr(Request.Params["email"]);
                // Mobile, fax, the region fields and zip may be empty; only these four fields are
                // required.
                if (string.IsNullOrEmpty(linkman)
                   || string.IsNullOrEmpty(addr) || string.IsNullOrEmpty(phone) || string.IsNullOrEmpty(email))
                {
                    return;
                }

                // LinkmanID selects the record to update. The owner fields come from session, not
                // from the request.
                model.cConnectId = Convert.ToInt32(LinkManId);
                model.cConnectName = linkman;
                model.cMobile = mobile;
                model.cConnectPhone = phone;
                model.cConnectFax = fax;
                model.state = state;
                model.city = city;
                model.county = county;
                model.addr = addr;
                model.zip = zip;
                model.cEmail = email;
                model.uUserID = MemberId;
                model.cUserName = MemberName;
                BLL.PelneLor_Linkman bll = new BLL.PelneLor_Linkman();
                bll.Update(model);
                Response.Redirect("DefaultLinkman.aspx", true);
            }
        }
    }
}
