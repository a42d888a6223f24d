/*
 * Assigns administrators to one role by editing each administrator's comma-separated Admin_Role
 * list. On first load the Pro_ID query value is used as the role ID: the role's name and
 * description are shown, the ID is kept in ViewState, and grid places each administrator in
 * lbOption2 when their list already holds the ID and in lbOption otherwise. Selecting an entry in
 * either list stores its text, the administrator name, in strzy. Button3 then appends the role ID,
 * Button4 removes it, and both refill the lists from storage.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Model;
using System.Collections.Generic;
using PelneLor.BLL;

namespace PelneLor.Web.Admin.Consumer
{
    public partial class RoleMember : System.Web.UI.Page
    {
        private global::Shop.Web.UI.BasePage bp=null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("007002006", PowerTree.PowerControl.Const_Power_UpdatePower))
            {
                this.bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有设置此项的权限！", "../index.aspx");
            }

            if (!IsPostBack)
            {
                if (Request["Pro_ID"] != null)
                {
                    PelneLor.BLL.Role roleb = new PelneLor.BLL.Role();
                    List<PelneLor.Model.Role> bb = roleb.GetListByColumn("RoleID", Request["Pro_ID"].ToString());
                    Label3.Text = bb[0].RoleName.ToString();
                    Label4.Text = bb[0].Description;

                    // ViewState keeps the role ID across postbacks, because the query string is
                    // read only on first load while grid and both buttons need the ID.
                    ViewState["str"] = Request["Pro_ID"].ToString();
                    grid();
                }
            }
        }
        private void grid()
        {
            PelneLor.BLL.Role rl = new PelneLor.BLL.Role();
            List<PelneLor.Model.Role> rll = rl.GetListByColumn("RoleID", ViewState["str"].ToString());
            PelneLor.BLL.Administrators ad = new PelneLor.BLL.Administrators();
            List<PelneLor.Model.Administrators> adl = ad.GetList();
            foreach (PelneLor.Model.Administrators dmd in adl)
            {
                bool rem = false;
                // Tokens must match exactly. For role "4", a list "1,14" puts the administrator in
                // lbOption, while "1,4" puts them in lbOption2.
                foreach (string rd in dmd.Admin_Role.ToString().Split(','))
                {
                    if (rd.ToString() == ViewState["str"].ToString())
                    {
                        lbOption2.Items.Add(new ListItem(dmd.Admin_Name.ToString(), dmd.Admin_ID.ToString()));
                        rem = true;
                        break;
                    }
                }
                if (!rem) {
                    lbOption.Items.Add(new ListItem(dmd.Admin_Name.ToString(), dmd.Admin_ID.ToString()));
                }
            }
        }

        /// <summary>
        /// Looks the administrator up by name, takes the first match and appends the role ID, so
        /// "1" becomes "1,4". An empty list becomes ",4", and grid finds no match for its empty
        /// token.
        /// </summary>
        protected void Button3_Click(object sender, EventArgs e)
        {
            if (strzy != "")
            {
                PelneLor.BLL.Administrators ad = new PelneLor.BLL.Administrators();
                List<PelneLor.Model.Administrators> adl = ad.GetListByColumn("Admin_Name", strzy);
                ad.Amend(Convert.ToInt32(adl[0].Admin_ID.ToString()), "Admin_Role", adl[0].Admin_Role + "," + ViewState["str"].ToString());
            }
            // Both lists are cleared before grid runs, because grid only adds items. After each
            // change the page therefore shows the stored assignment.
            lbOption2.Items.Clear(); lbOption.Items.Clear(); grid();
        }

        /// <summary>
        /// An instance field, so it starts empty on every request. ASP.NET raises the list change
        /// events before the button click in the same postback, which is how a click sees the
        /// selection.
        /// </summary>
        string strzy = "";
        protected void ListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            strzy = lbOption.SelectedItem.ToString();
        }
        protected void lbOption2_SelectedIndexChanged(object sender, EventArgs e)
        {
            strzy = lbOption2.SelectedItem.ToString();
        }
        protected void Button4_Click(object sender, EventArgs e)
        {
            if (strzy != "")
            {
                PelneLor.BLL.Administrators ad = new PelneLor.BLL.Administrators();
                List<PelneLor.Model.Administrators> adl = ad.GetListByColumn("Admin_Name", strzy);
                string str = adl[0].Admin_Role.ToString();
                String[] ss = str.Split(',');
                string http = "";
                // Rebuilds the list without the role ID. Removing "4" from "1,4,7" gives "1" and
                // then "1,7". For "4,7" the first token is skipped, and the empty check keeps "7"
                // from gaining a leading comma.
                for (int i = 0; i < ss.Length; i++)
                {
                    if (ss[i].ToString() != ViewState["str"].ToString())
                    {
                        string str1 = ss[i].ToString();
                        if (i == 0)
                        {
                            http = str1;
                        }
                        else
                        {
                            if (http == "")
                            {
                                http = str1;
                            }
                            else
                            {
                                http = http + "," + str1;
                            }

                        }
                    }
                }
                ad.Amend(Convert.ToInt32(adl[0].Admin_ID.ToString()), "Admin_Role", http);
            }
            lbOption2.Items.Clear(); lbOption.Items.Clear(); grid();
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("RoleManage.aspx");
        }
    }
}
