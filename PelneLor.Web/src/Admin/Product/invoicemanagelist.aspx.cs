/*
 * Lists every invoice type in a GridView and deletes them in two ways: in bulk through checked
 * rows, or one at a time from client script through an AjaxPro method. Page_Load registers the
 * class with AjaxPro and checks the view permission on every request, but binds the grid only on
 * the first load. grid() reads the page number from the query string, clamps it with PageSet and
 * rebinds. A bulk delete rebinds afterwards, so the removed rows disappear in the same response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Shop.Web.UI;
using PelneLor.Common;
using AjaxPro;

namespace PelneLor.Web.Admin.Product
{
    public class InvoiceManagelist : System.Web.UI.Page
    {
        protected GridView dg1;
        protected Button Button2;

        /// <summary>
        /// One BLL instance serves the listing and both delete paths.
        /// </summary>
        private PelneLor.BLL.InvoiceManage dataCA = new PelneLor.BLL.InvoiceManage();
        private BasePage bp = null;
        /// <summary>
        /// Set by grid() from the row count, the page size and the requested page index.
        /// </summary>
        public PageSet ps;

        protected void Page_Load(object sender, EventArgs e)
        {

            AjaxPro.Utility.RegisterTypeForAjax(typeof(InvoiceManagelist));
            if (PowerTree.PowerPass.isPass("001007000", PowerTree.PowerPanel.PowerType.view) == false)
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            if (!IsPostBack)
            {
                grid();
            }
        }
        private void grid()
        {
            int pageIndex;
            // A missing or negative pageIndex gives 0.
            if (Request["pageIndex"] == null)
            {
                pageIndex = 0;
            }
            else
            {
                pageIndex = int.Parse(Request["pageIndex"]);
                if (pageIndex < 0)
                {
                    pageIndex = 0;
                }
            }
            // A request without an Event value also resets to page 0, so the query page number is
            // honoured only when Event is present.
            if (Request["Event"] == null || Request["Event"] == "")
            {
                pageIndex = 0;
            }
            List<PelneLor.Model.InvoiceManage> listCA = dataCA.GetAll();
            dg1.DataSource = listCA;
            ps = new PageSet(listCA.Count, PageSet.PageSize, pageIndex);
            // Clamps to the last page: if PageSet reports 3 pages, a requested index of 5 becomes
            // 2. An index below the last one is kept.
            if (!(ps.PageCount > pageIndex + 1)) pageIndex = ps.PageCount - 1;
            dg1.PageSize = PageSet.PageSize;
            dg1.PageIndex = pageIndex;

            if (listCA.Count < 1)//没有记录时，把底部隐藏起来

            {
                dg1.BackColor = System.Drawing.Color.White;
            }
            dg1.DataBind();
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            CheckBox chk;
            int len = dg1.Rows.Count;
            string gid;
            try
            {
                // Rows and DataKeys share index order, so row i's checkbox matches the key at
                // position i; each checked row is deleted with its own call.
                for (int i = 0; i < len; i++)
                {

                    chk = (CheckBox)dg1.Rows[i].FindControl("chkItem");
                    if (chk.Checked)
                    {
                        gid = dg1.DataKeys[i].Value.ToString();
                        PelneLor.Model.InvoiceManage m = new PelneLor.Model.InvoiceManage();
                        m.IM_ID = Convert.ToInt32(gid);
                        dataCA.Delect(m);
                    }
                }
                // Rebinds after the loop so the grid reflects every deletion at once.
                grid();
            }
            catch (Exception err)
            {
                Response.Write(err.ToString());
                Response.End();
            }
        }


        #region 删除发票
        [AjaxPro.AjaxMethod]
        public string GiftDel(int id)
        {
            // Uses the view permission as its guard; without it nothing is deleted, and the empty
            // return is the same as on success.
            if (PowerTree.PowerPass.isPass("001007000", PowerTree.PowerPanel.PowerType.view) == false)
            {
                return string.Empty;
            }
            PelneLor.Model.InvoiceManage m = new PelneLor.Model.InvoiceManage();
            m.IM_ID = id;
            dataCA.Delect(m);
            return string.Empty;
        }
        #endregion
    }
}
