/*
 * Takes a fixed amount from member balances in one of three modes, chosen by radio button and kept
 * in ViewState "Ty": all members (1), members of the levels ticked in dg1 (2), or members named in
 * TextBox1 (3). A query string of member IDs pre-fills the names and selects mode 3. Button1_Click
 * builds one expense record and calls Reduce for each member. Reduce lowers the balance and adds
 * the record, or collects the member's name when the balance is too small. Refused names are then
 * reported through BasePage.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.Model;

namespace PelneLor.Web.Admin.Consumer
{
    /// <summary>
    /// 扣除资金：从全部会员、所选等级的会员或指定会员的资金中扣除，余额不足的会员不扣
    /// </summary>
    public partial class CashawardReduce : System.Web.UI.Page
    {
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        PelneLor.BLL.UserCommon userbll = new PelneLor.BLL.UserCommon();
        PelneLor.BLL.MemberRand dataCAa = new PelneLor.BLL.MemberRand();
        PelneLor.BLL.MemberInfo srv = new PelneLor.BLL.MemberInfo();
        PelneLor.BLL.UserInAndExp UserL = new PelneLor.BLL.UserInAndExp();
        /// <summary>
        /// Comma-separated names of members whose balance was smaller than the amount. It is filled
        /// by Reduce during one click.
        /// </summary>
        string refused = "";//余额不足的会员

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string strId = Request.QueryString["strId"];
                // strId holds comma-separated UIDs. Empty items are skipped. Example: "5,,9" looks
                // up 5 and 9 and writes their user names joined by commas.
                if (strId != null)//多个会员扣除
                {
                    string[] mstr = strId.Split(',');
                    string MSg = "";
                    for (int i = 0; i < mstr.Length; i++)
                    {
                        if (!mstr[i].Trim().Equals(""))
                        {
                            List<UserCommon> mlist = userbll.GetListByColumn("UID", mstr[i]);
                            if (mlist.Count > 0)
                            {
                                MSg = MSg + mlist[0].UserName + ",";
                            }
                        }
                    }
                    TextBox1.Text = MSg.TrimEnd(',');
                    RadioButton3.Checked = true;
                    // Stored here as the string "3" and elsewhere as an int. Convert.ToInt32 reads
                    // both.
                    ViewState["Ty"] = "3";
                }
                // Binds the member levels on the first load only. On postback the DataList
                // rebuilds its items from view state, so Button1_Click can read the ticked boxes.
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
            // One record instance serves every member. Reduce sets UserID on it before each Add.
            PelneLor.Model.UserInAndExp mUser = new PelneLor.Model.UserInAndExp();
            mUser.incomeAndExpStatus = 1;//支出
            mUser.RemitJoinMode = 2;
            mUser.NoteName = PowerTree.AdministrorManager.Get().AdminName;//经手人
            // ToLongDateString followed by a parse keeps the date and drops the time, giving
            // midnight today.
            mUser.NoteDate = Convert.ToDateTime(DateTime.Now.ToLongDateString());//操作时间
            mUser.BosomNote = this.TextBox4.Text.Trim();//内部记录
            mUser.Remark = this.TextBox3.Text.Trim();//原因
            // The same amount is taken from every member.
            mUser.AdsumMoney = Convert.ToDecimal(this.txtdj.Text.Trim());
            mUser.AdsumMoneyDate = Convert.ToDateTime(DateTime.Now.ToLongDateString());
            mUser.PresentTicket = 0;
            mUser.RemitJoinBank = "";
            mUser.InformMode = "";
            mUser.Status = 0;//审核状态
            // If no mode was ever chosen, ViewState["Ty"] is null, Convert.ToInt32 gives 0, and no
            // member is charged.
            if (Convert.ToInt32(ViewState["Ty"]) == 1)//全部会员
            {
                DataTable adt = srv.GetAll();
                for (int i = 0; i < adt.Rows.Count; i++)
                {
                    Reduce(Convert.ToInt32(adt.Rows[i]["UID"]), mUser);
                }
            }
            if (Convert.ToInt32(ViewState["Ty"]) == 3)//指定会员
            {
                // Only the whole text is trimmed, not each item. Names therefore have to be
                // separated by commas alone, as Page_Load writes them. Unknown names are skipped.
                string[] mstr = this.TextBox1.Text.Trim().Split(',');
                for (int i = 0; i < mstr.Length; i++)
                {
                    List<UserCommon> uclist = userbll.GetListByColumn("UserName", mstr[i]);
                    if (uclist.Count > 0)
                    {
                        Reduce(uclist[0].UID, mUser);
                    }
                }
            }
            if (Convert.ToInt32(ViewState["Ty"]) == 2)//按会员等级
            {
                for (int i = 0; i < this.dg1.Items.Count; i++)
                {
                    CheckBox chk = (CheckBox)dg1.Items[i].FindControl("chkItem");
                    if (chk.Checked)
                    {
                        // DataKeys[i] is the level's key, and every member whose uGroupId equals
                        // it is charged.
                        foreach (PelneLor.Model.MemberInfo g in srv.GetListByColumn("uGroupId", this.dg1.DataKeys[i].ToString()))
                        {
                            Reduce(Convert.ToInt32(g.Uid), mUser);
                        }
                    }
                }
            }
            if (refused != "")
            {
                bp.PageError("会员资金余额小于扣除金额，未扣除：" + refused, "MemberAllList.aspx?UserType=0");
            }
            bp.PageRight("扣除资金成功。", "MemberAllList.aspx?UserType=0");
        }

        #region 扣除一个会员的资金
        /// <summary>
        /// 从会员的资金余额中扣除并写支出记录；扣除金额大于余额时不扣，记下会员名
        /// </summary>
        /// <param name="uid">会员ID</param>
        /// <param name="mUser">支出记录</param>
        private void Reduce(int uid, PelneLor.Model.UserInAndExp mUser)
        {
            // A UID with no member record is skipped without a note.
            List<MemberInfo> mlist = srv.GetListByColumn("UID", uid);
            if (mlist.Count == 0)
            {
                return;
            }
            decimal balance = Convert.ToDecimal(mlist[0].fSurplusCapital);
            // Example: a balance of 100 and an amount of 30 write 70 and add the record. An amount
            // of 120 adds the member's name, or the UID if no user is found, to refused and
            // changes nothing.
            if (mUser.AdsumMoney > balance)
            {
                List<UserCommon> ulist = userbll.GetListByColumn("UID", uid);
                refused = refused + (refused == "" ? "" : ",") + (ulist.Count > 0 ? ulist[0].UserName : uid.ToString());
                return;
            }
            PelneLor.Model.MemberInfo msrv = new PelneLor.Model.MemberInfo();
            // The update model carries only the new balance and the Uid.
            msrv.fSurplusCapital = balance - mUser.AdsumMoney;//扣除后的资金
            msrv.Uid = uid;
            srv.Amendje(msrv);
            mUser.UserID = uid;
            UserL.Add(mUser);
        }
        #endregion

        protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // The chosen mode is kept in view state so that Button1_Click, on a later postback,
            // knows which members to charge.
            ViewState["Ty"] = 1;
        }
        protected void RadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            ViewState["Ty"] = 2;
        }
        protected void RadioButton3_CheckedChanged(object sender, EventArgs e)
        {
            ViewState["Ty"] = 3;
        }
    }
}
