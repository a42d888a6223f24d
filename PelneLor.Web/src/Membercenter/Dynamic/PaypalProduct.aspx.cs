/*
 * Edits an existing product auction or creates a new one from the member center. On first load, if
 * exactly one shop belongs to the session member, its category goes to the product picker. With a
 * Pro_ID query value, the page checks the update permission, fills the form from that auction
 * record and keeps the id in view state. Without one, it checks the add permission. On submit,
 * Button1_Click builds a Pro_Auction model from the form, then amends the record whose id is in
 * view state or creates a new one, and shows a result page.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.BLL;
using PelneLor.Model;

namespace PelneLor.Web.Membercenter.Dynamic
{
    public class PaypalProduct : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected TextBox txtpmc;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected PelneLor.Web.Admin.Control.SelectProduct SelectProduct1;
        protected Label lbselPro;
        protected CustomControls.DatePicker dpStart;
        protected CustomControls.DatePicker dpEnd;
        protected TextBox txtqpj;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox txtjjfd;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected TextBox txtbzj;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected TextBox txtpmms;
        protected Button Button1;

        /// <summary>
        /// Auction business object used on load (GetId) and on submit (Amend, Create).
        /// </summary>
        PelneLor.BLL.Pro_Auction dataCA = new PelneLor.BLL.Pro_Auction();
        /// <summary>
        /// Used only for its PageRight and PageError result pages.
        /// </summary>
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PelneLor.BLL.PelneLor_Shop unique_bll = new PelneLor.BLL.PelneLor_Shop();
                // Prefixing "0" turns a missing session value into "0", so the conversion gives 0
                // instead of failing; a stored 15 becomes "015", which is still 15.
                int MemID = System.Convert.ToInt32("0" + Session["MemberID"]);
                System.Collections.Generic.List<PelneLor.Model.PelneLor_Shop> unique_model = unique_bll.GetListByColumn("UID", MemID);
                // The category is applied only when exactly one shop row matches; with none or
                // several, the picker keeps its own DsType.
                if (unique_model.Count == 1)
                {
                    SelectProduct1.DsType = unique_model[0].Categories.Value.ToString();

                }
                if (Request["Pro_ID"] != null)
                {
                    if (!PowerTree.PowerPass.isPass("002002004", PowerTree.PowerPanel.PowerType.Update))
                    {
                        bp.PageError("对不起，你没有修改拍卖项的权限！", "../index.aspx");
                    }
                    // The fields below read the first row of this result; an id with no match
                    // leaves the list empty, and the [0] access throws.
                    System.Collections.Generic.List<PelneLor.Model.Pro_Auction> model = dataCA.GetId(System.Convert.ToInt32(Request["Pro_ID"]));

                    txtpmc.Text = model[0].Auc_ActName;
                    txtpmms.Text = model[0].AUc_ActDescription;
                    txtqpj.Text = model[0].Auc_Price.ToString();
                    txtjjfd.Text = model[0].Auc_PriceRange.ToString();
                    txtbzj.Text = model[0].Auc_Deposit.ToString();
                    // The stored times go through their string form before being set on the date
                    // pickers.
                    dpStart.Date = System.Convert.ToDateTime(model[0].Auc_StartTime.ToString());
                    dpEnd.Date = System.Convert.ToDateTime(model[0].Auc_EndTime.ToString());
                    SelectProduct1.PName = model[0].Auc_ProName;
                    SelectProduct1.PID = model[0].Pro_ID;
                    // The id kept here is what makes Button1_Click update instead of insert on a
                    // later postback.
                    ViewState["ID"] = Request.QueryString["Pro_ID"];
                }
                else
                {
                    if (!PowerTree.PowerPass.isPass("002002002", PowerTree.PowerPanel.PowerType.Add))
                    {
                        bp.PageError("对不起，你没有添加拍卖项的权限！", "../index.aspx");
                    }
                }
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // A product must be picked; otherwise only the marker label is set and nothing is
            // saved.
            if (SelectProduct1.PName == string.Empty || SelectProduct1.PName == null)
            {
                lbselPro.Text = " * 该项必填！";
            }
            else
            {
                PelneLor.Model.Pro_Auction dataM = new PelneLor.Model.Pro_Auction();
                dataM.Auc_ActName = txtpmc.Text.Trim();
                dataM.AUc_ActDescription = txtpmms.Text.Trim();
                dataM.Auc_StartTime = System.Convert.ToDateTime(dpStart.ChsDate);
                dataM.Auc_EndTime = System.Convert.ToDateTime(dpEnd.ChsDate);
                // Start price and price step have no empty-text fallback, unlike the deposit
                // below.
                dataM.Auc_Price = System.Convert.ToDecimal(txtqpj.Text);
                dataM.Auc_PriceRange = System.Convert.ToDecimal(txtjjfd.Text);
                // An empty deposit box is stored as 0.
                dataM.Auc_Deposit = txtbzj.Text == string.Empty ? 0 : System.Convert.ToDecimal(txtbzj.Text);
                dataM.Pro_ID = System.Convert.ToInt32(SelectProduct1.PID.ToString());
                // The publisher is the session member; the same "0" prefix turns a missing session
                // value into 0.
                dataM.PutoutID = System.Convert.ToInt32("0" + Session["MemberID"]);
                // Every auction saved from this page gets the fixed value 1 here.
                dataM.PutouttyID = 1;
                // Whether the view-state id was set on load decides between amend and create.
                if (ViewState["ID"] != null)
                {
                    dataM.Auc_ID = System.Convert.ToInt32(ViewState["ID"]);
                    // Amend counts as successful when it returns a positive number.
                    if (dataCA.Amend(dataM) > 0)
                    {
                        bp.PageRight("拍卖商品修改成功.", "Pro_Auction_List.aspx");
                    }
                    else
                    {
                        bp.PageError("修改拍卖商品操作失败！", "Pro_Auction_List.aspx");
                    }
                }
                else
                {
                    // Create is taken as successful only when it returns exactly 0; any other
                    // value shows the failure page.
                    if (dataCA.Create(dataM) == 0)
                    {
                        bp.PageRight("拍卖商品添加成功.<li><a href='Pro_Auction_Add.aspx'>继续添加拍卖商品</a></li>", "Pro_Auction_List.aspx");
                    }
                    else
                    {
                        bp.PageError("添加拍卖商品操作失败！", "Pro_Auction_List.aspx");
                    }
                }
            }
        }
    }
}
