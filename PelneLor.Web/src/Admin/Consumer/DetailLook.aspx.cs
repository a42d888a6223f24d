/*
 * Shows one ticket note record to an admin. On the first request it remembers the referring URL,
 * shows the user name for Pro_ID, and shows the details of the NoteType 2 note whose ID is
 * Pro_IDi. The stored URL is kept in ViewState, so Button1_Click, which runs on a postback, can
 * send the admin back to the page they came from.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.Model;
using PelneLor.BLL;

namespace PelneLor.Web.Admin.Consumer
{
    public class DetailLook : System.Web.UI.Page
    {
        protected Label Label3;
        protected Label Label5;
        protected Label Label9;
        protected Label Label10;
        protected Label Label11;
        protected Label Label12;
      
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (Request.UrlReferrer != null)
                {
                    // This is set only on the initial request. The click's postback skips this
                    // block, so the kept referrer is the page before this one, not this page
                    // itself.
                    ViewState["ReturnUrl"] = Request.UrlReferrer.PathAndQuery;
                }
                // The value round-trips through int, so only a whole number reaches the lookup;
                // for example, "007" becomes "7". Non-numeric input throws.
                string P_id = Convert.ToInt32(Request["Pro_ID"].ToString()).ToString();
                

                BLL.MemberInfo bMemberInfo = new BLL.MemberInfo();
                BLL.UserCommon bUserCommon = new BLL.UserCommon();
                List<PelneLor.Model.UserCommon> lsUserCommon = bUserCommon.GetListByColumn("UID", P_id);
                if (lsUserCommon.Count > 0)
                {
                    Label3.Text = lsUserCommon[0].UserName;
                }
                BLL.UserInfoNote bUserInfoNote = new PelneLor.BLL.UserInfoNote();
                // Pro_IDi is parsed to int before it is joined in; for example, 15 gives the
                // filter "ID=15 and NoteType = 2".
                string Sql = "ID=" + Convert.ToInt32(Request["Pro_IDi"].ToString()) + " and NoteType = 2";
                List<PelneLor.Model.UserInfoNote> lsUserInfoNote = bUserInfoNote.GetList(Sql);


                Label11.Text = lsUserInfoNote[0].Causation;
                Label12.Text = lsUserInfoNote[0].BosomNote;
                Label9.Text = lsUserInfoNote[0].NoteName;
                Label10.Text = lsUserInfoNote[0].NoteDate.ToString();
                // BuckleOrAdd 1 marks a deduction and is shown with a leading minus, so
                // TicketCount 5 displays "-5". Any other value shows the bare count.
                if (lsUserInfoNote[0].BuckleOrAdd.ToString() == "1")
                {
                    Label5.Text = "-" + lsUserInfoNote[0].TicketCount.ToString();
                }
                else
                {
                    Label5.Text = lsUserInfoNote[0].TicketCount.ToString();
                }

            }
            

        }
        /// <summary>
        /// Redirects to the referring page, or reloads this page with its query parameters.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            //返回
            object returnUrl = ViewState["ReturnUrl"];
            HttpContext.Current.Response.Redirect(returnUrl != null ? returnUrl.ToString() : "DetailLook.aspx" + Request.Url.Query);
        }
    }
}
