/*
 * Lists, deletes and activates the templates of one channel, whose id comes from the "id" query
 * string. Page_Load checks view permission and binds every template row for that channel to the
 * repeater. Row link buttons post back to Operate_OnClick, which checks the delete or use
 * permission and then calls Del or Use; these write to the table directly. Results are shown
 * through a startup alert script, and success reloads the current URL. Batch actions hand the
 * hidden selection field to BatchOperation and then reload.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using PelneLor.DBUtility;

namespace PelneLor.Web.Admin.Article.InforChannel
{
    public partial class ChannelTemplates : System.Web.UI.Page
    {
        /// <summary>
        /// Created only when a permission check fails, to show the error page.
        /// </summary>
        global::Shop.Web.UI.BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            ((System.Web.UI.WebControls.Label)Master.FindControl("lblName")).Text = "频道模板管理&nbsp;&nbsp;&nbsp;<a href='CTAdd.aspx'>[添加频道模板]</a>";

            if (!PowerTree.PowerPass.isPass("009005000", PowerTree.PowerPanel.PowerType.View))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看该页面的权限！", "../index.aspx");
            }

            // The list is bound only on first load. After a postback, the repeater is rebuilt from
            // its view state instead.
            if (!IsPostBack)
            {
                try
                {
                    // Without a channel id there is nothing to list, so the user goes back to the
                    // channel list.
                    if (string.IsNullOrEmpty(Request.QueryString["id"])) Response.Redirect("ChannelManage.aspx");
                    // int.Parse accepts only an integer id. Any other text throws, and the empty
                    // catch leaves the repeater unbound.
                    string cmdText = "Select * from YX_ChannelTemplates where ChannelID=" + int.Parse(Request.QueryString["id"]);
                    rptChannelT.DataSource = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, cmdText);
                    rptChannelT.DataBind();
                }
                catch { }
            }
        }

        protected void Operate_OnClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName picks the action ("Del" or "Use"). CommandArgument carries the data
                // that Del or Use expects.
                string type = ((LinkButton)sender).CommandName;
                string id = ((LinkButton)sender).CommandArgument;
                switch (type)
                {
                    case "Del":
                        if (!PowerTree.PowerPass.isPass("009005003", PowerTree.PowerPanel.PowerType.Del))
                        {
                            bp = new global::Shop.Web.UI.BasePage();
                            bp.PageError("对不起，你没有删除频道模板的权限！", "../index.aspx");
                        }
                        else
                        {
                            // On success, the script reloads the same URL so the repeater shows
                            // the new state. On failure, only an alert is shown.
                            if (Del(id)) ClientScript.RegisterStartupScript(GetType(), "OK", "alert('删除成功');location.href='" + Request.Url.AbsoluteUri + "'", true);
                            else ClientScript.RegisterStartupScript(GetType(), "OK", "alert('删除失败');", true);
                        }
                        break;
                    case "Use":
                        if (!PowerTree.PowerPass.isPass("009005006", PowerTree.PowerPanel.PowerType.Use))
                        {
                            bp = new global::Shop.Web.UI.BasePage();
                            bp.PageError("对不起，你没有修改頻道模板使用状态的权限！", "../index.aspx");
                        }
                        else
                        {
                            // For "Use", the argument must have the form "templateId,type", as Use
                            // splits it.
                            if (Use(id)) ClientScript.RegisterStartupScript(GetType(), "OK", "alert('设置成功');location.href='" + Request.Url.AbsoluteUri + "'", true);
                            else ClientScript.RegisterStartupScript(GetType(), "OK", "alert('设置失败');", true);
                        }
                        break;
                }
            }
            catch { }
        }

        protected void BatchOperation_OnClick(object sender, EventArgs e)
        {
            try
            {
                // The hidden field valuelist holds the client's selection. BatchOperation acts on
                // that selection in YX_ChannelTemplates, and the redirect then reloads the list.
                BatchOperation.Operation(valuelist, sender, "YX_ChannelTemplates");
                Response.Redirect(Request.Url.AbsoluteUri);
            }
            catch { }
        }

        /// <summary>
        /// Turns a stored template type code into its display label: 1 home, 2 list, 3 detail, 4
        /// single page. Any other value gives an empty string.
        /// </summary>
        protected string TypeName(string value)
        {
            switch (value)
            {
                case "1":
                    return "首页";
                case "2":
                    return "列表页";
                case "3":
                    return "详细页";
                case "4":
                    return "单页";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns true only when at least one row was deleted. A non-integer id or a database
        /// error returns false.
        /// </summary>
        private bool Del(string id)
        {
            try
            {
                string cmdText = "Delete YX_ChannelTemplates where YX_ID=" + int.Parse(id);
                return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, cmdText) > 0;
            }
            catch { return false; }
        }
        /// <summary>
        /// Marks one template as the one in use for its channel and type. The batch first clears
        /// IsUse for every template of that channel and type, then sets it on the chosen YX_ID. For
        /// example, "12,3" with channel 5 clears all type-3 templates of channel 5 and sets IsUse=1
        /// on template 12.
        /// </summary>
        private bool Use(string list)
        {
            try
            {
                string[] strArray = list.Split(',');
                // The channel id is read again from the query string, so only templates of the
                // listed channel are touched. The type goes in as a parameter.
                string cmdText = string.Format("Update YX_ChannelTemplates set IsUse=0 where ChannelID={0} and type=@type;Update YX_ChannelTemplates set IsUse=1 where ChannelID={0} and type=@type and YX_ID={1}", int.Parse(Request.QueryString["id"]), int.Parse(strArray[0]));
                SqlParameter[] parms = { new SqlParameter("@type", strArray[1]) };
                // Returns true when the reported affected count is above zero. A missing ",type"
                // part throws an index error, which returns false.
                return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, cmdText, parms) > 0;
            }
            catch { return false; }
        }
    }
}
