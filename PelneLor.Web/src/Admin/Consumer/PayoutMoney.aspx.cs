/*
 * Records a payout from a member's balance. Page_Load shows the member's user name and balance for
 * the hydhid query value. Button1_Click reloads the member, refuses an amount above the balance
 * and adds a ledger row with the administrator's remark and private note. It then lowers
 * fSurplusCapital and fCostFund by the amount in one Amend call. Every outcome ends with a message
 * page that leads back to MemberInfo.aspx for the same member.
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
    public partial class PayoutMoney : System.Web.UI.Page
    {
        BasePage bp = new BasePage();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && Request["hydhid"] != null)
            {
                PelneLor.BLL.MemberInfo MemberInfoBLL = new PelneLor.BLL.MemberInfo();
                System.Collections.Generic.List<PelneLor.Model.MemberInfo> XHModel = MemberInfoBLL.GetListByColumn("UID", Convert.ToInt32(Request["hydhid"]));
                // An unknown member leaves the labels empty instead of failing.
                if (XHModel.Count > 0)
                {
                    PelneLor.BLL.UserCommon UserCommonBLL = new PelneLor.BLL.UserCommon();
                    System.Collections.Generic.List<PelneLor.Model.UserCommon> UserCommonModel = UserCommonBLL.GetListByColumn("UID", Request["hydhid"]);
                    if (UserCommonModel.Count > 0)
                    {
                        Label1.Text = UserCommonModel[0].UserName;
                    }
                    Label3.Text = XHModel[0].fSurplusCapital.ToString();
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            PelneLor.BLL.MemberInfo MemberInfoBLL = new PelneLor.BLL.MemberInfo();
            System.Collections.Generic.List<PelneLor.Model.MemberInfo> MemberInfoModel = MemberInfoBLL.GetListByColumn("UID", Convert.ToInt32(Request["hydhid"]));

            // Only an amount strictly above the balance is refused. With a balance of 100, paying
            // 100 is allowed and leaves 0, while paying 100.01 is refused.
            if (Convert.ToDecimal(tbPayMoney.Text) > Convert.ToDecimal(MemberInfoModel[0].fSurplusCapital))
            {
                bp.PageError("会员资金余额小于支出金额！", "MemberInfo.aspx?Pro_ID=" + Request["hydhid"].ToString());
                // Response.End stops the response after the message, so nothing further is
                // written.
                Response.End();
            }
            else
            {
                PelneLor.BLL.UserInAndExp UserInAndExpBLL = new PelneLor.BLL.UserInAndExp();
                PelneLor.Model.UserInAndExp UserInAndExpModel = new PelneLor.Model.UserInAndExp();

                // The ledger row takes its amount and text from the form and is attributed to the
                // administrator signed in now.
                UserInAndExpModel.UserID = Convert.ToInt32(Request["hydhid"]);
                UserInAndExpModel.AdsumMoneyDate = DateTime.Now;
                UserInAndExpModel.AdsumMoney = Convert.ToDecimal(tbPayMoney.Text);
                UserInAndExpModel.PresentTicket = 0;
                UserInAndExpModel.RemitJoinMode = 2;
                UserInAndExpModel.RemitJoinBank = "";
                UserInAndExpModel.Remark = tbRemark.Text;
                UserInAndExpModel.InformMode = "";
                UserInAndExpModel.BosomNote = tbBosomNote.Text;
                UserInAndExpModel.NoteDate = DateTime.Now;
                UserInAndExpModel.NoteName = AdministrorManager.Get().AdminName;
                UserInAndExpModel.incomeAndExpStatus = 1;
                UserInAndExpModel.Status = 0;
                // The ledger row is added before the balance update, and both use the amount
                // parsed from tbPayMoney.
                UserInAndExpBLL.Add(UserInAndExpModel);
                if (MemberInfoModel.Count > 0)
                {
                    PelneLor.BLL.UserCommon UserCommonBLL = new PelneLor.BLL.UserCommon();
                    // Both columns are derived from the values read at the start of the click. A
                    // balance of 100, a cost of 300 and a payout of 40 store 60 and 260.
                    MemberInfoBLL.Amend(Request["hydhid"], "fSurplusCapital", Convert.ToDecimal(MemberInfoModel[0].fSurplusCapital) - Convert.ToDecimal(tbPayMoney.Text), "fCostFund", Convert.ToDecimal(MemberInfoModel[0].fCostFund) - Convert.ToDecimal(tbPayMoney.Text));
                    bp.PageRight("支出金额成功。", "MemberInfo.aspx?Pro_ID=" + Request["hydhid"].ToString());
                    Response.End();
                }
                else
                {
                    bp.PageError("没有找到该会员！", "MemberInfo.aspx?Pro_ID=" + Request["hydhid"].ToString());
                    Response.End();
                }
            }
        }
    }
}
