/*
 * Lets administrators add, rename and delete custom label kinds, shown in a GridView keyed by
 * CusLabelKind_ID. Each handler first checks its own permission code, then calls the static
 * CusLabelDo helpers and rebinds the grid through BindData so the table reflects the change. A
 * name is rejected when it is blank or when CheckLabelKindNameSame returns 1 for it. Results are
 * reported as coloured HTML in the msg label.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.TemplateAction;
using PelneLor.Common;


namespace PelneLor.Web.Admin.Templates
{
    public class CusLabelKind_Add : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label msg;
        protected System.Web.UI.WebControls.TextBox CusLabelKindName;
        protected System.Web.UI.WebControls.Button addBtn;
        protected System.Web.UI.WebControls.GridView GridView_LabelKind;

        global::Shop.Web.UI.BasePage bp = null;  
        protected void Page_Load(object sender, EventArgs e)
        {
            WebUtility.WebControlOnblur(CusLabelKindName);
            if (!PowerTree.PowerPass.isPass("011001000",PowerTree.PowerPanel.PowerType.Read)) 
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            // Binds only on the first request; after that, each handler rebinds once it has
            // changed the data or the edit state.
            if (!IsPostBack)
            {                
                BindData();
            }
        }
        protected void addBtn_Click(object sender, EventArgs e)
        {           
            if (!PowerTree.PowerPass.isPass("011001002",PowerTree.PowerPanel.PowerType.Add))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有添加风格类型的权限！", "../index.aspx");
            }
            if (!string.IsNullOrEmpty(CusLabelKindName.Text))//name判空 
            {                
                // The add path passes "0" as the id to the name check; a return of 1 means the
                // name is taken.
                if (CusLabelDo.CheckLabelKindNameSame("0", CusLabelKindName.Text) != 1)//name不重复
                {
                    try
                    {
                        int labelKindID = CusLabelDo.CusLabelKind_Add(CusLabelKindName.Text);
                        // A result of -1 or lower is reported as failure, and zero or above as
                        // success; the textbox is cleared either way.
                        if (labelKindID > -1)
                        {
                            msg.Text = "<font color='red'>操作提示：添加</font><font color='blue'>" + CusLabelKindName.Text + "</font><font color='red'>标签类型成功！</font>";
                            CusLabelKindName.Text = "";
                        }
                        else
                        {
                            msg.Text = "<font color='red'>操作提示：添加</font><font color='blue'>" + CusLabelKindName.Text + "</font><font color='red'>标签类型失败！</font>";
                            CusLabelKindName.Text = "";
                        }
                    }
                    catch 
                    {
                        msg.Text = "<font color='red'>操作提示：添加</font><font color='blue'>" + CusLabelKindName.Text + "</font><font color='red'>标签类型失败！</font>";
                        CusLabelKindName.Text = "";
                    }
                }
                else
                {                    
                    // Unlike the success and failure branches, this one keeps the duplicate name
                    // in the textbox so it can be changed.
                    msg.Text = "<font color='red'>温馨提示：对不起！该</font><font color='blue'>" + CusLabelKindName.Text + "</font><font color='red'>标签类型名称已经存在，请另换一个！</font>";
                }                          
            }
         
            // Rebinds even when the name was empty, so a blank submit just redraws the grid.
            BindData();
        }
        public void BindData()
        {
            GridView_LabelKind.DataSource = CusLabelDo.GetLabelKindName();
            // DataKeys supply the row id to the delete and update handlers, so the key names must
            // be set before DataBind.
            GridView_LabelKind.DataKeyNames = new string[] { "CusLabelKind_ID" }; //设置GridView的主键列
            GridView_LabelKind.DataBind();
        }

        //【修改标签类别】
        protected void GridView_LabelKind_RowEditing(object sender, GridViewEditEventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("011001004", PowerTree.PowerPanel.PowerType.Edit))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有编辑标签类型的权限！", "../index.aspx");
            }
            // The grid must be rebound after EditIndex changes for the row to render its edit
            // controls.
            GridView_LabelKind.EditIndex = e.NewEditIndex;
            BindData();
        }
        //【删除类别标签】
        protected void GridView_LabelKind_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("011001003", PowerTree.PowerPanel.PowerType.Del))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有删除标签类型的权限！", "../index.aspx");
            }
            else
            {
                // Here the delete runs only in the else branch, after the permission check has
                // passed.
                CusLabelDo.DelLabelKindName(GridView_LabelKind.DataKeys[e.RowIndex].Value.ToString());
                BindData();
            }
        }
        //【提交】
        protected void GridView_LabelKind_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            // Reads the edited name from the textbox in the first cell, which exists only while
            // the row is in edit mode; the id comes from DataKeys rather than from the cell.
            string name = ((TextBox)GridView_LabelKind.Rows[e.RowIndex].Cells[0].Controls[0]).Text.ToString().Trim();
            string id = GridView_LabelKind.DataKeys[e.RowIndex].Value.ToString();
            if (!string.IsNullOrEmpty(name))
            {
                // The row's own id is passed here, where the add path passes "0".
                if (CusLabelDo.CheckLabelKindNameSame(id, name) != 1)
                {
                    CusLabelDo.UpdateLabelKindName(id, name);
                }
                else
                {
                    msg.Text = "<font color='red'>温馨提示：对不起！该</font><font color='blue'>" + name + "</font><font color='red'>标签类型名称已经存在，请另换一个！</font>";
                }
            }
            else
            {
                msg.Text = "<font color='red'>操作提示：标签类型名称不能修改为空,已还原,修改失败！</font>";
            }
            
            // Edit mode is left in every outcome, so a rejected name is discarded and the stored
            // one is shown again after the rebind.
            GridView_LabelKind.EditIndex = -1;
            BindData();
        }
        protected void GridView_LabelKind_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
        {
            GridView_LabelKind.EditIndex = -1;
            BindData();
        }

        //【删除时提示】
        protected void GridView_LabelKind_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Only normal and alternating rows get the prompt. The first control of Cells[4]
                // is taken as the delete LinkButton, and when confirm returns false on cancel, the
                // postback does not happen.
                if (e.Row.RowState == DataControlRowState.Normal || e.Row.RowState == DataControlRowState.Alternate)
                {
                    ((LinkButton)e.Row.Cells[4].Controls[0]).Attributes.Add("onclick", "javascript:return confirm('你确认要删除：\"" + e.Row.Cells[0].Text + "\"吗?此操作将删除所有属于它的用户自定义标签!')");
                }
            }
        }
    }

}
