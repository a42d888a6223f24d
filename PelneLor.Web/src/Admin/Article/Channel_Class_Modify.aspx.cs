/*
 * Admin page that edits the name and description of one channel category, which the Class_ID
 * request value identifies. Page_Load checks the update permission and stores Class_ID in ClassID
 * on every request. On the first load it calls BindClass, which fills the form from
 * VelvilixChannelClass and the channel's name. The save button filters the inputs, writes them
 * through UpdateChannelClassDetail and calls BindClass again. Page_Load runs before the click
 * handler, so ClassID is already set when modiBtn_Click rebinds.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.DBUtility;
using PelneLor.Model;

namespace PelneLor.Web.Admin.Article
{
    /// <summary>
    /// 按语言添加分类
    /// </summary>
    public class Channel_Class_Modify : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox Class_Channel;
        protected TextBox Class_Kind;
        protected TextBox Parent_ID;
        protected TextBox Class_Id;
        protected TextBox Class_Name;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected Label Class_Depth;
        protected TextBox Class_Des;
        protected Button modiBtn;

        /// <summary>
        /// BindClass fills this; it stays empty until a bind has run in the current request.
        /// </summary>
        public string channelBar = "";
        /// <summary>
        /// Set from the request on every Page_Load; it stays empty when Class_ID is absent.
        /// </summary>
        public string ClassID = "";
        global::Shop.Web.UI.BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The permission code and the update type together name the right being checked.
            if (!PowerTree.PowerPass.isPass("012002004", PowerTree.PowerPanel.PowerType.update))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有修改分类的权限！", "../index.aspx");
            }
            if (Request["Class_ID"] != null)
            {
                ClassID = Request["Class_ID"].ToString();
            }
            else
            {
                alert.show("对不起！参数传递错误！");
            }
            if (!this.Page.IsPostBack)
            {
                BindClass(ClassID);
                // When the field loses focus, the browser removes all whitespace from the class
                // name, inner spaces included, so the posted name contains none.
                Class_Name.Attributes.Add("onblur", "this.value=this.value.replace(/\\s/g,'');");
            }
        }
        /// <summary>
        /// 根据ID绑定分类类别
        /// </summary>
        /// <param name="Class_ID"></param>
        public void BindClass(string Class_ID)
        {
            VelvilixChannelClass bll = new VelvilixChannelClass();
            TBClass model = bll.GetSingleClassInfo(Class_ID);
            // Int32.Parse turns the channel ID into an integer before it goes into the SQL text,
            // so a non-numeric value throws here.
            string chlsql = "Select YX_Name from YX_InforChannel where YX_ID=" + Int32.Parse(model.Channel_ID.ToString());
            string chl = SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, chlsql, null).ToString();
            Class_Channel.Text = chl;
            VelvilixChannel channelbll = new VelvilixChannel();
            channelBar = channelbll.ChannelNavigation(model.Channel_ID.ToString());
            //判断该类别属于那种类型
            if (model.Parent_ID.ToString() == "0")
            {
                // A Parent_ID of 0 marks a top-level category; any other value is looked up again
                // to show the parent's name.
                Class_Kind.Text = "顶级栏目";
            }
            else
            {
                Class_Kind.Text = bll.GetSingleClassInfo(model.Parent_ID.ToString()).Class_Name.ToString();
            }
            Class_Name.Text = model.Class_Name.ToString();
            Class_Des.Text = model.Class_Des.ToString();
            Parent_ID.Text = model.Parent_ID.ToString();
            Class_Id.Text = model.Class_ID.ToString();
            Class_Depth.Text = "该类别属于第:<b><font color='red'>" + model.Class_Depth.ToString() + "</font></b>级类别";

        }
        protected void modiBtn_Click(object sender, EventArgs e)
        {
            string classname = WebUtility.InputText(Class_Name.Text.ToString(), Class_Name.Text.ToString().Length);
            // The description is filtered first and then passed through GetLenghtAll with a limit
            // of 800.
            string classdesc = WebUtility.GetLenghtAll(WebUtility.InputText(Class_Des.Text.ToString(), Class_Des.Text.ToString().Length), 800);
            string parentid = WebUtility.InputText(Parent_ID.Text.ToString(), Parent_ID.Text.ToString().Length);
            string Classid = WebUtility.InputText(Class_Id.Text.ToString(), Class_Id.Text.ToString().Length);
            // parentid must be non-empty here, although only the class id, name and description
            // are passed to the update.
            if (classname != "" && parentid != "" && Classid != "")
            {
                VelvilixChannelClass bll = new VelvilixChannelClass();
                int num = bll.UpdateChannelClassDetail(Classid, classname, classdesc);
                // A return of 0 is treated as success and any other number as failure.
                if (num == 0)
                {
                    alert.showOnly("修改成功!");
                }
                else
                {
                    alert.showOnly("修改失败!");
                }
            }
            // Rebinding reloads every field from storage, so the posted text is replaced by what
            // was saved.
            BindClass(ClassID);
        }
    }
}
