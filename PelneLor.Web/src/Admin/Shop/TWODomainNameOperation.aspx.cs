/*
 * Edits a shop's second-level domain name. First load reads the shop by the ID query value, fills
 * the boxes and keeps the start of the shop's Attribute string in ViewState. Submit rejects a
 * domain already used by another shop. It then writes the domain and rebuilds Attribute by
 * appending the chosen radio value to the saved prefix.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PowerTree;
using PelneLor.Common;
using PelneLor.BLL;

namespace PelneLor.Web.Admin.Shop
{
public class TWODomainNameOperation : System.Web.UI.Page
{
    protected TextBox txtShopNo;
    protected TextBox txtTWODomainName;
    protected RadioButtonList rbtUse;
    protected TextBox txtAddDate;
    protected Button btnSubmit;
    PelneLor.BLL.PelneLor_Shop B_Shop = new PelneLor.BLL.PelneLor_Shop();
    global::Shop.Web.UI.BasePage bp = null;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!PowerPass.isPass("014004004", PowerPanel.PowerType.Edit))
        {
            bp = new global::Shop.Web.UI.BasePage();
            bp.PageError("对不起，你没有修改域名信息的权限！", "../index.aspx");
        }
        if (!IsPostBack)
        {
            // A missing ID, or an ID with no matching shop, sends the user back to the referring
            // page.
            if (!String.IsNullOrEmpty(Request.QueryString["ID"]))
            {
                List<PelneLor.Model.PelneLor_Shop> comlist = B_Shop.GetListByColumn("SID", Convert.ToInt32(Request.QueryString["ID"]));
                if (comlist.Count > 0)
                {
                    txtShopNo.Text = comlist[0].ShopNum.ToString();
                    txtTWODomainName.Text = comlist[0].TWODomainName;
                    // Submit appends the radio value to this ten-character prefix, while element 5
                    // of the comma split seeds the radio. For example, if Attribute were
                    // "1,0,0,0,0,1", the prefix "1,0,0,0,0," plus the new value rebuilds it. A
                    // string shorter than ten characters makes Substring throw.
                    ViewState["Attribute"] = comlist[0].Attribute.Substring(0, 10);
                    rbtUse.Text = comlist[0].Attribute.Split(',')[5];
                    txtAddDate.Text = comlist[0].AddTime.ToString();
                }
                else { Response.Redirect(Request.UrlReferrer.ToString()); }
            }
            else { Response.Redirect(Request.UrlReferrer.ToString()); }
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // Only shops with a different SID count, so saving the shop's own unchanged domain passes
        // this check.
        if (B_Shop.GetListByColumn("TWODomainName", txtTWODomainName.Text).Exists(delegate(PelneLor.Model.PelneLor_Shop s) { return s.SID != Convert.ToInt32(Request.QueryString["ID"]); }))
        {
            alert.showOnly("二级域名以存在");
            return;
        }
        try
        {
            int SID = Convert.ToInt32(Request.QueryString["ID"]);
            // The two Amend calls are separate. If the second throws, the domain change from the
            // first is already saved before the failure alert.
            B_Shop.Amend(SID, "TWODomainName", txtTWODomainName.Text);
            B_Shop.Amend(SID, "Attribute", ViewState["Attribute"] + rbtUse.Text);
            // The page query value is carried back to the list, and a missing value becomes 0.
            alert.showAndGo("修改二级域名成功", "TWODomainName.aspx?page=" + Convert.ToInt32(Request.QueryString["page"]));
        }
        catch { alert.showOnly("修改二级域名失败"); }
    }
}
}
