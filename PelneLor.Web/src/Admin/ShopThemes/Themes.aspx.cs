/*
 * Lists shop themes page by page and lets an administrator toggle a theme's use state or delete
 * it. BindData reads the page index from the request, fetches that page through Pagination.Pages
 * and builds the PageSet in ps from the total count. The LinkButtons share lbtOperation, which
 * dispatches on CommandName, checks the matching permission, calls the business layer and rebinds
 * the list so the change shows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using Pagination = PelneLor.DBUtility.Pagination;
using System.Data.SqlClient;
using PelneLor.DBUtility;
using Shop.Web.UI;

/*
 * 用于管理 【店铺风格】
 * 
 * 功能：店铺风格的删除
 * */

namespace PelneLor.Web.Admin.ShopThemes
{
    public partial class Themes : System.Web.UI.Page
    {
        PelneLor.BLL.PelneLor_ShopThemes B_ShopThemes = new PelneLor.BLL.PelneLor_ShopThemes();
        /// <summary>
        /// Reused as the delete argument, with only TID set.
        /// </summary>
        PelneLor.Model.PelneLor_ShopThemes M_ShopThemes = new PelneLor.Model.PelneLor_ShopThemes();
        BasePage bp = null;
        /// <summary>
        /// Rebuilt by every BindData call from the total row count and the current page index.
        /// </summary>
        protected PageSet ps;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("015001000",PowerTree.PowerPanel.PowerType.PowerList))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看该页面的权限！", "../index.aspx");
            }
            if (!IsPostBack)
            {
                BindData();
            }
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        private void BindData()
        {
            // A missing pageIndex means page 0, and negative values are clamped to 0.
            int nowpage = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (nowpage < 0)
            {
                nowpage = 0;
            }
            // Without a non-empty Event value the index is reset to 0, so only requests that carry
            // Event keep the requested page. Example: ?pageIndex=3 alone shows page 0, while
            // ?pageIndex=3&Event=x shows page 3.
            if (Request["Event"] == null || Request["Event"] == "")
            {
                nowpage = 0;
            }
            // Fetches page nowpage of all columns from PelneLor_ShopThemes, with PageSet.PageSize
            // rows and no condition.
            DataSet ds = Pagination.Pages("PelneLor_ShopThemes", "TID", "*", PageSet.PageSize, nowpage, "TID", null);
            ps = new PageSet(Pagination.GetPageCount("TID", "PelneLor_ShopThemes", null), PageSet.PageSize, nowpage);
            rptThemes.DataSource = ds;
            rptThemes.DataBind();
        }
        /// <summary>
        /// 删除和修改使用状态
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        protected void lbtOperation(object s, EventArgs e)
        {
            string CommandName = ((LinkButton)s).CommandName;
            string CommandArgument = ((LinkButton)s).CommandArgument;
            switch (CommandName)
            {
                case "Use":
                    {                        
                        // A refused toggle breaks out of the switch, but BindData below still
                        // runs.
                        if (!PowerTree.PowerPass.isPass("015001007", PowerTree.PowerPanel.PowerType.Retrieve))
                        {
                            bp = new BasePage();
                            bp.PageError("对不起，你没有修改使用状态的权限！", "../index.aspx");
                            break;
                        }
                        // CommandArgument holds id,current state, and the new state is the
                        // opposite: 0 when the current state is 1, and 1 for anything else.
                        // Example: 12,1 calls Amend(12, "TState", 0). A positive count counts as
                        // success.
                        if (B_ShopThemes.Amend(Convert.ToInt32(CommandArgument.Split(',')[0]), "TState", CommandArgument.Split(',')[1] == "1" ? 0 : 1) > 0)
                        {
                            alert.showOnly("修改使用状态成功");
                        }
                        else
                        {
                            alert.showOnly("修改使用状态失败");
                        }
                        
                        break;
                    }
                case "Del":
                    {                     
                        if (!PowerTree.PowerPass.isPass("015001003", PowerTree.PowerPanel.PowerType.Delete))
                        {
                            bp = new BasePage();
                            bp.PageError("对不起，你没有删除店铺风格的权限！", "../index.aspx");
                            break;
                        }
                        // For Del, CommandArgument is the bare theme ID.
                        M_ShopThemes.TID = Convert.ToInt32(CommandArgument);
                        if (B_ShopThemes.Delect(M_ShopThemes) > 0)
                        {
                            alert.showOnly("删除成功");
                        }
                        else
                        {
                            alert.showOnly("删除失败");
                        }
                        break;
                    }
            }
            // Page_Load binds only on the first request, so the list is rebound here to show the
            // change, using the page index the request carries.
            BindData();
        }
    }
}
