/*
 * Adds a user-defined template label. Every request checks the add permission. The first load
 * fills the label-kind and template dropdowns and shows hints when either is empty. The add button
 * wraps the entered name as {@YX_name} and rejects a name already in use. It saves the label with
 * the chosen kind, description, content and template id, then reports the outcome in msg.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.TemplateAction;
using Shop.Web.UI;
using PowerTree;

namespace PelneLor.Web.Admin.Templates
{
    public partial class Mo_CustomLabel_Add : System.Web.UI.Page
    {
        private BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            WebUtility.WebControlOnblur(this.CusLabelName);

            //权限检查
            if (!PowerPass.isPass("011002002", PowerPanel.PowerType.Add))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有添加自定义标签的权限！", "../index.aspx");
            }
            if (!IsPostBack)
            {
                this.DataBindLabelKind();
                BindData();
            }
        }

        public void BindData()
        {
            Tp_List_Bind();
            // With no templates, the dropdown is hidden and both message labels link to
            // Mo_Add.aspx for adding one.
            if (!(this.TP_List.Items.Count > 0))
            {
                this.TP_List.Visible = false;
                this.msgkind.Text = "请[<a href='Mo_Add.aspx' style='color:red'>添加模板方案</a>]";
                this.msgbtn.Text = "温馨提示：当前暂无任何模板方案！请先[<a href='Mo_Add.aspx' style='color:red'>添加模板方案</a>]后再添加模板";
            }
        }
        //绑定模板数据
        public void Tp_List_Bind()
        {
            TP_List.DataSource = TemplateDo.GetTemplateList();
            TP_List.DataTextField = "TP_Name";
            TP_List.DataValueField = "TP_ID";
            TP_List.DataBind();
        }
        //绑定数据源
        public void DataBindLabelKind()
        {
            // A failure while loading the kinds is swallowed and leaves the list empty, which then
            // shows msgDiv.
            try
            {
                this.CusLabelKind.DataSource = CusLabelDo.GetLabelKindName();
                this.CusLabelKind.DataTextField = "CusLabelKind_Name";
                this.CusLabelKind.DataValueField = "CusLabelKind_ID";
                this.CusLabelKind.DataBind();
            }
            catch { }
            if (!(this.CusLabelKind.Items.Count > 0))
            {
                this.msgDiv.Visible = true;
            }
            else
            {
                this.msgDiv.Visible = false;
            }
        }
        protected void addBtn_Click(object sender, EventArgs e)
        {
            // Nothing happens when no kind exists or when the name or content is empty, and no
            // message is set.
            if (this.CusLabelKind.Items.Count > 0)
            {
                if (!string.IsNullOrEmpty(this.CusLabelName.Text) && !string.IsNullOrEmpty(this.CusLabelContent.Text))
                {
                    // The stored name includes the wrapper, so entering "abc" is checked and saved
                    // as {@YX_abc}.
                    if (CusLabelDo.CheckLabelNameSame("0", "{@YX_" + this.CusLabelName.Text + "}") != 1)
                    {
                        try
                        {
                            // With no templates, TP_List.SelectedValue is "" and Convert.ToInt32
                            // throws; the empty catch then leaves msg unchanged.
                            int effectCount = CusLabelDo.AddCusLabel("{@YX_" + this.CusLabelName.Text + "}", this.CusLabelKind.SelectedValue, this.CusLabelDes.Text, this.CusLabelContent.Text,Convert.ToInt32(TP_List.SelectedValue));
                            // Any count of 0 or more counts as success. The name box is cleared
                            // last because the success message still reads it.
                            if (effectCount > -1)
                            {
                                this.CusLabelDes.Text = "";
                                this.CusLabelContent.Text = "";
                                this.msg.Text = "<font color='red'>操作提示：添加</font><font color='blue'>{@YX_" + this.CusLabelName.Text + "}</font><font color='red'>用户自定义标签成功！</font>";
                                this.CusLabelName.Text = "";
                            }
                            else
                            {
                                this.msg.Text = "<font color='red'>操作提示：添加</font><font color='blue'>{@YX_" + this.CusLabelName.Text + "}</font><font color='red'>用户自定义标签失败！</font>";
                            }
                        }
                        catch { }
                    }
                    else
                    {
                        this.msg.Text = "<font color='red'>温馨提示：对不起！你所添加的</font><font color='blue'>{@YX_" + this.CusLabelName.Text + "}</font><font color='red'>用户自定义标签名称已经存在，请另换一个！</font>";
                    }
                }
            }
        }
    }
}
