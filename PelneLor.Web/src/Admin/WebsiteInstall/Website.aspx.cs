/*
 * Admin page for the site configuration record. On first load it copies the first WebsitePz
 * returned by Websitepz.GetAll into the form and keeps its WP_ID in ViewState. On submit it builds
 * a fresh model from the form and either amends that record or creates one. ViewState["ID"] is the
 * only link between the two requests, with an empty string meaning no record existed when the page
 * was first shown. Viewing and changing are checked against separate permission codes.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PelneLor.Web.Admin.WebsiteInstall
{
    public partial class Website : System.Web.UI.Page
    {
        global::Shop.Web.UI.BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("009001006", PowerTree.PowerPanel.PowerType.查看 ))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            if (!IsPostBack)
            {

                PelneLor.BLL.Websitepz bll = new PelneLor.BLL.Websitepz();
                List<PelneLor.Model.WebsitePz> model = bll.GetAll();
                // Set to empty before the lookup on every first load, so Button1_Click can tell a
                // loaded record from none.
                ViewState["ID"] = "";
                // Only the first record is shown, even if GetAll returns more.
                if (model.Count != 0)
                {
                    txtmc.Text = model[0].WP_Mc;
                    txtbt.Text = model[0].WP_Pt;
                    txtdh.Text = model[0].WP_Dh;
                    tbhttp.Text = model[0].SiteHttp;
                    txtcz.Text = model[0].WP_Cz;
                    txtyz.Text = model[0].WP_Email;
                    txtdz.Text = model[0].WP_Wzdz;
                    txtldz.Text = model[0].WP_Logdz;
                    txtbdz.Text = model[0].WP_WbanDZ;
                    txtpqxx.Text = model[0].WP_Bqxx;
                    txtgjc.Text = model[0].WP_Mgjc;
                    txtmms.Text = model[0].WP_Nms;
                    txtglms.Text = model[0].WP_Gbltms;
                    // The integer settings are turned into strings so they can select the radio
                    // item with the same value.
                    rbSiteModel.SelectedValue = model[0].WP_Ms.ToString();
                    rbWhetherSite.SelectedValue = model[0].WP_Gb.ToString();
                    txtgwms.Text = model[0].WP_Gbms;
                    rbWhetherBBS.SelectedValue = model[0].WP_Gblt.ToString();
                    rbWhetherShop.SelectedValue = model[0].WhetherShop.ToString();
                    rbWhetherSites.SelectedValue = model[0].WhetherSites.ToString();
                    txt_Content.Value = model[0].WP_yongfuxieyi;
                    ViewState["ID"] = model[0].WP_ID.ToString();
                }
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Saving needs its own permission, checked separately from the view permission in
            // Page_Load.
            if (!PowerTree.PowerPass.isPass("009001007", PowerTree.PowerPanel.PowerType.修改 ))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有修改网站配置的权限！", "../index.aspx");
            }
            PelneLor.BLL.Websitepz bll = new PelneLor.BLL.Websitepz();
            PelneLor.Model.WebsitePz model = new PelneLor.Model.WebsitePz();
            // All text fields are trimmed before saving.
            model.WP_Mc = txtmc.Text.Trim();
            model.WP_Pt = txtbt.Text.Trim();
            model.WP_Dh = txtdh.Text.Trim();
            model.WP_Cz = txtcz.Text.Trim();
            model.SiteHttp = tbhttp.Text.Trim();
            model.WP_Email = txtyz.Text.Trim();
            model.WP_Wzdz = txtdz.Text.Trim();
            model.WP_Logdz = txtldz.Text.Trim();
            model.WP_WbanDZ = txtbdz.Text.Trim();
            model.WP_Bqxx = txtpqxx.Text.Trim();
            model.WP_Mgjc = txtgjc.Text.Trim();
            model.WP_Nms = txtmms.Text.Trim();
            // Convert.ToInt32 needs each radio list to have a numeric selection; with nothing
            // selected SelectedValue is empty and the conversion throws a FormatException.
            model.WP_Ms = Convert.ToInt32(rbSiteModel.SelectedValue);
            model.WP_Gb = Convert.ToInt32(rbWhetherSite.SelectedValue);
            model.WP_Gbms = txtgwms.Text.Trim();
            model.WP_Gblt = Convert.ToInt32(rbWhetherBBS.SelectedValue);
            model.WP_Gbltms = txtglms.Text.Trim();
            // WP_GeneralID is always saved as 0 from this page.
            model.WP_GeneralID = 0;
            model.WhetherShop = Convert.ToInt32(rbWhetherShop.SelectedValue);
            model.WhetherSites = Convert.ToInt32(rbWhetherSites.SelectedValue);
            model.WP_yongfuxieyi = txt_Content.Value.Trim();
            // A non-empty id means the record loaded earlier is amended; Amend must return more
            // than zero for the success page, which returns to Website.aspx.
            if (ViewState["ID"].ToString() != string.Empty)
            {

                model.WP_ID = Convert.ToInt32(ViewState["ID"].ToString());
                if (bll.Amend(model)>0)
                {
                    bp = new global::Shop.Web.UI.BasePage();
                    bp.PageRight("修改成功。", "Website.aspx");
                }
                
            }else
            {
                // ViewState["ID"] is not set here, so it stays empty for later postbacks from the
                // same page view.
                bll.Create(model);
            }
        }
    }
}
