/*
 * Shortens (or resets) member validity dates in bulk and logs each change as a note. Mode
 * ViewState["M"] picks the targets: "1" all members, "2" the members returned by Gethy for each
 * checked row of dg1, "3" the comma-separated user names in TextBox1. Mode ViewState["nx"] picks
 * the new date: "4" the date in dpDate, which must be earlier than each member's current validity,
 * or "5" today. The radio handlers set these modes. ASP.NET raises CheckedChanged before the
 * button click, so Button1_Click reads the updated choice. For each member changed, one note
 * records the absolute number of days between the old and the new validity.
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
    public partial class AddTermReduce : System.Web.UI.Page
    {
        /// <summary>
        /// Business objects kept for the request: datab resolves user ids to names, and dataCAa
        /// fills dg1.
        /// </summary>
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();

        UserCommon datab = new UserCommon();
        MemberRand dataCAa = new MemberRand();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Defaults on first load: validity set to the picked date, and all members as
                // targets.
                ViewState["nx"] = "4";
                ViewState["M"] = "1";
                // strId is a comma-separated list of user ids. Each one that resolves to a user
                // adds "UserName," to name. Blank entries are skipped, and lookup errors are
                // ignored per id.
                if (Request.QueryString["strId"] != null)
                {   //获得前台传递过来的参数
                    string dataidstr = Request.QueryString["strId"];
                    //使用‘,’分割
                    string[] iDobj = dataidstr.Split(',');
                    //获得数组的长度
                    int total = iDobj.Length;
                    string name = "";
                    for (int i = 0; i < iDobj.Length; i++)
                    {
                        if (iDobj[i].Trim().Equals(""))
                        {
                        }
                        else
                        {
                            try
                            {
                                List<PelneLor.Model.UserCommon> Db = datab.GetListByColumn("UID", iDobj[i]);
                                if (Db.Count > 0)
                                {
                                    name += Db[0].UserName + ",";
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    try
                    {
                        // Cuts the trailing comma, so "ann,bob," becomes "ann,bob". When no id
                        // resolved, name is empty, Substring throws, and TextBox1 stays as it was.
                        TextBox1.Text = name.Substring(0, name.Length - 1);
                    }
                    catch
                    {
                    }
                    // Preset ids switch the page to named-user mode.
                    RadioButton3.Checked = true;
                    ViewState["M"] = "3";
                }
                // hyname supplies the user names directly. Because it is read after strId, it
                // overwrites that text when both are given.
                if (Request["hyname"] != null)
                {
                    TextBox1.Text = Request["hyname"].ToString();
                    RadioButton3.Checked = true;
                    ViewState["M"] = "3";
                }
                grid();
            }
        }
        protected void grid()
        {
            // Each row's data key is later passed to Gethy to fetch the members of that row.
            dg1.DataSource = dataCAa.GetAll();
            dg1.DataBind();
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // One note object, uif, is filled once here. Only TicketCount and UserID change per
            // member before each Create call.
            MemberInfo mlei = new MemberInfo();

            MemberInfo memberInfo = new MemberInfo();

            PelneLor.Model.MemberInfo mf = new PelneLor.Model.MemberInfo();
            UserInfoNote userInfoNote = new UserInfoNote();
            PelneLor.Model.UserInfoNote uif = new PelneLor.Model.UserInfoNote();
            UserCommon user = new UserCommon();
            uif.BuckleOrAdd = 0; //储值设置为减
            uif.NoteType = 2;    //储值明细设置为过期
            uif.NoteName = "asd"; ;
            // Formatting the date as text and parsing it back drops the time of day, so the note
            // is dated at midnight.
            uif.NoteDate = Convert.ToDateTime(DateTime.Now.ToLongDateString());
            uif.BosomNote = TextBox4.Text.Trim();
            uif.Causation = TextBox3.Text.Trim();

            if (ViewState["M"].ToString() == "1")
            {

                DataTable allMembers = memberInfo.GetAll();
                // When a date is picked, every member is checked first. If any member's validity
                // is on or before the picked date, the page goes to the error screen before
                // anything is changed.
                if (ViewState["nx"].ToString() == "4")
                {
                    for (int j = 0; j < allMembers.Rows.Count; j++)
                    {
                        if (!(Convert.ToDateTime(dpDate.Date) < Convert.ToDateTime(allMembers.Rows[j]["PeriodOfValidity"].ToString())))
                        {
                            Response.Redirect("../Succeed/Error.aspx?Key=有效期小于系统记录的有效期！");
                            return;
                        }
                    }
                }
                for (int i = 0; i < allMembers.Rows.Count; i++)
                {
                    if (ViewState["nx"].ToString() == "4")
                    {
                        if (Convert.ToDateTime(dpDate.Date) < Convert.ToDateTime(allMembers.Rows[i]["PeriodOfValidity"].ToString()))
                        {
                            // Only reached for members whose validity is later than the picked
                            // date. Other members fail the precheck above.
                            mlei.Amend(Convert.ToInt32(allMembers.Rows[i]["UID"].ToString()), "PeriodOfValidity", Convert.ToDateTime(dpDate.Date));
                        }
                        else
                        {
                            Response.Redirect("../Succeed/Error.aspx?Key=有效期小于系统记录的有效期！");
                            return;
                        }
                    }
                    else
                    {
                        // Mode "5" sets validity to today at midnight.
                        mlei.Amend(Convert.ToInt32(allMembers.Rows[i]["UID"].ToString()), "PeriodOfValidity", Convert.ToDateTime(DateTime.Now.ToShortDateString()));
                    }
                    // The old validity comes from allMembers, which was read before Amend. The
                    // difference is therefore old minus new. Duration makes it non-negative, and
                    // Days drops partial days. For example, old validity 30 days ahead and a new
                    // date 10 days ahead record 20 days.
                    TimeSpan ts1 = new TimeSpan(Convert.ToDateTime(allMembers.Rows[i]["PeriodOfValidity"].ToString()).Ticks);
                    TimeSpan ts2 = new TimeSpan((ViewState["nx"].ToString() == "4" ? Convert.ToDateTime(dpDate.Date) : Convert.ToDateTime(DateTime.Now.ToShortDateString())).Ticks);
                    TimeSpan ts = ts1.Subtract(ts2).Duration();
                    uif.TicketCount = Convert.ToDecimal(ts.Days);
                    uif.UserID = Convert.ToInt32(allMembers.Rows[i]["UID"].ToString());
                    userInfoNote.Create(uif);
                }
            }
            if (ViewState["M"].ToString() == "3")
            {
                // Names are split on commas without trimming, so "ann, bob" looks up " bob".
                string ruan = TextBox1.Text.Trim();
                string[] str = ruan.Split(',');
                int nu = str.Length;
                string cg = "";
                string dmid = "";
                List<PelneLor.Model.UserCommon> dd =null;
                for (int i = 0; i < nu; i++)
                {
                    string a = str[i].ToString();
                    dd = user.GetListByColumn("UserName", a);
                    
                    if (dd.Count > 0)
                    {
                        // A user with no member record gets no change. Its name is added to the
                        // dmid list of names that were not processed.
                        List<PelneLor.Model.MemberInfo> dataR = mlei.GetListByColumn("UID", dd[0].UID);
                        if (dataR.Count == 0)
                        {
                            dmid = dmid == "" ? str[i].ToString() : dmid + "," + str[i].ToString();
                            continue;
                        }
                        if (ViewState["nx"].ToString() == "4")
                        {
                            // No precheck here. Names before the failing one have already been
                            // amended and logged when the redirect happens, and those changes are
                            // not undone here.
                            if (Convert.ToDateTime(dpDate.Date) < Convert.ToDateTime(dataR[0].PeriodOfValidity))
                            {
                                mlei.Amend(Convert.ToInt32(dd[0].UID), "PeriodOfValidity", Convert.ToDateTime(dpDate.Date));
                            }
                            else
                            {
                                Response.Redirect("../Succeed/Error.aspx?Key=有效期小于系统记录的有效期！");
                                return;
                            }
                        }
                        else
                        {
                            mlei.Amend(Convert.ToInt32(dd[0].UID), "PeriodOfValidity", Convert.ToDateTime(DateTime.Now.ToShortDateString()));
                        }
                        // Same day count as mode "1", taken from the member record fetched before
                        // Amend.
                        TimeSpan ts1 = new TimeSpan(Convert.ToDateTime(dataR[0].PeriodOfValidity).Ticks);
                        TimeSpan ts2 = new TimeSpan((ViewState["nx"].ToString() == "4" ? Convert.ToDateTime(dpDate.Date) : Convert.ToDateTime(DateTime.Now.ToShortDateString())).Ticks);
                        TimeSpan ts = ts1.Subtract(ts2).Duration();
                        uif.TicketCount = Convert.ToDecimal(ts.Days);
                        uif.UserID =dd[0].UID;
                        userInfoNote.Create(uif);
                        int ssn = i - 1;
                        string css1 = str[i].ToString();
                        string saas;
                        if (i > 0)
                            saas = str[i].ToString();
                        else
                            saas =str[i].ToString();

                        // cg gathers processed names, joined with commas and with no leading
                        // comma.
                        if (i == 0)
                        {
                            cg = css1;
                        }
                        else
                        {
                            if (cg == "")
                            {
                                cg = css1;
                            }
                            else
                            {
                                cg = cg + "," + css1;
                            }
                        }
                    }
                    else
                    {
                        int ssn = i - 1;
                        string css1 = str[i].ToString();
                        string saas;
                        if (i > 0)
                            saas = str[i];
                        else
                            saas = str[i];

                        if (i == 0)
                        {
                            // dmid gathers names with no matching user, joined the same way as cg.
                            dmid = css1;
                        }
                        else
                        {
                            if (dmid == "")
                            {
                                dmid = css1;
                            }
                            else
                            {
                                dmid = dmid + "," + css1;
                            }
                        }
                    }
                }
                // Both lists are left in session for the next page: unmatched names in strdm,
                // changed names in strcg.
                Session["strdm"] = dmid;
                Session["strcg"] = cg;
            }
            if (ViewState["M"].ToString() == "2")
            {
                int dj = dg1.Items.Count;
                try
                {
                    for (int i = 0; i < dj; i++)
                    {
                        // Only checked rows count. DataKeys[i] gives the key of the row at the
                        // same index.
                        CheckBox checkbox = (CheckBox)(dg1.Items[i].FindControl("chkItem"));
                        if (checkbox.Checked)
                        {
                            string aa = dg1.DataKeys[i].ToString();
                            List<PelneLor.Model.MemberInfo> hy = mlei.Gethy(Convert.ToInt32(aa));
                            foreach (PelneLor.Model.MemberInfo dd in hy)
                            {
                                if (ViewState["nx"].ToString() == "4")
                                {
                                    if (Convert.ToDateTime(dpDate.Date) < Convert.ToDateTime(dd.PeriodOfValidity))
                                    {
                                        mlei.Amend(Convert.ToInt32(dd.Uid.ToString()), "PeriodOfValidity", Convert.ToDateTime(dpDate.Date));
                                    }
                                    else
                                    {
                                        // As in mode "3", members handled before this one keep
                                        // their new validity.
                                        Response.Redirect("../Succeed/Error.aspx?Key=有效期小于系统记录的有效期！");
                                        return;
                                    }
                                }
                                else
                                {
                                    mlei.Amend(Convert.ToInt32(dd.Uid.ToString()), "PeriodOfValidity", Convert.ToDateTime(DateTime.Now.ToShortDateString()));
                                }
                                TimeSpan ts1 = new TimeSpan(Convert.ToDateTime(dd.PeriodOfValidity).Ticks);
                                TimeSpan ts2 = new TimeSpan((ViewState["nx"].ToString() == "4" ? Convert.ToDateTime(dpDate.Date) : Convert.ToDateTime(DateTime.Now.ToShortDateString())).Ticks);
                                TimeSpan ts = ts1.Subtract(ts2).Duration();

                                uif.TicketCount = Convert.ToDecimal(ts.Days);
                                uif.UserID = Convert.ToInt32(dd.Uid.ToString());

                                userInfoNote.Create(uif);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any error during mode "2" writes the exception text to the response and ends
                    // it, so the success page is skipped.
                    Response.Write(ex.ToString());
                    Response.End();
                }
            }
            // Reached after any mode that did not redirect, including mode "3" when no name
            // matched.
            bp.PageRight("减少有效期", "MemberAllList.aspx");
        }
        protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            ViewState["M"] = "1";
        }
        protected void RadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            ViewState["M"] = "2";
        }
        protected void RadioButton3_CheckedChanged(object sender, EventArgs e)
        {
            ViewState["M"] = "3";
        }
        protected void RadioButton5_CheckedChanged(object sender, EventArgs e)
        {
            ViewState["nx"] = "4";
        }
        protected void RadioButton4_CheckedChanged(object sender, EventArgs e)
        {
            ViewState["nx"] = "5";
        }
    }
}
