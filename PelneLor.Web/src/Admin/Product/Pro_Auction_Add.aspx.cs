/*
 * Admin page that creates a new auction entry for a product, or edits an existing one. On first
 * load, a Pro_ID query value above zero switches to edit mode: after an edit-permission check, the
 * stored record fills the form and its id is kept in Button1's CommandArgument. Otherwise an
 * add-permission check runs instead. On save, that CommandArgument decides whether dataCA.Amend
 * updates the record or dataCA.Create inserts a new one, and bp shows the outcome with a link back
 * to the auction list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;
using Shop.Web.UI;
using PelneLor.Common;
using PowerTree;

namespace PelneLor.Web.Admin.Product
{
public class Pro_Auction_Add : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.TextBox txtpmc;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected PelneLor.Web.Admin.Control.SelectProduct SelectProduct1;
    protected System.Web.UI.WebControls.Label lbselPro;
    protected CustomControls.DatePicker dpStart;
    protected CustomControls.DatePicker dpEnd;
    protected System.Web.UI.WebControls.TextBox txtqpj;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
    protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
    protected System.Web.UI.WebControls.TextBox txtjjfd;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
    protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
    protected System.Web.UI.WebControls.TextBox txtbzj;
    protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
    protected System.Web.UI.WebControls.TextBox txtpmms;
    protected System.Web.UI.WebControls.Button Button1;

    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {
            SelectProduct1.DsType = "5"; 
            // Prefixing "0" lets a missing Pro_ID parse as 0 (add mode) instead of throwing;
            // Pro_ID=12 becomes "012", which is 12.
            int pmc_id =Convert .ToInt32("0"+ Request.QueryString["Pro_ID"]);
            if (pmc_id > 0)
            {
                if (!PowerPass.isPass("002002004", PowerTree.PowerPanel.PowerType.Edit))
                {
                    bp.PageError("对不起，你没有修改拍卖项的权限！", "../index.aspx");
                }
                // Edit mode reads mod[0], so it needs the lookup to return at least one record.
                List<PelneLor.Model.Pro_Auction> mod = dataCA.GetId(Convert.ToInt32(Request["Pro_ID"]));

                txtpmc.Text = mod[0].Auc_ActName;
                txtpmms.Text = mod[0].AUc_ActDescription;
                txtqpj.Text = mod[0].Auc_Price.ToString ();
                txtjjfd.Text = mod[0].Auc_PriceRange.ToString();
                txtbzj.Text = mod[0].Auc_Deposit.ToString();
                dpStart.Date = Convert .ToDateTime(mod[0].Auc_StartTime.ToString());
                dpEnd.Date = Convert.ToDateTime(mod[0].Auc_EndTime.ToString());
                SelectProduct1.PName =mod[0].Auc_ProName;
                SelectProduct1.PID = mod[0].Pro_ID;
                // Carries the id into Button1_Click, where a nonzero value means update rather
                // than insert.
                Button1.CommandArgument = pmc_id.ToString();
            }
            else
            {
                if (!PowerPass.isPass("002002002", PowerTree.PowerPanel.PowerType.Add))
                {
                    bp.PageError("对不起，你没有添加拍卖项的权限！", "../index.aspx");
                }
            }

        }
    }
    #region 属性 
    /// <summary>
    /// 拍卖对象
    /// </summary>
    PelneLor.BLL.Pro_Auction dataCA = new PelneLor.BLL.Pro_Auction();

    /// <summary>
    /// Used only to render the success or error result pages.
    /// </summary>
    BasePage bp = new BasePage();

    #endregion



    #region 事件 
    protected void Button1_Click(object sender, EventArgs e)
    {
        Button btn = (Button)sender;
        // In add mode CommandArgument is empty, so "0" plus empty parses to 0.
        int  auc_id = Convert.ToInt32("0"+btn.CommandArgument);

        // A product must be picked; otherwise nothing is saved and only the required marker is
        // shown.
        if (SelectProduct1.PName == string.Empty || SelectProduct1.PName == null)
        {
            lbselPro.Text = " * 该项必填！";
        }
        else
        {
            PelneLor.Model.Pro_Auction mod = null;
            if (auc_id > 0)
            {
                List<PelneLor.Model.Pro_Auction> lsauc = dataCA.GetId(auc_id);
                // If the lookup does not return exactly one record, a blank model is filled
                // instead, so any field not set from the form keeps its default; Auc_ID is still
                // assigned below, so Amend targets auc_id.
                if (lsauc.Count == 1)
                    mod = lsauc[0];
                else
                    mod = new PelneLor.Model.Pro_Auction();
            }
            else
            {
                mod = new PelneLor.Model.Pro_Auction();
            }
            mod.Auc_ActName = txtpmc.Text.Trim();
            mod.AUc_ActDescription = txtpmms.Text.Trim();
            mod.Auc_StartTime = Convert.ToDateTime(dpStart.ChsDate.ToString());
            mod.Auc_EndTime =   Convert.ToDateTime(dpEnd.ChsDate.ToString());
            mod.Auc_Price =Convert .ToDecimal (txtqpj.Text.ToString ());
            mod.Auc_PriceRange =Convert .ToDecimal(txtjjfd.Text.ToString ());
            // The deposit is optional and an empty box stores 0; the price fields have no such
            // fallback, and Convert.ToDecimal throws on empty or non-numeric text.
            mod.Auc_Deposit = txtbzj.Text ==string.Empty?0:(Convert.ToDecimal(txtbzj.Text.ToString()));
            mod.Pro_ID = Convert.ToInt32(SelectProduct1.PID.ToString());
            // Only new auctions record the publishing admin; without a logged-in admin the handler
            // returns silently and nothing is saved.
            if (auc_id == 0)
            {
                AdminInfo adinfo = AdministrorManager.Get();
                if (adinfo != null)
                    mod.PutoutID = adinfo.AdminID;
                else
                    return;
                mod.PutouttyID = 0;
            }

            //修改

            #region 编辑
            if (auc_id > 0)
            {
                mod.Auc_ID = auc_id;
                // A result above zero from Amend is taken as a successful update.
                if (dataCA.Amend(mod) > 0)
                    bp.PageRight("拍卖商品修改成功.", "Pro_Auction_List.aspx");
                else
                    bp.PageError("修改拍卖商品操作失败！", "Pro_Auction_List.aspx");
            }
            #endregion
            #region 新增
            else
            {
                // Here a Create result of 0 counts as success, and the success page adds a link to
                // add another auction.
                if (dataCA.Create(mod) == 0)
                    bp.PageRight("拍卖商品添加成功." + "<li><a href='Pro_Auction_Add.aspx'>继续添加拍卖商品</a></li>", "Pro_Auction_List.aspx");

                else
                    bp.PageError("添加拍卖商品操作失败！", "Pro_Auction_List.aspx");

            }
            #endregion
        }



    }
    #endregion




}
}
