/*
 * Lists shop categories in a repeater and handles their LinkButtons in lbtOperation, which
 * switches on CommandName. "Use" flips a category's IsUse flag and "Del" deletes the category,
 * each behind its own permission check. Results are shown through the alert helpers, and success
 * reloads the current URL.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Common;
using PowerTree;
using Shop.Web.UI;

namespace PelneLor.Web.Admin.Shop
{
public class ShopCategory : System.Web.UI.Page
{
    protected Repeater rptCategory;
    PelneLor.BLL.ShopCategory B_ShopCategory = new PelneLor.BLL.ShopCategory();
    global::Shop.Web.UI.BasePage bp = null;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!PowerTree.PowerPass.isPass("014001000", PowerPanel.PowerType.View))
        {
            bp = new global::Shop.Web.UI.BasePage();
            bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
        }
        if (!IsPostBack)
        {
            BindData();
        }
    }
    private void BindData()
    {
        rptCategory.DataSource = B_ShopCategory.GetAll();
        rptCategory.DataBind();
    }
    //是否使用 修改
    protected void lbtOperation(object s, EventArgs e)
    {
        PelneLor.Model.ShopCategory mshopCategory = new PelneLor.Model.ShopCategory();
        string type = ((LinkButton)s).CommandName;
        string CommandArgument = ((LinkButton)s).CommandArgument;
        switch (type)
        {
            case "Use":
                if (!PowerPass.isPass("014001004", PowerPanel.PowerType.Edit))
                {
                    bp = new global::Shop.Web.UI.BasePage();
                    bp.PageError("对不起，你没有修改店铺类型的权限！", "../index.aspx");
                    break;
                }
                // CommandArgument holds "id,current". For example, "12,1" sets IsUse to 0 for
                // category 12, while "12,0" or any other second part sets it to 1. An argument
                // without a comma throws when index 1 is read.
                if (B_ShopCategory.Amend(Convert.ToInt32(CommandArgument.Split(',')[0]), "IsUse", CommandArgument.Split(',')[1] == "1" ? 0 : 1) > 0)
                {
                    alert.showAndGo("改变状态成功", Request.Url.ToString());
                }
                else
                {
                    alert.showOnly("改变状态失败");
                }
                break;
            case "Del":
                if (!PowerPass.isPass("014001003", PowerPanel.PowerType.Delete))
                {
                    bp = new global::Shop.Web.UI.BasePage();
                    bp.PageError("对不起，你没有删除店铺类型的权限！", "../index.aspx");
                    break;
                }
                // For Del the argument is just the ID, with no comma part.
                mshopCategory.scID = Convert.ToInt32(CommandArgument);
                if (B_ShopCategory.Delete(mshopCategory) > 0)
                {
                    alert.showAndGo("删除店铺类型成功", Request.Url.ToString());
                }
                else { alert.showOnly("删除店铺类型失败"); }
                break;
        }


    }
    /// <summary>
    /// Always returns false, whatever the arguments, so the markup never enables moving.
    /// </summary>
    public bool MoveEnabled(string dataType, int ID)
    {
        return false;
    }
}
}
