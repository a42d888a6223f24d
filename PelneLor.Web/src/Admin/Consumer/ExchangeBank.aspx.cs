/*
 * Admin page that records a bank remittance for the member whose UID arrives as hydhid. On first
 * load it shows that member's name, rank, balance, stamps, points and remaining validity days, and
 * fills the bank dropdown. Button1_Click adds the typed amount to the member's fSurplusCapital,
 * saves an UserInAndExp record describing the remittance, then hands control to BasePage.PageRight
 * with the MemberInfo.aspx address.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Shop.Web.UI;

namespace PelneLor.Web.Admin.Consumer
{
    public partial class ExchangeBank : System.Web.UI.Page
    {
        /// <summary>
        /// BasePage helper, used here only for the closing PageRight call.
        /// </summary>
        BasePage bp = new BasePage();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Labels and dropdown are filled only on the first request; on the Button1 postback
            // the controls keep their state.
            if (!IsPostBack)
            {
                if (Request["hydhid"] != null)
                {
                    PelneLor.BLL.MemberInfo mem = new PelneLor.BLL.MemberInfo();
                    // Both lookups key on UID; commonBLL[0] is read below, so a matching
                    // MemberInfo row is expected.
                    List<PelneLor.Model.MemberInfo> commonBLL = mem.GetListByColumn("UID", Convert.ToInt32(Request["hydhid"]));

                    PelneLor.BLL.UserCommon userCommon = new PelneLor.BLL.UserCommon();
                    List<PelneLor.Model.UserCommon> usercommon = userCommon.GetListByColumn("UID", Request["hydhid"]);
                    if (usercommon.Count > 0)
                    {
                        Label1.Text = usercommon[0].UserName;
                    }

                   
                    PelneLor.BLL.MemberRand rank = new PelneLor.BLL.MemberRand();
                    List<PelneLor.Model.MemberRand> m = rank.GetzId(Convert.ToInt32(commonBLL[0].uGroupId.ToString()));
                    // When m has no rows the indexer throws, and the label falls back to the fixed
                    // default rank text.
                    try
                    {
                        Label2.Text = m[0].Rank_name;
                    }
                    catch
                    {
                        Label2.Text = "普通会员";
                    }
                    Label3.Text = commonBLL[0].fSurplusCapital.ToString();
                    Label4.Text = commonBLL[0].fUsableStamps.ToString();
                    Label5.Text = commonBLL[0].fIntegral.ToString();

                    string daysLeft = "0";
                    // Days are counted only while validity lies in the future, otherwise 0 is
                    // shown; Days keeps whole days, so 10 days 5 hours ahead shows 10.
                    if (Convert.ToDateTime(commonBLL[0].PeriodOfValidity) > DateTime.Now)
                    {
                        TimeSpan span = new TimeSpan(Convert.ToDateTime(commonBLL[0].PeriodOfValidity).Ticks);
                        TimeSpan span1 = new TimeSpan(DateTime.Now.Ticks);
                        TimeSpan res = span.Subtract(span1).Duration();
                        daysLeft = res.Days.ToString();
                    }
                    Label6.Text = daysLeft;
                }

                // The bank list is bound whether or not hydhid was given; items show BC_Bankac and
                // carry BC_Id as value.
                PelneLor.BLL.BankAccount BankAccount = new PelneLor.BLL.BankAccount();
                int t, aaa;
                this.DropDownList1.DataSource = BankAccount.GetAll(1, 20, out t, out aaa);
                this.DropDownList1.DataTextField = "BC_Bankac";
                this.DropDownList1.DataValueField = "BC_Id";
                this.DropDownList1.DataBind();


            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            PelneLor.BLL.UserInAndExp Bll = new PelneLor.BLL.UserInAndExp();
            PelneLor.Model.UserInAndExp Model = new PelneLor.Model.UserInAndExp();
            Model.incomeAndExpStatus = 0;
            Model.RemitJoinMode = 1;
            Model.NoteName = PowerTree.AdministrorManager.Get().AdminName;
            // The long-date round trip drops the time of day, so 15:45 today is stored as today
            // 00:00; the picked arrival date below is trimmed the same way.
            Model.NoteDate = System.Convert.ToDateTime(DateTime.Now.ToLongDateString());
            Model.BosomNote = TextBox3.Text.Trim();
            Model.Remark = TextBox2.Text.Trim();
            Model.AdsumMoney = Convert.ToDecimal(TextBox1.Text.Trim());
            Model.AdsumMoneyDate = System.Convert.ToDateTime(dpEnd.Date.ToShortDateString());
            // The present ticket counts only when CheckBox1 is ticked; an empty box then becomes
            // 0.
            if (CheckBox1.Checked)
            {
                if (TextBox4.Text == string.Empty)
                {
                    TextBox4.Text = "0";
                }
                Model.PresentTicket = Convert.ToDecimal(TextBox4.Text.Trim());
            }
            else
            {
                Model.PresentTicket = 0;
            }
            // SelectedItem.ToString() gives the item text, so the BC_Bankac text is stored, not
            // BC_Id.
            Model.RemitJoinBank = DropDownList1.SelectedItem.ToString();
            Model.InformMode = "";
            Model.Status = 0;
            Model.UserID = Convert.ToInt32(Request["hydhid"].ToString());

            PelneLor.BLL.MemberInfo mem = new PelneLor.BLL.MemberInfo();
            List<PelneLor.Model.MemberInfo> commonBLL = mem.GetListByColumn("UID", Convert.ToInt32(Request["hydhid"]));

            // The balance is re-read and raised by the typed amount before the record is added,
            // e.g. 100 plus 50 stores 150.
            mem.Amend(Convert.ToInt32(Request["hydhid"]), "fSurplusCapital", Convert.ToDecimal(commonBLL[0].fSurplusCapital) + Convert.ToDecimal(TextBox1.Text));
            Bll.Add(Model);
            bp.PageRight("添加银行汇款成功。", " MemberInfo.aspx?Pro_ID=" + Request["hydhid"].ToString());
        }
    }
}
