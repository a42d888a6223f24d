/*
 * Adds a CSS style to a chosen template scheme in two steps: it writes the stylesheet file under
 * the scheme's skin folder, then records it in the YX_Css table. On first load the scheme dropdown
 * is filled; if no scheme exists, the dropdown and the add button are hidden and links to
 * Mo_Add.aspx are shown instead. The add permission is checked on every load.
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
using PelneLor.Common;
using PelneLor.DBUtility;
using PelneLor.TemplateAction;
using Shop.Web.UI;
using PowerTree;

namespace PelneLor.Web.Admin.Templates
{
    /// <summary>
    /// 会员中心添加CSS样式
    /// </summary>
    public class Mo_Style_Add : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label msg;
        protected System.Web.UI.WebControls.TextBox cssName;
        protected System.Web.UI.WebControls.TextBox cssFileName;
        protected System.Web.UI.WebControls.DropDownList TP_List;
        protected System.Web.UI.WebControls.Label msgkind;
        protected System.Web.UI.WebControls.TextBox cssContent;
        protected System.Web.UI.WebControls.Button addBtn;
        protected System.Web.UI.WebControls.Label msgbtn;
        BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("010004002", PowerTree.PowerPanel.PowerType.AddModify))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有添加风格样式的权限！", "../index.aspx");
            }

            if (!IsPostBack)
            {
                WebUtility.WebControlOnblur(cssName);
                BindData();
            }
        }
        public void BindData()
        {
            Tp_List_Bind();
            // An empty template list leaves nothing to attach a style to, so the add button is
            // hidden rather than left to fail.
            if (TP_List.Items.Count <= 0)
            {
                TP_List.Visible = false;
                msgkind.Text = "请[<a href='Mo_Add.aspx' style='color:red'>添加模板方案</a>]";
                addBtn.Visible = false;
                msgbtn.Text = "温馨提示：当前暂无任何模板方案！请先[<a href='Mo_Add.aspx' style='color:red'>添加模板方案</a>]";
            }
        }
        public void Tp_List_Bind()
        {
            TP_List.DataSource = TemplateDo.GetTemplateList();
            // Shows each scheme's TP_Name and keeps its TP_ID as the value, which later names the
            // skin folder and fills Css_TP.
            TP_List.DataTextField = "TP_Name";
            TP_List.DataValueField = "TP_ID";
            TP_List.DataBind();
        }

        protected void addBtn_Click(object sender, EventArgs e)
        {
            // All three text fields must be filled; otherwise the click does nothing and shows no
            // message.
            if (!string.IsNullOrEmpty(cssName.Text) && !string.IsNullOrEmpty(cssFileName.Text) && !string.IsNullOrEmpty(cssContent.Text))
            {
                if (TP_List.SelectedIndex != -1)//获取选中下拉样式是有效的
                {
                    try
                    {
                        // The path is built from the scheme ID and the entered file name: TP_ID 3
                        // and file name "blue" give ~/Skins/Skins3/blue.css, written with the
                        // system default encoding.
                        PelneLor.Common.FileAccessHelper.WriteTextFile(Server.MapPath("~/Skins/Skins" + TP_List.SelectedValue.ToString() + "/" + cssFileName.Text + ".css"), cssContent.Text, false, true, System.Text.Encoding.Default);//记事本录入
                        // New styles are always inserted with Css_IsDefault set to 0.
                        string sql = "insert into YX_Css(Css_TP,Css_Name,Css_FileName,Css_IsDefault) values(@Css_TP,@Css_Name,@Css_FileName,0)";
                        SqlParameter[] parms = new SqlParameter[] {
                            new SqlParameter("@Css_TP", TP_List.SelectedValue),
                            new SqlParameter("@Css_Name", cssName.Text),
                            new SqlParameter("@Css_FileName", cssFileName.Text)
                        };
                        // The insert runs after the file write, so if it throws, the file already
                        // written stays on disk while the failure message is shown.
                        SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, sql, parms);
                        msg.Text = "<font color='red'>添加css样式成功！[<a href='Mo_Style_Manage.aspx'>管理Css样式</a>]</font>";
                    }
                    catch
                    {
                        msg.Text = "<font color='red'>添加css样式失败！[<a href='Mo_Style_Manage.aspx'>管理Css样式</a>]</font>";
                    }
                }
            }
        }
    }
}
