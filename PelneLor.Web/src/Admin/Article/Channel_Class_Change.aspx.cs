/*
 * Moves a channel class under a new parent class within the same channel. Class_ID and channelID
 * are read from the request on every load. On the first load, the list box is filled with the
 * classes that may become the parent, and the move button gets a browser confirm. The move itself
 * is done by UpdateChannelClassSimple, whose return value 0 counts as success.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using PowerTree;
using PowerTree.PowerPanel;
using PelneLor.DBUtility;
using Shop.Web.ControlPanel;
using PelneLor.BLL;
using PelneLor.Model;

namespace PelneLor.Web.Admin.Article
{
    public partial class Channel_Class_Change : System.Web.UI.Page
    {
        private string _classID = "";
        private string _channelID = "";

        /// <summary>
        /// Breadcrumb text for the channel from ChannelNavigation, set each time the list is bound.
        /// </summary>
        public string channelBar = "";
        private global::Shop.Web.UI.BasePage bp = null;
        private string ClassID
        {
            get { return _classID; }
        }

        private string ChannelID
        {
            get { return _channelID; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerPass.isPass("012002007", PowerType.Update))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有移动频道分类的权限！", "../index.aspx");
            }
            if (!string.IsNullOrEmpty(Request["Class_ID"]) && !string.IsNullOrEmpty(Request["channelID"]))
            {
                _classID = Request["Class_ID"].ToString();
                _channelID = Request["channelID"].ToString();
            }
            else
            {
                PelneLor.Common.alert.show("发现异常！参数传递错误！");
            }

            if (!this.Page.IsPostBack)
            {
                BindChannelClass(ClassID,ChannelID,ClassList);

                // Control attributes are kept in view state, so the confirm set on the first load
                // stays after postbacks.
                changeBtn.Attributes.Add("onclick", "javascript:return confirm('你确认要执行此操作吗？')");
            }
        }

        /// <summary>
        /// 绑定频道
        /// </summary>
        public void BindChannelClass(string classId, string channelId, ListBox listbox)
        {
            PelneLor.BLL.VelvilixChannel channelBll = new PelneLor.BLL.VelvilixChannel();
            listbox.Items.Clear();

            //当前栏目路径
            channelBar = channelBll.ChannelNavigation(channelId);

            string connStr = PelneLor.DBUtility.SqlHelper.ConnectionStringLocalTransaction;
            SqlParameter[] parms = new SqlParameter[]
            {
                new SqlParameter("@ChannelID", channelId),
                new SqlParameter("@ClassID", PelneLor.Common.WebUtility.InputText(classId, classId.Length))
            };
            // Wrapping both the ID and Class_Path in '|' makes CHARINDEX match only a whole path
            // segment, so ID 5 does not match 15 or 51. Rows whose path contains the class are
            // left out, which keeps a class from being moved under its own descendants.
            SqlDataReader dr = PelneLor.DBUtility.SqlHelper.ExecuteReader(connStr, CommandType.Text, "SELECT  Class_ID,Class_Name,Class_Depth FROM PelneLor_Class WHERE Channel_ID=@ChannelID AND CHARINDEX('|'+@ClassID+'|','|'+Class_Path+'|',0)=0  ORDER BY Class_Order ", parms);

            // Value 0 stands for making the class top level and is always the first item.
            listbox.Items.Add( new ListItem("→转换成顶级类别","0"));
            while (dr.Read())
            {
                //显示的样式
                string strShow = "";

                string c = "";
                // Each depth level beyond 1 adds one full-width space of indent. dr[0] and dr[1]
                // are Class_ID and Class_Name by column position.
                for (int i = 1; i < Convert.ToInt32(dr["Class_Depth"]); i++)
                {
                    c += "　";
                }
                strShow = c + "→" + dr[1].ToString();

                listbox.Items.Add(new ListItem(strShow, dr[0].ToString()));
            }
            dr.Close();
        }

        protected void changeBtn_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if (ClassList.SelectedIndex == -1)
            {
                PelneLor.Common.alert.show("请选择一个你所要转换至的类别！");
            }
            else
            {
                // The selected list value is the new parent ID, or 0 for top level.
                int mark = Update_Class(ClassID, ClassList.SelectedValue.ToString(), _channelID);

                if (mark == 0)
                {
                    PelneLor.Common.alert.showAndGo("转换成功！","Channel_Class_Manage.aspx?channelID="+ChannelID);
                }
                else
                {
                    PelneLor.Common.alert.showAndGo("发生异常！转换失败！", "Channel_Class_Manage.aspx?channelID=" + ChannelID);
                }
            }
        }

        public int Update_Class(string Class_ID, string Parent_ID, string Channel_ID)
        {
            PelneLor.BLL.VelvilixChannelClass cc = new PelneLor.BLL.VelvilixChannelClass();
            return cc.UpdateChannelClassSimple(Class_ID, Parent_ID, Channel_ID);
        }

        protected void changeResetBtn_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            PelneLor.Common.alert.GoHref("Channel_Class_Manage.aspx?channelID=" + ChannelID);
        }
    }
}
