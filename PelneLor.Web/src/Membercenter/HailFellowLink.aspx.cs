/*
 * Adds or edits one friend-link record for the logged-in member. On the first request with an ID
 * in the query string, Page_Load reads that record and copies its fields into the form.
 * Button1_Click later builds a model from the form and either amends that same record (ID present)
 * or creates a new one, then shows a success page pointing at HailFellowLinkList.aspx. Every saved
 * link is stamped with the session member as publisher and publisher type 1, which is what the
 * list page filters on.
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
namespace PelneLor.Web.Membercenter
{
    public class HailFellowLink : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox tbSiteName;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected TextBox tbSiteUrl;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected TextBox tbSiteLogo;
        protected TextBox tbLevel;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected TextBox tbSiteSynopsis;
        protected RadioButtonList rbLinkType;
        protected RadioButtonList rbState;
        protected TextBox tbOnclick;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Button Button1;

        global::Shop.Web.UI.BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["ID"] != null)
                {
                    PelneLor.BLL.HailFellowLink hfinkLink = new PelneLor.BLL.HailFellowLink();
                    // The ID is passed as it stands; when no record matches, the form simply stays
                    // empty.
                    List<PelneLor.Model.HailFellowLink> hflinkInfo = hfinkLink.GetListByColumn("ID", Request.QueryString["ID"]);
                    if (hflinkInfo.Count > 0)
                    {
                        tbSiteName.Text = hflinkInfo[0].SiteName;
                        tbSiteUrl.Text = hflinkInfo[0].SiteUrl;
                        tbSiteLogo.Text = hflinkInfo[0].SiteLogo;
                        tbLevel.Text = hflinkInfo[0].SiteLevel.ToString();
                        tbSiteSynopsis.Text = hflinkInfo[0].SiteContent;
                        rbLinkType.SelectedValue = hflinkInfo[0].SiteLinkType.ToString ();
                        rbState.SelectedValue = hflinkInfo[0].SiteState.ToString ();
                        tbOnclick.Text = hflinkInfo[0].SiteOnClick.ToString();
                    }
                    // The referring URL is kept in ViewState across postbacks, or an empty string
                    // when the browser sent none.
                    ViewState["URL"] = Request.UrlReferrer != null ? Request.UrlReferrer.ToString() : string.Empty;
                }
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            PelneLor.BLL.HailFellowLink hfinkLink = new PelneLor.BLL.HailFellowLink();
            PelneLor.Model.HailFellowLink hfinkModel = new PelneLor.Model.HailFellowLink();
             hfinkModel.SiteName = tbSiteName.Text;
             hfinkModel.SiteUrl = tbSiteUrl.Text;
             hfinkModel.SiteLogo=tbSiteLogo.Text;
             // Empty level and click-count boxes become 0; any other text goes through
             // Convert.ToInt32, so it must be a whole number.
             hfinkModel.SiteLevel = tbLevel.Text == string.Empty ? 0 : Convert.ToInt32(tbLevel.Text);
             hfinkModel.SiteContent=tbSiteSynopsis.Text;
             hfinkModel.SiteLinkType = Convert.ToInt32(rbLinkType.SelectedValue);
             hfinkModel.SiteState = Convert.ToInt32(rbState.SelectedValue);
             hfinkModel.SiteOnClick = tbOnclick.Text == string.Empty ? 0 : Convert.ToInt32(tbOnclick.Text);
             // The publisher is the logged-in member, so Session["MemberID"] must hold an integer
             // when the button is clicked.
             hfinkModel.PutoutID = Convert.ToInt32(Session["MemberID"].ToString());//发布者ID
             hfinkModel.PutoutTyID = 1;//发布者类型 改为前台
            if (Request.QueryString["ID"] != null)
            {
                hfinkModel.Update = DateTime.Now;//修改时间
                hfinkModel.ID = Convert.ToInt32(Request.QueryString["ID"]);
                // The stored row is read again only to copy its Aread value. An edit therefore
                // keeps that field while every other column is replaced by the form's values, and
                // this expects the ID to match a row.
                List<PelneLor.Model.HailFellowLink> htmllist = hfinkLink.GetListByColumn("ID", Request.QueryString["ID"].ToString());
                hfinkModel.Aread = htmllist[0].Aread;
                hfinkLink.Amend(hfinkModel);
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageRight("友情链情修改成功。", "HailFellowLinkList.aspx");
                // The text boxes are emptied after saving, so the form does not keep the saved
                // values.
                tbSiteName.Text = string.Empty;
                tbSiteUrl.Text = string.Empty;
                tbSiteLogo.Text = string.Empty;
                tbLevel.Text = string.Empty;
                tbSiteSynopsis.Text = string.Empty;
                tbOnclick.Text = string.Empty;
            }
            else
            {
                // A new link starts with an empty Aread value and no Update time.
                hfinkModel.Aread = "";
                hfinkLink.Create(hfinkModel);
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageRight("友情链接添成功。<li><a href='HailFellowLink.aspx'>继续添加</a></li>", "HailFellowLinkList.aspx");
                tbSiteName.Text = string.Empty;
                tbSiteUrl.Text = string.Empty;
                tbSiteLogo.Text = string.Empty;
                tbLevel.Text = string.Empty;
                tbSiteSynopsis.Text = string.Empty;
                tbOnclick.Text = string.Empty;
            }

        }
    }
}
