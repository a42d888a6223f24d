/*
 * Admin list of shops whose State column is 0, twenty per page, showing each shop's announcement.
 * The only row command clears a shop's announcement. The navigator's page-change event and the row
 * command both end in StartLoad, which fetches one page and refreshes the navigator's page count,
 * index and total.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.Model;
using PelneLor.BLL;
using Shop.Web.UI;
using PowerTree;

namespace PelneLor.Web.Admin.Shop
{
    public class Affiche : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Repeater Repeater1;
        protected PelneLor.Web.Admin.Control.PageNavigator PageNavigator1;

        /// <summary>
        /// Created only when a permission check fails, to show the error page.
        /// </summary>
        BasePage bp = null;
        PelneLor.BLL.PelneLor_Shop sBll = new PelneLor.BLL.PelneLor_Shop();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerPass.isPass("014005000", PowerPanel.PowerType.查看))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            // Event handlers are not kept across postbacks, so the navigator's event is wired on
            // every request, before the control can raise it.
            PageNavigator1.OnPageChange += PageNavigator1_OnPageChange;
            if (!this.Page.IsPostBack)
            {
                StartLoad(1);
            }
        }
        private void PageNavigator1_OnPageChange(object send, int nPageIndex)
        {
            StartLoad(nPageIndex);
        }
        protected void StartLoad(int PageIndex)
        {
            #region 数据绑定
            int n = 0; int pageNum = 0;
            // Filters on State = 0 with a page size of 20. n receives the total record count and
            // pageNum the page count, and both go to the navigator.
            List<PelneLor.Model.PelneLor_Shop> shopList = sBll.GetListByColumn("State", 0, PageIndex, 20, out n, out pageNum);
            PageNavigator1.PageCount = pageNum;
            PageNavigator1.PageIndex = PageIndex;
            PageNavigator1.RecordCount = n;
            Repeater1.DataSource = shopList;
            Repeater1.DataBind();
            #endregion
        }
        protected void LBT_OnClick(object send, EventArgs e)
        {
            #region 修改Affiche字段
            // CommandName chooses the action and CommandArgument carries the shop id; a
            // non-numeric argument throws in Convert.ToInt32.
            string cmdName = ((LinkButton)send).CommandName;
            int SID = Convert.ToInt32(((LinkButton)send).CommandArgument);
            switch (cmdName)
            {
                case "Del":
                    if (!PowerTree.PowerPass.isPass("014004003", PowerTree.PowerPanel.PowerType.删除))
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有删除公告的权限！", "../index.aspx");
                    }
                    else
                    {
                        // Removing the announcement means setting the Affiche field to an empty
                        // string; the shop row itself stays.
                        sBll.Amend(SID, "Affiche", "");
                    }
                    break;
            }
            #endregion
            #region 重新绑定数据

            // Rebinds the navigator's current page after any command, including unknown command
            // names, which change nothing.
            StartLoad(PageNavigator1.PageIndex);
            #endregion
        }

        //截取带出去
        protected string SubString(object str)
        {
            try
            {
                // Strings longer than 30 characters are cut: 45 characters give the first 30 plus
                // "...", 33 in all, while 30 or fewer come back unchanged. A null argument throws
                // on ToString, and the catch returns null.
                if (str.ToString().Length > 30)
                {
                    return str.ToString().Substring(0, 30) + "...";
                }
                return str.ToString();
            }
            catch
            {
                return null;
            }
        }
    }
}
