/*
 * Admin page that lists short messages in a paged grid and deletes them, one at a time through a
 * posted AJAX request or in bulk from checked grid rows. Page_Load checks view permission and then
 * takes one of two paths. It either serves the AJAX delete and ends the response, or on first load
 * fills the grid through grid. grid and Button3_Click share the same paging steps and both set the
 * public ps field. The search button picks one of two lookups by the drop-down value, and every
 * lookup uses user id 1.
 */
#region using 引入阶段
using System;
using System.Web;
using System.Web.UI;
using System.Drawing;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model; 
#endregion


namespace PelneLor.Web.Admin.Accessories
{
    public partial class NewsManage : System.Web.UI.Page
    {
        /// <summary>
        /// Created only when a permission check fails, so that the error page can be shown.
        /// </summary>
        global::Shop.Web.UI.BasePage bp = null;
        PelneLor.BLL.Shortnews dataCA = new PelneLor.BLL.Shortnews();
        public PageSet ps;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // View permission code for this page; GiftDel checks a different code for deleting.
            if (!PowerTree.PowerPass.isPass("013003000", PowerTree.PowerPanel.PowerType.查看))
            {
                bp = new global::Shop.Web.UI.BasePage(); //扩展类
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }

            //以下代码是AJAX请求对应的服务代码 2010-09-08
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                // Reached only when both Option and ID are posted and non-blank; any other request
                // falls through to the normal page path.
                String option = Request.Form["Option"].Trim();
                if (option == "del")//删除短消息
                {
                    // Convert.ToInt32 throws FormatException on a non-numeric ID.
                    int id = Convert.ToInt32(Request.Form["ID"].Trim());
                    GiftDel(id);
                }
                // Ends the response for every option, not just del, so the AJAX caller gets no
                // page markup.
                Response.End();//终止响应，返回请求
            }
            else if (!this.IsPostBack)
            {
                // Only the first, non-postback request binds data here; postbacks rely on the
                // event handlers.
                grid();
            }
        }

        /// <summary>
        /// Binds the grid for the requested page. pageIndex is read from the request and set to 0
        /// when it is negative or when Event is absent. It is then capped by the page count: with 3
        /// pages and pageIndex 5, 5 + 1 &gt;= 3, so the grid shows index 2. int.Parse throws on a
        /// non-numeric pageIndex.
        /// </summary>
        private void grid()
        {
            int pageindex;
            if (Request["pageIndex"] == null)
            //第一次执行，返回第一页
            {
                pageindex = 0;
            }
            else
            {
                pageindex = int.Parse(Request["pageIndex"]);
            }
            if (pageindex < 0)
                pageindex = 0;
            if (Request["Event"] == null || Request["Event"] == "")
                pageindex = 0;
            int userId=1;
                List<PelneLor.Model.Shortnews> dt = dataCA.GetAllgl(userId);
                dg1.DataSource = dt;
                ps = new PageSet(dt.Count, PageSet.PageSize, pageindex);
                // An index at or past the last page is pinned to the last page index.
                if (ps.PageCount <= pageindex + 1)
                    pageindex = ps.PageCount - 1;
                dg1.PageSize = PageSet.PageSize;
                dg1.PageIndex = pageindex;
                // An empty list gets a white background; otherwise the grid uses the RGB blue
                // below.
                if (dt.Count < 1)
                {
                    dg1.BackColor = Color.White;
                }
                else
                {
                    dg1.BackColor = System.Drawing.Color.FromArgb(93, 143, 178);
                }
                dg1.DataBind();
                           
        }
        /// <summary>
        /// Deletes every checked row on the current grid page. Row p's data key holds the message
        /// NM_ID, so Rows and DataKeys are read with the same index. After the loop, grid rebinds
        /// so the removed rows disappear.
        /// </summary>
        protected void Button2_Click(object sender, System.EventArgs e)
        {
            //判断是否选择了要删除的短消息
            CheckBox checknews; string temp;
            int i = dg1.Rows.Count;
            //第二步：执行删除操作
            try
            {
                for (int p = 0; p < i; p++)
                {
                    // Each row template needs a CheckBox with id chkItem; otherwise checknews is
                    // null and reading Checked throws.
                    checknews = (CheckBox)dg1.Rows[p].FindControl("chkItem");
                    if (checknews.Checked)
                    {
                        temp = dg1.DataKeys[p].Value.ToString();
                        PelneLor.Model.Shortnews _Mod = new PelneLor.Model.Shortnews();
                        _Mod.NM_ID = Convert.ToInt32(temp);
                        dataCA.Delect(_Mod);


                    }

                }
                grid();
            }
            catch (System.Exception er)
            {
                // Any failure writes the exception text to the response and ends it.
                Response.Write(er.ToString()); Response.End();
            }

        }

        #region  ------------------------------短消息删除与查询----------------------------------

        //单条短消息删除
        private void GiftDel(int id)
        {
            //判断是否有短消息删除权限
            if (!PowerTree.PowerPass.isPass("013003003", PowerTree.PowerPanel.PowerType.删除))
            {
                bp = new global::Shop.Web.UI.BasePage(); //扩展类
                bp.PageError("对不起，你没有删除短消息的权限！", "../index.aspx");
            }
            // Deletes by id alone, through a model that has only NM_ID set.
            PelneLor.Model.Shortnews _Mod = new PelneLor.Model.Shortnews();
            _Mod.NM_ID = id;
            dataCA.Delect(_Mod);
        }

        //短消息类型查看
        protected void Button3_Click(object sender, System.EventArgs e)
        {

            // A value of "0" selects the title search; any other value searches the content.
            string temppt = this.DropDownList2.SelectedValue.ToString();
            string tempkh = this.txttj.Text.Trim();

            int pageindex;
            if (Request["pageIndex"] == null)
                pageindex = 0;
            else
                pageindex = int.Parse(Request["pageIndex"]);
            if (pageindex < 0)
                pageindex = 0;
            if (Request["Event"] == null || Request["Event"] == "")
                pageindex = 0;
            int userId = 1;

            // The branches differ only in the lookup; both use the trimmed text box value as the
            // keyword and the same index rules as grid.
            if (temppt == "0")//按条件标题查询
            {
                List<PelneLor.Model.Shortnews> dt = dataCA.GetAlltjgl(userId, tempkh);
                dg1.DataSource = dt;
                ps = new PageSet(dt.Count, PageSet.PageSize, pageindex);
                if (ps.PageCount <= pageindex + 1)
                    pageindex = ps.PageCount - 1;
                dg1.PageSize = PageSet.PageSize;
                dg1.PageIndex = pageindex;
                if (dt.Count < 1)
                {
                    dg1.BackColor = Color.White;
                }
                else
                {
                    dg1.BackColor = System.Drawing.Color.FromArgb(93, 143, 178);
                }
                dg1.DataBind();
            }
            else //按类容查询
            {
                List<PelneLor.Model.Shortnews> dt = dataCA.GetAlllrgl(userId, tempkh);
                dg1.DataSource = dt; ;
                ps = new PageSet(dt.Count, PageSet.PageSize, pageindex);
                if (ps.PageCount <= pageindex + 1)
                    pageindex = ps.PageCount - 1;
                dg1.PageSize = PageSet.PageSize;
                dg1.PageIndex = pageindex;
                if (dt.Count < 1)
                {
                    dg1.BackColor = Color.White;
                }
                else
                {
                    dg1.BackColor = System.Drawing.Color.FromArgb(93, 143, 178);
                }
                dg1.DataBind();
            }
        } 
        #endregion
    }
}
