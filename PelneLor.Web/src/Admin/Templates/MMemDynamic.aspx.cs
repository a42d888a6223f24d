/*
 * Adds a dynamic page from an admin form after checking the add permission on every load. The
 * button handler requires a page name and template content, while the page text may be empty. It
 * passes all three to TemplateDo.AddDynamicPage and treats any result above -1 as success.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.TemplateAction;
using PelneLor.Common;
using Shop.Web.UI;
using PowerTree;

namespace PelneLor.Web.Admin.Templates
{
    public class Mo_Dynamic : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox DynamicPageName;
        protected System.Web.UI.WebControls.TextBox DynamicPageText;
        protected System.Web.UI.WebControls.TextBox TemplateContent;
        protected System.Web.UI.WebControls.Button addBtn;
        BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("010003002", PowerTree.PowerPanel.PowerType.AddModify))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有添加动态页的权限！", "../index.aspx");
            }
        }

        protected void addBtn_Click(object sender, EventArgs e)
        {
           
            if (!string.IsNullOrEmpty(DynamicPageName.Text) && !string.IsNullOrEmpty(TemplateContent.Text))
            {
                try
                {
                    int addValue = TemplateDo.AddDynamicPage(DynamicPageName.Text,DynamicPageText.Text, TemplateContent.Text);
                    // A result of -1 or lower leaves the form as it is and shows no message.
                    if (addValue > -1)
                    {
                        // On success the alert sends the user to the dynamic page management list.
                        alert.showAndGo("恭喜你！添加动态页面成功！", "Mo_Dynamic_Manage.aspx");
                    }
                }
                catch
                {
                }
            }
        }
    }
}
