/*
 * Edits one dynamic page identified by the dyID request value. On the first request, after the
 * update-permission check, DataBind loads the record's name, content and text into the three text
 * boxes. ModiBtn_Click later writes the edited values back under the same dyID and reports success
 * or failure in msg.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PowerTree;
using PelneLor.TemplateAction;

namespace PelneLor.Web.Admin.Templates
{
    public partial class Mo_Dynamic_Modi : System.Web.UI.Page
    {
        global::Shop.Web.UI.BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("010003004", PowerPanel.PowerType.update))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有修改动态页的权限！", "../index.aspx");
            }
            if (!Page.IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request["dyID"]))
                {
                    DataBind(Request["dyID"]);
                }
            }
        }

        /// <summary>
        /// Fills the boxes from the first row returned for _id. When there is no row the boxes stay
        /// empty, and any exception is swallowed, so the form shows blank.
        /// </summary>
        public void DataBind(string _id)
        {
            if (!string.IsNullOrEmpty(_id))
            {
                System.Data.DataSet ds = new System.Data.DataSet();
                try
                {
                    ds = TemplateDo.GetDynamicPage("*", _id);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        System.Data.DataRow dr = ds.Tables[0].Rows[0];
                        DynamicPageName.Text = dr["DynamicPage_Name"].ToString();
                        TemplateContent.Text = dr["DynamicPage_Content"].ToString();
                        DynamicPageText.Text = dr["DynamicPage_Text"].ToString();
                    }
                }
                catch
                {
                }
            }
        }
        protected void ModiBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // Name, content and dyID are required, while DynamicPageText may be empty; if a
                // required value is missing, nothing is saved and no message is shown.
                if (!string.IsNullOrEmpty(DynamicPageName.Text)&&!string.IsNullOrEmpty(TemplateContent.Text)&&!string.IsNullOrEmpty(Request["dyID"]))
                {
                    int i= TemplateDo.UpdateDynamicPage( Request["dyID"], DynamicPageName.Text,DynamicPageText.Text, TemplateContent.Text);
                    // A negative result from UpdateDynamicPage means failure; zero or more counts
                    // as success.
                    if (i>-1)
                    {
                        msg.Text = "<font color='red'>修改成功！</font>";
                    }
                    else
                    {
                        msg.Text = "<font color='red'>修改失败！</font>";
                    }
                }

            }
            catch
            {
            }
        }
    }
}
