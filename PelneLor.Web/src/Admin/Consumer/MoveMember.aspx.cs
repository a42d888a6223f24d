/*
 * Moves members into the member rank chosen in DropDownList1. ViewState "M" holds the mode picked
 * by the radio buttons: "1" is all members, "2" is members of the ranks ticked in dg1, and "3" is
 * the comma-separated user names in TextBox1. A strId query of comma-separated UIDs selects mode 3
 * and fills the box with those users' names. On the button, each chosen member's UID goes through
 * Move, which writes the new group ID, and a confirmation follows.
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
    /// <summary>
    /// 移动会员：把全部会员、所选等级的会员或指定会员移到另一个会员等级
    /// </summary>
    public partial class MoveMember : System.Web.UI.Page
    {
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();

        UserCommon datab = new UserCommon();
        MemberRand dataCAa = new MemberRand();
        MemberInfo mlei = new MemberInfo();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // All-members mode is the default, and it must be stored here because
                // Button1_Click calls ToString on ViewState["M"], which would throw if the key
                // were absent.
                ViewState["M"] = "1";
                if (Request.QueryString["strId"] != null)
                {   //获得前台传递过来的参数
                    string[] iDobj = Request.QueryString["strId"].Split(',');
                    string name = "";
                    for (int i = 0; i < iDobj.Length; i++)
                    {
                        // A trailing comma, as in "5,8,", leaves an empty last entry, which is
                        // skipped. IDs with no user row add nothing, so the box ends up holding
                        // only names that were found, with the final comma trimmed.
                        if (!iDobj[i].Trim().Equals(""))
                        {
                            List<PelneLor.Model.UserCommon> Db = datab.GetListByColumn("UID", iDobj[i]);
                            if (Db.Count > 0)
                            {
                                name += Db[0].UserName + ",";
                            }
                        }
                    }
                    TextBox1.Text = name.TrimEnd(',');
                    RadioButton3.Checked = true;
                    ViewState["M"] = "3";
                }
                // The rank list and the drop-down are bound only on the first request. On
                // postback, dg1 items, checkbox states and the drop-down selection come back from
                // view state, and Button1_Click depends on that.
                grid();
            }
        }
        protected void grid()
        {
            dg1.DataSource = dataCAa.GetAll();
            dg1.DataBind();
            DropDownList1.DataSource = dataCAa.GetAll();
            DropDownList1.DataTextField = "Rank_name";
            DropDownList1.DataValueField = "Rank_ID";
            DropDownList1.DataBind();
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Only one mode value is stored at a time, so only one of these three blocks runs per
            // click.
            if (ViewState["M"].ToString() == "1")
            {
                DataTable dagsd = mlei.GetAll();
                for (int i = 0; i < dagsd.Rows.Count; i++)
                {
                    Move(Convert.ToInt32(dagsd.Rows[i]["UID"].ToString()));
                }
            }
            if (ViewState["M"].ToString() == "3")
            {
                string[] str = TextBox1.Text.Trim().Split(',');
                for (int i = 0; i < str.Length; i++)
                {
                    // Each comma-separated name is looked up by UserName. Names with no match are
                    // passed over, and only the first match's UID is moved.
                    List<PelneLor.Model.UserCommon> dd = datab.GetListByColumn("UserName", str[i]);
                    if (dd.Count > 0)
                    {
                        Move(dd[0].UID);
                    }
                }
            }
            if (ViewState["M"].ToString() == "2")
            {
                for (int i = 0; i < dg1.Items.Count; i++)
                {
                    CheckBox checkbox = (CheckBox)(dg1.Items[i].FindControl("chkItem"));
                    if (checkbox.Checked)
                    {
                        // For each ticked row, the row's data key is passed to Gethy as an
                        // integer, and every member it returns is moved.
                        foreach (PelneLor.Model.MemberInfo dd in mlei.Gethy(Convert.ToInt32(dg1.DataKeys[i])))
                        {
                            Move(Convert.ToInt32(dd.Uid));
                        }
                    }
                }
            }
            bp.PageRight("移动会员", "MemberAllList.aspx?UserType=0");
        }

        /// <summary>
        /// 把会员移到所选的会员等级
        /// </summary>
        /// <param name="uid">会员ID</param>
        private void Move(int uid)
        {
            PelneLor.Model.MemberInfo mf = new PelneLor.Model.MemberInfo();
            mf.Uid = uid;
            // Every call reads the current drop-down selection, so all members moved in one click
            // go to the same rank. Only Uid and uGroupId are set on the model handed to Amendhyz.
            mf.uGroupId = Convert.ToInt32(DropDownList1.SelectedValue);
            mlei.Amendhyz(mf);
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
    }
}
