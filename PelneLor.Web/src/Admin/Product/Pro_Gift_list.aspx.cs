/*
 * Lists every gift record in a paged DataGrid and deletes gifts in two ways, each gated by the
 * same delete permission. Single gifts go through an AjaxPro method; bulk deletes go through
 * checked rows. grid loads the full list from the shared dataCA object, picks the page from the
 * pageIndex and Event request values, and binds. The bulk delete rebinds through grid afterwards.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Shop.Web.UI;
using PelneLor.Common;
using PowerTree;
using AjaxPro;
using PelneLor.BLL;
using PelneLor.Model;
using System.Collections.Generic;

namespace PelneLor.Web.Admin.Product
{
    public partial class Pro_Gift_list : System.Web.UI.Page
    {
        /// <summary>
        /// Paging state computed by grid from the row count and chosen page; null until grid runs.
        /// </summary>
        public PageSet ps;
        PelneLor.BLL.Pro_Gift dataCA = new PelneLor.BLL.Pro_Gift();
        BasePage bp = null;
        private string type;
        protected void Page_Load(object sender, EventArgs e)
        {

            AjaxPro.Utility.RegisterTypeForAjax(typeof(PelneLor.Web.Admin.Product.Pro_Gift_list));
            // Asks the browser to confirm before the bulk delete posts back; a false return from
            // the handler cancels the click.
            this.Button2.Attributes.Add("onclick", "javascript:return cfonirm(\"删除后将不可再恢复，您确认要删除吗？\")");
            type = Convert.ToString(this.Page.Request.QueryString["type"]);
         
            if (!PowerPass.isPass("002005000", PowerPanel.PowerType.ck))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            if (!IsPostBack)
            {
                string mallId = Convert.ToString(this.Page.Request.QueryString["YX_MID"]);

                PelneLor.Model.Pro_Gift model = new PelneLor.Model.Pro_Gift();
                this.grid();
            }
        }
        private void grid()
        {
            // pageIndex is parsed with int.Parse, so a non-numeric value throws. A negative value
            // becomes 0, and the page is reset to 0 whenever Event is missing or empty.
            int pageId = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (pageId < 0)
            {
                pageId = 0;
            }
            if (Request["Event"] == null || Request["Event"] == "")
            {
                pageId = 0;
            }
            List<PelneLor.Model.Pro_Gift> list = dataCA.GetAll();

            dg1.DataSource = list;
            ps = new PageSet(list.Count, PageSet.PageSize, pageId);
            // Clamps the page to the last one: with PageCount 3 a request for page 5 becomes 2,
            // and page 1 stays 1. If PageCount is 0 the result is -1, which Math.Max below turns
            // into 0.
            if (!(ps.PageCount > pageId + 1))
            {
                pageId = ps.PageCount - 1;
            }
            dg1.PageSize = PageSet.PageSize;
            dg1.VirtualItemCount = list.Count;
            dg1.CurrentPageIndex = Math.Max(pageId, 0);
            if (list.Count < 1)
            {
                dg1.BackColor = System.Drawing.Color.White;
            }
            dg1.DataBind();
        }

        /// <summary>
        /// Callable from client script via AjaxPro. It deletes only with delete permission and
        /// returns an empty string either way, so the caller cannot tell whether anything was
        /// removed.
        /// </summary>
        [AjaxPro.AjaxMethod]
        public string GiftDel(int id)
        {

            if (PowerTree.PowerPass.isPass("002005003", PowerTree.PowerPanel.PowerType.sc))
            {

                PelneLor.Model.Pro_Gift model = new PelneLor.Model.Pro_Gift();
                model.ProG_ID=id;
                dataCA.Delect(model);
            }
            return string.Empty;
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            CheckBox box;
            string id;
            int count = dg1.Items.Count;
            // Without delete permission the click does nothing, not even a rebind.
            if (!PowerTree.PowerPass.isPass("002005003", PowerTree.PowerPanel.PowerType.sc))
            {
                return;
            }
            try
            {
                for (int i = 0; i < count; i++)
                {
                    box = (CheckBox)dg1.Items[i].FindControl("chkItem");
                    if (box.Checked)
                    {
                          // The gift id is read from the text of the row's second cell.
                          id=dg1.Items[i].Cells[1].Text.Trim();                        
                        PelneLor.Model.Pro_Gift model = new PelneLor.Model.Pro_Gift();
                        model.ProG_ID = Convert.ToInt32(id);                        
                        dataCA.Delect(model);
                    }
                }
                this.grid();
            }
            catch (Exception ex)
            {
                // Any failure, including a non-numeric id, writes the exception text and ends the
                // response; rows deleted before the failure stay deleted.
                Response.Write(ex.ToString());
                Response.End();
            }
        }

        /// <summary>
        /// Returns "t" or "f" for the delete permission when asked for "del", and an empty string
        /// for any other value.
        /// </summary>
        public string GetPowerStr(string powertype)
        {
            string curentPower = "";
            switch (powertype)
            {
                case "del":
                    curentPower = PowerTree.PowerPass.isPass("002005003", PowerTree.PowerPanel.PowerType.sc) == true ? "t" : "f";
                    break;
            }
            return curentPower;
        }

    }
}
