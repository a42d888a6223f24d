/*
 * Edits a custom template label in an admin form. On first load it binds the template-scheme list
 * and, when LabelID is in the request, loads the label kinds and the record's fields into the
 * form; without a LabelID it shows msgDiv. Names are stored wrapped as "{@YX_" + name + "}". The
 * form shows the bare name, and modiBtn_Click wraps it again before the duplicate check and the
 * update. viewBtn hands the request on to a preview page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PowerTree;
using Shop.Web.UI;
using PelneLor.Common;

namespace PelneLor.Web.Admin.Templates
{
    public class Mo_ModiCusLabel : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl msgDiv;
        protected System.Web.UI.WebControls.Label msg;
        protected System.Web.UI.WebControls.TextBox CusLabelName;
        protected System.Web.UI.WebControls.DropDownList CusLabelKind;
        protected System.Web.UI.WebControls.DropDownList TP_List;
        protected System.Web.UI.WebControls.Label msgkind;
        protected System.Web.UI.WebControls.TextBox CusLabelDes;
        protected System.Web.UI.WebControls.TextBox CusLabelContent;
        protected System.Web.UI.WebControls.Label msgbtn;
        protected System.Web.UI.WebControls.Button modiBtn;
        protected System.Web.UI.WebControls.Button viewBtn;

        public string LabelId = "";
        public string LabelName = "";
        private BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without edit permission, PageError is given a refusal message and the admin index as
            // its target.
            if (!PowerPass.isPass("011002004", PowerPanel.PowerType.EDIT))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有修改自定义标签的权限！", "../index.aspx");
            }

            WebUtility.WebControlOnblur(CusLabelName);
            if (!IsPostBack)
            {
                // BindData runs first so that TP_List already has items when DataBind sets its
                // SelectedValue from the record.
                BindData();
                if (!string.IsNullOrEmpty(Request["LabelID"]))
                {
                    msgDiv.Visible = false;
                    LabelId = Request["LabelID"];
                    // This calls the string overload declared below, not the control's
                    // parameterless DataBind.
                    DataBind(Request["LabelID"]);
                }
                else
                {
                    msgDiv.Visible = true;
                }
            }
        }
        /////////////////////////////////////////////过程和方法/////////////////////////////////////////
        /// <summary>
        /// 给列表框绑定数据
        /// </summary>
        public void BindData()
        {
            Tp_List_Bind();
            // When no scheme exists, the list is hidden and both labels carry a link to
            // Mo_Add.aspx.
            if (!(TP_List.Items.Count > 0))
            {
                TP_List.Visible = false;
                msgkind.Text = "请[<a href='Mo_Add.aspx' style='color:red'>添加模板方案</a>]";
                msgbtn.Text = "温馨提示：当前暂无任何模板方案！请先[<a href='Mo_Add.aspx' style='color:red'>添加模板方案</a>]后再添加模板";
            }
        }
        /// <summary>
        /// 绑定模板方案列表框
        /// </summary>
        public void Tp_List_Bind()
        {
            TP_List.DataSource = PelneLor.TemplateAction.TemplateDo.GetTemplateList();
            TP_List.DataTextField = "TP_Name";
            TP_List.DataValueField = "TP_ID";
            TP_List.DataBind();
        }
        /// <summary>
        /// 数据绑订
        /// </summary>
        public void DataBind(string _id)
        {
            if (!string.IsNullOrEmpty(_id))
            {
                // Kinds are bound before the record is read so that CusLabelKind.SelectedValue can
                // match the stored kind.
                DataBindLabelKind();
                DataSet ds = new DataSet();
                try
                {
                    // Any exception from here on, including an empty result set or a stored value
                    // missing from a list, is swallowed by the outer catch and leaves the
                    // remaining fields unfilled.
                    ds = PelneLor.TemplateAction.CusLabelDo.GetCusLabel(_id);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        try
                        {
                            // Strips the "{@YX_" prefix and every "}", so "{@YX_Foot}" appears as
                            // "Foot", while LabelName keeps the full stored form.
                            CusLabelName.Text = dr["CusLabel_Name"].ToString().Replace("{@YX_", "").Replace("}", "");
                            LabelName = dr["CusLabel_Name"].ToString();
                        }
                        catch { }
                        CusLabelDes.Text = dr["CusLabel_Des"].ToString();
                        CusLabelKind.SelectedValue = dr["CusLabel_Kind"].ToString();
                        CusLabelContent.Text = dr["CusLabel_Content"].ToString();
                        // The template scheme is read from the CusLabel_Colour column.
                        TP_List.SelectedValue = dr["CusLabel_Colour"].ToString();
                    }
                }
                catch { }


            }
        }
        /// <summary>
        /// 绑定类别
        /// </summary>
        public void DataBindLabelKind()
        {

            try
            {
                CusLabelKind.DataSource = PelneLor.TemplateAction.CusLabelDo.GetLabelKindName();
                CusLabelKind.DataTextField = "CusLabelKind_Name";
                CusLabelKind.DataValueField = "CusLabelKind_ID";
                CusLabelKind.DataBind();
            }
            catch { }

            // msgDiv is visible exactly when no kinds were bound, overriding the hidden state set
            // in Page_Load.
            if (!(CusLabelKind.Items.Count > 0))
            {
                msgDiv.Visible = true;
            }
            else
            {
                msgDiv.Visible = false;
            }
        }

        protected void modiBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // An update needs a LabelID in the request, at least one kind, and a non-empty
                // name and content. If any of these is missing, nothing happens and no message is
                // shown.
                if (!string.IsNullOrEmpty(Request["LabelID"]))
                {
                    if (CusLabelKind.Items.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(CusLabelName.Text) && !string.IsNullOrEmpty(CusLabelContent.Text))
                        {
                            // CheckLabelNameSame receives the label's own id and the wrapped name;
                            // a result of 1 counts as a clash and blocks the update.
                            if (!(PelneLor.TemplateAction.CusLabelDo.CheckLabelNameSame(Request["LabelID"], "{@YX_" + CusLabelName.Text + "}") == 1))
                            {
                                // Convert.ToInt32 throws when TP_List has no selection value, and
                                // the outer catch then leaves msg unchanged.
                                int result = PelneLor.TemplateAction.CusLabelDo.UpdateCusLabel(Request["LabelID"], "{@YX_" + CusLabelName.Text + "}", CusLabelKind.SelectedValue, CusLabelDes.Text, CusLabelContent.Text, Convert.ToInt32(TP_List.SelectedValue));
                                // Any result of 0 or more counts as success; only negative results
                                // report failure.
                                if (result > -1)
                                {
                                    msg.Text = "<font color='red'>操作提示：修改</font><font color='blue'>{@YX_" + CusLabelName.Text + "}</font><font color='red'>用户自定义标签成功！</font>";
                                }
                                else
                                {
                                    msg.Text = "<font color='red'>操作提示：修改</font><font color='blue'>{@YX_" + CusLabelName.Text + "}</font><font color='red'>用户自定义标签失败！</font>";
                                }
                            }
                            else
                            {
                                msg.Text = "<font color='red'>温馨提示：对不起！你所修改的</font><font color='blue'>{@YX_" + CusLabelName.Text + "}</font><font color='red'>用户自定义标签名称已经存在，请另换一个！</font>";
                            }
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// The single-argument Server.Transfer keeps the form collection, so the target page can
        /// read the values posted from this form.
        /// </summary>
        protected void viewBtn_Click(object sender, EventArgs e)
        {
            Server.Transfer("Mo_ViewModiCusLabel.aspx");
        }
    }
}
