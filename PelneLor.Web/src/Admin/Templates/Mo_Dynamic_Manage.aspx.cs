/*
 * Lists rows of the YX_DynamicPage table for admins, twenty per page, and can delete one row
 * first. Page_Load checks the view permission, reads the page number from the query string, and on
 * a first (non-postback) request handles a delete carrying dyID and delaction=del before calling
 * BindData. The deletion therefore happens before the list is read, so the removed row no longer
 * appears. BindData fills the DynamicPage_List repeater and the ShowPageText pager HTML that the
 * markup reads.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.TemplateAction;
using PelneLor.DBUtility;
using Shop.Web.UI;


namespace PelneLor.Web.Admin.Templates
{
    public class Mo_Dynamic_Manage : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Repeater DynamicPage_List;

        /// <summary>
        /// Set in Page_Load before BindData runs, because BindData passes it as the page to fetch.
        /// </summary>
        public int pageIndexNow = 1;//当前页
        public string ShowPageText = "";
        global::Shop.Web.UI.BasePage bp = null;//出错提示类。

        protected void Page_Load(object sender, EventArgs e)
        {
            //判断是否有查看此页面的权限
            if (!PowerTree.PowerPass.isPass("010003000", PowerTree.PowerPanel.PowerType.check))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看该页面的权限！", "../index.aspx");
            }
            if (Request.QueryString["page"] != null)
            {
                // A value that is not a number, such as "abc", or one too large for an int falls
                // back to page 1.
                try { pageIndexNow = Convert.ToInt32(Request.QueryString["page"]); }
                catch { pageIndexNow = 1; }
            }
            else { pageIndexNow = 1; }
            if (!this.IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request["dyID"]) && Request["delaction"] == "del")
                {
                    //判断是否有删除该项的权限
                    if (!PowerTree.PowerPass.isPass("010003002", PowerTree.PowerPanel.PowerType.delete_))
                    {
                        bp = new global::Shop.Web.UI.BasePage();
                        bp.PageError("对不起，你没有删除该项的权限！", "../index.aspx");
                    }
                    else
                    {
                        // Errors from the delete are swallowed, so the list is still bound
                        // afterwards.
                        try { TemplateDo.DelDynamicPage(Request["dyID"]); }
                        catch { }
                    }
                }                
                this.BindData();
            }
        }

        /// <summary>
        /// 绑定动态页面列表数据
        /// </summary>
        public void BindData()
        {
            try
            {
                DataSelect pager = new DataSelect();
                // Asks for all columns of YX_DynamicPage, keyed on DynamicPage_ID, 20 rows per
                // page, at the current page.
                DynamicPage_List.DataSource = pager.PageSelect("YX_DynamicPage", "*", "DynamicPage_ID", 20, pageIndexNow, 1, "");
                DynamicPage_List.DataBind();
                // If any step above throws, the repeater stays unbound and ShowPageText keeps its
                // initial empty string.
                ShowPageText = pager.PageText("Mo_Dynamic_Manage.aspx");
            }
            catch { }
        }
    }
}
