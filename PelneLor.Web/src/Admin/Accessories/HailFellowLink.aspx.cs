/*
 * Edits one friendly-link record chosen by the ID query parameter. The first GET loads the record
 * into the form fields. The save button loads the same record again, overwrites only the editable
 * fields and the update time, and saves it through Amend, so fields not on the form keep their
 * stored values.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PowerTree;
using Shop.Web.UI;

namespace PelneLor.Web.Admin.Accessories
{
    /// <summary>
    /// 修改友情链接，审核状态由管理员设置
    /// </summary>
    public partial class HailFellowLink : System.Web.UI.Page
    {
        BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerPass.isPass("013008004", PowerPanel.PowerType.update))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有修改友情链接的权限！", "../index.aspx");
            }
            // Postbacks skip this block so the user's edits are not replaced by the stored values;
            // a missing or unmatched ID leaves the form empty.
            if (!IsPostBack && Request.QueryString["ID"] != null)
            {
                PelneLor.BLL.HailFellowLink hfinkLink = new PelneLor.BLL.HailFellowLink();
                List<PelneLor.Model.HailFellowLink> hflinkInfo = hfinkLink.GetListByColumn("ID", Request.QueryString["ID"]);
                if (hflinkInfo.Count > 0)
                {
                    tbSiteName.Text = hflinkInfo[0].SiteName;
                    tbSiteUrl.Text = hflinkInfo[0].SiteUrl;
                    tbSiteLogo.Text = hflinkInfo[0].SiteLogo;
                    tbLevel.Text = hflinkInfo[0].SiteLevel.ToString();
                    tbSiteSynopsis.Text = hflinkInfo[0].SiteContent;
                    rbLinkType.SelectedValue = hflinkInfo[0].SiteLinkType.ToString();
                    rbState.SelectedValue = hflinkInfo[0].SiteState.ToString();
                    tbOnclick.Text = hflinkInfo[0].SiteOnClick.ToString();
                }
            }
        }

        /// <summary>
        /// 保存修改：发布者、发布者类型仍为原来的
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            PelneLor.BLL.HailFellowLink hfinkLink = new PelneLor.BLL.HailFellowLink();
            // Indexing [0] throws when no record matches the ID, so saving only works for an
            // existing record.
            PelneLor.Model.HailFellowLink hfinkModel = hfinkLink.GetListByColumn("ID", Request.QueryString["ID"])[0];
            hfinkModel.SiteName = tbSiteName.Text;
            hfinkModel.SiteUrl = tbSiteUrl.Text;
            hfinkModel.SiteLogo = tbSiteLogo.Text;
            // An empty level or click count is stored as 0; any other text that is not a whole
            // number makes Convert.ToInt32 throw.
            hfinkModel.SiteLevel = tbLevel.Text == string.Empty ? 0 : Convert.ToInt32(tbLevel.Text);
            hfinkModel.SiteContent = tbSiteSynopsis.Text;
            hfinkModel.SiteLinkType = Convert.ToInt32(rbLinkType.SelectedValue);
            hfinkModel.SiteState = Convert.ToInt32(rbState.SelectedValue);
            hfinkModel.SiteOnClick = tbOnclick.Text == string.Empty ? 0 : Convert.ToInt32(tbOnclick.Text);
            hfinkModel.Update = DateTime.Now;//修改时间
            hfinkLink.Amend(hfinkModel);
            bp = new BasePage();
            bp.PageRight("友情链接修改成功。", "HailFellowLinkList.aspx");
        }
    }
}
