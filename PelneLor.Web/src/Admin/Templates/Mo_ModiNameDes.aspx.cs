/*
 * Edits the name and description of one template scheme, whose id comes from the TPID query-string
 * value. On first load, a present TPID requires update permission and fills both boxes through
 * BindData; a missing TPID requires add permission only. The save button checks update permission
 * again and writes both texts back through TemplateDo, reporting the outcome in the msg label.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;
using PelneLor.TemplateAction;
using Shop.Web.UI;

namespace PelneLor.Web.Admin.Templates
{
    public partial class Mo_ModiNameDes : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            WebUtility.WebControlOnblur(ProgrammeName);//方案名称
            WebUtility.WebControlOnblur(ProgrammeDes);//方案描述
            if (!IsPostBack)
            {
                //判断修改方案，还是添加方案
                if (!string.IsNullOrEmpty(Request.QueryString["TPID"]))
                {
                    // The permission code string is passed on unchanged; failing the check shows
                    // an error that points to ../index.aspx.
                    if (!PowerTree.PowerPass.isPass("010001004", PowerTree.PowerPanel.PowerType.update))
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有修改模板方案的权限！", "../index.aspx");
                    }
                    else
                    {
                        try
                        {
                            // Any exception while loading is swallowed, so the boxes are simply
                            // left empty.
                            BindData(Request.QueryString["TPID"].ToString());
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    // Without TPID only the add right is checked; ModiBtn_Click below saves only
                    // when TPID is present.
                    if (!PowerTree.PowerPass.isPass("010001002", PowerTree.PowerPanel.PowerType.add))
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有添加模板方案的权限！", "../index.aspx");
                    }
                }
            }
        }
        /*
         * 绑定数据
         */
        public void BindData(string _mid)
        {
            TemplateModel tmodel = new TemplateModel();
            tmodel = TemplateDo.GetTemplateSingleNameDes(_mid);
            ProgrammeName.Text = tmodel.TP_Name;
            ProgrammeDes.Text = tmodel.TP_Des;
        }

        protected void ModiBtn_Click(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("010001004", PowerTree.PowerPanel.PowerType.update))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有修改模板方案的权限！", "../index.aspx");
                // The return keeps the update from running even when PageError lets the request
                // continue.
                return;
            }
            // Nothing happens, and no message is shown, unless TPID, the name and the description
            // are all non-empty.
            if (!string.IsNullOrEmpty(Request.QueryString["TPID"]) && !string.IsNullOrEmpty(ProgrammeName.Text) && !string.IsNullOrEmpty(ProgrammeDes.Text))
            {
                try
                {
                    // Single quotes are stripped before saving, so "O'Neil" is stored as "ONeil".
                    int b = TemplateDo.UpdateTemplateSingleNameDes(Request.QueryString["TPID"], ProgrammeName.Text.Replace("'", ""), ProgrammeDes.Text.Replace("'", ""));
                    // Any result of 0 or more counts as success; only a negative result, or an
                    // exception, reports failure.
                    if (b > -1)
                    {
                        msg.Text = "<font color='red'>操作提示：修改成功！</font>";
                    }
                    else
                    {
                        msg.Text = "<font color='red'>操作提示：修改失败！</font>";
                    }
                }
                catch
                {
                    msg.Text = "<font color='red'>操作提示：修改失败！</font>";
                }
            }
        }
        //检测页面权限
        private BasePage bp = null;
        protected HtmlForm form1;
        protected Label msg;
        protected TextBox ProgrammeName;
        protected TextBox ProgrammeDes;
        protected Button ModiBtn;
    }
}
