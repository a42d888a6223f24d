/* 
 * 文 件 名:  Article_Manage.aspx.cs
 * 文件描述:  文章管理：频道（栏目）的文章列表，修改、审核、固顶、推荐、删除
 */
using System;
using System.Data;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Web.Admin.Control;
using PowerTree;

namespace PelneLor.Web.Admin.Article
{
    public partial class Article_Manage : System.Web.UI.Page
    {
        /// <summary>
        /// 当前位置导航条（放到模板页）
        /// </summary>
        public string channelBar = "";
        /// <summary>
        /// Numeric channel ID from the query string; StartLoad concatenates it into the list
        /// filter.
        /// </summary>
        public string _channelID = "";
        /// <summary>
        /// "0" means no class filter. StartLoad adds a classID condition only when this differs
        /// from "0", and it stays "0" when Class_ID is missing or not numeric.
        /// </summary>
        public string _classID = "0";

        /// <summary>
        /// 基类
        /// </summary>
        global::Shop.Web.UI.BasePage bp = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerPass.isPass("012001000", PowerTree.PowerPanel.PowerType.View))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看文章的权限！", "../index.aspx");
            }
            // A missing or non-numeric channelID stops the request here, so the pager wiring, the
            // navigation bar and the list load below are all skipped.
            if (WebUtility.isNumeric(Request["channelID"]))
            {
                _channelID = Request["channelID"];
            }
            else
            {
                alert.show("提供的频道ID有误！");
                return;
            }
            if (WebUtility.isNumeric(Request["Class_ID"]))
            {
                _classID = Request["Class_ID"];
            }

            // This is attached on every request, postbacks included, because the pager raises its
            // page-change event during postback.
            PageNavigator1.OnPageChange += new PageChangeHandler(PageNavigator1_PageChange);
            channelBar = new VelvilixChannel().ChannelNavigation(_channelID);//导航

            if (!this.Page.IsPostBack)
            {
                // Only the first request loads page 1. Later pages come through
                // PageNavigator1_PageChange.
                StartLoad(1);
            }
        }

        protected void PageNavigator1_PageChange(object sender, int PageIndex)
        {
            StartLoad(PageIndex);
        }

        #region 页面数据加载
        /// <summary>
        /// 绑定频道（栏目）的文章，每页20条
        /// </summary>
        protected void StartLoad(int PageIndex)
        {
            int RecordCount = 0, PageCount = 0;
            // With channelID 5 and Class_ID 3 this gives "channelID=5 and classID=3". The
            // condition passed on is then "channelID=5 and classID=3 or stateNow<>1 and
            // channelID=5 and classID=3", and SQL evaluates the "and" parts before the "or".
            string where = "channelID=" + _channelID + (_classID != "0" ? " and classID=" + _classID : "");
            // GetListByColumn 只取已审核（stateNow=1）的文章；管理页还要列出待审核的，故条件再并上本频道未审核的文章
            DataTable dt = new VelvilixArticle().GetListByColumn(where + " or stateNow<>1 and " + where, PageIndex, 20, out RecordCount, out PageCount);

            // The totals come from the out parameters of the list call.
            PageNavigator1.PageCount = PageCount;
            PageNavigator1.PageIndex = PageIndex;
            PageNavigator1.RecordCount = RecordCount;

            this.Repeater1.DataSource = dt;
            this.Repeater1.DataBind();
        }
        #endregion

        #region 操作链接
        /// <summary>
        /// 审核/固顶/推荐的切换链接（Article_Action.ashx）
        /// </summary>
        /// <param name="articleId">文章ID</param>
        /// <param name="state">当前状态</param>
        /// <param name="typeId">pass审核,onTop固顶,TJ推荐</param>
        /// <param name="onText">状态为真时的链接文字</param>
        /// <param name="offText">状态为假时的链接文字</param>
        public string ActionLink(object articleId, object state, string typeId, string onText, string offText)
        {
            // The state may be an int flag or a bool, whose string form is "True". Any other value
            // counts as off.
            bool on = Convert.ToString(state) == "1" || Convert.ToString(state) == "True";
            // The link requests the opposite of the current state. For example, state 1 with
            // typeId "pass" gives action=0 and shows onText.
            return "<a href=\"Article_Action.ashx?ispower=" + GetPowerStr("action") + "&articleId=" + articleId + "&action=" + (on ? "0" : "1") + "&typeId=" + typeId + "\">" + (on ? onText : offText) + "</a>";
        }

        /// <summary>
        /// Article_Action.ashx 链接的权限参数 ispower：删除时 0 表示无删除权限，审核/固顶/推荐时 1 表示无此权限（Article_Action.ashx 自己再按同样的权限检查，不凭此参数）
        /// </summary>
        public string GetPowerStr(string powertype)
        {
            string strstr = "";
            // "2" means the permission is held. Any other powertype returns an empty string.
            switch (powertype)
            {
                case "del":
                    strstr = PowerPass.isPass("012001003", PowerTree.PowerPanel.PowerType.Delete) ? "2" : "0";
                    break;
                case "action":
                    strstr = PowerPass.isPass("012001006", PowerTree.PowerPanel.PowerType.Audit) ? "2" : "1";
                    break;
            }
            return strstr;
        }
        #endregion
    }
}
