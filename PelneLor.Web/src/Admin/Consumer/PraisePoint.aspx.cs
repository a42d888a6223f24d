/*
 * Adds a number of stamps to members' fUsableStamps and logs each grant as a UserInfoNote.
 * ViewState["m"] holds the target mode set by the radio buttons: "1" for every member, "2" for the
 * members ticked in dg1, and "3" for the comma-separated names in TextBox1. The query values strId
 * and hyname can preselect mode 3 on the first load. Button1_Click reads the amount from txtdj;
 * for each member it adds the amount to the current balance, writes it back with Amenddj and
 * creates a note.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Shop.Web.ControlPanel;
using PowerTree;
using PelneLor.BLL;
using PelneLor.Model;

namespace PelneLor.Web.Admin.Consumer
{
    public partial class PraisePoint : System.Web.UI.Page
    {
        #region 工厂成员
        /// <summary>
        /// Used at the end of Button1_Click to show the success page.
        /// </summary>
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        PelneLor.BLL.MemberRand dataCAa = new PelneLor.BLL.MemberRand();
        private PelneLor.BLL.UserCommon ucBll = new PelneLor.BLL.UserCommon();
        private List<PelneLor.Model.UserCommon> ucList = null;
        #endregion 工厂成员

        #region 工厂方法
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.ViewState["m"] = "1";  //默认所有会员

                //获取url给的用户名执行赋值
                string userName = Request.QueryString["strId"];
                // strId is a comma-separated list of UIDs turned into user names. "3,,7" skips the
                // empty part; if both users are found, TextBox1 gets the two names joined by a
                // comma once the trailing comma is cut. A failing lookup is ignored for that ID.
                if (userName != null)
                {
                    string[] userAry = userName.Split(',');
                    int n = userAry.Length;
                    string strUserName = "";
                    for (int i = 0; i < userAry.Length; i++)
                    {
                        if (!userAry[i].Trim().Equals(""))
                        {
                            try
                            {
                                ucList = ucBll.GetListByColumn("UID", userAry[i]);
                                if (ucList.Count > 0)
                                {
                                    strUserName += ucList[0].UserName + ",";
                                }
                            }
                            catch { }
                        }
                    }
                    if (strUserName.Length > 0)
                    {
                        TextBox1.Text = strUserName.Substring(0, strUserName.Length - 1);
                    }
                    RadioButton3.Checked = true;
                    this.ViewState["m"] = "3";
                }

                //获取url给的会员条件执行赋值
                if (Request["hyname"] != null)
                {
                    // A hyname value replaces any names taken from strId and also selects mode 3.
                    TextBox1.Text = Request["hyname"].ToString();
                    RadioButton3.Checked = true;
                    this.ViewState["m"] = "3";
                }
                grid();
            }





        }

        /// <summary>
        /// dg1 shows the MemberRand list; its chkItem boxes and DataKeys drive mode 2.
        /// </summary>
        protected void grid()
        {
            dg1.DataSource = dataCAa.GetAll();
            dg1.DataBind();
        }
        #endregion 工厂方法

        #region 事件
        protected void Button1_Click(object sender, EventArgs e)
        {
            PelneLor.BLL.MemberInfo mc = new PelneLor.BLL.MemberInfo();
            PelneLor.BLL.MemberInfo mc1 = new PelneLor.BLL.MemberInfo();
            PelneLor.Model.MemberInfo mcs = new PelneLor.Model.MemberInfo();
            PelneLor.BLL.UserInfoNote noteBll = new PelneLor.BLL.UserInfoNote();
            PelneLor.Model.UserInfoNote li = new PelneLor.Model.UserInfoNote();
            // One note object is filled once and reused for every member; only UserID changes
            // before each Create. NoteDate goes through ToLongDateString, which keeps the calendar
            // date and drops the time.
            li.BuckleOrAdd = 0;
            li.NoteType = 0;
            li.NoteName = AdministrorManager.Get().AdminName;
            li.NoteDate = Convert.ToDateTime(DateTime.Now.ToLongDateString());
            li.BosomNote = TextBox4.Text.Trim();
            li.Causation = TextBox3.Text.Trim();
            // The amount must parse as a decimal, or Convert throws before any member is updated.
            li.TicketCount = Convert.ToDecimal(txtdj.Text.Trim());
            if (this.ViewState["m"].ToString() == "1")
            {
                DataTable dt = mc1.GetAll();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The new balance is the entered amount plus the stored one: 20 stored and 5
                    // entered gives 25. The lookup by UID takes the first row, so a UID without a
                    // MemberInfo row throws.
                    mcs.fUsableStamps = Convert.ToDecimal(txtdj.Text.Trim()) + Convert.ToDecimal(mc1.GetListByColumn("UID", dt.Rows[i]["UID"].ToString())[0].fUsableStamps.ToString());
                    mcs.Uid = Convert.ToInt32(dt.Rows[i]["UID"].ToString());
                    mc.Amenddj(mcs);
                    li.UserID = Convert.ToInt32(dt.Rows[i]["UID"].ToString());
                    noteBll.Create(li);
                }
            }
            if (this.ViewState["m"].ToString() == "3")
            {
                // Names are split on commas but not trimmed, so a space after a comma becomes part
                // of the next name.
                String[] strUsername = (TextBox1.Text.Trim()).Split(',');
                int j = strUsername.Length;
                string strdm = "";
                string strcg = "";
                for (int i = 0; i < j; i++)
                {
                    string mp = strUsername[i].ToString();
                    ucList = ucBll.GetListByColumn("UserName", mp);
                    if (ucList.Count > 0)
                    {
                        mcs.fUsableStamps = Convert.ToDecimal(txtdj.Text.Trim()) + Convert.ToDecimal(mc1.GetListByColumn("UID", ucList[0].UID)[0].fUsableStamps.ToString());
                        mcs.Uid = ucList[0].UID;
                        mc.Amenddj(mcs);
                        li.UserID = ucList[0].UID;
                        noteBll.Create(li);

                        int shu = i - 1;
                        string dd = strUsername[i].ToString();
                        string ff;
                        if (i > 0)
                        {
                            ff = strUsername[i].ToString();
                        }
                        else
                        {
                            ff = strUsername[i].ToString();
                        }


                        if(i==0){
                            strcg = dd;
                        }else{
                            if (strcg == "")
                            {
                                strcg = dd;
                            }
                            else
                            {
                                strcg = strcg + "," + dd;
                            }
                        }

                    }
                    else
                    {

                        int shu = i - 1;
                        string dd = strUsername[i].ToString();
                        string ff;
                        if (i > 0)
                        {
                            ff = strUsername[i].ToString();
                        }
                        else
                        {
                            ff = strUsername[i].ToString();
                        }


                        if (i == 0)
                        {
                            strdm = dd;
                        }
                        else
                        {
                            if (strdm == "")
                            {
                                strdm = dd;
                            }
                            else
                            {
                                strdm = strdm + "," + dd;
                            }
                        }
                    }
                }
                // strcg collects the names that were credited and strdm those not found, each
                // joined by commas with no leading comma: "a,x,b" with x unknown gives "a,b" and
                // "x".
                Session["strdm"] = strdm;
                Session["strcg"] = strcg;
            }

            if (this.ViewState["m"].ToString() == "2")
            {
                // Only rows whose chkItem box is ticked are credited. DataKeys gives the UID at
                // the same index, and Gethy returns the member rows to update. Any exception is
                // written into the response and the request ends.
                int intCode = dg1.Items.Count;

                try
                {
                    for (int i = 0; i < intCode; i++)
                    {
                        System.Web.UI.WebControls.CheckBox che = (System.Web.UI.WebControls.CheckBox)dg1.Items[i].FindControl("chkItem");
                        if (che.Checked)
                        {
                            var UID = dg1.DataKeys[i].ToString();

                            List<PelneLor.Model.MemberInfo> lili = mc1.Gethy(Convert.ToInt32(UID));
                            foreach (PelneLor.Model.MemberInfo l in lili)
                            {
                                mcs.fUsableStamps = Convert.ToDecimal(txtdj.Text.Trim()) + Convert.ToDecimal(Convert.ToDouble(l.fUsableStamps.ToString()));
                                mcs.Uid = l.Uid;
                                mc.Amenddj(mcs);
                                li.UserID = l.Uid;
                                noteBll.Create(li);
                            }
                        }
                    }
                }
                catch (Exception i)
                {
                    Response.Write(i.ToString());
                    Response.End();
                }
            }

            // The success page is shown after any mode, including when no member matched.
            bp.PageRight("奖励点券", "MemberAllList.aspx");


        }
        /// <summary>
        /// Radio change events are raised before the button click on the same postback, so the mode
        /// is set before Button1_Click reads it.
        /// </summary>
        protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            this.ViewState["m"] = "1";    //默认所有会员
        }

        protected void RadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            this.ViewState["m"] = "2";    //批量会员
        }

        protected void RadioButton3_CheckedChanged(object sender, EventArgs e)
        {
            this.ViewState["m"] = "3";    //按会员条件
        }
    }
}
#endregion 事件
