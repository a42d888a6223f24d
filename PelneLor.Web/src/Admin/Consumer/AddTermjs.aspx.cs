/*
 * Admin page that shortens a member's validity period. The first GET is keyed by the hydhid
 * request value and loads the member, user-name and rank records, then shows balances, the current
 * expiry and the days left. On submit, Button1_Click either moves the expiry to a chosen earlier
 * date (m is 1) or resets it to today (m is 2). It then logs a UserInfoNote holding the number of
 * days removed and sends the admin back to this page through BasePage. The radio-button handlers
 * set m before the click handler reads it in the same postback.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using Shop.Web.UI;

namespace PelneLor.Web.Admin.Consumer
{
    public partial class AddTermjs : System.Web.UI.Page
    {

        private BasePage bp = new BasePage();
       /// <summary>
       /// m is an instance field, so every request starts at 1. ASP.NET raises CheckedChanged
       /// before the button's Click in a postback, so a radio change in the same submit sets m to 1
       /// or 2 before Button1_Click reads it.
       /// </summary>
       private int m=1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                

                if (Request["hydhid"] != null)
                {
                    MemberInfo mibll = new MemberInfo();
                    List<PelneLor.Model.MemberInfo> list = mibll.GetListByColumn("UID", Convert.ToInt32(Request["hydhid"]));
                   UserCommon ucbll=new UserCommon ();
                    List<PelneLor.Model.UserCommon> lists = ucbll.GetListByColumn("UID",Request["hydhid"]);
                   if (lists.Count == 1)
                   {
                       Label1.Text = lists[0].UserName;
                   }
                   MemberRand mrbll = new MemberRand();

                   // The rank lookup uses the member's uGroupId; list[0] relies on hydhid matching
                   // a member record.
                   List<PelneLor.Model.MemberRand> mrlist = mrbll.GetzId(Convert.ToInt32(list[0].uGroupId.ToString()));

                   // When no rank record comes back, indexing mrlist throws and the label falls
                   // back to the default rank name.
                   try
                   {
                       Label2.Text = mrlist[0].Rank_name;
                   }
                   catch
                   {

                       Label2.Text = "普通会员"; 
                   }
                    Label3.Text = list[0].fSurplusCapital.ToString();
                  Label4.Text = list[0].fUsableStamps.ToString();
                  dpDate.Date = Convert.ToDateTime(list[0].PeriodOfValidity);
                   
                    
                   Label5.Text = list[0].fIntegral.ToString();

                   string  strday="0";
                       // Days left are shown only for a future expiry; otherwise the value is "0".
                       // Only whole days are kept: an expiry 10 days 6 hours ahead shows 10.
                       if ( Convert.ToDateTime(list[0].PeriodOfValidity) > System.DateTime.Now)
                       {
                           TimeSpan d3 = new TimeSpan(Convert.ToDateTime(list[0].PeriodOfValidity).Ticks);
                           TimeSpan d4 = new TimeSpan(System.DateTime.Now.Ticks);
                          TimeSpan d5 = d3.Subtract(d4).Duration();
                           strday = d5.Days.ToString();
                       }
                   Label6.Text = strday;
                  
                   ViewState["Ty"] = 1;
                }
            }


           

   
            
       }

    
        protected void Button1_Click(object sender, EventArgs e)
        {
           
            if (dpDate.Date.ToString() == string.Empty)
            {
                lbDate.Text = "该项必填";
            }
            else
            {

               
                MemberInfo mibllqq = new MemberInfo();
                List<PelneLor.Model.MemberInfo> listqq = mibllqq.GetListByColumn("UID", Request["hydhid"]);
                
                if (m == 1)
                {
                    // In mode 1 the chosen date must be strictly earlier than the stored expiry.
                    // An equal or later date shows an error and returns before anything is
                    // written.
                    if ((Convert.ToDateTime(dpDate.Date)) < Convert.ToDateTime(listqq[0].PeriodOfValidity))
                    {
                        mibllqq.Amend(Convert.ToInt32(Request["hydhid"]), "PeriodOfValidity", Convert.ToDateTime(dpDate.Date));
                    }
                    else
                    { 
                        bp.PageError("有效期大于系统记录的有效期！","AddTermjs.aspx?hydhid="+ Request["hydhid"].ToString());
                        return ; 
                    }
                }
                else {
                     // Parsing today's short date string gives today at midnight, so the new
                     // expiry carries no time of day.
                     mibllqq.Amend(Convert.ToInt32(Request["hydhid"]), "PeriodOfValidity", Convert.ToDateTime(System.DateTime.Now.ToShortDateString()));
                }
                     UserInfoNote uiBLLqq = new UserInfoNote();

                    PelneLor.Model.UserInfoNote uiModelqq = new PelneLor.Model.UserInfoNote();

                    uiModelqq.UserID = Convert.ToInt32(Request["hydhid"]);
                    // TicketCount is the absolute day difference between the new and old expiry.
                    // Example: a stored expiry 30 days after the chosen date gives 30. In mode 2,
                    // an expiry already 5 days past still gives 5, because Duration drops the
                    // sign.
                    if (m == 1)
                    {
                        TimeSpan d3 = new TimeSpan(Convert.ToDateTime(dpDate.Date).Ticks);
                        TimeSpan d4 = new TimeSpan(Convert.ToDateTime(listqq[0].PeriodOfValidity).Ticks);
                        TimeSpan d5 = d3.Subtract(d4).Duration();
                        uiModelqq.TicketCount = Convert.ToDecimal(d5.Days);
                    }
                    else
                    {

                        TimeSpan d3 = new TimeSpan(Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).Ticks);
                        TimeSpan d4 = new TimeSpan(Convert.ToDateTime(listqq[0].PeriodOfValidity).Ticks);
                        TimeSpan d5 = d3.Subtract(d4).Duration();
                        uiModelqq.TicketCount = Convert.ToDecimal(d5.Days);
                    }

                    uiModelqq.Causation = TextBox3.Text.Trim();
                    uiModelqq.NoteDate = System.DateTime.Now;
                    uiModelqq.NoteType = 2;
                    uiModelqq.BosomNote = "";
                    uiModelqq.NoteName = PowerTree.AdministrorManager.Get().AdminName;
                    uiModelqq.BuckleOrAdd = 1;

                    // The note is written only after the expiry update, so an error earlier in the
                    // method leaves no note.
                    uiBLLqq.Create(uiModelqq);
                    bp.PageRight("减少有效期成功！", "AddTermjs.aspx?hydhid=" + Request["hydhid"].ToString());
                
            }
        }



        protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            m = 1;
        }
        protected void RadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            m = 2;
        }
}
}
