/*
 * Admin page that lists shop templates one page at a time and lets an admin toggle a template's
 * use state or delete it. Page_Load checks read permission and binds the list on first load.
 * BindData takes the page index and an optional TID filter from the request, fetches that page
 * through Pagination and builds ps for the paging display. lbtOperation checks the permission for
 * each command, runs it, and then rebinds. GetTName turns a theme id into its name, using a theme
 * list cached under "Themes".
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Shop.Web.UI;
using PelneLor.BLL;
using PowerTree;
using PelneLor.Model;
using PelneLor.Common;
using PelneLor.DBUtility;

namespace PelneLor.Web.Admin.ShopThemes
{
    public class Templates : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Repeater rptTemplates;
        PelneLor.BLL.PelneLor_ShopTemplates B_Templates = new PelneLor.BLL.PelneLor_ShopTemplates();
        PelneLor.Model.PelneLor_ShopTemplates M_ShopTemplates=new PelneLor.Model.PelneLor_ShopTemplates ();
        /// <summary>
        /// Created only when an error page has to be shown.
        /// </summary>
        BasePage bp = null;
        /// <summary>
        /// 当前页数
        /// </summary>
        protected PelneLor.Common.PageSet ps;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerPass.isPass("015002000", PowerTree.PowerPanel.PowerType.Read))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            if (!IsPostBack)
            {
                BindData();
            }
        }

        /// <summary>
        /// 数据绑定
        /// </summary>
        private void BindData()
        {
            //页数由参数pageIndex传递
            int s = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            //页数小于0或Event为空时从第0页开始
            if (s < 0)
            {
                s = 0;
            }
            // A request without Event always resets to the first page, so ?pageIndex=3 alone still
            // shows page 0.
            if (Request["Event"] == null || Request["Event"] == "")
            {
                s = 0;
            }

            string Wherestr=null;
            int tid;
            // The filter is built only from a TID that parses as an int, so TID=4 gives " TID=4";
            // otherwise Wherestr stays null and every template is listed.
            if (!string.IsNullOrEmpty(Request.QueryString["TID"]) && int.TryParse(Request.QueryString["TID"], out tid))
            {
                Wherestr = Wherestr + " TID=" + tid;
            }
            DataSet ls = Pagination.Pages("PelneLor_ShopTemplates", "STID", "*", PageSet.PageSize, s, "STID", Wherestr);
            // The same Wherestr is passed to the row query and the count, so the page count
            // matches the filtered rows.
            ps = new PageSet(Pagination.GetPageCount("STID", "PelneLor_ShopTemplates", Wherestr), PageSet.PageSize, s);
            rptTemplates.DataSource = ls;
            rptTemplates.DataBind();
        }

        protected void lbtOperation(object s, EventArgs e)
        {
            string type = ((LinkButton)s).CommandName;
            // For "Use" the argument is "id,currentState", e.g. "7,0"; for "Del" it is only the
            // id.
            string ID = ((LinkButton)s).CommandArgument;
            List<PelneLor.Model.PelneLor_ShopTemplates> model;
            switch (type)
            {
                case "Use":
                    if (!PowerPass.isPass("015002007", PowerTree.PowerPanel.PowerType.Audit))
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有修改店铺模板使用状态的权限！", "../index.aspx");
                        break;
                    }
                    #region 修改使用状态
                    // When enabling a template, first set STState to 0 on every template with the
                    // same TID and StPageID; the chosen one is then set to 1, leaving it the only
                    // one in use on that page. With "7,1" only template 7 is set to 0.
                    if (ID.Split(',')[1] == "0")
                    {
                        model = B_Templates.GetListByColumn("STID", ID.Split(',')[0]);
                        if (model.Count > 0)
                            B_Templates.Amend(string.Format(" TID={0} and STPageID={1} ", model[0].TID, model[0].StPageID), "STState", 0);

                    }
                    // The state flips: "1" becomes 0, and any other value becomes 1.
                    if (B_Templates.Amend(Convert.ToInt32(ID.Split(',')[0]), "STState", ID.Split(',')[1] == "1" ? 0 : 1) > 0)
                        alert.showOnly("修改使用状态成功");
                    else
                        alert.showOnly("修改使用状态失败");
                    #endregion
                    break;
                case "Del":
                    if (!PowerPass.isPass("015002003", PowerTree.PowerPanel.PowerType.Delete))
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有删除店铺模板的权限！", "../index.aspx");
                        break;
                    }
                    #region  删除 
                    // Reuses the page-level model with only STID set to identify the row to
                    // delete.
                    M_ShopTemplates.STID = Convert.ToInt32(ID);
                    if (B_Templates.Delect(M_ShopTemplates) > 0)
                        alert.showOnly("删除成功");
                    else
                        alert.showOnly("删除失败");
                    #endregion
                    break;
            }
            // Rebinds after every command, including a denied one, so the list reflects the
            // change.
            BindData();
        }

        protected string GetTName(int TID)
        {
            List<PelneLor.Model.PelneLor_ShopThemes> lst;
            // The first call loads all themes into Cache; later calls, across requests, reuse that
            // list until the cache entry is removed.
            if (Cache["Themes"] == null)
            {
                lst = new PelneLor.BLL.PelneLor_ShopThemes().GetListByColumn();
                Cache["Themes"] = lst;
            }
            lst = (List<PelneLor.Model.PelneLor_ShopThemes>)Cache["Themes"];
            if (lst.Count > 0)
                for (int i = 0; i < lst.Count; i++)
                {
                    if (TID == lst[i].TID)
                        return lst[i].TName;
                }
            // Returns an empty string when the id is not found or there are no themes.
            return "";
        }
    }
}
