/*
 * Shows friendly links in a paged admin grid, deletes selected links from a form post and filters
 * the list from a search button. A post with non-empty Option and ID form values is treated as a
 * delete call and the response is ended; other requests bind the full list. The search handler
 * picks one of four queries depending on which of the user name box, site name box and link type
 * list is filled. Each query repeats the page clamp and bind steps of BindData and rebuilds the
 * shared ps paging state.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PowerTree;
using Shop.Web.UI;

using PelneLor.Model;
using PelneLor.BLL;
using PelneLor.Common;

namespace PelneLor.Web.Admin.Accessories
{
    public partial class HailFellowLinkList :System.Web.UI.Page
    {
        #region 分页
        /// <summary>
        /// Rebuilt on every bind from the bound list's count, so after a request it describes
        /// whichever list was bound last.
        /// </summary>
        public PageSet ps;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            #region 验证绑定权限
            BasePage bp = null;
            // When the view check fails, BasePage.PageError is called with the message and the
            // index page.
            if (!PowerPass.isPass("013008000", PowerPanel.PowerType.view))//查看指定模块的制定权限 
            {
                bp = new BasePage(); bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            #endregion

            #region 点击删除进行删除
            //点击删除按钮执行此段代码
            if ((Request.Form["Option"] != null) && (!Request.Form["Option"].Trim().Equals("")) && (Request.Form["ID"] != null) && (!Request.Form["ID"].Trim().Equals("")))
            {
                //声明一个变量等于Option
                string string_Option = Request.Form["Option"].Trim();
                //如果值等于del
                if (string_Option == "del" && PowerPass.isPass("013008003", PowerPanel.PowerType.del))
                {
                    //声明一个变量等于要删除的这一行的ID
                    string id = Request.Form["ID"].Trim();
                    //将要删除的这一行的ID传到构造方法BatchDelect里去
                    BetchCardDel(id);
                }
                Response.End();
            }
            #endregion

            #region 点击查询时绑定
            else
            {
                if (!IsPostBack)
                {
                    BindData();
                }
                // On the first request both conditions hold and the list is bound twice; a
                // postback rebinds only when Event is non-empty.
                if (!IsPostBack || Request["Event"] != null && Request["Event"] != "")
                {
                    BindData();
                }
            }
            #endregion
        }

        /// <summary>
        /// //点击查询时绑定
        /// </summary>
        private void BindData()
        {
            // A non-numeric pageIndex makes int.Parse throw. Negative values become 0, and without
            // Event the index always restarts at 0.
            int pageIndex = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (pageIndex < 0)
            {
                pageIndex = 0;
            }
            if (Request["Event"] == null || Request["Event"] == "")
            {
                pageIndex = 0;
            }

            PelneLor.BLL.HailFellowLink hfl = new PelneLor.BLL.HailFellowLink();
            List<PelneLor.Model.HailFellowLink> resultList =hfl.GetAll();
            dgTBHailFellowLink.DataSource =resultList;
            #region 分页
            ps = new PageSet(resultList.Count, PageSet.PageSize, pageIndex);
            // Clamps the index to the last page: 4 pages with a requested index of 9 gives index
            // 3.
            if (ps.PageCount <= pageIndex + 1)
            { pageIndex = ps.PageCount - 1; }
            dgTBHailFellowLink.PageSize = PageSet.PageSize;
            dgTBHailFellowLink.PageIndex = pageIndex;
            if (resultList.Count < 1) { dgTBHailFellowLink.BackColor = System.Drawing.Color.White; }
            #endregion

            dgTBHailFellowLink.DataBind();
        }

        /// <summary>
        /// 操作栏显示
        /// </summary>
        protected void dgTBHailFellowLink_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.DataItem is PelneLor.Model.HailFellowLink)
            {
                PelneLor.Model.HailFellowLink hf = e.Row.DataItem as PelneLor.Model.HailFellowLink;
                if (hf != null)
                {
                    // SiteState 1 is shown with the pending-review label and every other value
                    // with the final-approval label. Cell 7 gets a delete link that passes the ID
                    // and the t/f flag to the client-side Mdelete, followed by an edit link to
                    // HailFellowLink.aspx.
                    e.Row.Cells[4].Text = hf.SiteState.ToString() != "1" ? "终审通过" : "待审核";
                    e.Row.Cells[7].Text = @"<a href=""#"" onclick=""Mdelete(" + hf.ID
                        + @",'" + GetPowerStr("del") + @"')"">删除</a>&nbsp;&nbsp;<a href=""HailFellowLink.aspx?ID=" + hf.ID + @""">编辑</a>";
                }
            }
        }

        /// <summary>
        /// 批量删除卡片
        /// </summary>
        /// <param name="id"></param>
        private void BetchCardDel(string id)
        {
            string id_Arr = "";
            // An ID list whose comma comes after the first character loses its last character,
            // which removes the trailing comma in "4,9," to give "4,9".
            if (id.IndexOf(",") > 0)
            {
                id_Arr = id.Substring(0, id.Length - 1);
            }
            else
            {
                id_Arr = id;
            }
            foreach (string item in id_Arr.Split(','))
            {
                int itemId;
                // Each item is trimmed only for this check. One non-numeric item cancels the whole
                // delete, and the untrimmed list is what reaches BatchDelect.
                if (item.Trim() != "" && !int.TryParse(item.Trim(), out itemId))
                {
                    return;
                }
            }
            PelneLor.BLL.Communal bll = new PelneLor.BLL.Communal();
            bll.BatchDelect("PelneLor_HailHellowLink", "ID", id_Arr);
        }
        /// <summary>
        /// 获取权限
        /// </summary>
        public string GetPowerStr(string powertype)
        {
            string Power = "";
            switch (powertype)
            {
                case "del":
                    // "t" when the delete permission passes, "f" when it fails, and an empty
                    // string for any other power type.
                    if (!PowerPass.isPass("013008003", PowerPanel.PowerType.del)) { Power = "f"; } else { Power = "t"; } break;
                default: break;
            }
            return Power;
        }
        /// <summary>
        /// 获取发表人名称
        /// </summary>
        public string yfm(string str)
        {
            PelneLor.BLL.UserCommon bll = new PelneLor.BLL.UserCommon();
            string b = "";
            try
            {
                // Any failure here, such as a non-numeric str or a lookup that throws, is
                // swallowed and leaves the empty name.
                b = bll.GetId(Convert.ToInt32(str)).UserName;
            }
            catch
            {

            }
            return b;
        }
        /// <summary>
        /// 获取会员属性
        /// </summary>
        public string yfhy(string str)
        {
            string a = "";
            // Only the exact string 0 maps to the administrator label; null and every other value
            // give the member label.
            if (str == "0")
            {
                a = "管理员";
            }
            else
            {
                a = "会员";
            }
            return a;
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            #region 分页
            // Same page index rules as BindData, including the reset to 0 when Event is empty.
            int pageIndex = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (pageIndex < 0)
            {
                pageIndex = 0;
            }
            if (Request["Event"] == null || Request["Event"] == "")
            {
                pageIndex = 0;
            }
            #endregion

            // The four conditions are mutually exclusive: name only, user only, link type only, or
            // nothing set. Filling two or more filters matches none of them, and the grid is not
            // rebound on this postback. The tests use untrimmed text, so a box holding only spaces
            // counts as filled but searches for an empty string.
            if (TextBox3.Text == string.Empty && TextBox4.Text != string.Empty && DropDownList1.SelectedValue == "-1")//根据主题查找相应记录
            {
                PelneLor.BLL.HailFellowLink bll = new PelneLor.BLL.HailFellowLink();
                List<PelneLor.Model.HailFellowLink> resultList=bll.GetListByColumn("SiteName", TextBox4.Text.Trim());

                dgTBHailFellowLink.DataSource =resultList;
                #region 分页
                ps = new PageSet(resultList.Count, PageSet.PageSize, pageIndex);
                if (ps.PageCount <= pageIndex + 1)
                { pageIndex = ps.PageCount - 1; }
                dgTBHailFellowLink.PageSize = PageSet.PageSize;
                dgTBHailFellowLink.PageIndex = pageIndex;
                if (resultList.Count < 1) { dgTBHailFellowLink.BackColor = System.Drawing.Color.White; }
                #endregion
                dgTBHailFellowLink.DataBind();
            }
            if (TextBox3.Text != string.Empty && TextBox4.Text == string.Empty && DropDownList1.SelectedValue == "-1")//根据发表人根据相应记录
            {
                PelneLor.BLL.UserCommon bllUser = new PelneLor.BLL.UserCommon();
                List<PelneLor.Model.UserCommon> resultList = bllUser.GetListByColumn("UserName", TextBox3.Text.Trim());

                string bId = "";
                // An unknown user name still runs the PutoutID query, with the fixed value
                // 999999999 used in place of a user ID.
                if (resultList.Count == 0)
                {
                    bId = "999999999";
                }
                else
                {
                    // Only the first user with the given name is used when several match.
                    bId = resultList[0].UID.ToString();
                }
                PelneLor.BLL.HailFellowLink bll = new PelneLor.BLL.HailFellowLink();
                List<PelneLor.Model.HailFellowLink> resultList2 = bll.GetListByColumn("PutoutID", bId);
                dgTBHailFellowLink.DataSource =resultList2;
                #region 分页
                ps = new PageSet(resultList2.Count, PageSet.PageSize, pageIndex);
                if (ps.PageCount <= pageIndex + 1)
                { pageIndex = ps.PageCount - 1; }
                dgTBHailFellowLink.PageSize = PageSet.PageSize;
                dgTBHailFellowLink.PageIndex = pageIndex;
                if (resultList2.Count < 1) { dgTBHailFellowLink.BackColor = System.Drawing.Color.White; }
                #endregion
                dgTBHailFellowLink.DataBind();
            }
            if (TextBox3.Text == string.Empty && TextBox4.Text == string.Empty && DropDownList1.SelectedValue != "-1")//根据链接类型查找相应记录
            {
                PelneLor.BLL.HailFellowLink bll = new PelneLor.BLL.HailFellowLink();
                // The selected link type is matched against the PutoutTyID column; -1 is the list
                // value that means no type filter.
                List<PelneLor.Model.HailFellowLink> resultList = bll.GetListByColumn("PutoutTyID", DropDownList1.SelectedValue.ToString());
                dgTBHailFellowLink.DataSource = resultList;
                #region 分页
                ps = new PageSet(resultList.Count, PageSet.PageSize, pageIndex);
                if (ps.PageCount <= pageIndex + 1)
                { pageIndex = ps.PageCount - 1; }
                dgTBHailFellowLink.PageSize = PageSet.PageSize;
                dgTBHailFellowLink.PageIndex = pageIndex;
                if (resultList.Count < 1) { dgTBHailFellowLink.BackColor = System.Drawing.Color.White; }
                #endregion
                dgTBHailFellowLink.DataBind();
            }
            if (TextBox3.Text == string.Empty && TextBox4.Text == string.Empty && DropDownList1.SelectedValue == "-1")//主题 发表人 发表类型 ===空 时
            {
                PelneLor.BLL.HailFellowLink bll = new PelneLor.BLL.HailFellowLink();
                // With no filter set, the full list is bound, the same as in BindData.
                List<PelneLor.Model.HailFellowLink> resultList = bll.GetAll();
                dgTBHailFellowLink.DataSource =resultList;
                #region 分页
                ps = new PageSet(resultList.Count, PageSet.PageSize, pageIndex);
                if (ps.PageCount <= pageIndex + 1)
                { pageIndex = ps.PageCount - 1; }
                dgTBHailFellowLink.PageSize = PageSet.PageSize;
                dgTBHailFellowLink.PageIndex = pageIndex;
                if (resultList.Count < 1) { dgTBHailFellowLink.BackColor = System.Drawing.Color.White; }
                #endregion
                dgTBHailFellowLink.DataBind();
            }
        }

    }
}
