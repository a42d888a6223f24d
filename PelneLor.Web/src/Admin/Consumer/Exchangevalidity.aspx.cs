/*
 * Lets an administrator spend part of a member's balance to push the member's validity date later.
 * On the first request that carries a member id in hydhid, Page_Load fills read-only labels with
 * the user name, rank, balance, stamps, points and days left, and presets the date picker to the
 * stored expiry. Button1_Click reloads the member and checks the balance and the new date. It then
 * writes the new expiry, adds the amount to fCostFund, takes it from fSurplusCapital, and records
 * a note and a ledger row. Both handlers read the member id from hydhid, so it must stay in the
 * query string across the postback.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Shop.Web.UI;
using PowerTree;

namespace PelneLor.Web.Admin.Consumer
{
    public partial class Exchangevalidity : System.Web.UI.Page
    {
        BasePage bp = new BasePage();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request that has a member id, so postbacks never reload or
            // overwrite the form.
            if (!IsPostBack && Request["hydhid"] != null)
            {
                PelneLor.BLL.MemberInfo MemberInfoBLL = new PelneLor.BLL.MemberInfo();
                System.Collections.Generic.List<PelneLor.Model.MemberInfo> XHModel = MemberInfoBLL.GetListByColumn("UID", Convert.ToInt32(Request["hydhid"]));

                PelneLor.BLL.UserCommon UserCommonBLL = new PelneLor.BLL.UserCommon();
                System.Collections.Generic.List<PelneLor.Model.UserCommon> UserCommonModel = UserCommonBLL.GetListByColumn("UID", Convert.ToInt32(Request["hydhid"]));
                if (UserCommonModel.Count == 1)
                {
                    Label1.Text = UserCommonModel[0].UserName;
                }
                PelneLor.BLL.MemberRand MemberRandBLL = new PelneLor.BLL.MemberRand();
                // XHModel[0] assumes a member row exists for hydhid, and that member's uGroupId
                // selects the rank record to display.
                System.Collections.Generic.List<PelneLor.Model.MemberRand> MemberRandModel = MemberRandBLL.GetzId(Convert.ToInt32(XHModel[0].uGroupId.ToString()));
                // If no rank matches, the index throws and the catch shows the default rank name
                // instead.
                try
                {
                    Label2.Text = MemberRandModel[0].Rank_name;
                }
                catch { Label2.Text = "普通会员"; }
                Label3.Text = XHModel[0].fSurplusCapital.ToString();
                Label4.Text = XHModel[0].fUsableStamps.ToString();

                dpDate.Date = Convert.ToDateTime(XHModel[0].PeriodOfValidity);
                Label5.Text = XHModel[0].fIntegral.ToString();

                // Days left stays "0" when the expiry is now or already past. For an expiry 10
                // days and 6 hours ahead, circ.Days is 10 and the partial day is dropped.
                string day = "0";
                if (Convert.ToDateTime(XHModel[0].PeriodOfValidity) > DateTime.Now)
                {
                    TimeSpan start = new TimeSpan(Convert.ToDateTime(XHModel[0].PeriodOfValidity).Ticks);
                    TimeSpan end = new TimeSpan(DateTime.Now.Ticks);
                    TimeSpan circ = start.Subtract(end).Duration();
                    day = circ.Days.ToString();
                }
                Label6.Text = day;
                ViewState["Ty"] = 1;
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Refuses the click with a required-field message next to the picker when the picker
            // yields empty text.
            if (dpDate.Date.ToString() == string.Empty)
            {
                lbDate.Text = "该项必填";
                return;
            }
            PelneLor.BLL.MemberInfo MemberInfoBLL = new PelneLor.BLL.MemberInfo();
            // The member is reloaded at click time rather than carried over from Page_Load, so
            // both checks below use the values stored now.
            System.Collections.Generic.List<PelneLor.Model.MemberInfo> MemberInfoModel = MemberInfoBLL.GetListByColumn("UID", Request["hydhid"]);
            PelneLor.BLL.UserCommon UserCommonBLL = new PelneLor.BLL.UserCommon();
            System.Collections.Generic.List<PelneLor.Model.UserCommon> UserCommonModel = new System.Collections.Generic.List<PelneLor.Model.UserCommon>();
            string Parent_id = "";
            if (UserCommonModel.Count > 0)
            {
                Parent_id = UserCommonModel[0].UserName;
            }

            // Only a balance strictly below the amount is refused. With a balance of 100, an
            // amount of 100 passes and an amount of 120 is refused. Non-numeric text in TextBox1
            // makes Convert throw.
            if (Convert.ToDecimal(MemberInfoModel[0].fSurplusCapital) < Convert.ToDecimal(TextBox1.Text))
            {
                bp.PageError("该会员的余额不足此次兑换！", "Exchangevalidity.aspx?hydhid=" + Request["hydhid"].ToString());
            }
            else
            {
                // The new date must be strictly later than the stored expiry, so picking the same
                // date as the stored one is refused.
                if (Convert.ToDateTime(dpDate.Date) > Convert.ToDateTime(MemberInfoModel[0].PeriodOfValidity))
                {
                    // Three separate Amend calls, each computed from the values read at the start
                    // of the click rather than from one another. With a balance of 500, a cost of
                    // 200 and an amount of 50, the stored values become 450 and 250.
                    MemberInfoBLL.Amend(Convert.ToInt32(Request["hydhid"]), "PeriodOfValidity", Convert.ToDateTime(dpDate.Date));
                    MemberInfoBLL.Amend(Convert.ToInt32(Request["hydhid"]), "fCostFund", Convert.ToDecimal(MemberInfoModel[0].fCostFund) + Convert.ToDecimal(TextBox1.Text));
                    //余额扣除
                    MemberInfoBLL.Amend(Convert.ToInt32(Request["hydhid"]), "fSurplusCapital", Convert.ToDecimal(MemberInfoModel[0].fSurplusCapital) - Convert.ToDecimal(TextBox1.Text));

                }
                else
                {
                    bp.PageError("有效期小于系统记录的有效期！", "Exchangevalidity.aspx?hydhid=" + Request["hydhid"].ToString());
                    return;
                }

                PelneLor.BLL.UserInfoNote UserInfoNoteBLL = new PelneLor.BLL.UserInfoNote();
                PelneLor.Model.UserInfoNote UserInfoNoteModel = new PelneLor.Model.UserInfoNote();
                UserInfoNoteModel.UserID = Convert.ToInt32(Request["hydhid"]);
                // MemberInfoModel was not refreshed after the Amend calls, so start is still the
                // old expiry. TicketCount therefore holds the whole days the expiry moved: an old
                // expiry 30 days and 5 hours before the new one gives 30.
                TimeSpan start = new TimeSpan(Convert.ToDateTime(MemberInfoModel[0].PeriodOfValidity).Ticks);
                TimeSpan end = new TimeSpan(Convert.ToDateTime(dpDate.Date).Ticks);
                TimeSpan circ = start.Subtract(end).Duration();
                UserInfoNoteModel.TicketCount = Convert.ToDecimal(circ.Days);
                // The note text records the amount spent and the new expiry date, and the ledger
                // remark below repeats it word for word.
                UserInfoNoteModel.Causation = "消费" + TextBox1.Text + "资金，有效期截至日期为" + dpDate.Date.ToString();
                UserInfoNoteModel.NoteDate = DateTime.Now;
                UserInfoNoteModel.NoteType = 2;
                UserInfoNoteModel.BosomNote = "";
                // The note is attributed to the administrator currently signed in.
                UserInfoNoteModel.NoteName = AdministrorManager.Get().AdminName;
                UserInfoNoteModel.BuckleOrAdd = 0;
                UserInfoNoteBLL.Create(UserInfoNoteModel);

                //资金流水 
                PelneLor.BLL.UserInAndExp UserInAndExpBLL = new PelneLor.BLL.UserInAndExp();
                // The ledger row uses the same RemitJoinMode, incomeAndExpStatus and Status codes
                // as the payout page, with the spent amount as AdsumMoney.
                PelneLor.Model.UserInAndExp UserInAndExpModel = new PelneLor.Model.UserInAndExp();
                UserInAndExpModel.UserID = Convert.ToInt32(Request["hydhid"]);
                UserInAndExpModel.AdsumMoneyDate = DateTime.Now;
                UserInAndExpModel.AdsumMoney = Convert.ToDecimal(TextBox1.Text);
                UserInAndExpModel.PresentTicket = 0;
                UserInAndExpModel.RemitJoinMode = 2;
                UserInAndExpModel.RemitJoinBank = "";
                UserInAndExpModel.Remark = "消费" + TextBox1.Text + "资金，有效期截至日期为" + dpDate.Date.ToString();
                UserInAndExpModel.InformMode = "";
                UserInAndExpModel.BosomNote = "";
                UserInAndExpModel.NoteDate = DateTime.Now;
                UserInAndExpModel.NoteName = AdministrorManager.Get().AdminName;
                UserInAndExpModel.incomeAndExpStatus = 1;
                UserInAndExpModel.Status = 0;
                UserInAndExpBLL.Add(UserInAndExpModel);
                // The success message leads back to this page for the same member, so the labels
                // show the updated values.
                bp.PageRight("兑换有效期成功！", "Exchangevalidity.aspx?hydhid=" + Request["hydhid"].ToString());
            }
        }
    }
}
