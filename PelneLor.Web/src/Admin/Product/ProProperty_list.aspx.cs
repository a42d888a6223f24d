/*
 * Lists product properties in a grid and also serves form posts that delete them. Page_Load
 * registers the page with AjaxPro and checks view permission first. A post that carries a
 * non-blank Option and ID is handled as a delete command, either a comma-separated batch or a
 * single item. That response ends with Response.End, so no page markup follows. Any other first
 * load or request with an Event value goes to BindData, which loads every property and fixes the
 * grid page through PageSet. ProP_Type, ProP_Value and GetPowerStr are public string helpers that
 * turn stored values into display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.BLL;
using PelneLor.Common;
using PowerTree;
using Shop.Web.UI;
using AjaxPro;
using PelneLor.Model;

namespace PelneLor.Web.Admin.Product
{
    public partial class ProProperty_List : System.Web.UI.Page
    {
        /// <summary>
        /// Created only when the view-permission check fails, so it stays null on normal requests.
        /// </summary>
        private BasePage bp = null;
        /// <summary>
        /// Shared instance used by BindData; the delete paths declare their own local instance with
        /// the same name, which hides this field there.
        /// </summary>
        private PelneLor.BLL.PelneLor_ProProperty BLL = new PelneLor.BLL.PelneLor_ProProperty();
        /// <summary>
        /// Rebuilt by each BindData call from the total row count, page size and requested index.
        /// </summary>
        public PageSet ps;
        protected void Page_Load(object sender, EventArgs e)
        {

            Utility.RegisterTypeForAjax(typeof(ProProperty_List));
            // The view check runs on every request, including the delete posts handled below.
            if (!PowerPass.isPass("001003000", PowerPanel.PowerType.Look)) { bp = new BasePage(); bp.PageError("对不起，你没有查看此页的权限！", "../index.aspx"); }
            // Both fields must be non-blank after trimming; if either is missing the request falls
            // through to the data-binding branch instead.
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                string _option = Request.Form["Option"].Trim();
                
                #region 批量删除
                if (_option == "del")
                {
                    // Without delete permission the batch branch does nothing and still reaches
                    // Response.End, so the caller gets an empty response.
                    if (PowerPass.isPass("001003003", PowerPanel.PowerType.Del))
                    {
                        // An ID value of "3,7,12" yields three Delete calls; each part goes
                        // through Convert.ToInt32, so a non-numeric part throws after the earlier
                        // parts are already deleted.
                        string[] str = Request.Form["ID"].Trim().Split(',');
                        PelneLor.BLL.PelneLor_ProProperty BLL = new PelneLor.BLL.PelneLor_ProProperty();
                        Model.PelneLor_ProProperty model = new Model.PelneLor_ProProperty();
                        for (int i = 0; i < str.Length; i++)
                        {
                            BLL.Delete(Convert.ToInt32(str[i]));
                        }
                    }
                    



                }
                #endregion

                #region 删除单条

                else if (_option == "Singdel")
                {
                    // The single-item ID must parse as one Int32; a comma list here throws.
                    int sid = Convert.ToInt32(Request.Form["ID"].Trim());
                    PropertyDel(sid);
                }

                #endregion
                // Ends the response so a delete post returns only what was written (an empty
                // string for Singdel) and never the rendered grid.
                Response.End();
            }
            else if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                // A non-empty Event value marks a paging request, which needs a rebind even on
                // postback.
                BindData();
            }
        }

        private void BindData()
        {
            // Page index is zero-based; a non-numeric pageIndex makes int.Parse throw.
            int pageIndex = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (pageIndex < 0) { pageIndex = 0; }
            // Without an Event value the index is forced to 0, so plain loads always open on the
            // first page.
            if (Request["Event"] == null || Request["Event"] == "") { pageIndex = 0; }
            List<PelneLor.Model.PelneLor_ProProperty> proPlist = BLL.GetList();
            GridView1.DataSource = proPlist;

            ps = new PageSet(proPlist.Count, PageSet.PageSize, pageIndex);

            // Clamps an index past the end, e.g. PageCount 3 with requested index 5 becomes index
            // 2; an index already on the last page keeps the same value.
            if (!(ps.PageCount > pageIndex + 1))
            {
                pageIndex = ps.PageCount - 1;
            }

            GridView1.PageSize = PageSet.PageSize;
            GridView1.PageIndex = pageIndex;
            // An empty list gets a white grid background.
            if (proPlist.Count < 1) { GridView1.BackColor = System.Drawing.Color.White; }
            GridView1.DataBind();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header, footer and pager rows have no property model as DataItem, so they return
            // here.
            if (!(e.Row.DataItem is PelneLor.Model.PelneLor_ProProperty))
            {
                return;
            }
            PelneLor.Model.PelneLor_ProProperty model = e.Row.DataItem as PelneLor.Model.PelneLor_ProProperty;
            if (model != null)
            {
               

            }
        }


        #region 删除属性
        ///<summary>
        ///删除属性
        ///</summary>
        ///<param name="Prop_ID">属性ID</param>
        private void PropertyDel(int Prop_ID)
        {
            // Checked again here because this method is reached straight from the Singdel post;
            // without permission nothing is deleted but the empty write below still happens.
            if (PowerPass.isPass("001003003", PowerPanel.PowerType.Del))
            {
                PelneLor.BLL.PelneLor_ProProperty BLL = new PelneLor.BLL.PelneLor_ProProperty();
                Model.PelneLor_ProProperty model = new Model.PelneLor_ProProperty();

                BLL.Delete(Prop_ID);
              
            }
            Response.Write(string.Empty);
        }

        /// <summary>
        /// Maps the type codes "1" to "4" to their labels; any other value, null included, falls to
        /// the default label.
        /// </summary>
        public string ProP_Type(string pID)
        {
            string val = "";

            switch (pID)
            {

                case "1":
                    val = "从下拉列表中选择";
                    break;
                case "2":
                    val = "单选";
                    break;
                case "3":
                    val = "多选";
                    break;
                case "4":
                    val = "单行文本";
                    break;
                default:
                    val = "多行文本";
                    break;
            }
            return val;

        }
        #endregion
        #region 获得权限
        /// <summary>
        /// Returns "t" or "f" for "del" according to the delete permission; any other powertype
        /// yields an empty string.
        /// </summary>
        public string GetPowerStr(string powertype)
        {
            string result = "";
            switch (powertype)
            {
                case "del":
                    result = PowerTree.PowerPass.isPass("001003003", PowerPanel.PowerType.Del) == false ? "f" : "t";
                    break;
            }
            return result;
        }

        public string ProP_Value(string pValue)
        {



            // Null or empty input gets a red HTML notice in place of a value list.
            if (!string.IsNullOrEmpty(pValue))
            {
                // Turns one-per-line values into a comma list, e.g. "S\nM\nL" becomes "S,M,L"; a
                // "\r\n" break keeps its '\r'.
                return pValue.Replace("\n", ",");
            }
            else
            {

                return "<font color=\"Red\">无可选值</font>";
            }

        }
        #endregion
    }
}
