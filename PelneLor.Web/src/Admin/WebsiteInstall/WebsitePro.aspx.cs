/*
 * Admin form for one site-wide WebsiteInfo settings record. On first load, after the permission
 * check, it reads all records and copies the first into the text boxes and radio lists. It also
 * keeps that record's WI_ID in ViewState["ID"], which is left empty when no record exists.
 * Button1_Click rebuilds a model from the controls. ViewState["ID"] then decides whether the click
 * updates the loaded record with Amend or adds a new one with Create. That view-state value is
 * what ties the postback back to the record shown on first load.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Shop.Web.UI;
using PelneLor.BLL;
using PelneLor.Model;

namespace PelneLor.Web.Admin.WebsiteInstall
{
    public class WebsitePro : System.Web.UI.Page
    {
        protected RadioButtonList gmsp;
        protected RadioButtonList yhlx;
        protected RadioButtonList bfje;
        protected RadioButtonList yhjgn;
        protected RadioButtonList syt;
        protected RadioButtonList tsyssy;
        protected RadioButtonList tsyss;
        protected TextBox txtxz;
        protected CompareValidator CompareValidator1;
        protected RadioButtonList rblOrderMether;
        protected TextBox txtsz;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox txtqz;
        protected TextBox txtdh;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected TextBox txtbm;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected TextBox txtszd;
        protected TextBox txtwz;
        protected Button Button1;

        global::Shop.Web.UI.BasePage bp = null;//出错提示类。
        protected void Page_Load(object sender, EventArgs e)
        {
            //判断是否有查看此页面的权限
            if (!PowerTree.PowerPass.isPass("009001008", PowerTree.PowerPanel.PowerType.check))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }

            if (!IsPostBack)
            {
                // Cleared before the lookup so that, with an empty table, Button1_Click sees ""
                // and takes the create path.
                this.ViewState["ID"] = "";
                PelneLor.BLL.WebsiteInfo bll = new PelneLor.BLL.WebsiteInfo();
                List<PelneLor.Model.WebsiteInfo> model = bll.GetAll();
                // Only the first record is shown and edited; any further records are never touched
                // by this page.
                if (model != null && model.Count > 0)
                {
                txtqz.Text = model[0].WI_Ddhqz;
                txtdh.Text = model[0].WI_Dh;
                txtszd.Text = model[0].WI_Dq;
                txtbm.Text = model[0].WI_Yzbm;
                txtwz.Text = model[0].WI_Wz;
                txtxz.Text = model[0].WI_Slxz.ToString();
                txtsz.Text = model[0].WI_Msslsz.ToString();
                // Each stored number becomes the selected item's value, so it must match one of
                // the item values declared in the markup.
                gmsp.SelectedValue = model[0].WI_Gm.ToString();
                yhlx.SelectedValue = model[0].WI_Spyhlx.ToString();
                bfje.SelectedValue = model[0].WI_DJ.ToString();
                yhjgn.SelectedValue = model[0].WI_Yh.ToString();
                syt.SelectedValue = model[0].WI_Yst.ToString();
                tsyss.SelectedValue = model[0].WI_Sy.ToString();
                tsyssy.SelectedValue = model[0].WI_Tsysy.ToString();
                rblOrderMether.SelectedValue = model[0].WI_GeldMode.ToString();
                this.ViewState["ID"] = model[0].WI_ID.ToString();
                }

            }

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            //判断是否有修改商品参数配置的权限
            if (!PowerTree.PowerPass.isPass("009001012", PowerTree.PowerPanel.PowerType.add))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有修改商品参数配置的权限！", "../index.aspx");
            }
            PelneLor.BLL.WebsiteInfo bll = new PelneLor.BLL.WebsiteInfo();
            PelneLor.Model.WebsiteInfo model = new PelneLor.Model.WebsiteInfo();
            model.WI_Gm = Convert.ToInt32(gmsp.SelectedValue);
            model.WI_Spyhlx = Convert.ToInt32(yhlx.SelectedValue);
            // An empty box is saved as 0, and the box itself shows "0" after the postback.
            if (txtsz.Text == string.Empty)
            {
                txtsz.Text = "0";
            }
            model.WI_Msslsz = Convert.ToDecimal(txtsz.Text.Trim());
            model.WI_Ddhqz = txtqz.Text.Trim();
            model.WI_Dh = txtdh.Text.Trim();
            model.WI_Dq = txtszd.Text.Trim();
            model.WI_Yzbm = txtbm.Text.Trim();
            model.WI_DJ = Convert.ToInt32(bfje.SelectedValue);
            if (txtxz.Text == string.Empty)
            {
                txtxz.Text = "0";
            }
            // Unlike WI_Msslsz above, which is parsed as a decimal, this field is parsed as an
            // integer.
            model.WI_Slxz = Convert.ToInt32(txtxz.Text.Trim());
            model.WI_Yh = Convert.ToInt32(yhjgn.SelectedValue);
            model.WI_Yst = Convert.ToInt32(syt.SelectedValue);
            model.WI_Sy = Convert.ToInt32(tsyss.SelectedValue);
            model.WI_Tsysy = Convert.ToInt32(tsyssy.SelectedValue);
            model.WI_Wz = txtwz.Text.Trim();
            // The store id is always written as 1.
            model.WI_StoreId = 1;
            model.WI_GeldMode = Convert.ToInt32(rblOrderMether.SelectedValue);
            // A non-empty ID means a record was loaded on first request, so it is updated in
            // place.
            if (this.ViewState["ID"].ToString() != "")
            {
                model.WI_ID = Convert.ToInt32(this.ViewState["ID"].ToString());
                // The success message and redirect appear only when Amend returns a count above
                // zero.
                if (bll.Amend(model) > 0)
                {
                    bp = new global::Shop.Web.UI.BasePage();
                    bp.PageRight("修改成功。", "WebsitePro.aspx");
                }
            }
            else
            {
                // With no record loaded, a new one is created and no message is shown.
                bll.Create(model);
            }

        }
    }
}
