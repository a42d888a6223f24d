/*
 * Lets an administrator set the membership validity date for every member, for checked member
 * groups, or for a comma-separated list of user names, and records each change as a note.
 * Page_Load fills the name box from query-string UIDs or a single name and binds the group list.
 * The radio handlers store the target in ViewState["M"] and the date mode in ViewState["nx"].
 * Button1_Click reads both values to choose which members to amend. For each amended member it
 * writes one UserInfoNote whose TicketCount is the number of days between the old and new
 * validity.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Model;
using Shop.Web.UI;

namespace PelneLor.Web.Admin.Consumer
{
    public partial class AddTerm : System.Web.UI.Page
    {
        /// <summary>
        /// Business objects shared by the page: dataCAa supplies the group list bound to dg1, and
        /// datau turns UIDs into user names.
        /// </summary>
        BasePage bp =new BasePage();
        PelneLor.BLL.MemberRand dataCAa = new PelneLor.BLL.MemberRand();
        PelneLor.BLL.UserCommon datau = new PelneLor.BLL.UserCommon();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // These defaults hold until a radio button posts back: date mode 4 takes the
                // picker date, and target 1 means all members.
                ViewState["nx"] = 4;//有效期年
                ViewState["M"] = 1;//全部会员
                string strId = Request.QueryString["strId"];
                // strId carries comma-separated UIDs. They are turned into user names because the
                // click handler's list mode looks members up by UserName.
                if (strId != null)//表示多个会员
                {
                    string[] mstr = strId.Split(',');
                    string MSg = "";
                    for (int i = 0; i < mstr.Length; i++)
                    {
                        // Blank entries, such as the one after a trailing comma, are skipped. A
                        // failed lookup is swallowed so the remaining IDs are still resolved.
                        if (!mstr[i].Trim().Equals(""))
                        {
                            try
                            {
                                List<UserCommon> mlist = datau.GetListByColumn("UID", mstr[i]);
                                if (mlist.Count > 0)
                                {
                                    MSg = MSg + mlist[0].UserName + ",";
                                }
                            }
                            catch
                            { 
                            }
                        }
                    }
                    try
                    {
                        // Drops the trailing comma, so "a,b," becomes "a,b". When no name was
                        // found MSg is empty, Substring(0, -1) throws, and the catch leaves the
                        // box unchanged.
                        TextBox1.Text = MSg.Substring(0, MSg.Length - 1);
                    }
                    catch { };
                    RadioButton3.Checked = true;
                    // This stores the string "3", while the radio handlers store ints. Every
                    // reader compares ViewState["M"].ToString(), so both forms match.
                    ViewState["M"] = "3";
                }
                // A single name from hyname replaces any list built from strId above.
                if (Request["hyname"] != null)//单个会员有效期 只传会员名称进来 对UID不影响结果  
                {
                    TextBox1.Text = Request["hyname"].ToString();
                    RadioButton3.Checked = true;
                    ViewState["M"] = "3";
                }
             // The group list is bound only on first load. On postback the DataList restores its
             // items and checkbox states, which the group mode relies on.
             grid();
            }
        }

        protected void grid()
        {
            this.dg1.DataSource = dataCAa.GetAll();
            this.dg1.DataBind();
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            PelneLor.BLL.UserCommon zsu = new PelneLor.BLL.UserCommon();
            PelneLor.BLL.MemberInfo msrv = new PelneLor.BLL.MemberInfo();
            PelneLor.BLL.MemberInfo srv = new PelneLor.BLL.MemberInfo();
            PelneLor.Model.MemberInfo uModel = new PelneLor.Model.MemberInfo();
            PelneLor.BLL.UserInfoNote mUser = new PelneLor.BLL.UserInfoNote();
            PelneLor.Model.UserInfoNote UserL = new PelneLor.Model.UserInfoNote();
            // One UserL instance is filled once here and reused for every member below. Only
            // TicketCount and UserID change before each Create call.
            UserL.BuckleOrAdd = 0;//增删状态
            UserL.NoteType = 2;//修改有效期
            UserL.NoteName =  PowerTree.AdministrorManager.Get().AdminName;//经手人
            // Formatting to a long date string and parsing it back keeps today's date at midnight,
            // dropping the time of day.
            UserL.NoteDate = Convert.ToDateTime(DateTime.Now.ToLongDateString());//操作时间
            UserL.BosomNote = this.TextBox4.Text.Trim();//贴身笔记
            UserL.Causation = this.TextBox3.Text.Trim();//备注
            if (ViewState["M"].ToString() == "1")//全部会员s
            {
               
                // adt is read once, before any update, so its PeriodOfValidity column keeps each
                // member's old date for the day-gap calculation further down.
                DataTable adt = srv.GetAll();
                if (ViewState["nx"].ToString() == "4")//年
                {
                    // In date-picker mode every member is checked first. If anyone's current
                    // validity is on or after the chosen date, the page redirects to the error
                    // page before any row is amended.
                    for (int j = 0; j < adt.Rows.Count; j++)
                    {
                        if (!(Convert.ToDateTime(this.dpDate.Date) > Convert.ToDateTime(adt.Rows[j]["PeriodOfValidity"].ToString())))
                        {
                            Response.Redirect("../Succeed/Error.aspx?Key=有效期小于系统记录的有效期！");
                            return;
                        }
                    }
                }
                for (int i = 0; i < adt.Rows.Count; i++)
                {

                    if (ViewState["nx"].ToString() == "4")//年
                    {
                        if (Convert.ToDateTime(this.dpDate.Date) > Convert.ToDateTime(adt.Rows[i]["PeriodOfValidity"].ToString()))
                        {
                            msrv.Amend(Convert.ToInt32(adt.Rows[i]["UID"].ToString()), "PeriodOfValidity", Convert.ToDateTime(this.dpDate.Date));
                        }
                        else
                        {
                            Response.Redirect("../Succeed/Error.aspx?Key=有效期小于系统记录的有效期！");
                            return;
                        }
                    }
                    else //自定义时间
                    {
                        // In the other date mode the validity is set to today's date.
                        msrv.Amend(Convert.ToInt32(adt.Rows[i]["UID"].ToString()), "PeriodOfValidity", Convert.ToDateTime(DateTime.Now.ToShortDateString()));
                    }

                    // The gap runs from the old validity to the new value, and Duration() makes it
                    // positive. Moving a date 30 days forward or 30 days back both give
                    // TicketCount 30.
                    TimeSpan ts1 = new TimeSpan(Convert.ToDateTime(adt.Rows[i]["PeriodOfValidity"].ToString()).Ticks);
                    TimeSpan ts2 = new TimeSpan((ViewState["nx"].ToString() == "4" ? Convert.ToDateTime(this.dpDate.Date) : Convert.ToDateTime(DateTime.Now.ToShortDateString())).Ticks);
                    TimeSpan ts = ts1.Subtract(ts2).Duration();
                    UserL.TicketCount = Convert.ToDecimal(ts.Days);//调节值天数
                    UserL.UserID = Convert.ToInt32(adt.Rows[i]["UID"].ToString());
                    mUser.Create(UserL);
                }
            }
            // List mode resolves each comma-separated user name to a UID and then to its
            // MemberInfo row. Updated names go to sucess; names with no user or no member row go
            // to MSg. For example, "a,b,c" with b unknown gives sucess "a,c" and MSg "b".
            if (this.ViewState["M"].ToString() == "3")//多个会员
            {
                string mst = this.TextBox1.Text.Trim();
                string[] mstr = mst.Split(',');
                int countM = mstr.Length;
                string MSg = "";
                string sucess = "";
                for (int i = 0; i < countM; i++)
                {
                    string u=mstr[i].ToString();
                    List<UserCommon> uclist = zsu.GetListByColumn("UserName",u);
                    if (uclist.Count > 0)
                    {
                        List<MemberInfo> mlist = srv.GetListByColumn("UID", uclist[0].UID.ToString());
                        if (mlist.Count == 0)
                        {
                            MSg = MSg == "" ? mstr[i].ToString() : MSg + "," + mstr[i].ToString();
                            continue;
                        }
                        if (ViewState["nx"].ToString() == "4")
                        {

                            // The chosen date must be strictly later than this member's stored
                            // validity. An equal or earlier date redirects to the error page and
                            // stops the loop.
                            if (Convert.ToDateTime(this.dpDate.Date) > Convert.ToDateTime(mlist[0].PeriodOfValidity))
                            {
                                msrv.Amend(Convert.ToInt32(mlist[0].Uid.ToString()), "PeriodOfValidity", Convert.ToDateTime(this.dpDate.Date));
                            }
                            else
                            {
                                Response.Redirect("../Succeed/Error.aspx?Key=有效期小于系统记录的有效期");
                                return;
                            }
                        }
                        else
                        {
                            msrv.Amend(Convert.ToInt32(mlist[0].Uid.ToString()), "PeriodOfValidity", Convert.ToDateTime(DateTime.Now.ToShortDateString()));
                        }
                        // mlist[0] was loaded before Amend, so it still holds the old validity
                        // used as the start of the gap.
                        TimeSpan ts1 = new TimeSpan(Convert.ToDateTime(mlist[0].PeriodOfValidity).Ticks);
                        TimeSpan ts2 = new TimeSpan((ViewState["nx"].ToString() == "4" ? Convert.ToDateTime(this.dpDate.Date) : Convert.ToDateTime(DateTime.Now.ToShortDateString())).Ticks);
                        TimeSpan ts = ts1.Subtract(ts2).Duration();
                        UserL.TicketCount = Convert.ToDecimal(ts.Days);//调节值天数
                        PelneLor.BLL.UserCommon zsu3 = new PelneLor.BLL.UserCommon();
                        // UserL.UserID is set only when the UID lookup returns exactly one user.
                        // Otherwise it keeps the value it already held.
                        List<UserCommon> uclist3 = zsu3.GetListByColumn("UID",uclist[0].UID.ToString());
                        if (uclist3.Count == 1)
                        {
                            UserL.UserID = uclist3[0].UID;
                        }
                        mUser.Create(UserL);
                        string sb = mstr[i].ToString();
                        // The first name is assigned directly. Later names are appended after a
                        // comma, or assigned directly if nothing has succeeded yet.
                        if (i == 0)
                        {
                            sucess = sb;
                        }
                        else
                        {
                            if (sucess == "")
                            {
                                sucess = sb;
                            }
                            else
                            {
                                sucess = sucess + "," + sb;
                            }
                        }
                    }
                    else
                    {
                        string sb = mstr[i].ToString();
                        if (i == 0)
                        {
                            MSg = sb;
                        }
                        else
                        {
                            if (MSg == "")
                            {
                                MSg = sb;
                            }
                            else
                            {
                                MSg = MSg + "," + sb;
                            }
                        }
                    }
                }
                // The result lists are kept in session: strdm holds names that were not updated,
                // and strcg holds those that were.
                Session["strdm"] = MSg;
                Session["strcg"] = sucess ;
            }
            if (ViewState["M"].ToString() == "2")//选择组
            { 
                // In group mode each checked row's DataKey is a group ID. srv.Gethy returns that
                // group's members, which are amended and logged as in the other modes.
                int k = this.dg1.Items.Count;
                try
                {
                    for (int i = 0; i < k; i++)
                    {
                        CheckBox chk = (CheckBox)dg1.Items[i].FindControl("chkItem");
                        if (chk.Checked == true)
                        {
                            string strId = this.dg1.DataKeys[i].ToString();
                            List<MemberInfo> mlist = srv.Gethy(Convert.ToInt32(strId));
                            foreach (MemberInfo g in mlist)
                            {
                                if (ViewState["nx"].ToString() == "4")
                                {
                                    if (Convert.ToDateTime(this.dpDate.Date) > Convert.ToDateTime(g.PeriodOfValidity))
                                    {
                                        msrv.Amend(Convert.ToInt32(g.Uid.ToString()), "PeriodOfValidity", Convert.ToDateTime(this.dpDate.Date));
                                    }
                                    else
                                    {
                                        Response.Redirect("../Succeed/Error.aspx?Key=有效期小于系统记录的有效期！");
                                        return;
                                    }
                                }
                                else
                                {
                                    msrv.Amend(Convert.ToInt32(g.Uid.ToString()), "PeriodOfValidity", Convert.ToDateTime(DateTime.Now.ToShortDateString()));
                                }
                                TimeSpan ts1 = new TimeSpan(Convert.ToDateTime(g.PeriodOfValidity).Ticks);
                                TimeSpan ts2 = new TimeSpan((ViewState["nx"].ToString() == "4" ? Convert.ToDateTime(this.dpDate.Date) : Convert.ToDateTime(DateTime.Now.ToShortDateString())).Ticks);
                                TimeSpan ts = ts1.Subtract(ts2).Duration();
                                UserL.TicketCount = Convert.ToDecimal(ts.Days);//调节值天数
                                UserL.UserID =Convert.ToInt32(g.Uid.ToString()) ;
                                mUser.Create(UserL);
                            }
                        }
                    }
                }
                catch (Exception ed) {
                    // Any exception in group mode is written to the response as text, and the
                    // response is ended, so PageRight below does not run.
                    Response.Write(ed.ToString());
                    Response.End();
                }
            }
            bp.PageRight("添加有效期", "MemberAllList.aspx");
        }

        /// <summary>
        /// These handlers only record the choice in ViewState; Button1_Click reads it later.
        /// </summary>
        protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            ViewState["M"] = 1;
        }
        protected void RadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            ViewState["M"] = 2;
        }
        protected void RadioButton3_CheckedChanged(object sender, EventArgs e)
        {
            ViewState["M"] = 3;
        }
        protected void RadioButton5_CheckedChanged(object sender, EventArgs e)
        {
            ViewState["nx"] = 4;
        }
        /// <summary>
        /// Any nx value other than 4, such as this 5, makes the click handler use today's date
        /// instead of the picker.
        /// </summary>
        protected void RadioButton4_CheckedChanged(object sender, EventArgs e)
        {
            ViewState["nx"] = 5;
        }
    }
}
