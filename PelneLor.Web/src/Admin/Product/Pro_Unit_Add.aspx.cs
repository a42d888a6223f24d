/*
 * Admin page that adds or edits a product unit: an "id" query value selects editing that unit,
 * otherwise the form creates a new one. Page_Load checks the edit or add permission on first load
 * and fills the form when editing; Button1_Click builds a model from the text boxes and calls
 * Amend or Create based on the same "id" value; UnitDel, exposed through AjaxPro, deletes by id
 * after a delete-permission check.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PelneLor.BLL;
using PelneLor.Model;
using AjaxPro;
using PowerTree;
using Shop.Web.UI;
using PelneLor.Common;

namespace PelneLor.Web.Admin.Product
{
    public partial class Pro_Unit_Add : System.Web.UI.Page
    {
        PelneLor.BLL.Pro_Unit dataCA = new PelneLor.BLL.Pro_Unit();
        BasePage bp = new BasePage();

        protected void Page_Load(object sender, EventArgs e)
        {
            
            if (!IsPostBack)
            {
                if (Request["id"] != null)
                {
                    if (!PowerPass.isPass("001004004", PowerPanel.PowerType.修改))
                    {
                        bp.PageError("对不起，你没有修改商品单位的权限！", "../index.aspx");
                    }

                    // Only the first returned row is used; an id matching nothing gives an empty
                    // list, and tit[0] then throws.
                    List<PelneLor.Model.Pro_Unit> tit = dataCA.GetId(Convert.ToInt32(Request["id"]));
                    txtUnit.Text = tit[0].ProU_Name;
                    txtOrder.Text = tit[0].ProU_Order.ToString();
                    this.ViewState["URL"] = Request.UrlReferrer;
                }
                else
                {
                    if (!PowerPass.isPass("001004002", PowerPanel.PowerType.新增))
                    {
                        bp.PageError("对不起，你没有添加商品单位的权限！", "../index.aspx");
                    }
                }
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            PelneLor.Model.Pro_Unit model = new PelneLor.Model.Pro_Unit();
            model.ProU_Name = txtUnit.Text.Trim();
            // Empty or non-numeric order text makes Convert.ToInt32 throw a FormatException.
            model.ProU_Order = Convert.ToInt32(txtOrder.Text.Trim());

            if (Request["id"] != null)
            {
                model.ProU_ID = Convert.ToInt32(Request["id"]);
                if (dataCA.Amend(model) > 0)
                {
                    bp.PageRight("商品单位修改成功。", "Pro_UnitList.aspx");
                }
                // The edit path returns here, so the unit text box is cleared only after the add
                // path.
                return;
            }
            else if (dataCA.Create(model) == 0)
            {
                bp.PageRight("商品单位添加成功。<li><a href='Pro_Unit_Add.aspx'>继续添加</a></li>", "Pro_UnitList.aspx");
            }

            txtUnit.Text = string.Empty;
        }

        #region 删除
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string UnitDel(int id)
        {
            if (!PowerPass.isPass("001004003", PowerPanel.PowerType.删除))
            {
                // A denied delete and a completed delete both return an empty string.
                return string.Empty;
            }
            PelneLor.Model.Pro_Unit dd = new PelneLor.Model.Pro_Unit();
            dd.ProU_ID = id;
            dataCA.Delect(dd);
            return string.Empty;
        }

        #endregion
    }
}
