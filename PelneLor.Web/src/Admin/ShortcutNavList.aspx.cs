/*
 * Serves an admin list of shortcut navigation entries, 20 per page, and also answers form posts
 * that delete entries. A post with non-empty Option and ID fields is handled at once and the
 * response is ended before any page output. Otherwise the first load shows page 1, and the pager's
 * change event reloads the Repeater for the chosen page. Record and page totals are kept in static
 * fields, which every request to this page shares.
 */
using PelneLor.BLL;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Model;
using PelneLor.Common;
using PelneLor.Web.Admin.Control;
using System.Collections.Generic;

namespace PelneLor.Web.Admin
{
    public partial class ShortcutNavList : System.Web.UI.Page
    {
        /// <summary>
        /// Static, so one value serves every user and request; it is written only when page 1 is
        /// loaded and is reused when other pages are shown.
        /// </summary>
        private static int pagecount; //页数   
        private static int pagerecords; //记录总数 
        BLL.ShortcutNav snBll = new BLL.ShortcutNav();

        /// <summary>
        /// The pager handler is attached on every request, because event wiring does not survive a
        /// postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            PageNavigator1.OnPageChange += new PageChangeHandler(PageNavigator1_OnPageChange);
            // Both Option and ID must be non-empty after trimming, or the request falls through to
            // normal page rendering.
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                string option = Request.Form["Option"].Trim();
                if (option == "del")
                {
                    string del = Request.Form["ID"].Trim();
                    Del(del);
                }
                // Ends the response for any non-empty Option, even one other than "del", so no
                // page markup follows.
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    StartPage(1);
                }
            }
        }
        //删除
        private void Del(String id)
        {
            // IDs arrive comma-separated; trimming the outer commas turns ",3,5," into "3,5",
            // which splits into 3 and 5.
            string tempStr = id;
            tempStr = tempStr.Trim(',');
            string[] list = tempStr.Split(',');
            int k = 0; //设置影响行数
            for (int i = 0; i < list.Length; i++)
            {
                if (WebUtility.isNumeric(list[i]))
                {
                    try
                    {
                        // Delete returns the rows it removed, and these add up in k; an item whose
                        // delete throws is skipped and adds nothing.
                        k += snBll.Delete(Convert.ToInt32(list[i]));
                    }
                    catch 
                    { }
                }
            }
            // The reply starts with the number of rows deleted, then a '%' and the message text.
            Response.Write(k+"%条数据删除成功！");
        }
        private void PageNavigator1_OnPageChange(object send, int nPageIndex)
        {
            StartPage(nPageIndex);
        }

        //分页函数 
        private void StartPage(int pageindex)
        {
            // These locals hide the static fields of the same names and receive the totals from
            // GetPages.
            int pagerecords = 0; //记录数 
            int pagecount = 0; //总页数 
            List<Model.ShortcutNav> list = snBll.GetPages(pageindex, 20, out pagerecords, out pagecount, "");
            // Totals are stored only on page 1, so later pages show the counts saved at the last
            // page-1 load.
            if (pageindex == 1)
            {
                ShortcutNavList.pagecount = pagecount;
                ShortcutNavList.pagerecords = pagerecords;
            }
            PageNavigator1.RecordCount = ShortcutNavList.pagerecords;
            PageNavigator1.PageCount = ShortcutNavList.pagecount;
            PageNavigator1.PageIndex = pageindex;
            Repeater1.DataSource = list;
            Repeater1.DataBind();
        }
        protected Repeater Repeater1;
        protected PageNavigator PageNavigator1;
    }
}
