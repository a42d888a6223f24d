/*
 * Admin form that edits one shop's announcement, chosen by the ID query value, which is matched
 * against the shop's SID. First load fills in the shop number and the current announcement. When
 * the ID is missing or matches no shop, the user is sent back to the referring page. Submitting
 * writes the text back and returns to the announcement list.
 */
using PowerTree;
using Shop.Web.UI;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.BLL;

namespace PelneLor.Web.Admin.Shop
{
    public class AfficheOperation : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox txtShopNo;
        protected System.Web.UI.WebControls.TextBox txtAffiche;
        protected System.Web.UI.WebControls.Button btnSubmit;

        BasePage bp = null;
        PelneLor_Shop B_Shop = new PelneLor_Shop();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Every request, postbacks included, needs the modify right for this permission code.
            if (!PowerTree.PowerPass.isPass("014004004", PowerTree.PowerPanel.PowerType.修改))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有修改公告的权限！", "../index.aspx");
            }
            #region 页面加载
            if (!IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request.QueryString["ID"]))
                {
                    // Looks shops up by SID and uses the first match.
                    List<PelneLor.Model.PelneLor_Shop> shopList = B_Shop.GetListByColumn("SID", Convert.ToInt32(Request.QueryString["ID"]));
                    if (shopList.Count > 0)
                    {
                        txtShopNo.Text = shopList[0].ShopNum.ToString();
                        txtAffiche.Text = shopList[0].Affiche;
                    }
                    else
                    {
                        Response.Redirect(Request.UrlReferrer.ToString());
                    }
                }
                else
                {
                    Response.Redirect(Request.UrlReferrer.ToString());
                }
            }
            #endregion
        }


        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            #region 结果提交
            try
            {
                // The ID is read again from the query string, which stays on the URL across the
                // postback.
                int id = Convert.ToInt32(Request.QueryString["ID"]);
                // The announcement text is stored as entered, without trimming.
                B_Shop.Amend(id, "Affiche", txtAffiche.Text);
                // A missing page value converts to 0, so the list then opens with page=0.
                PelneLor.Common.alert.showAndGo("修改公告成功", "Affiche.aspx?page=" + Convert.ToInt32(Request.QueryString["page"]));
            }
            catch
            {
                // Any exception in the conversions or the update shows the failure alert instead
                // of redirecting.
                PelneLor.Common.alert.showOnly("修改公告失败");
            }
            #endregion
        }
    }
}
