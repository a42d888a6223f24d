/*
 * Shows one member's account summary and changes that member's validity date. The member is
 * identified by the "hydhid" request value. On first load, Page_Load fills labels with the name,
 * rank, balances and remaining days, and fills the date picker with the current validity.
 * Button1_Click either moves validity to the picked date (only later than now stored) or resets it
 * to today. It then logs a note with the number of days changed and the admin's name.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.BLL;

namespace PelneLor.Web.Admin.Consumer
{
    public partial class AddTermdg : System.Web.UI.Page
    {
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        /// <summary>
        /// An instance field, so it starts at 1 on every request. It becomes 2 only when
        /// RadioButton2's CheckedChanged is raised in the same postback as the click.
        /// </summary>
        private int radiobutton = 1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request["hydhid"] != null)
                {
                    MemberInfo REdb = new MemberInfo();
                    // The code assumes a member record exists for this id. dt[0] is read below
                    // without a count check.
                    List<PelneLor.Model.MemberInfo> dt = REdb.GetListByColumn("UID", Convert.ToInt32(Request["hydhid"]));
                    UserCommon userCommon = new UserCommon();
                    List<PelneLor.Model.UserCommon> DA = userCommon.GetListByColumn("UID", Request["hydhid"]);
                    if (DA.Count > 0)
                    {
                        Label1.Text = DA[0].UserName;
                    }
                    MemberRand memberRand = new MemberRand();
                    List<PelneLor.Model.MemberRand> dem = memberRand.GetzId(Convert.ToInt32(dt[0].uGroupId.ToString()));

                    // When the rank lookup is empty or fails, the fallback label for an ordinary
                    // member is shown.
                    try
                    {
                        Label2.Text = dem[0].Rank_name;
                    }
                    catch
                    {
                        Label2.Text = "普通会员";
                    }
                    Label3.Text = dt[0].fSurplusCapital.ToString();
                    Label4.Text = dt[0].fUsableStamps.ToString();
                    dpDate.Date = Convert.ToDateTime(dt[0].PeriodOfValidity);
                    Label5.Text = dt[0].fIntegral.ToString();
                    string ss = "0";
                    // Remaining days stay "0" once validity has passed. Otherwise Days truncates,
                    // so 36 hours left shows 1.
                    if (Convert.ToDateTime(dt[0].PeriodOfValidity) > DateTime.Now)
                    {

                        TimeSpan ts1 = new TimeSpan(Convert.ToDateTime(dt[0].PeriodOfValidity).Ticks);
                        TimeSpan ts2 = new TimeSpan(DateTime.Now.Ticks);
                        TimeSpan ts = ts1.Subtract(ts2).Duration();
                        ss = ts.Days.ToString();
                    }
                    Label6.Text = ss;
                    ViewState["Ty"] = 1;
                }
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (dpDate.Date.ToString() != string.Empty)
            {
                MemberInfo memberInfo = new MemberInfo();
                // paas holds the validity as it was before Amend. The day count below is worked
                // out from it.
                List<PelneLor.Model.MemberInfo> paas = memberInfo.GetListByColumn("UID", Request["hydhid"]);
                if (radiobutton == 1)
                {
                    // In mode 1, the picked date must be strictly later than the stored validity.
                    // An equal or earlier date leads to the error page and nothing is written.
                    if (Convert.ToDateTime(dpDate.Date) > Convert.ToDateTime(paas[0].PeriodOfValidity))
                    {
                        memberInfo.Amend(Convert.ToInt32(Request["hydhid"]), "PeriodOfValidity", Convert.ToDateTime(dpDate.Date));
                    }
                    else
                    {
                        bp.PageError("有效期小于系统记录的有效期！", "AddTermdg.aspx?hydhid=" + Request["hydhid"].ToString());
                        return;
                    }
                }
                else
                {
                    // Mode 2 sets validity to today at midnight.
                    memberInfo.Amend(Convert.ToInt32(Request["hydhid"]), "PeriodOfValidity", Convert.ToDateTime(DateTime.Now.ToShortDateString()));//有效期
                }

                UserInfoNote userInfoNote = new UserInfoNote();
                PelneLor.Model.UserInfoNote uif = new PelneLor.Model.UserInfoNote();
                uif.UserID = Convert.ToInt32(Request["hydhid"]);
                if (radiobutton == 1)
                {
                    // Absolute whole days between the old validity and the new one. For example,
                    // old validity 10 days ahead extended to 40 days ahead records 30.
                    TimeSpan ts1 = new TimeSpan(Convert.ToDateTime(paas[0].PeriodOfValidity).Ticks);
                    TimeSpan ts2 = new TimeSpan(Convert.ToDateTime(dpDate.Date).Ticks);
                    TimeSpan ts = ts1.Subtract(ts2).Duration();
                    uif.TicketCount = Convert.ToDecimal(ts.Days);
                }
                else
                {
                    TimeSpan ts1 = new TimeSpan(Convert.ToDateTime(paas[0].PeriodOfValidity).Ticks);
                    TimeSpan ts2 = new TimeSpan(Convert.ToDateTime(DateTime.Now.ToShortDateString()).Ticks);
                    TimeSpan ts = ts1.Subtract(ts2).Duration();
                    uif.TicketCount = Convert.ToDecimal(ts.Days); //有效期
                }
                uif.Causation = TextBox3.Text.Trim();
                uif.NoteDate = DateTime.Now;
                // Per the comment below, the note is logged as a deduction of type 2, the same
                // values used when validity is reduced.
                uif.NoteType = 2;
                uif.BosomNote = "";
                uif.NoteName = PowerTree.AdministrorManager.Get().AdminName;
                uif.BuckleOrAdd = 0; //储值设置为减
                userInfoNote.Create(uif);

                // The success page sends the user back to this page for the same member, which
                // reloads the new values.
                bp.PageRight("添加有效期成功！", "AddTermdg.aspx?hydhid=" + Request["hydhid"].ToString());
            }
            else
            {
                lbDate.Text = "该项必填";
            }
        }
        protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            radiobutton = 1;
        }
        protected void RadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            radiobutton = 2;
        }
    }
}
