/*
 * Adds a category under a channel from the admin area. Page_Load checks the view permission, reads
 * channelID from the request and, on the first request only, fills the navigation bar, the channel
 * name box and the parent dropdown through BindAddInfo. On postback, ClassAddBtn_Click cleans the
 * typed name and description and passes them, with the chosen parent and channelID, to
 * AddChannelClass. It then redirects to the manage page for the same channel. The click handler
 * uses the channelID field, so it relies on Page_Load having set it earlier in the same request.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.DBUtility;
using PelneLor.Common;
using Shop.Web.UI;

namespace PelneLor.Web.Admin.Article
{
    public partial class Channel_Class_Add : System.Web.UI.Page
    {
        /// <summary>
        /// Set from the request on every request in Page_Load; BindAddInfo uses int.Parse and the
        /// click handler uses Convert.ToInt32 on it, so it must hold an integer string.
        /// </summary>
        private string channelID = "";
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
            if (!PowerTree.PowerPass.isPass("012002002", PowerTree.PowerPanel.PowerType.View))
            {
                bp = new BasePage() ;
                bp.PageError("对不起，你没有添加分类的权限！", "../index.aspx");
            }
            // Request[...] searches the query string, form, cookies and server variables in turn;
            // a missing or empty value shows an alert and leaves Page_Load before any binding.
            if (!string.IsNullOrEmpty(Request["channelID"]))
            {
                channelID = Request["channelID"].ToString();//获取菜单ID
            }
            else
            {
                alert.show("提供的频道ID有误！");
                return;
            }

            // On postback the dropdown keeps its items through view state, so the parent chosen by
            // the user is still there when ClassAddBtn_Click reads it.
            if (!Page.IsPostBack)
            {
                BindAddInfo(channelID);

                // The regex removes every whitespace character, inner ones too, so "News Items"
                // becomes "NewsItems"; it only runs in the browser.
                ClassName_Text.Attributes.Add("onblur", @"this.value=this.value.replace(/\s/g,'');");//去除类别名称中的空格
            }
        }

        /// <summary>
        /// 绑定频道名称和父ID栏目下拉菜单
        /// </summary>
        /// <param name="channelId"></param>
        public void BindAddInfo(string channelId)
        {
            VelvilixChannel bal = new VelvilixChannel();//实例化频道表

            channelBar = bal.ChannelNavigation(channelId);//导航

            //绑定频道名称==================
            ChannelID_Text.Text = Convert.ToString(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, "SELECT YX_Name FROM YX_InforChannel where YX_ID=" + int.Parse(channelId)));

            //绑定ParentID_List===================
            BindDropDownList(channelId, ParentID_List);
        }

        /// <summary>
        /// 绑定ParentID_List
        /// </summary>
        public void BindDropDownList(string channelId, DropDownList dlist)
        {
            VelvilixChannelClass bal = new VelvilixChannelClass();
            // The reader from SelectChannelClass_Reader is handed to BindDropDownList_Class on a
            // second instance, which fills dlist from it.
            SqlDataReader dr = bal.SelectChannelClass_Reader(channelId);//访问功能数据库
            VelvilixChannelClass dd = new VelvilixChannelClass();
            dd.BindDropDownList_Class(channelId, dlist, dr);
        }

        /// <summary>
        /// 添加按钮
        /// </summary>
        protected void ClassAddBtn_Click(object sender, EventArgs e)
        {
            VelvilixChannelClass bal = new VelvilixChannelClass();
            // The name goes through InputText with its own current length as the second argument,
            // while the description is also passed through GetLenghtAll with 800.
            string className = WebUtility.InputText(ClassName_Text.Text.ToString(), ClassName_Text.Text.ToString().Length);//过滤攻击代码
            string classDes =WebUtility.GetLenghtAll(WebUtility.InputText(ClassDes_Text.Text.ToString(), ClassDes_Text.Text.ToString().Length),800); //过滤替换,并限制字符串长度

            // SelectedIndex is -1 only when the dropdown has no items, so a channel with no
            // categories to choose from cannot take a new one.
            if (ParentID_List.SelectedIndex != -1)
            {
                int row = bal.AddChannelClass(className , Convert.ToInt32(ParentID_List.SelectedValue.ToString()), classDes,Convert.ToInt32(channelID));
                // AddChannelClass's return of 0 counts as failure; both outcomes redirect back to
                // the manage page with the same channelID.
                if (row != 0)
                {
                    alert.showAndGo("添加类别成功！", "Channel_Class_Manage.aspx?channelID=" + channelID);
                }
                else
                {
                    alert.showAndGo("发生异常！添加类别失败！", "Channel_Class_Manage.aspx?channelID=" + channelID);
                }
            }
            else
            {
                alert.show("操作失败！请选择所属的类别！");
            }
        }
    }
}
