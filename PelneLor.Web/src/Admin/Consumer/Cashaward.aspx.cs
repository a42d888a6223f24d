/*
 * Adds a cash reward to the fSurplusCapital balance of all members, of checked member groups, or
 * of a comma-separated list of user names, and records each reward as a UserInAndExp entry.
 * Page_Load fills the name box from one UID (hydhid) or several (strId) and binds the group list.
 * The radio handlers store the target in ViewState["Ty"]. Button1_Click adds the amount from txtdj
 * to each target's balance, then redirects to a success page with the last processed UID.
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

namespace PelneLor.Web.Admin.Consumer
{
    public partial class Cashaward : System.Web.UI.Page
    {
       /// <summary>
       /// userbll turns UIDs into user names, and dataCAa supplies the group list for dg1.
       /// </summary>
       PelneLor.BLL.UserCommon userbll=new PelneLor.BLL.UserCommon();
       PelneLor.BLL.MemberRand dataCAa = new PelneLor.BLL.MemberRand();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Single-member mode fills and locks the name box and disables the all and group
                // choices. This leaves list mode 3 as the only target.
                if (Request["hydhid"] != null)//单个会员奖励
                {
                    List<UserCommon> ulist = userbll.GetListByColumn("UID", Request["hydhid"]);
                    if (ulist.Count > 0)
                    {
                        this.TextBox1.Text = ulist[0].UserName;
                        this.TextBox1.Enabled = false;
                    }
                    RadioButton3.Checked = true;
                    this.RadioButton1.Enabled = false;
                    this.RadioButton2.Enabled = false;
                    ViewState["Ty"] = 3;
                }
                string strId = Request.QueryString["strId"];
                if (strId != null)//多个会员奖励
                {
                    // Names are built the same way for a comma-separated list. Blank entries and
                    // failed lookups are skipped, and the trailing comma is removed below.
                    string[] mstr = strId.Split(',');
                    string MSg = "";
                    for (int i = 0; i < mstr.Length; i++)
                    {
                        if (!mstr[i].Trim().Equals(""))
                        {
                            try
                            {
                                List<UserCommon> mlist = userbll.GetListByColumn("UID", mstr[i]);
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
                        // With no name found MSg is empty, Substring(0, -1) throws, and the catch
                        // leaves the box as it was.
                        TextBox1.Text = MSg.Substring(0, MSg.Length - 1);
                    }
                    catch { };
                    RadioButton3.Checked = true;
                    ViewState["Ty"] = "3";
                }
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
            PelneLor.BLL.MemberInfo srv = new PelneLor.BLL.MemberInfo();
            PelneLor.Model.MemberInfo msrv = new PelneLor.Model.MemberInfo();
            // UserL is the business object whose Add saves the record, and mUser is that record.
            // msrv is the MemberInfo model passed to srv.Amendje.
            PelneLor.BLL.UserInAndExp UserL = new PelneLor.BLL.UserInAndExp();
            PelneLor.Model.UserInAndExp mUser = new PelneLor.Model.UserInAndExp();
             PelneLor.BLL.UserCommon ucommon=new PelneLor.BLL.UserCommon();
            // The same mUser is filled once and added for every member; only UserID changes
            // between Add calls.
            mUser.incomeAndExpStatus = 0;//增删状态
            mUser.RemitJoinMode = 2;//奖励
            mUser.NoteName = PowerTree.AdministrorManager.Get().AdminName;//经手人
            mUser.NoteDate = Convert.ToDateTime(DateTime.Now.ToLongDateString());//操作时间
            mUser.BosomNote = this.TextBox4.Text.Trim();//贴身笔记
            mUser.Remark = this.TextBox3.Text.Trim();//备注
            // The reward amount is parsed with Convert.ToDecimal. Text that is not a number throws
            // a FormatException here, before any balance is touched.
            mUser.AdsumMoney = Convert.ToDecimal(this.txtdj.Text.Trim());
            mUser.AdsumMoneyDate = Convert.ToDateTime(DateTime.Now.ToLongDateString()); ;
            mUser.PresentTicket = 0;
            mUser.RemitJoinBank = "";
            mUser.InformMode = "";
            mUser.Status = 0;//审核状态
            // ViewState["Ty"] is unset unless a query value or radio choice stored one.
            // Convert.ToInt32(null) gives 0, which matches no branch, so only the success redirect
            // runs.
            if (Convert.ToInt32(ViewState["Ty"]) == 1)//全部会员
            {
                DataTable adt = srv.GetAll();
                for (int i = 0; i < adt.Rows.Count; i++)
                {
                    // ViewState["UserId"] holds the last member processed; both final redirects
                    // pass it on.
                    ViewState["UserId"] = adt.Rows[i]["UID"].ToString();
                    // The new balance is the reward plus the stored balance. For example, a reward
                    // of 50 on a balance of 120 sends 170 to Amendje.
                    msrv.fSurplusCapital = Convert.ToDecimal(this.txtdj.Text.Trim()) + Convert.ToDecimal(adt.Rows[i]["fSurplusCapital"].ToString());//增加的费用
                    msrv.Uid = Convert.ToInt32(adt.Rows[i]["UID"].ToString());
                    srv.Amendje(msrv);
                    mUser.UserID = Convert.ToInt32(adt.Rows[i]["UID"].ToString()); ;//送谁
                    UserL.Add(mUser);
                }
            }
            if (Convert.ToInt32(ViewState["Ty"]) == 3)//多个会员
            {
                // List mode looks up each name by UserName. Found names collect in sucess and
                // unknown ones in MSg, so "a,b,c" with b unknown gives "a,c" and "b".
                string mst = this.TextBox1.Text.Trim();
                string[] mstr = mst.Split(',');
                int countM = mstr.Length;
                string MSg = "";
                string sucess = "";
                for (int i = 0; i < countM; i++)
                {
                    string u=mstr[i].ToString();
                    List<UserCommon> uclist = ucommon.GetListByColumn("UserName", u);
                    if (uclist.Count > 0)
                    {
                        List<MemberInfo> mlist = srv.GetListByColumn("UID", uclist[0].UID.ToString());
                        ViewState["UserId"] = mlist[0].Uid;
                        msrv.fSurplusCapital = Convert.ToDecimal(this.txtdj.Text.Trim()) + Convert.ToDecimal(mlist[0].fSurplusCapital.ToString());//增加的费用
                        msrv.Uid = mlist[0].Uid;
                        srv.Amendje(msrv);
                        mUser.UserID =mlist[0].Uid;
                        UserL.Add(mUser);


                        string sb = mstr[i].ToString();


                        // The first name is assigned directly. Later ones are appended after a
                        // comma unless nothing has been collected yet.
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
                 // Both lists are kept in session: strdm for names not found, strcg for rewarded
                 // names.
                 Session["strdm"] = MSg;
                Session["strcg"] = sucess ;
            }
            if (Convert.ToInt32(ViewState["Ty"]) == 2)
            {
                // In group mode each checked row's DataKey is a group ID, and members are fetched
                // by their uGroupId column.
                int k = this.dg1.Items.Count;
                try
                {
                    for (int i = 0; i < k; i++)
                    {
                        CheckBox chk = (CheckBox)dg1.Items[i].FindControl("chkItem");
                        if (chk.Checked == true)
                        {
                            string strId = this.dg1.DataKeys[i].ToString();
                            List<MemberInfo> mlist = srv.GetListByColumn("uGroupId", strId);
                            foreach (MemberInfo g in mlist)
                            {
                                ViewState["UserId"] = g.Uid;
                                // The stored balance is converted through double before decimal;
                                // the sum is then written as in the other modes.
                                msrv.fSurplusCapital = Convert.ToDecimal(this.txtdj.Text.Trim()) + Convert.ToDecimal(Convert.ToDouble(g.fSurplusCapital.ToString()));//增加的费用
                                msrv.Uid = Convert.ToInt32(g.Uid.ToString());
                                srv.Amendje(msrv);
                                mUser.UserID = g.Uid;//送谁
                                UserL.Add(mUser);
                            }
                        }
                    }
                }
                catch (Exception ed)
                {
                    // Any failure in group mode redirects to the member error page with the
                    // exception message and the last UID reached.
                    Response.Redirect("../Succeed/ErrorMember.aspx?Key=" + ed.Message + "&UserID=" + ViewState["UserId"]);
                    return;
                }
            }
            // This runs after every mode and sends the Key text and the last processed UID to the
            // success page.
            Response.Redirect("../Succeed/SucceedMember.aspx?Key=添加资金&UserID=" + ViewState["UserId"]);
        }

        /// <summary>
        /// These handlers only store the target mode; Button1_Click reads it.
        /// </summary>
        protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {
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
