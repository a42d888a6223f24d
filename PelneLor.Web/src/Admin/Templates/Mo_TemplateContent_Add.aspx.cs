/*
 * Adds a template to a chosen template scheme. The first request checks the add permission, sets
 * up MO_Name and fills TP_List from TemplateDo.GetTemplateList. When no scheme exists, the list
 * and buttons are hidden and the admin is pointed to Mo_Add.aspx. AddBtn_Click needs channel and
 * type from the query string together with the form values, saves through TemplateDo.AddTemplate
 * and clears the form on success.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.TemplateAction;
using PowerTree;

namespace PelneLor.Web.Admin.Templates
{
    public partial class Mo_TemplateContent_Add : System.Web.UI.Page
    {
        global::Shop.Web.UI.BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("010002002", PowerPanel.PowerType.add))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有添加模板的权限！", "../index.aspx");
            }
            if (!Page.IsPostBack)
            {

                PelneLor.Common.WebUtility.WebControlOnblur(MO_Name);
                BindData();
            }
        }

        public void BindData()
        {
            Tp_List_Bind();

            // With no scheme there is nothing to attach a template to, so the add and view buttons
            // are hidden rather than left to submit.
            if (!(this.TP_List.Items.Count > 0))
            {
                this.TP_List.Visible = false;
                this.msgkind.Text = "请[<a href='Mo_Add.aspx' style='color:red'>添加模板方案</a>]";
                this.AddBtn.Visible = false;
                this.viewBtn.Visible = false;
                msgbtn.Text = "温馨提示：当前暂无任何模板方案！请先[<a href='Mo_Add.aspx' style='color:red'>添加模板方案</a>]后再添加模板";
            }
        }
        public void Tp_List_Bind()
        {
            TP_List.DataSource = TemplateDo.GetTemplateList();
            // TP_Name is shown and TP_ID is posted back, so SelectedValue is the scheme id passed
            // to AddTemplate.
            TP_List.DataTextField = "TP_Name";
            TP_List.DataValueField = "TP_ID";
            TP_List.DataBind();
        }
        protected void AddBtn_Click(object sender, EventArgs e)
        {
            // SelectedIndex -1 means no scheme is chosen; channel and type come only from the
            // query string, never from the form.
            if (TP_List.SelectedIndex != -1 && !string.IsNullOrEmpty(Request["channel"]) && !string.IsNullOrEmpty(Request["type"]))
            {

                if (!string.IsNullOrEmpty(MO_Name.Text) && !string.IsNullOrEmpty(TP_List.SelectedValue) && !string.IsNullOrEmpty(Request["channel"]) && !string.IsNullOrEmpty(Request["type"]) && !string.IsNullOrEmpty(templateContent.Text))
                {
                    // The default checkbox is sent as the string 1 or 0.
                    int i = TemplateDo.AddTemplate(MO_Name.Text, TP_List.SelectedValue, Request["channel"], Request["type"], templateContent.Text,isDefault.Checked?"1":"0");
                    // On success the fields are cleared for the next template; on a negative
                    // result nothing changes and no message appears.
                    if (i > -1)
                    {
                        msg.Text = "<font color='red'>温馨提示：添加模板<font color='blue'>" + MO_Name.Text + "</font>成功！</font>";
                        MO_Name.Text = "";
                        templateContent.Text = "";
                        isDefault.Checked = false;
                    }

                }
            }
        }
        protected void viewBtn_Click(object sender, EventArgs e)
        {
         
        }
    }
}
