/*
 * Lists shops page by page for review of their second-level domain names, and lets an
 * administrator clear a shop's domain or flip its approval flag. Page_Load checks the view
 * permission, wires the pager event and shows page 1 on the first visit. Later pages arrive
 * through PageNavigator1_OnPageChange, which reloads through StartLoad. Row buttons post back to
 * LBT_OnClick, which checks the matching permission, writes through the shared sBll and then
 * reloads the page the pager is showing, so the repeater reflects the change.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using PowerTree;
using PelneLor.BLL;
using PelneLor.Web.Admin.Control;

namespace PelneLor.Web.Admin.Shop
{
    public partial class TWODomainName : System.Web.UI.Page
    {
        /// <summary>
        /// One business-layer instance serves listing, deleting and toggling within a request.
        /// </summary>
        private PelneLor.BLL.PelneLor_Shop sBll = new PelneLor.BLL.PelneLor_Shop();
        /// <summary>
        /// Created only when a permission check fails, to show the error page.
        /// </summary>
        global::Shop.Web.UI.BasePage bp = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("014004000", PowerPanel.PowerType.view))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            // Wired on every request, postbacks included, because event handlers are not kept
            // between requests; without it a page change would never reach StartLoad.
            this.PageNavigator1.OnPageChange += new PageChangeHandler(PageNavigator1_OnPageChange);
            if (!this.Page.IsPostBack)
            {
                // Only the first visit binds page 1; on a postback the pager event or LBT_OnClick
                // does the reload.
                StartLoad(1);
            }
        }
        void PageNavigator1_OnPageChange(object send, int nPageIndex)
        {
            StartLoad(nPageIndex);
        }
        protected void StartLoad(int PageIndex)
        {
            int count = 0;
            int PageCount = 0;
            // Asks the shop layer for page PageIndex of shops matched on the State column with 0,
            // and receives the total record count and page count through the out parameters.
            List<PelneLor.Model.PelneLor_Shop> sModel = sBll.GetListByColumn("State", 0,PageIndex, 2,out count, out PageCount);
            this.PageNavigator1.PageCount = PageCount;
            // PageIndex is stored on the pager so that LBT_OnClick can later reload the same page.
            this.PageNavigator1.PageIndex = PageIndex;
            this.PageNavigator1.RecordCount = count;
            this.Repeater1.DataSource = sModel;
            this.Repeater1.DataBind();
        }
        protected void LBT_OnClick(object send, EventArgs e)
        {
            string sender = ((LinkButton)send).CommandName;
            // CommandName selects the action and CommandArgument carries the shop id; a
            // non-numeric argument makes Convert.ToInt32 throw.
            int id = Convert.ToInt32(((LinkButton)send).CommandArgument);

            #region 删除域名 注：删除没有恢复功能

            switch (sender)
            {
                // Deletion writes an empty string into the shop's TWODomainName column and leaves
                // the shop row in place.
                case "Del":
                     if (!PowerTree.PowerPass.isPass("014004003", PowerPanel.PowerType.del))
                    {
                        bp = new global::Shop.Web.UI.BasePage();
                        bp.PageError("对不起，你没有删除域名信息的权限！", "../index.aspx");
                    }
                     else
                     {
                         //删除域名
                         sBll.Amend(id, "TWODomainName", "");
                     }
                    break;
                case "IsUse":
                    if (!PowerTree.PowerPass.isPass("014004006", PowerPanel.PowerType.check))
                    {
                        bp = new global::Shop.Web.UI.BasePage();
                        bp.PageError("对不起，你没有修改域名审核状态的权限！", "../index.aspx");
                    }
                    else
                    {
                        // If no shop has this SID, nothing is changed and the page just reloads.
                        List<PelneLor.Model.PelneLor_Shop> sModel = sBll.GetListByColumn("SID", id);
                        if (sModel.Count > 0)
                        {
                            // The approval flag is the sixth comma-separated field of Attribute;
                            // an Attribute with fewer than six fields makes the index throw.
                            string str = sModel[0].Attribute.Split(',')[5];
                            if (str == "0")
                            {
                                //置为1
                                str = "1";
                            }
                            else
                            {
                                //置为0
                                str = "0";
                            }
                            // Rebuilds Attribute as its first ten characters plus the new flag,
                            // which puts the flag in the sixth field when every field is one
                            // character: 0,1,0,0,1,0 becomes 0,1,0,0,1,1. Anything after position
                            // 10 is replaced by the flag.
                            str = sModel[0].Attribute.Substring(0, 10) + str;
                            sBll.Amend(id, "Attribute",str);
                            
                        }
                    }
                    break;
            }
                #endregion

            //刷新页面
            StartLoad(PageNavigator1.PageIndex);
        }

        /// <summary>
        /// Returns t when the delete permission passes and f when it fails; any powertype other
        /// than del yields an empty string.
        /// </summary>
        public string GetPowerStr(string powertype)
        {
            string str = "";
            switch (powertype)
            {
                case "del":
                     str = PowerTree.PowerPass.isPass("014004003", PowerPanel.PowerType.del)?"t":"f";
                    break;
                default:
                    break;
            }
            return str;
        }
    }
}
