/*
 * Admin list of shop styles from the PelneLor_ShopCss table, optionally filtered by a TID query
 * value. Row commands toggle a style's SCState or delete it. BindData pages the table through the
 * Pagination helper and builds ps. lbtOperation runs a command and then rebinds. GetTName maps a
 * theme id to its name using a theme list kept in the application cache.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.Common;
using PelneLor.Model;
using PelneLor.BLL;
using Shop.Web.UI;
using PowerTree;

namespace PelneLor.Web.Admin.ShopThemes
{
    public class Css : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Repeater rptShopCss;
        /// <summary>
        /// Rebuilt on every BindData call from the filtered count and the current index.
        /// </summary>
        protected PageSet ps;

        PelneLor.BLL.PelneLor_ShopCss B_ShopCss = new PelneLor.BLL.PelneLor_ShopCss();
        /// <summary>
        /// One model instance per request, used only to carry the SCID into Delect.
        /// </summary>
        PelneLor.Model.PelneLor_ShopCss M_ShopCss = new PelneLor.Model.PelneLor_ShopCss();
        BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("015003000", PowerTree.PowerPanel.PowerType.查看))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            #region 页面加载
            if (!IsPostBack)
            {
                BindData();
            }
            #endregion
        }
        private void BindData()
        {
            #region 数据绑定
            // A missing or negative pageIndex gives 0, and without an Event value the index is
            // reset to 0.
            int pageIndex = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (pageIndex < 0) { pageIndex = 0; }
            if (Request["Event"] == null || Request["Event"] == "")
            {
                pageIndex = 0;
            }
            string info = null;
            int tid;
            // The filter is added only when TID parses as an int, so "7" gives " TID=7", while
            // "abc" leaves info null and lists every style.
            if (!string.IsNullOrEmpty(Request.QueryString["TID"]) && int.TryParse(Request.QueryString["TID"], out tid))
            {
                info = info + " TID=" + tid;
            }
            // Fetches one page of all columns with SCID as the key column; the same filter goes to
            // the count query below.
            System.Data.DataSet ds = PelneLor.DBUtility.Pagination.Pages("PelneLor_ShopCss", "SCID", "*", PageSet.PageSize, pageIndex, "SCID", info);
            ps = new PageSet(PelneLor.DBUtility.Pagination.GetPageCount("SCID", "PelneLor_ShopCss", info), PageSet.PageSize, pageIndex);
            rptShopCss.DataSource = ds; rptShopCss.DataBind();
            #endregion
        }

        protected void lbtOperation(object s, EventArgs e)
        {
            #region 操作
            string cmd = ((LinkButton)s).CommandName;
            string cmdArgument = ((LinkButton)s).CommandArgument;
            switch (cmd)
            {
                case "Use":
                    if (!PowerTree.PowerPass.isPass("015003007", PowerTree.PowerPanel.PowerType.管理))
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有修改店铺样式状态的权限！", "../index.aspx");
                    }
                    else
                    {
                        // The argument is "id,state". A state of "1" is written as 0 and any other
                        // value as 1, so "12,1" sets style 12 to 0 and "12,0" sets it to 1. A
                        // result above zero is reported as success.
                        int updNum = B_ShopCss.Amend(Convert.ToInt32(cmdArgument.Split(',')[0]), "SCState", cmdArgument.Split(',')[1] == "1" ? 0 : 1);
                        if (updNum > 0)
                        {
                            PelneLor.Common.alert.showOnly("修改使用状态成功");
                        }
                        else
                        {
                            PelneLor.Common.alert.showOnly("修改使用状态失败");
                        }
                    }
                    break;
                case "Del":
                    if (!PowerTree.PowerPass.isPass("015003003", PowerTree.PowerPanel.PowerType.删除))
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有删除店铺样式的权限！", "../index.aspx");
                    }
                    else
                    {
                        // For Del the argument is the id alone.
                        M_ShopCss.SCID = Convert.ToInt32(cmdArgument);
                        int delNum = B_ShopCss.Delect(M_ShopCss);
                        if (delNum > 0)
                        {
                            PelneLor.Common.alert.showOnly("删除成功");
                        }
                        else
                        {
                            PelneLor.Common.alert.showOnly("删除失败");
                        }
                    }
                    break;
            }
            #endregion
            // Runs after every command; on this postback the index resets to 0 unless the request
            // carries an Event value.
            BindData();
        }

        protected string GetTName(int TID)
        {
            #region 缓存，返回模板名称
            List<PelneLor.Model.PelneLor_ShopThemes> themesList;
            // The full theme list is loaded once and stored under "Themes" with no expiry set
            // here, so a renamed theme shows its new name only after the cache entry is dropped.
            if (Cache["Themes"] == null)
            {
                PelneLor.BLL.PelneLor_ShopThemes themesBll = new PelneLor.BLL.PelneLor_ShopThemes();
                themesList = themesBll.GetListByColumn();
                Cache["Themes"] = themesList;
            }
            List<PelneLor.Model.PelneLor_ShopThemes> mmList = (List<PelneLor.Model.PelneLor_ShopThemes>)Cache["Themes"];
            // Linear search by TID; an id with no matching theme, or an empty list, gives "".
            if (mmList.Count > 0)
            {
                for (int i = 0; i < mmList.Count; i++)
                {
                    if (TID == mmList[i].TID)
                    {
                        return mmList[i].TName;
                    }
                }
            }
            return "";
            #endregion
        }
    }
}
