/*
 * A pager user control that keeps the page index, page count and record count in view state. It
 * turns first, previous, next and last clicks and typed page numbers into an OnPageChange event,
 * with the target page clamped to the valid range. It never sets PageIndex on a click; the new
 * number reaches the host only through the event. OnPreRender then writes the summary text and
 * enables the links from the current property values.
 */
using System;
using System.Web.UI.WebControls;

namespace PelneLor.Web.Admin.Control
{
    /// <summary>
    /// 分页导航控件：显示记录数、页码，点击首页/上一页/下一页/尾页或跳转时触发 OnPageChange
    /// </summary>
    public class PageNavigator : System.Web.UI.UserControl
    {
        protected Label lblInfo;
        protected LinkButton lbFirst;
        protected LinkButton lbPrev;
        protected LinkButton lbNext;
        protected LinkButton lbLast;
        protected TextBox tbPage;
        protected Button btnGo;

        /// <summary>
        /// 页码改变事件，参数为新的页码（从 1 开始）
        /// </summary>
        public event PageChangeHandler OnPageChange;

        #region 属性
        /// <summary>
        /// 当前页码（从 1 开始）
        /// </summary>
        public int PageIndex
        {
            // Returns 1 until a value is stored. The cast requires the stored value to be an int.
            get { return ViewState["PageIndex"] == null ? 1 : (int)ViewState["PageIndex"]; }
            set { ViewState["PageIndex"] = value; }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount
        {
            // Returns 0 when no total is stored, and that disables next and last in OnPreRender.
            get { return ViewState["PageCount"] == null ? 0 : (int)ViewState["PageCount"]; }
            set { ViewState["PageCount"] = value; }
        }

        /// <summary>
        /// 总记录数
        /// </summary>
        public int RecordCount
        {
            get { return ViewState["RecordCount"] == null ? 0 : (int)ViewState["RecordCount"]; }
            set { ViewState["RecordCount"] = value; }
        }
        #endregion

        protected void lbFirst_Click(object sender, EventArgs e)
        {
            ChangePage(1);
        }

        protected void lbPrev_Click(object sender, EventArgs e)
        {
            ChangePage(PageIndex - 1);
        }

        protected void lbNext_Click(object sender, EventArgs e)
        {
            ChangePage(PageIndex + 1);
        }

        protected void lbLast_Click(object sender, EventArgs e)
        {
            ChangePage(PageCount);
        }

        protected void btnGo_Click(object sender, EventArgs e)
        {
            int index;
            // Input that is not an integer raises no event. Numbers out of range are clamped by
            // ChangePage.
            if (int.TryParse(tbPage.Text.Trim(), out index))
            {
                ChangePage(index);
            }
        }

        /// <summary>
        /// 转到第 index 页（限制在 1 到总页数之间）
        /// </summary>
        private void ChangePage(int index)
        {
            // The upper bound is applied first, so PageCount 4 with index 9 gives 4, and index -2
            // gives 1. With PageCount 0, index 5 becomes 0 and then 1.
            if (index > PageCount)
            {
                index = PageCount;
            }
            if (index < 1)
            {
                index = 1;
            }
            // With no subscriber, a click changes nothing.
            if (OnPageChange != null)
            {
                OnPageChange(this, index);
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // 记录减少后（如别处删除），请求的页码可能超过总页数，此时显示的是最后一页
            if (PageCount > 0 && PageIndex > PageCount)
            {
                PageIndex = PageCount;
            }
            lblInfo.Text = string.Format("共 {0} 条记录，第 {1}/{2} 页", RecordCount, PageIndex, PageCount);
            // On page 1 of 3, first and previous are disabled while next and last are enabled.
            // With PageCount 0, all four are disabled.
            lbFirst.Enabled = lbPrev.Enabled = PageIndex > 1;
            lbNext.Enabled = lbLast.Enabled = PageIndex < PageCount;
            // The box is reset to the current page on every render, so a rejected or clamped entry
            // does not stay visible.
            tbPage.Text = PageIndex.ToString();
        }
    }
}
