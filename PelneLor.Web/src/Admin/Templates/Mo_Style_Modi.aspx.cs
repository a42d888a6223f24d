/*
 * Admin page that edits one CSS style record. On first load it checks the 修改 permission for its
 * code, fills the template dropdown, then loads the YX_Css row named by the Css_ID query value
 * together with the text of its .css file. On save it rewrites that file and then updates the row.
 * Both the read and the write find the file as ~/Skins/Skins{template id}/{file name}.css, so the
 * dropdown value and the file name field together decide which file is touched.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Text;
using System.Data;
using PelneLor.DBUtility;
using PelneLor.TemplateAction;
using PelneLor.Common;    

namespace PelneLor.Web.Admin.Templates
{
    public partial class Mo_Style_Modi : System.Web.UI.Page
    {
        /// <summary>
        /// Created only when a permission check fails, to show the error page.
        /// </summary>
        global::Shop.Web.UI.BasePage bp = null; 
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("010004004", PowerTree.PowerPanel.PowerType.修改))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有修改风格样式的权限！", "../index.aspx");
            }
            // Binding only on the first request keeps the user's edits in the controls across the
            // postback raised by modiBtn.
            if(!IsPostBack)
            {
                if(!string.IsNullOrEmpty(Request["Css_ID"]))
                {
                    BindData(Request["Css_ID"]);
                }
                else
                {
                    // Without Css_ID the save button is hidden, and modiBtn_Click also does
                    // nothing without that value.
                    msg.Text="<font color='red'>" +"温馨提示：对不起！css样式信息已经不存在！"+"</font>"+"<a href=# onclick='history.back(-1);'>返回</a>";
                    modiBtn.Visible=false;
                    msgbtn.Text="<font color='red'>" +"温馨提示：对不起！css样式信息已经不存在！"+"</font>"+"<a href=# onclick='history.back(-1);'>返回</a>";
                }
                WebUtility.WebControlOnblur(cssName);
            }
        }

        public void BindData(string _id)
        {
            // The dropdown is bound before the row is read so that setting TP_List.SelectedValue
            // from Css_TP can find a matching item.
            Tp_List_Bind();
            try
            {
                // int.Parse turns the id into a number before it is joined into the SQL text, so a
                // non-numeric id throws and lands in the catch below with the form left unfilled.
                string strSql="select * from YX_Css where Css_ID="+int.Parse(_id);
                SqlDataReader dr=SqlHelper.ExecuteReader(PelneLor.DBUtility.SqlHelper.ConnectionStringLocalTransactionHr,CommandType.Text,strSql,null);//取出模板数据信息
                // Css_ID is expected to match at most one row; if several matched, the last row
                // read would fill the form.
                while(dr.Read())
                {
                    cssName.Text=dr["Css_Name"].ToString();
                    TP_List.SelectedValue=dr["Css_TP"].ToString();
                    cssFileName.Text=dr["Css_FileName"].ToString();
                    //获取css样式path
                    cssContent.Text= PelneLor.Common.FileAccessHelper.ReadTextFile(Server.MapPath("~/Skins/Skins" + dr["Css_TP"] + "/" + dr["Css_FileName"] + ".css"),Encoding.Default);
                    // Css_IsDefault is stored as 1 or 0; any value other than "1" leaves the box
                    // unchecked.
                    isDefault.Checked=dr["Css_IsDefault"].ToString()=="1"?true:false;
                }
                dr.Close();
            }
            catch
            {
            }
        }
        public void Tp_List_Bind()
        {
            // Items show TP_Name and carry TP_ID as their value, which serves both as the Css_TP
            // column and as the Skins folder suffix.
            TP_List.DataSource=PelneLor.TemplateAction.TemplateDo.GetTemplateList();
            TP_List.DataTextField="TP_Name";
            TP_List.DataValueField="TP_ID";
            TP_List.DataBind();
        }

        protected void modiBtn_Click(object sender, EventArgs e)
        {
            if(!string.IsNullOrEmpty(Request["Css_ID"]))
            {
                // Name, file name and content must all be non-empty and a template must be chosen;
                // otherwise the click does nothing and no message is shown.
                if (!string.IsNullOrEmpty(cssName.Text) && !string.IsNullOrEmpty(cssFileName.Text) && !string.IsNullOrEmpty(cssContent.Text))
                {
                    if(TP_List.SelectedIndex!=-1)
                    {
                        try
                        {
                            // The file is written first, so if the database update then throws,
                            // the new file content stays on disk and the failure text is shown.
                            PelneLor.Common.FileAccessHelper.WriteTextFile(Server.MapPath("~/Skins/Skins" + TP_List.SelectedValue + "/" + cssFileName.Text + ".css"), cssContent.Text, false, true, Encoding.Default);
                            string strSql_cssList="update  YX_Css set Css_TP=@Css_TP,Css_Name=@Css_Name,Css_FileName=@Css_FileName,Css_IsDefault=@Css_IsDefault where Css_ID=@Css_ID";
                            SqlParameter[] parms = {
                                new SqlParameter("@Css_TP", TP_List.SelectedValue),
                                new SqlParameter("@Css_Name", cssName.Text),
                                new SqlParameter("@Css_FileName", cssFileName.Text),
                                new SqlParameter("@Css_IsDefault", isDefault.Checked?1:0),
                                new SqlParameter("@Css_ID", int.Parse(Request["Css_ID"]))
                            };
                            SqlHelper.ExecuteNonQuery(PelneLor.DBUtility.SqlHelper.ConnectionStringLocalTransactionHr,CommandType.Text,strSql_cssList,parms);
                            msg.Text="<font color='red'>"+"修改css样式成功！ "+ "</font>";
                        }
                        catch(Exception ex)
                        {
                            // The exception message is placed in front of the failure text.
                            msg.Text=ex.Message+"<font color='red'>"+"修改css样式失败！ "+ "</font>";
                        }
                    }
                }
            }
        }
    }
}
