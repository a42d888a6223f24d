/*
 * Admin page that deducts a fixed number of points from members' fUsableStamps balances and logs
 * one UserInfoNote per affected member. ViewState["M"] records the targeting mode chosen by the
 * radio buttons: "1" means every member, "2" means the groups ticked in dg1, and "3" means the
 * comma-separated user names in TextBox1. Page_Load fills TextBox1 from the query string and picks
 * mode 3 when names arrive that way. Button1_Click then reads the amount in txtdj and applies it
 * under whichever mode is current.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.DBUtility;
using System.Data;
using System.Data.SqlClient;
using PelneLor.Model;
using PowerTree;

namespace PelneLor.Web.Admin.Consumer
{
    public partial class PraisePointReduce : System.Web.UI.Page
    {
        /// <summary>
        /// Used only once the deduction run ends, to hand off to the result page.
        /// </summary>
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        /// <summary>
        /// Supplies the rows bound to dg1, the list that mode 2 picks from.
        /// </summary>
        PelneLor.BLL.MemberRand dataCAa = new PelneLor.BLL.MemberRand();
        /// <summary>
        /// Maps between UID and UserName, both when loading from strId and when resolving typed
        /// names.
        /// </summary>
        PelneLor.BLL.UserCommon ucBll = new PelneLor.BLL.UserCommon();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Defaults to mode 1, which deducts from all members, unless the query string
                // picks mode 3 below.
                this.ViewState["M"] = "1";
                if (Request.QueryString["strId"] != null)
                {
                    string strid = Request.QueryString["strId"];
                    // strId is a comma list of UIDs; a trailing comma leaves an empty entry, which
                    // the blank check skips, so "3,7," queries only 3 and 7.
                    string[] strs = strid.Split(',');
                    int strscount = strs.Length;
                    string name = "";
                    for (int i = 0; i < strs.Length; i++)
                    {
                        if (!strs[i].Trim().Equals(""))
                        {
                            try
                            {
                                // An id with no matching user, or a lookup that throws, is skipped
                                // silently, so the box lists only names that were found.
                                List<PelneLor.Model.UserCommon> ucode = ucBll.GetListByColumn("UID", strs[i]);
                                if (ucode.Count > 0)
                                {
                                    name += ucode[0].UserName + ",";
                                }
                            }
                            catch { }
                        }
                    }
                    TextBox1.Text = name.TrimEnd(',');
                    this.RadioButton3.Checked = true;
                    this.ViewState["M"] = "3";
                }

                if (Request["hyname"] != null)
                {
                    // hyname is read after strId, so when both are present its value replaces the
                    // names built from strId.
                    TextBox1.Text = Request["hyname"].ToString();
                    this.RadioButton3.Checked = true;
                    this.ViewState["M"] = "3";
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
            PelneLor.BLL.MemberInfo mibll = new PelneLor.BLL.MemberInfo();
            PelneLor.BLL.MemberInfo meminfobll= new PelneLor.BLL.MemberInfo();
            PelneLor.Model.MemberInfo modelmeminfo = new PelneLor.Model.MemberInfo();

            PelneLor.BLL.UserInfoNote UInfoNotebll = new PelneLor.BLL.UserInfoNote();
            PelneLor.Model.UserInfoNote UInfoNoteModel = new PelneLor.Model.UserInfoNote();            
            // The same note object is reused for every member; only UserID changes between Create
            // calls, so all notes share this text, amount and admin name.
            UInfoNoteModel.BuckleOrAdd = 1;
            UInfoNoteModel.NoteType = 0;
                UInfoNoteModel.NoteName = PowerTree.AdministrorManager.Get().AdminName;
            // Round-tripping through the long date string drops the time of day, leaving midnight
            // of the current date.
            UInfoNoteModel.NoteDate = Convert.ToDateTime(DateTime.Now.ToLongDateString());
            UInfoNoteModel.BosomNote = this.TextBox4.Text.Trim();
            UInfoNoteModel.Causation = this.TextBox3.Text.Trim();
            // A non-numeric amount makes Convert.ToDecimal throw here, before any balance is
            // changed.
            UInfoNoteModel.TicketCount = Convert.ToDecimal(txtdj.Text.Trim());
            if (this.ViewState["M"].ToString() == "1")
            {
                DataTable dt = meminfobll.GetAll();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // New balance is the current balance minus the amount, for example 50 - 10 =
                    // 40; nothing stops it going below zero.
                    modelmeminfo.fUsableStamps = Convert.ToDecimal(dt.Rows[i]["fUsableStamps"].ToString()) - Convert.ToDecimal(txtdj.Text.Trim());
                    modelmeminfo.Uid = Convert.ToInt32(dt.Rows[i]["UID"].ToString());
                    mibll.Amenddj(modelmeminfo);
                    UInfoNoteModel.UserID = Convert.ToInt32(dt.Rows[i]["UID"].ToString());
                    UInfoNotebll.Create(UInfoNoteModel);
                }
            }

            if (this.ViewState["M"].ToString() == "3")
            {
                // Each comma-separated entry is looked up by exact UserName; entries are not
                // trimmed, so "a, b" searches for " b".
                string strname = this.TextBox1.Text.Trim();
                string[] strarr =strname.Split(',');
                int strcount = strarr.Length;
                string strdm = "";
                string strdm1 = "";
                List<PelneLor.Model.UserCommon> uclist = null;
                for (int i = 0; i < strcount; i++)
                {
                    string s = strarr[i].ToString();
                    uclist = ucBll.GetListByColumn("UserName", s);
                    if (uclist.Count > 0)
                    {
                        // Reads the member's current balance by UID and indexes the first result,
                        // so the user must also have a MemberInfo row.
                        modelmeminfo.fUsableStamps = Convert.ToDecimal(Convert.ToDouble(meminfobll.GetListByColumn("UID", uclist[0].UID)[0].fUsableStamps.ToString()))
                            - Convert.ToDecimal(txtdj.Text.Trim());
                        modelmeminfo.Uid = uclist[0].UID;
                        mibll.Amenddj(modelmeminfo);
                        UInfoNoteModel.UserID = uclist[0].UID;
                        UInfoNotebll.Create(UInfoNoteModel);
                        int j = i - 1;
                        string uname = strarr[i].ToString(); //用户

                        string uname2 = "";
                        if (i > 0)
                        {
                            uname2 = strarr[i].ToString();
                        }
                        else
                        {
                            uname2 = strarr[i].ToString();
                        }

                        // Builds a comma list of the names that were charged; for "a,x,b" with x
                        // unknown, strdm ends as "a,b".
                        if (i == 0)
                        {
                            strdm = uname;
                        }
                        else
                        {
                            if (strdm == "")
                                strdm = uname;
                            else
                                strdm = strdm + "," + uname;
                        }
                    }
                    else
                    {
                        int j = i - 1;
                        string uname = strarr[i].ToString(); //用户

                        string uname2 = "";
                        if (i > 0)
                        {
                            uname2 = strarr[i].ToString();
                        }
                        else
                        {
                            uname2 = strarr[i].ToString();
                        }

                        // Unknown names collect the same way in strdm1, so the "a,x,b" example
                        // leaves strdm1 as "x".
                        if (i == 0)
                        {
                            strdm1 = uname;
                        }
                        else
                        {
                            if (strdm1 == "")
                                strdm1 = uname;
                            else
                                strdm1 = strdm1 + "," + uname;
                        }

                    }
                }
                // Unmatched names are stored under "strdm" and charged names under "strcg",
                // replacing any values from an earlier run.
                Session["strdm"] = strdm1;
                Session["strcg"] = strdm;
            }
            if (this.ViewState["M"] != null && this.ViewState["M"].ToString() == "2")
            {
                int recordCount = this.dg1.Items.Count;
                try
                {
                    for (int i = 0; i < recordCount; i++)
                    {
                        // chkItem is the checkbox in each dg1 row; DataKeys at the same index
                        // gives that row's id, which Gethy expands to its members.
                        CheckBox cb = (CheckBox)this.dg1.Items[i].FindControl("chkItem");
                        if (cb.Checked)
                        {
                            string ids = dg1.DataKeys[i].ToString();
                            List<PelneLor.Model.MemberInfo> listMemeberInfo = meminfobll.Gethy(Convert.ToInt32(ids));
                            foreach (PelneLor.Model.MemberInfo item in listMemeberInfo)
                            {
                                modelmeminfo.fUsableStamps = Convert.ToDecimal(item.fUsableStamps.ToString())
                                    - Convert.ToDecimal(txtdj.Text.Trim());
                                modelmeminfo.Uid = item.Uid;
                                mibll.Amenddj(modelmeminfo);
                                UInfoNoteModel.UserID = item.Uid;
                                UInfoNotebll.Create(UInfoNoteModel);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On any failure the exception text is written out and the response ends, so
                    // PageRight below is not reached; members charged before the failure keep
                    // their deduction.
                    Response.Write(ex.ToString());
                    Response.End();
                }
            }

            // Runs after whichever mode applied, including when the mode matched none of the
            // branches.
            bp.PageRight("扣除点券", "MemberAllList.aspx");
        }
        /// <summary>
        /// The three handlers only record the mode; nothing is deducted until Button1 is clicked.
        /// </summary>
        protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            this.ViewState["M"] = "1";
        }
        protected void RadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            this.ViewState["M"] = "2";
        }
        protected void RadioButton3_CheckedChanged(object sender, EventArgs e)
        {
            this.ViewState["M"] = "3";
        }
    }
}
