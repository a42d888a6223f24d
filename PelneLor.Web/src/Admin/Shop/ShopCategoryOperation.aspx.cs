/*
 * Adds a shop category or edits its name and usage flag from an admin form. Page_Load checks the
 * add permission on every request. On first load with a positive SCID query value, it fills the
 * name and usage selection. btnSubmit_Click reads SCID again: a positive value updates the two
 * columns through Amend, and otherwise a new record is created. Any exception shows a generic
 * failure message.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
using PowerTree;

namespace PelneLor.Web.Admin.Shop
{
    public partial class ShopCategoryOperation : System.Web.UI.Page
    {
        PelneLor.BLL.ShopCategory B_ShopCategory = new PelneLor.BLL.ShopCategory();
        /// <summary>
        /// Created only when a permission check fails, to call PageError.
        /// </summary>
        global::Shop.Web.UI.BasePage bp = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("014001002", PowerTree.PowerPanel.PowerType.Add))
            {
                //没有权限的跳转
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有添加此项的权限！", "../index.aspx");
            }

            if (!IsPostBack)
            {
                // Convert.ToInt32 turns a missing SCID into 0, which means add mode; a non-numeric
                // value throws.
                int scID = Convert.ToInt32(Request.QueryString["SCID"]);
                if (scID > 0)
                {
                    BindData(scID);
                }
            }
        }

        #region 初始化数据
        private void BindData(int scID)
        {
            List<PelneLor.Model.ShopCategory> sc = B_ShopCategory.GetListByColumn("scID", scID);
            if (sc.Count > 0)
            {
                txtName.Text = sc[0].scName;
                // Setting Text on the RadioButtonList selects the item whose value matches IsUse.
                rblIsUse.Text = sc[0].IsUse.ToString();
            }
        }
        #endregion

        #region 提交
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                int scID = Convert.ToInt32(Request.QueryString["SCID"]);
                PelneLor.Model.ShopCategory sc = new PelneLor.Model.ShopCategory();
                sc.scName = this.txtName.Text;
                sc.IsUse = Convert.ToInt32(rblIsUse.Text);
                // Edit mode changes only the name and usage columns, with one Amend call for each.
                if (scID > 0)
                {
                    //修改
                    B_ShopCategory.Amend(scID, "scName", sc.scName);
                    B_ShopCategory.Amend(scID, "IsUse", sc.IsUse);

                    alert.showAndGo("修改成功", "ShopCategory.aspx");
                }
                else
                {
                    //添加
                    sc.AddDate = DateTime.Now;
                    // A new category starts with sort order 0 and path "0".
                    sc.scOrderBy = 0;
                    sc.scPath = "0";
                    B_ShopCategory.Create(sc);
                    alert.showAndGo("添加成功", "ShopCategory.aspx");
                }
            }
            catch
            {
                // Any exception, including a non-numeric SCID or usage value, ends here with a
                // generic failure message.
                alert.showOnly("操作失败");
            }
        }
        #endregion
    }
}
