/*
 * Shows a member's balances and lets an administrator deduct stamps from them. On each load with a
 * hydhid request value it reads the member's MemberInfo and UserCommon rows and rank. It then
 * fills labels with the user name, rank name, surplus capital, usable stamps, integral and days of
 * validity left. Submitting the form subtracts the entered amount from fUsableStamps through
 * Amenddj and records the deduction as a UserInfoNote. It then shows a success page that returns
 * here for the same member.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
namespace PelneLor.Web.Admin.Consumer
{
    public class PraisePointjs : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.TextBox txtdj;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.WebControls.TextBox TextBox3;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox TextBox4;
        protected System.Web.UI.WebControls.Button Button1;

        #region 检查以及绑定

        /// <summary>
        /// bp is created with the page and reused for the success message after a deduction.
        /// </summary>
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        /// <summary>
        /// There is no IsPostBack check, so the labels are refilled on every request, including the
        /// postback that runs Button1_Click.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if ((Request["hydhid"]) != null)
            {
                PelneLor.BLL.MemberInfo dl = new PelneLor.BLL.MemberInfo();
                List<PelneLor.Model.MemberInfo> dr = dl.GetListByColumn("UID", Convert.ToInt32(Request["hydhid"]));
                PelneLor.BLL.UserCommon d2 = new PelneLor.BLL.UserCommon();
                List<PelneLor.Model.UserCommon> d3 = d2.GetListByColumn("UID", Request["hydhid"]);
                if (d3.Count > 0)
                {
                     Label1.Text = d3[0].UserName;
                }
                PelneLor.BLL.MemberRand dal = new PelneLor.BLL.MemberRand();
                // The rank is looked up by the member's uGroupId. If GetzId yields no row,
                // indexing da throws and the catch shows the ordinary member label instead.
                List<PelneLor.Model.MemberRand> da = dal.GetzId(Convert.ToInt32(dr[0].uGroupId.ToString()));
                try
                {
                    Label2.Text = da[0].Rank_name;
                }
                catch
                {
                    Label2.Text = "普通会员";
                }
                Label3.Text = dr[0].fSurplusCapital.ToString();
                Label4.Text = dr[0].fUsableStamps.ToString();
                Label5.Text = dr[0].fIntegral.ToString();

                string dd = "0";
                TimeSpan bh;
                TimeSpan cs;
                TimeSpan df;
                // Days left are the whole days between now and PeriodOfValidity, or "0" once it
                // has passed. For example, a validity 5 days 2 hours away shows 5.
                if (Convert.ToDateTime(dr[0].PeriodOfValidity) > System.DateTime.Now)
                {
                    bh = new TimeSpan(Convert.ToDateTime(dr[0].PeriodOfValidity).Ticks);
                    cs = new TimeSpan(System.DateTime.Now.Ticks);
                    df = bh.Subtract(cs).Duration();
                    dd = df.Days.ToString();
                }
                Label6.Text = dd;
            }

        }

        #endregion

        #region 提交修改或添加

        /// <summary>
        /// Builds the note first. It changes the balance and stores the note only when Getpd finds
        /// the member; if Getpd returns null, nothing is written and no message is shown.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            PelneLor.BLL.MemberInfo dl = new PelneLor.BLL.MemberInfo();
            PelneLor.BLL.MemberInfo dly = new PelneLor.BLL.MemberInfo();
            PelneLor.Model.MemberInfo dly2 = new PelneLor.Model.MemberInfo();
            PelneLor.BLL.UserInfoNote dal = new PelneLor.BLL.UserInfoNote();

            PelneLor.Model.UserInfoNote da = new PelneLor.Model.UserInfoNote();
            // The note is marked BuckleOrAdd 1 and NoteType 0, and it stores the entered amount as
            // TicketCount.
            da.BuckleOrAdd = 1;
            da.NoteType = 0;
            da.NoteName = "asd";
            // Round-tripping through ToLongDateString drops the time of day, so NoteDate is today
            // at midnight in the server culture.
            da.NoteDate = Convert.ToDateTime(System.DateTime.Now.ToLongDateString());
            da.BosomNote = TextBox4.Text.Trim();
            da.Causation = TextBox3.Text.Trim();
            // A non-numeric entry makes Convert.ToDecimal throw here, before any data is changed.
            da.TicketCount =Convert.ToDecimal(txtdj.Text.Trim());
            PelneLor.Model.MemberInfo dic = dly.Getpd(Request["hydhid"].ToString());
            if (dic != null)
            {
                // The new balance is the current fUsableStamps minus the entered amount, e.g. 100
                // - 30 = 70.
                dly2.fUsableStamps = Convert.ToDecimal(Convert.ToDouble(dic.fUsableStamps.ToString())) - Convert.ToDecimal(txtdj.Text.Trim());
                dly2.Uid = dic.Uid;
                // Only Uid and fUsableStamps are set on dly2 before it is passed to Amenddj.
                dl.Amenddj(dly2);
                da.UserID = dic.Uid;
                dal.Create(da);
                // The return link carries hydhid so the page reloads for the same member.
                bp.PageRight("扣除点券成功。", "PraisePointjs.aspx?hydhid=" + Request["hydhid"].ToString());
            }
        }


        #endregion
    }
}
