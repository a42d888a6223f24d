/*
 * Admin page that lists templates in a Repeater and applies actions taken from the query string on
 * the first (non-postback) load. After the visit permission check, it deletes the template when
 * TPID is set and delaction is "del". It switches the template's status when action and TPID are
 * both set. Then it binds the list and reads nowTp from the database. The two query-string actions
 * are checked independently, so one request can do both. Errors inside them are swallowed and the
 * list is still shown. Copying a template is a postback through copyBTN_OnClick, which rebinds the
 * list afterwards.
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
using PelneLor.DBUtility;
using System.Data.SqlClient;
using PowerTree;
using PowerTree.PowerPanel;
using Shop.Web.UI;

namespace PelneLor.Web.Admin.Templates
{
    public partial class Mo_Manage : System.Web.UI.Page
    {
        /// <summary>
        /// String form of the TP_ID read by GetNowTP. It stays "0" on postbacks, and GetNowTP also
        /// gives 0 when its query fails.
        /// </summary>
        public string nowTp = "0";
        private BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerPass.isPass("010001000", PowerType.Visit))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看该页面的权限！", "../index.aspx");
            }

            if (!IsPostBack)
            {
                // Deletion needs a non-empty TPID and a delaction that is exactly "del". Its own
                // permission is checked before DelAction runs.
                if(!string.IsNullOrEmpty(Request.QueryString["TPID"])&&Request["delaction"]=="del")
                {
                    if (!PowerPass.isPass("010001003", PowerType.Delete))
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有删除模板的权限！", "../index.aspx");
                    }
                    else
                    {
                        try
                        {
                            // A non-numeric TPID makes Convert.ToInt32 throw. The empty catch
                            // absorbs this, so the page just goes on to bind the list.
                            int _tp = Convert.ToInt32(Request.QueryString["TPID"]);
                            DelAction(_tp);
                        }
                        catch { }
                    }
                }
                // This check runs whether or not the delete block above ran.
                if (!string.IsNullOrEmpty(Request.QueryString["action"]) && !string.IsNullOrEmpty(Request.QueryString["TPID"]))
                {
                    if (!PowerPass.isPass("010001006", PowerType.StartupOrStop))
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有修改模板状态的权限！", "../index.aspx");
                    }
                    else
                    {
                        try
                        {
                            int _tp = Convert.ToInt32(Request.QueryString["TPID"]);
                            OpenOrCloseAction(Request.QueryString["action"], _tp);
                        }
                        catch { }
                    }
                }
                // Binding comes after the actions so the list shows their effect.
                BindData();
                nowTp = GetNowTP().ToString();
                
            }
        }

        public void BindData()
        {
            Templates_List.DataSource = TemplateDo.GetTemplateList1();
            Templates_List.DataBind();
        }

        /// <summary>
        /// 打开或关闭模板
        /// </summary>
        public void OpenOrCloseAction(string _action, int _id)
        {
            // Only "off" sets status 0. Any other non-empty action, such as "on" or "x", sets
            // status 1.
            if (_action == "off")
            {
                TemplateDo.UpdateTemplateStatus(0, _id);
            }
            else
            {
                TemplateDo.UpdateTemplateStatus(1, _id);
            }
        }

        public int GetNowTP()
        {
            try
            {
                // If the query returns no row, ExecuteScalar yields null and the unboxing cast to
                // int throws. A value that is not a boxed int also throws. In both cases the catch
                // returns 0.
                return (int)SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, "select top 1 TP_ID from  YX_TemplateProgramme", null);
            }
            catch { return 0; }
        }

        /// <summary>
        /// 删除模板
        /// </summary>
        /// <param name="_id"></param>
        public void DelAction(int _id)
        {
            TemplateDo.DelTemplate(_id);
        }

        /// <summary>
        /// 复制模板方案
        /// </summary>
        protected void copyBTN_OnClick(object sender,EventArgs e)
        {
            // Copying is guarded by its own permission code before the template id is read.
            if (!PowerPass.isPass("010001007", PowerType.StartupOrStop))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有复制模板方案的权限！", "../index.aspx");
            }
            else
            {
                try
                {
                    // The template id comes from the CommandArgument of the LinkButton that raised
                    // the click. A non-LinkButton sender or a non-numeric argument throws, and the
                    // catch swallows it.
                    string _id = ((LinkButton)sender).CommandArgument;
                    TemplateDo.CopyTemplate(Int32.Parse(_id));
                    // Rebinds so the copied template appears in the list at once.
                    BindData();
                }
                catch { }
            }
        }
    }
}
