/*
 * Admin form that adds a template scheme. Page_Load passes both text boxes to
 * WebUtility.WebControlOnblur and checks add permission. addBtn_Click builds a TemplateModel from
 * the name and description and hands it to TemplateDo.AddTemplate.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.TemplateAction;
namespace PelneLor.Web.Admin.Templates
{
    public partial class Mo_Add : System.Web.UI.Page
    {
        private global::Shop.Web.UI.BasePage bp = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            //页面文本框获取ID
            WebUtility.WebControlOnblur(ProgrammeName);
            WebUtility.WebControlOnblur(ProgrammeDes);
            if (!PowerTree.PowerPass.isPass("010001002", PowerTree.PowerPanel.PowerType.AddPower))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有添加模板方案的权限！", "../index.aspx");
            }
        }
        protected void addBtn_Click(object sender, EventArgs e)
        {
            // Nothing is saved when the name is empty. The description may be left empty.
            if (!string.IsNullOrEmpty(ProgrammeName.Text))
            {
                try
                {
                    TemplateModel tempM = new TemplateModel(0, ProgrammeName.Text, ProgrammeDes.Text, 0);


                    int pid = TemplateDo.AddTemplate(tempM);

                    // Only a non-negative id counts as success and redirects to Mo_Manage.aspx.
                    // Any other result, or any exception swallowed below, leaves the form as it
                    // was with no message.
                    if (pid > -1)
                    {
                        alert.showAndGo("恭喜你！添加模板方案成功！", "Mo_Manage.aspx");
                    }
                }
                catch
                {

                }
            }
        }
    }
}
