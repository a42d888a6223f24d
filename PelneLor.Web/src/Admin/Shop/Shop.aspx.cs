/*
 * Shows one shop's details, its owner's contact data and its editable settings, and saves changes.
 * The first GET requires a numeric ID and loads the single shop with that SID into labels, the
 * category list, two text boxes and a seven-item check list. It also stores the ID in Btn1's
 * CommandArgument, where the save handler reads it back on postback. Attribute holds six
 * comma-separated flags and State is a separate flag. The check list shows them together, with
 * State at position 3, and the save handler splits them apart again before calling Amend.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Data.SqlClient;

using PelneLor;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using PowerTree;

namespace PelneLor.Web.Admin.Shop
{
    public class Shop : System.Web.UI.Page
    {
        protected Label lbtilte;
        protected Label Label1;
        protected Label Label2;
        protected Label Label6;
        protected Label Label3;
        protected Label Label4;
        protected Label Label7;
        protected Label Label8;
        protected Label Label9;
        protected Label Label10;
        protected Label Label11;
        protected DropDownList DropDownList1;
        protected TextBox TextBox1;
        protected TextBox TextBox2;
        protected Label Label5;
        protected CheckBoxList CheckBoxList1;
        protected Button Btn1;
        protected Button Btn2;

        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        PelneLor.BLL.PelneLor_Shop sBll = new PelneLor.BLL.PelneLor_Shop();
        static int sid = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            ///设置权限
            if (!PowerPass.isPass("014003001", PowerTree.PowerPanel.PowerType.查看权限))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看店铺信息的权限！", "../index.aspx");
            }

            // Without edit permission the page still loads, but the save button is disabled with
            // the reason as its tooltip.
            if (!PowerPass.isPass("014003004", PowerTree.PowerPanel.PowerType.编辑权限))
            {
                Btn1.Enabled = false;
                Btn1.ToolTip = "对不起，你没有修改店铺信息的权限！";
            }
            if (!Page.IsPostBack)
            {
                if (PelneLor.Common.WebUtility.isNumeric(Request.QueryString["ID"]))
                {
                    int sID = Convert.ToInt32(Request.QueryString["ID"]);
                    sid = sID;
                    BindShopInfo(sID);
                }
                else
                {
                    // A missing or non-numeric ID shows an error instead of loading anything.
                    bp.PageError("没有找到指定的店铺信息！", "");
                }
            }
        }
        private void BindShopInfo(int sID)
        {
            List<PelneLor.Model.PelneLor_Shop> s = sBll.GetListByColumn("SID", sID);
            // Only exactly one matching shop is bound; zero or several leave the form empty.
            if (s.Count == 1)
            {
                PelneLor.BLL.UserCommon common = new PelneLor.BLL.UserCommon();
                SqlDataReader reader = common.GetRealName(Convert.ToInt32(s[0].UID));
                // If the user query returns several rows, the last row's values remain in the
                // labels.
                while (reader.Read())
                {
                    Label7.Text = reader["cHomePhone"].ToString();
                    Label8.Text = reader["post"].ToString();
                    Label9.Text = reader["cMobilePhone"].ToString();
                    Label10.Text = reader["UEmail"].ToString();
                    Label11.Text = reader["cAddrInfo"].ToString();

                }
                reader.Dispose();
                reader.Close();
                // The ID kept here survives the postback through ViewState, and Btn1_Click reads
                // the shop ID from it.
                Btn1.CommandArgument = sID.ToString();
                BindDropDownList(DropDownList1, Convert.ToInt32(s[0].ShopType));
                Label1.Text = s[0].ShopName;
                Label2.Text = s[0].AddTime.ToString();
                Label6.Text = s[0].PrestigeRank.ToString();

                Label3.Text = "";

                Label4.Text = s[0].VisitNo.ToString();
                // A non-numeric State counts as 0, which shows 否 and leaves the check box at
                // position 3 cleared.
                int stateValue = PelneLor.Common.WebUtility.isNumeric(s[0].State) ? Convert.ToInt32(s[0].State) : 0;
                Label5.Text = (stateValue == 1) ? "是" : "否";
                TextBox1.Text = s[0].PrestigeRank.ToString();
                TextBox2.Text = s[0].VisitNo.ToString();

                //绑定六种属性
                string Attribute = s[0].Attribute;
                // A null Attribute makes Split throw.
                string[] att_arr = Attribute.Split(new char[] { ',' });
                BindCheckBoxList(CheckBoxList1, att_arr, stateValue);
            }
        }
        /// <summary>
        /// 绑定属性
        /// </summary>
        /// <param name="cbl">CheckBoxList</param>
        /// <param name="arr">子项</param>
        /// <param name="bl">是否满意</param>
        private void BindCheckBoxList(CheckBoxList cbl, string[] arr, int bl)
        {
            // Binding is skipped unless the list has seven items and the array six. Item 3 shows
            // the state flag, items 0–2 take arr[0..2] and items 4–6 take arr[3..5]. For example,
            // "1,0,0,2,0,1" with state 1 checks items 0, 3, 4 and 6. Any value above 0 checks its
            // box, and a non-numeric entry throws.
            if (cbl.Items.Count == 7)
            {
                if (arr.Length != 6)
                    return;
                for (int i = 0; i < cbl.Items.Count; i++)
                {

                    if (i < 3)
                    {
                        if (Convert.ToInt32(arr[i]) > 0)
                            cbl.Items[i].Selected = true;
                        else
                            cbl.Items[i].Selected = false;
                    }
                    else if (i == 3)
                    {
                        if (bl == 1)
                            cbl.Items[i].Selected = true;
                        else
                            cbl.Items[i].Selected = false;
                    }
                    else
                    {
                        if (Convert.ToInt32(arr[i - 1]) > 0)
                            cbl.Items[i].Selected = true;
                        else
                            cbl.Items[i].Selected = false;
                    }
                }
            }
        }
        private string getCheckBoxListValue(CheckBoxList cbl)
        {
            string result = "";
            // Reverses BindCheckBoxList: it skips item 3 and writes 1 or 0 for the other six, so
            // the example above saves as "1,0,0,1,0,1". A list without seven items gives an empty
            // string.
            if (cbl.Items.Count == 7)
            {
                for (int i = 0; i < cbl.Items.Count; i++)
                {
                    if (i == 3)
                        continue;
                    result += cbl.Items[i].Selected ? ("1" + ",") : ("0" + ",");
                }
                result = result.TrimEnd(new char[] { ',' });
            }
            return result;
        }
        private void BindDropDownList(DropDownList ddl, int TypeID)
        {
            PelneLor.BLL.ShopCategory sc = new PelneLor.BLL.ShopCategory();
            List<PelneLor.Model.ShopCategory> scs = sc.GetAll();
            ListItem li = null;
            ddl.Items.Clear();
            foreach (PelneLor.Model.ShopCategory c in scs)
            {
                li = new ListItem();
                li.Value = c.scID.ToString();
                li.Text = c.scName;
                // The category whose scID equals the shop's type is preselected; if none matches,
                // the first item shows as selected.
                if (TypeID == c.scID)
                {
                    li.Selected = true;
                }
                ddl.Items.Add(li);
                li = null;
            }

        }
        protected void Btn1_Click(object sender, EventArgs e)
        {
            // A missing or non-numeric CommandArgument gives -1, which matches no shop and leads
            // to the error page.
            int id = getID((Button)sender);
            List<PelneLor.Model.PelneLor_Shop> ss = sBll.GetListByColumn("SID", id);
            if (ss.Count == 1)
            {
                ss[0].ShopType = Convert.ToInt32(DropDownList1.SelectedValue);
                // Non-numeric text in either box makes Convert.ToInt32 throw here, outside the try
                // block.
                ss[0].PrestigeRank = Convert.ToInt32(TextBox1.Text.Trim());
                ss[0].VisitNo = Convert.ToInt32(TextBox2.Text.Trim());
                // The state comes only from item 3, which getCheckBoxListValue leaves out of
                // Attribute.
                ss[0].State = CheckBoxList1.Items[3].Selected ? 1 : 0;
                ss[0].Attribute = getCheckBoxListValue(CheckBoxList1);
                try
                {
                    sBll.Amend(ss[0]);
                    bp.PageRight("店铺信息修改成功！", "ShopManager.aspx");

                }
                catch (System.Threading.ThreadAbortException)
                {
                    throw;
                }
                catch
                {
                    bp.PageError("店铺信息修改失败！", "Shop.aspx?ID=" + id);
                }
            }
            else
            {
                bp.PageError("店铺信息修改失败！", "Shop.aspx?ID=" + id);
            }
        }
        private int getID(Button btn)
        {
            int ID = -1;
            if (PelneLor.Common.WebUtility.isNumeric(btn.CommandArgument))
            {
                ID = Convert.ToInt32(btn.CommandArgument);
            }
            return ID;
        }
        protected void Btn2_Click(object sender, EventArgs e)
        {
            // endResponse set to true stops the rest of the page from running after the redirect.
            Response.Redirect("ShopManager.aspx", true);
        }
    }
}
