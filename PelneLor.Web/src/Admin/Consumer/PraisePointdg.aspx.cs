/*
 * Lets an admin view a member's balances and add ticket credit to them. On every request that
 * carries hydhid, Page_Load fills the labels from the member record, the user name, the group's
 * rank name and the days left before PeriodOfValidity. Button1_Click adds the entered amount to
 * the member's current usable stamps and saves that total. It then writes a matching note record
 * and reloads this page for the same hydhid.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Shop.Web.UI;
using PelneLor.Model;
using PelneLor.BLL;

namespace PelneLor.Web.Admin.Consumer
{
    public class PraisePointdg : System.Web.UI.Page
    {
        protected Label Label1;
        protected Label Label2;
        protected Label Label3;
        protected Label Label4;
        protected Label Label5;
        protected Label Label6;
        protected TextBox txtdj;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected TextBox TextBox3;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox TextBox4;
        protected Button Button1;

        /// <summary>
        /// Used only to show the success message and redirect after credit is added.
        /// </summary>
        BasePage bp = new BasePage();
        protected void Page_Load(object sender, EventArgs e)
        {
            // There is no IsPostBack check, so the labels are refilled from the store on the
            // button's postback as well, before the click handler runs.
            if (Request["hydhid"] != null)
            {
                BLL.MemberInfo bMemberInfo = new BLL.MemberInfo();
                List<PelneLor.Model.MemberInfo> lsMemberInfo = bMemberInfo.GetListByColumn("UID", Convert.ToInt32(Request["hydhid"]));

                BLL.UserCommon bUserCommon = new BLL.UserCommon();
                List<PelneLor.Model.UserCommon> lsUserCommon = bUserCommon.GetListByColumn("UID", Convert.ToInt32(Request["hydhid"]).ToString());
                if (lsUserCommon.Count > 0)
                {
                    Label1.Text = lsUserCommon[0].UserName;
                }

                BLL.MemberRand bMemberRand = new BLL.MemberRand();
                List<PelneLor.Model.MemberRand> lsMemberRand = bMemberRand.GetzId(Convert.ToInt32(lsMemberInfo[0].uGroupId.ToString()));

                // Any failure reading the first rank, such as an empty result, falls back to the
                // fixed default rank text.
                try
                {
                    Label2.Text = lsMemberRand[0].Rank_name;
                }
                catch
                {
                    Label2.Text = "普通会员";

                }
                Label3.Text = lsMemberInfo[0].fSurplusCapital.ToString();
                Label4.Text = lsMemberInfo[0].fUsableStamps.ToString();
                Label5.Text = lsMemberInfo[0].fIntegral.ToString();
                string shengxiao = "0";
                // Days remaining are counted only for a future date; otherwise 0 is shown. For
                // example, a date 10 days 5 hours ahead gives temp.Days = 10, with the partial day
                // dropped.
                if (Convert.ToDateTime(lsMemberInfo[0].PeriodOfValidity)>DateTime.Now)
                {
                    TimeSpan s1 = new TimeSpan(Convert.ToDateTime(lsMemberInfo[0].PeriodOfValidity).Ticks);
                    TimeSpan s2 = new TimeSpan(DateTime.Now.Ticks);
                    TimeSpan temp = s1.Subtract(s2).Duration();
                    shengxiao = temp.Days.ToString();
                }
               
                Label6.Text = shengxiao;
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {//添加会员点券
            BLL.MemberInfo bMemberInfo = new BLL.MemberInfo();
            PelneLor.BLL.MemberInfo Memberbll = new PelneLor.BLL.MemberInfo();
            PelneLor.Model.MemberInfo Membermodel = new PelneLor.Model.MemberInfo();

            PelneLor.BLL.UserInfoNote NoteBll = new PelneLor.BLL.UserInfoNote();
            PelneLor.Model.UserInfoNote Note = new PelneLor.Model.UserInfoNote();
            // BuckleOrAdd 0 marks an addition, so DetailLook shows the count without a minus.
            // NoteType 0 falls outside DetailLook's NoteType = 2 filter.
            Note.BuckleOrAdd = 0;
            Note.NoteType = 0;
            Note.NoteName = "asd";

            // Formatting to the long date string and parsing it back drops the time, leaving
            // midnight of today.
            Note.NoteDate = Convert.ToDateTime(DateTime.Now.ToLongDateString());
            Note.BosomNote = TextBox4.Text.Trim();
            Note.Causation = TextBox3.Text.Trim();
            Note.TicketCount = Convert.ToDecimal(txtdj.Text.Trim());
            string hydhid = Convert.ToInt32(Request["hydhid"].ToString()).ToString();
            PelneLor.Model.MemberInfo l = Memberbll.Getpd(hydhid);

            // When Getpd finds no member, nothing is saved and no message is shown.
            if (l != null)
            {
                // The new total is the entered amount plus the current stamps, passed through
                // double; for example, 20 + 35.5 stores 55.5. Only Uid and fUsableStamps are set
                // on the model handed to Amenddj.
                Membermodel.fUsableStamps = Convert.ToDecimal(txtdj.Text.Trim()) + (Convert.ToDecimal(Convert.ToDouble(l.fUsableStamps.ToString())));
                Membermodel.Uid = l.Uid;
                bMemberInfo.Amenddj(Membermodel);
                Note.UserID = l.Uid;
                //添加点券记录
                NoteBll.Create(Note);
                bp.PageRight("添加点券成功！", "PraisePointdg.aspx?hydhid=" + hydhid); 
            }

        }
    }
}
