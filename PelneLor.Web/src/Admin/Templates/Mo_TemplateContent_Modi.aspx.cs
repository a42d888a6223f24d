/*
 * Admin page that edits one row of YX_Templates. After the permission check, the first load fills
 * the form from the row named by the Mo_ID query value. On save, the form values, plus the channel
 * and type request values, go to TemplateDo.UpdateTemplate. The row is read by column position, so
 * the form depends on the table's column order. channelBak and typeBak carry the stored channel
 * and type into the page, while the save reads Request["channel"] and Request["type"], so the
 * posted form must contain fields with those names.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using PelneLor.DBUtility;
using PelneLor.TemplateAction;
using PelneLor.Common;    

namespace PelneLor.Web.Admin.Templates
{
    public partial class Mo_TemplateContent_Modi : System.Web.UI.Page
    {
        /// <summary>
        /// Created only when the permission check fails, to show the error page.
        /// </summary>
        global::Shop.Web.UI.BasePage bp = null; 

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("010002004", PowerTree.PowerPanel.PowerType.修改))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有修改模板的权限！", "../index.aspx");
            }
            // Binding only when not a postback keeps the user's edits for ModiBtn_Click.
            if(!IsPostBack)
            {
                if(!string.IsNullOrEmpty(Request["Mo_ID"]))
                {
                    BindData(Request["Mo_ID"]);
                }
                else
                {
                    msg.Text = "<font color='red'>温馨提示：对不起！模板信息已经不存在！</font>" + "<a href=# onclick='history.back(-1);'>返回</a>";
                    // Both buttons are hidden because neither can act without a Mo_ID.
                    ModiBtn.Visible = false;
                    viewBtn.Visible = false;
                    msgbtn.Text = "<font color='red'>温馨提示：对不起！模板信息已经不存在！</font>" + "<a href=# onclick='history.back(-1);'>返回</a>";
                }
            WebUtility.WebControlOnblur(MO_Name);
            }
        }

        //邦定模板数据
        public void BindData(string _id)
        {
            // The dropdown is bound first so that the template id read from column 2 can be
            // selected.
            Tp_List_Bind();
            try
            {
                // int.Parse makes the id numeric before it is joined into the SQL; a non-numeric
                // id throws and is caught below.
                string strSql = "select * from YX_Templates where Mo_ID=" + int.Parse(_id);

                SqlDataReader dr = SqlHelper.ExecuteReader(PelneLor.DBUtility.SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, strSql, null);//取出模板数据信息
                while (dr.Read())
                {
                    // Columns by index: 1 name, 2 template id, 3 channel, 4 type, 5 content, 6
                    // default flag; column 0 is not read.
                    MO_Name.Text = dr[1].ToString();
                    TP_List.SelectedValue = dr[2].ToString();
                    channelBak.Value = dr[3].ToString();
                    typeBak.Value = dr[4].ToString();
                    templateContent.Text = dr[5].ToString();
                    isDefault.Checked = dr[6].ToString() == "1" ? true : false;
                }
                dr.Close();
            }
            catch
            {
            }
        }

        //邦定模板列表
        public void Tp_List_Bind()
        {
            TP_List.DataSource = PelneLor.TemplateAction.TemplateDo.GetTemplateList();
            TP_List.DataTextField = "TP_Name";
            TP_List.DataValueField = "TP_ID";
            TP_List.DataBind();
        }

        //修改模板
        protected void ModiBtn_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Request["Mo_ID"]))
            {
                // A chosen template and non-empty channel and type request values are required;
                // otherwise the click does nothing.
                if (TP_List.SelectedIndex!=-1 && !string.IsNullOrEmpty(Request["channel"]) && !string.IsNullOrEmpty(Request["type"]))
                {
                    if(!string.IsNullOrEmpty(MO_Name.Text) && !string.IsNullOrEmpty(TP_List.SelectedValue)
                      && !string.IsNullOrEmpty(Request["channel"]) && !string.IsNullOrEmpty(Request["type"])
                      && !string.IsNullOrEmpty(templateContent.Text))
                    {
                        try
                        {
                            // The default flag is passed as the string "1" or "0", matching how
                            // BindData reads it back.
                            int result = TemplateDo.UpdateTemplate(Request["Mo_ID"], MO_Name.Text, TP_List.SelectedValue, Request["channel"], Request["type"], templateContent.Text, isDefault.Checked ? "1" : "0");
                            // Any result of zero or more counts as success; a lower result or an
                            // exception leaves msg unchanged.
                            if (result > -1)
                            {
                                msg.Text = "<font color='red'>" + "温馨提示：修改模板<font color='blue'>" + MO_Name.Text + "</font>成功！" + "</font>";
                            }
                        }
                        catch { }
                    }
                }
            }
        }

        //预览模板
        protected void viewBtn_Click(object sender, EventArgs e)
        {
        }
    }
}
