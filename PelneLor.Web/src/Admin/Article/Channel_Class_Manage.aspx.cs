/*
 * Lists the categories of one channel as an indented tree for the admin page. Page_Load checks the
 * view permission, takes the numeric channel ID from the query string and binds the categories on
 * first load. The markup calls the helpers below to format each row and to render the
 * delete-permission and drag flags.
 */
using System;
using System.Data;
using PelneLor.BLL;
using PelneLor.Common;
using PowerTree;
using Shop.Web.UI;

namespace PelneLor.Web.Admin.Article
{
    public partial class Channel_Class_Manage : System.Web.UI.Page
    {
        public string channelID = "";
        /// <summary>
        /// 当前位置导航条（放到模板页）
        /// </summary>
        public string channelBar = "";

        /// <summary>
        /// 基类
        /// </summary>
        BasePage bp = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerPass.isPass("012002000", PowerTree.PowerPanel.PowerType.View))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看分类的权限！", "../index.aspx");
            }
            // If channelID is missing or not numeric, the page shows an alert and returns before
            // anything is bound.
            if (WebUtility.isNumeric(Request["channelID"]))
            {
                channelID = Request["channelID"];//获取频道ID
            }
            else
            {
                alert.show("提供的频道ID有误！");
                return;
            }

            if (!Page.IsPostBack)
            {
                channelBar = new VelvilixChannel().ChannelNavigation(channelID);//导航
                BindClass(channelID);
            }
        }

        /// <summary>
        /// 绑定频道的类别（按 Class_Order 的树形顺序）
        /// </summary>
        public void BindClass(string channelId)
        {
            DataSet ds = new VelvilixChannelClass().SelectChannelClass(channelId);
            // A DataSet with no tables leaves the repeater unbound, so no rows are shown.
            if (ds.Tables.Count > 0)
            {
                Repeater1.DataSource = ds.Tables[0];
                Repeater1.DataBind();
            }
        }

        /// <summary>
        /// 类别名称按深度缩进
        /// </summary>
        public string ClassShow(object depth, object name)
        {
            string c = "";
            // Depth 3 gives two full-width spaces before "┝". Depth 1 or lower gives no indent.
            for (int i = 1; i < Convert.ToInt32(depth); i++)
            {
                c += "　";
            }
            return c + "┝" + name;
        }

        /// <summary>
        /// Channel_Class_Del.ashx 链接的权限参数 ispower：0 表示无删除权限（Channel_Class_Del.ashx 自己再按同样的权限检查，不凭此参数）
        /// </summary>
        public string GetPowerStr()
        {
            return PowerPass.isPass("012002003", PowerTree.PowerPanel.PowerType.Delete) ? "1" : "0";
        }

        /// <summary>
        /// 拖动即移动类别，同 Channel_Class_Change.aspx 要移动权限：没有时类别不可拖动
        /// </summary>
        public string GetDraggable()
        {
            // Returns a lowercase string because it is written into the markup as the drag flag.
            return PowerPass.isPass("012002007", PowerTree.PowerPanel.PowerType.Update) ? "true" : "false";
        }
    }
}
