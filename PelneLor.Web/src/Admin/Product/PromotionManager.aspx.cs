/*
 * Lists promotions for admins. Page_Load checks the view permission and binds on first load, or
 * when an Event parameter marks a paging request. Bind loads every promotion into memory and lets
 * the GridView page the list. The row binder rewrites the date and product cells, using ProString
 * to look up each product name. ItemDel and ItemListDel are AjaxPro methods for single and
 * comma-separated batch deletes, and both rely on the delete check inside ItemDel.
 */
using System;
using System.Collections.Generic;
using PowerTree;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
namespace PelneLor.Web.Admin.Product
{
    public class PromotionManager : System.Web.UI.Page
    {
        PelneLor.BLL.Promotion bll = new PelneLor.BLL.Promotion();
        /// <summary>
        /// Created with the page instance and used only when the view check fails.
        /// </summary>
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        public PageSet ps; 
        protected GridView Promotion_GV;
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(PromotionManager));
            if (!PowerTree.PowerPass.isPass("002003000", PowerTree.PowerPanel.PowerType.View))
            {
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            // && binds tighter than ||, so this reads as: first load, or an Event parameter that
            // is present and not empty.
            if (!IsPostBack || Request["Event"] != null && Request["Event"] != "")
            {
                Bind();
            }
        }
        private void Bind()
        {
            // The index is zero-based to match GridView.PageIndex. A missing value gives 0, and
            // non-numeric text makes int.Parse throw.
            int pageIndex = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (pageIndex < 0) { pageIndex = 0; }
            if (Request["Event"] == null || Request["Event"] == "") { pageIndex = 0; }
            // This local instance serves only the listing; ItemDel uses the field of the same
            // name.
            PelneLor.BLL.Promotion bll = new PelneLor.BLL.Promotion();
            List<PelneLor.Model.Promotion> proList = bll.GetAll();
            Promotion_GV.DataSource = proList;
            ps = new PageSet(proList.Count, PageSet.PageSize, pageIndex);
            // An index at or past the last page is pulled back to the last one. For example, if
            // PageSet reports 3 pages and index 5 is requested, the index becomes 2.
            if (ps.PageCount <= (pageIndex + 1))
            {
                pageIndex = ps.PageCount - 1;
            }
            Promotion_GV.PageSize = PageSet.PageSize;
            // PageIndex is set before DataBind so the grid shows the chosen slice of the full
            // in-memory list.
            Promotion_GV.PageIndex = pageIndex;
            if (proList.Count < 1)
            {
                Promotion_GV.BackColor = System.Drawing.Color.White;
            }
            Promotion_GV.DataBind();
        }
        protected void Promotion_GV_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows carry no Promotion item and are skipped. The cell positions
            // 2, 3 and 4 must match the column order in the markup.
            if (e.Row.DataItem is PelneLor.Model.Promotion)
            {
                PelneLor.Model.Promotion model = e.Row.DataItem as PelneLor.Model.Promotion;
                if (model != null)
                {
                    e.Row.Cells[2].Text = Convert.ToDateTime(model.SP_StartTime).ToString("yyyy-MM-dd");
                    e.Row.Cells[3].Text = Convert.ToDateTime(model.SP_EndTime).ToString("yyyy-MM-dd");
                    // SP_ProList is converted to a single integer and treated as one product ID.
                    e.Row.Cells[4].Text = ProString(Convert.ToInt32(model.SP_ProList));
                }
            }
        }
        /// <summary>
        /// 绑定商品名称
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        protected string ProString(int id)
        {
            // Returns the first product's name from GetId, or an empty string when nothing
            // matches.
            PelneLor.BLL.Product li = new PelneLor.BLL.Product();
            List<PelneLor.Model.Product> proList = li.GetId(id);
            if (proList.Count > 0)
            {
                return proList[0].Pro_Name;
            }
            else return string.Empty;
        }
        /// <summary>
        /// 删除单个
        /// </summary>
        [AjaxPro.AjaxMethod]
        public string ItemDel(int id)
        {
            if (PowerTree.PowerPass.isPass("002003003", PowerTree.PowerPanel.PowerType.Delete))
            {
                // Without delete permission the call is skipped, and the same empty string comes
                // back.
                bll.Delete(id);
            }
            return string.Empty;
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod]
        public string ItemListDel(string str)
        {
            // Each piece goes through ItemDel, so permission is checked per item. For example,
            // "3,x,,7" deletes 3 and 7 and skips the other pieces.
            string[] ssstr = str.Split(',');
            for (int i = 0; i < ssstr.Length; i++)
            {
                if (isNumeric(ssstr[i])) ItemDel(Convert.ToInt32(ssstr[i]));
            }
            return string.Empty;

        }
        /// <summary>
        /// 判断是否为数字
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod]
        public bool isNumeric(string num)
        {
            if (!string.IsNullOrEmpty(num))
            {
                // Only ASCII digits pass, with no sign or spaces. A digit run too long for an int
                // still passes, but then makes Convert.ToInt32 overflow.
                System.Text.RegularExpressions.Regex reg1 = new System.Text.RegularExpressions.Regex(@"^[0-9]+$");
                return reg1.IsMatch(num);
            }
            return false;
        }
        //按权限设定操作值
        public string GetPowerStr(string powertype)
        {
            string str = "";
            switch (powertype)
            {
                // Same rule as the other list pages: "t" when delete is permitted, "f" otherwise,
                // and an empty string for any key other than "del".
                case "del": if (!PowerTree.PowerPass.isPass("002003003", PowerTree.PowerPanel.PowerType.Delete))
                    {
                        str = "f";
                    }
                    else
                    {
                        str = "t";
                    }
                    break;
            }
            return str;

        }

    }
}
