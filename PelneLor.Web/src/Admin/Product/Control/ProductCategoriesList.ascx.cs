/*
 * User control that renders every product category as an option in a multi-select list named
 * ProductCategories. Options whose id appears in StrProID are marked selected. SelectContent
 * rebuilds the HTML on every load and exposes it through SelectList for the markup.
 */
using System;
namespace PelneLor.Web.Admin.Product.Control
{
    /// <summary>
    /// 商品分类多选列表：表单字段 ProductCategories 提交选中的分类编号（逗号分隔）
    /// </summary>
    public partial class ProductCategoriesList : System.Web.UI.UserControl
    {
        private string _proID = string.Empty;
        /// <summary>
        /// 选中的分类编号，逗号分隔
        /// </summary>
        public string StrProID
        {
            set { _proID = value; }
            get { return _proID ?? ""; }
        }
        protected string SelectList;
        protected void Page_Load(object sender, EventArgs e)
        {
            SelectContent();
        }
        protected void SelectContent()
        {
            // Wrapping the list in commas lets each id be matched whole. For example, "1,12"
            // becomes ",1,12,", so ",2," does not match inside ",12,".
            string selected = "," + StrProID + ",";
            PelneLor.BLL.Pro_Categories p = new PelneLor.BLL.Pro_Categories();
            System.Text.StringBuilder sb = new System.Text.StringBuilder("<select id=\"ProductCategories\" name=\"ProductCategories\" multiple=\"multiple\" size=\"10\">");
            foreach (PelneLor.Model.Pro_Categories dr in p.GetAll())
            {
                string t = "";
                // Indentation is two non-breaking spaces per entry in the category's parent path,
                // so deeper categories sit further right.
                for (int j = 0; j < dr.ProC_ParentPath.Split(',').Length; j++)
                {
                    t += "&nbsp;&nbsp;";
                }
                sb.Append("<option value=" + dr.ProC_ID + (selected.Contains("," + dr.ProC_ID + ",") ? " selected" : "") + " >" + t + "├" + dr.ProC_CategroiesName + "</option>");
            }
            sb.Append("</select>");
            SelectList = sb.ToString();
        }
    }
}
