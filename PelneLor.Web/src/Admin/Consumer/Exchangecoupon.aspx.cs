/*
 * Lets an admin convert a member's stored funds into coupon stamps. The member is identified by
 * "hydhid". Page_Load shows the member's name, rank, balance, stamps, integral and remaining
 * validity days. Button1_Click treats TextBox1 as the funds to spend and TextBox2 as the stamps to
 * add. It rejects the request when the balance is below the amount, then writes a member note and
 * an income/expense record. Finally it adds the stamps and subtracts the funds on the member
 * record.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.BLL;
using System.Data;

namespace PelneLor.Web.Admin.Consumer
{
    public partial class Exchangecoupon : System.Web.UI.Page
    {
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        protected void Page_Load(object sender, EventArgs e)
        {

            if (Request["hydhid"] != null && !IsPostBack)
            {
                 MemberInfo REdb=new MemberInfo();
                 DataTable dt=REdb.GetId(Request["hydhid"].ToString());
                 UserCommon userCommon=new UserCommon();
                 List<PelneLor.Model.UserCommon> DA = userCommon.GetListByColumn("UID", Request["hydhid"]);
                 if (DA.Count > 0)
                 {
                     Label1.Text = DA[0].UserName;
                 }
                 MemberRand memberRand = new MemberRand();
                 // The page assumes the member row exists. Rows[0] is read without a count check.
                 List<PelneLor.Model.MemberRand> dem = memberRand.GetzId(Convert.ToInt32(dt.Rows[0]["uGroupId"].ToString()));

                 try
                 {
                     Label2.Text = dem[0].Rank_name;
                 }
                 catch 
                 {
                     Label2.Text = "普通会员";
                 }
                 Label3.Text = dt.Rows[0]["fSurplusCapital"].ToString();//余额
                 Label4.Text = dt.Rows[0]["fUsableStamps"].ToString();
                 Label5.Text = dt.Rows[0]["fIntegral"].ToString();
                 string ss = "0";
                 // Remaining days are shown only for future validity, and partial days are
                 // dropped.
                 if (Convert.ToDateTime(dt.Rows[0]["PeriodOfValidity"]) > DateTime.Now)
                 {
                     TimeSpan ts1 = new TimeSpan(Convert.ToDateTime(dt.Rows[0]["PeriodOfValidity"]).Ticks);//有效期时间
                     TimeSpan ts2 = new TimeSpan(DateTime.Now.Ticks);//当前系统时间
                     TimeSpan ts = ts1.Subtract(ts2).Duration();
                     ss = ts.Days.ToString();
                 }
                 Label6.Text = ss;
                 
            }
        }
        /// <summary>
        /// 兑换点券
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {
            MemberInfo memberInfo = new MemberInfo();
            PelneLor.Model.MemberInfo mf = new PelneLor.Model.MemberInfo();
            // lis is read once, and every later balance check and update uses these values.
            List<PelneLor.Model.MemberInfo> lis = memberInfo.GetListByColumn("UID", Request["hydhid"].ToString());
            // The balance check runs only when the member exists. With no member, nothing below is
            // written, but the success page is still shown.
            if (lis.Count > 0 && Convert.ToDecimal(lis[0].fSurplusCapital) < Convert.ToDecimal(TextBox1.Text))
            {
                bp.PageError("该会员的余额不足此次兑换", "Exchangecoupon.aspx?hydhid=" + Request["hydhid"]);
                return;
            }
            //资金调整
            UserInfoNote userInfoNote = new UserInfoNote();
            PelneLor.Model.UserInfoNote uif = new PelneLor.Model.UserInfoNote();
            uif.UserID = Convert.ToInt32(Request["hydhid"]);
            // The note records the stamps gained, not the funds spent.
            uif.TicketCount = Convert.ToDecimal(TextBox2.Text);
            uif.Causation = "消费" + TextBox1.Text + "资金，兑换点券" + TextBox2.Text.ToString() + "";
            uif.NoteDate = DateTime.Now;
            uif.NoteType = 0;
            uif.BosomNote = "";
            uif.NoteName = PowerTree.AdministrorManager.Get().AdminName;
            uif.BuckleOrAdd = 0; //储值设置为减
            if (lis.Count > 0)
                userInfoNote.Create(uif);

            //收支记录表
            UserInAndExp userInAndExp = new UserInAndExp();
            PelneLor.Model.UserInAndExp uInEx = new PelneLor.Model.UserInAndExp();
            uInEx.UserID = Convert.ToInt32(Request["hydhid"]);
            uInEx.AdsumMoneyDate = DateTime.Now;
            // The income/expense record holds the funds spent, with status 1 and remittance mode
            // 2.
            uInEx.AdsumMoney = Convert.ToDecimal(TextBox1.Text);
            uInEx.PresentTicket = 0;
            uInEx.RemitJoinMode = 2;
            uInEx.RemitJoinBank = "";
            uInEx.Remark = "消费" + TextBox1.Text + "资金，兑换点券" + TextBox2.Text.ToString() + "";
            uInEx.InformMode = "";
            uInEx.BosomNote = "";
            uInEx.NoteDate = DateTime.Now;
            uInEx.NoteName = PowerTree.AdministrorManager.Get().AdminName;
            uInEx.incomeAndExpStatus = 1;
            uInEx.Status = 0;
            if (lis.Count > 0)
                userInAndExp.Add(uInEx);
            if (lis.Count > 0)
            {
                // The same balance values as the first check, so this repeats that result.
                if (Convert.ToDecimal(lis[0].fSurplusCapital) < Convert.ToDecimal(TextBox1.Text))
                {
                    bp.PageError("该会员的余额不足此次兑换", "Exchangecoupon.aspx?hydhid=" + Request["hydhid"]);
                    return;
                }
                UserCommon userCommon = new UserCommon();
                List<PelneLor.Model.UserCommon> DA = userCommon.GetListByColumn("UID", Request["hydhid"]);
                string naem = "";
                if (DA.Count > 0)
                {
                    naem = DA[0].UserName;
                }

                // New values are computed from lis, not re-read. With a balance of 100 and 5
                // stamps, spending 30 for 8 stamps stores 13 stamps and a balance of 70.
                memberInfo.Amend(DA[0].UID, "fUsableStamps", Convert.ToDecimal(lis[0].fUsableStamps) + Convert.ToDecimal(TextBox2.Text.Trim()));
                memberInfo.Amend(DA[0].UID, "fSurplusCapital", Convert.ToDecimal(lis[0].fSurplusCapital) - Convert.ToDecimal(TextBox1.Text.Trim()));
            }


            // Shown after every path that did not return an error, then returns to this page for
            // the same member.
            bp.PageRight("兑换点券成功。", "Exchangecoupon.aspx?hydhid=" + Request["hydhid"] + "");
        }
    }
}
