/*
 * Lists auction records for admins and lets them filter and delete them. Page_Load checks the view
 * permission and, on first load, calls grid. grid fetches one page through the business layer's
 * GetPages, using a filter string kept in session. The search button builds that filter from the
 * text boxes, dropdown and date pickers, stores it, then rebinds. Batch delete removes each
 * checked row by its data key, while GiftDel deletes a single record for client script through
 * AjaxPro.
 */
using System;
using PowerTree;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace PelneLor.Web.Admin.Product
{
    public class Pro_Auction_List : System.Web.UI.Page
    {
        protected TextBox TextBox3;
        protected TextBox TextBox4;
        protected TextBox TextBox5;
        protected DropDownList DropDownList1;
        protected CustomControls.DatePicker dpStart;
        protected CustomControls.DatePicker dpEnd;
        protected Button Button2;
        protected GridView dg1;
        protected Button Button1;
        global::Shop.Web.UI.BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registering the page type lets browser script call the methods marked AjaxMethod,
            // such as GiftDel, without a full postback.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Pro_Auction_List));
            // The code string and the View type are handed to isPass as they stand. On denial,
            // PageError receives the message and the path back to the admin index.
            if (!PowerTree.PowerPass.isPass("002002000", PowerTree.PowerPanel.PowerType.View))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            if (!IsPostBack)
            {
                grid();
                
            }
        }
        public PelneLor.Common.PageSet ps;
        /// <summary>
        /// The filter lives in session under a key used only by this page, so it survives paging
        /// requests that arrive as fresh GETs. It stays null until the search button has run once,
        /// and GetPages receives that null on first load.
        /// </summary>
        private string wherestr
        {
            get { return Session["Pro_Auction_List_wherestr"] as string; }
            set { Session["Pro_Auction_List_wherestr"] = value; }
        }
        PelneLor.BLL.Pro_Auction dataCA = new PelneLor.BLL.Pro_Auction();
        private void grid()
        {

            // The page index comes from the query string or the form. A missing value means page
            // 1, and a non-numeric value makes int.Parse throw.
            int pageIndex = Request["pageIndex"] == null ? 1 : int.Parse(Request["pageIndex"]);
            if (pageIndex < 1) { pageIndex = 0; }
            // A request without an Event parameter always shows page 1, so only paging links that
            // carry Event move past the first page.
            if (Request["Event"] == null || Request["Event"] == "") { pageIndex = 1; }
            int recordCount = 0;
            int pageCount = 0;
            // GetPages returns only the requested page of rows and reports the total row and page
            // counts through the out parameters.
            DataTable dtold = dataCA.GetPages(wherestr, pageIndex, PageSet.PageSize, out recordCount, out pageCount, "");
            this.dg1.DataSource = dtold;
            // PageSet is built from the total row count and stored in the public ps field, which
            // the markup reads to render the pager.
            ps = new PageSet(recordCount, PageSet.PageSize, pageIndex);
            if (ps.PageCount <= (pageIndex + 1))
            {
                pageIndex = ps.PageCount - 1;
            }
            this.dg1.PageSize = PageSet.PageSize;
            if (dtold.Rows.Count < 1)
            {
                this.dg1.BackColor = System.Drawing.Color.White;
            }
            this.dg1.DataBind();
        }
        //批量删除
        protected void Button2_Click(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("002002003", PowerTree.PowerPanel.PowerType.Delete))
            {
                return;
            }
            CheckBox c;
            int i = this.dg1.Rows.Count;
            try
            {
                // DataKeys[r] lines up with Rows[r] because both index the same bound page. Rows
                // are deleted one at a time, so a failure stops the loop and leaves the earlier
                // deletions in place.
                for (int r = 0; r < i; r++)
                {
                    c = (CheckBox)dg1.Rows[r].FindControl("chkItem");
                    if ((c.Checked == true))
                    {
                        string shakeid = this.dg1.DataKeys[r].Value.ToString();
                        PelneLor.Model.Pro_Auction dgnews = new PelneLor.Model.Pro_Auction();
                        dgnews.Auc_ID = Convert.ToInt32(shakeid);
                        dataCA.Delect(dgnews);
                    }

                }
                // The grid is rebound with the current session filter so the deleted rows
                // disappear.
                this.grid();
            }
            catch (Exception ex)
            {
                // On any failure the full exception text is written to the response, and
                // Response.End stops the rest of the page.
                Response.Write(ex.ToString());
                Response.End();
            }

        }
        //删除单个
        [AjaxPro.AjaxMethod]
        public string GiftDel(int id)
        {
            // Without delete permission nothing is deleted, yet the same empty string is returned,
            // so the caller cannot tell the two outcomes apart.
            if (PowerTree.PowerPass.isPass("002002003", PowerTree.PowerPanel.PowerType.Delete))
            {

                PelneLor.Model.Pro_Auction Auction = new PelneLor.Model.Pro_Auction();
                Auction.Auc_ID = id;
                dataCA.Delect(Auction);
            }
            return string.Empty;
        }
        // 按权限得值
        public string GetPowerStr(string powertype)
        {
            string str = "";
            // Only "del" is recognised: it yields "t" when delete is permitted and "f" otherwise.
            // Any other value returns an empty string.
            switch (powertype)
            {
                case "del": if (!PowerTree.PowerPass.isPass("002002003", PowerTree.PowerPanel.PowerType.Delete))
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
        protected void Button2_Click1(object sender, EventArgs e)
        {
            string Auc_ActName = string.Empty;
            // Each non-empty box adds an " and ... like" clause with single quotes doubled inside
            // the literal, so O'Neil becomes '%O''Neil%'.
            if (!string.IsNullOrEmpty(this.TextBox3.Text.Trim())) Auc_ActName = " and Auc_ActName like '%" + this.TextBox3.Text.Trim().Replace("'", "''") + "%'";
            string Pro_Name = string.Empty;
            if (!string.IsNullOrEmpty(this.TextBox4.Text.Trim())) Pro_Name = " and Pro_Name like '%" + this.TextBox4.Text.Trim().Replace("'", "''") + "%'";
            string UserName = string.Empty;
            if (!string.IsNullOrEmpty(this.TextBox5.Text.Trim())) UserName = " and UserName like '%" + this.TextBox5.Text.Trim().Replace("'", "''") + "%'";
            // The dropdown clause is always added, so the filter is never empty after a search.
            string Auc_IsShenHe = " and PutouttyID='" + this.DropDownList1.SelectedItem.Value.Replace("'", "''") + "'";
            DateTime dpsrt = dpStart.Date;
            DateTime dpend = dpEnd.Date;
            // ts1 is negative only when the start date is earlier than the end date. For example,
            // a start on the 1st and an end on the 10th give minus nine days and add the date
            // clause. Equal or reversed dates add none. The dates are written using DateTime's
            // default string format.
            TimeSpan ts1 = dpsrt - dpend;
            string Ss = string.Empty;
            if (ts1.Ticks < 0)
            {
                Ss = " and Auc_StartTime<'" + dpsrt + "' and Auc_EndTime>'" + dpend + "'";
            }
            // The filter is stored before grid runs, because grid reads it back from session.
            wherestr = Auc_ActName + Pro_Name + UserName + Auc_IsShenHe + Ss;
            grid();

        }
    }
}
