/*
 * Admin page that lists the information channels of YX_InforChannel in a Repeater and deletes or
 * toggles them. Each channel row names a folder (YX_DirName) under the site root. Deleting a
 * channel removes that folder recursively, the channel's rows in Velvilix_Article and the channel
 * row itself. BatchOperation_OnClick handles the toolbar buttons using a comma-separated ID list
 * in the hidden field valuelist, hands the same field to BatchOperation.Operation, and then
 * reloads the page. Operate_OnClick handles the per-row links, whose CommandArgument carries the
 * ID, plus the folder for deletes. Every action is gated on a permission code.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using PelneLor.DBUtility;
using System.IO; //引用文件操作命名空间
using PowerTree;
using PowerTree.PowerPanel;
using Shop.Web.UI;//权限命名空间

namespace PelneLor.Web.Admin.Article.InforChannel
{
    public partial class ChannelManage : System.Web.UI.Page
    {
        protected Repeater rptChannel;
        protected HiddenField valuelist;
        protected Button Button3;
        protected Button Button1;
        protected Button Button2;

        /// <summary>
        /// Created only when a permission check fails, to show the error page.
        /// </summary>
        private BasePage bp = null;//错误命名空间;


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerPass.isPass("009004000", PowerType.查看))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看该页面的权限！", "../index.aspx");
            }
            ((Label)Master.FindControl("lblName")).Text = "频道管理&nbsp;&nbsp;<a href='ChannelAnd.aspx'>[添加频道]</a>";
            if (!IsPostBack)
            {
                fillContent();
            }
        }
        /// <summary>
        /// 取数据
        /// </summary>
        protected void fillContent()
        {
            // All channels are bound without a filter. If the query fails, the error is swallowed
            // and the Repeater stays unbound.
            string sql = "Select * from YX_InforChannel";
            try
            {
                rptChannel.DataSource = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, sql, null);
                rptChannel.DataBind();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 批量操作删除、转移、排序、按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BatchOperation_OnClick(object sender, EventArgs e)
        {
            try
            {
                // The clicked button's CommandName picks the action. Only DelAll is handled here;
                // every other name is left to BatchOperation.Operation below.
                string type = ((Button)sender).CommandName;
                if (type == "DelAll")
                {
                    if (!PowerPass.isPass("009004003", PowerType.删除))
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有删除该项的权限！", "../index.aspx");
                        return;
                    }
                    string ValueId = valuelist.Value;
                    // Splitting on commas. Example: "3,7," gives "3", "7" and "" so channels 3 and
                    // 7 are deleted and the trailing empty entry ends the loop.
                    string[] Id = ValueId.Split(new char[] { ',' });
                    foreach (string UID in Id)
                    {
                        // This is break, not continue, so an empty entry anywhere stops the IDs
                        // after it from being processed.
                        if (UID == "") break;
                        string Rquery = "Select YX_DirName from YX_InforChannel where YX_ID=" + int.Parse(UID);
                        // Looks up the channel's folder name and maps it to a physical path under
                        // the site root. If the lookup or the folder delete throws, the catch
                        // below ends the loop with the remaining IDs untouched.
                        string FullFolderPath = Server.MapPath("~/" + SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, Rquery, null).ToString());
                        // Recursive delete of the folder and everything in it, done before Del
                        // removes the database rows.
                        Directory.Delete(FullFolderPath, true);

                        Del(UID);

                    }
                }
                //默认情况:删除、转移、排序按钮事件
            }
            catch
            {
            }
            // Runs after every button, DelAll included, and receives the hidden field, the clicked
            // button and the table name; what it does for each CommandName is decided inside
            // BatchOperation.
            BatchOperation.Operation(valuelist, sender, "YX_InforChannel");//批量操作操作类(隐藏框ID,确定按钮,栏目表ID)
           
            // Redirecting to the same URL reloads the list with a fresh GET, so refreshing the
            // browser does not repost the action.
            Response.Redirect(Request.Url.AbsoluteUri);
        }
        /// <summary>
        /// 独立操作以及审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Operate_OnClick(object sender, EventArgs e)
        {
            string type = ((LinkButton)sender).CommandName;
            string argument = ((LinkButton)sender).CommandArgument;
            try
            {
                switch (type)
                {
                    case "Del":
                         if (!PowerPass.isPass("009004003", PowerType.删除))
                        {
                            bp = new BasePage();
                            bp.PageError("对不起，你没有删除该项的权限！", "../index.aspx");
                            break;
                        }

                        // For Del the argument is "id,folder", and Row[1] is the folder path
                        // relative to the site root.
                        string[] Row = argument.Split(new char[] { ',' });
                        // The folder is deleted only after the channel row was removed; when Del
                        // returns false the folder stays in place.
                        if (Del(Row[0]))
                        {
                            string FullFolderPath = Server.MapPath("~/" + Row[1]);
                            Directory.Delete(FullFolderPath, true);
                            // The script alerts and then navigates back to the page, so the rebind
                            // below only affects the markup of this response.
                            ClientScript.RegisterStartupScript(this.GetType(), "OK", "alert('删除成功');location.href='ChannelManage.aspx'", true);
                            fillContent();
                        }
                        else
                        {
                            ClientScript.RegisterStartupScript(this.GetType(), "OK", "alert('删除失败');", true);
                        }
                        break;
                    case "Use":
                        if (!PowerPass.isPass("009004006", PowerType.其他))
                        {
                            bp = new BasePage();
                            bp.PageError("对不起，你没有修改使用状态的权限！", "../index.aspx");
                            break;
                        }
                        // For Use the whole CommandArgument is the channel ID, whose IsUse flag is
                        // flipped.
                        if (Use(argument))
                        {
                            ClientScript.RegisterStartupScript(this.GetType(), "OK", "alert('设置成功');location.href='ChannelManage.aspx'", true);
                            fillContent();
                        }
                        else
                        {
                            ClientScript.RegisterStartupScript(this.GetType(), "OK", "alert('设置失败');", true);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure in either action is reported to the user as an alert carrying the
                // exception text.
                ClientScript.RegisterStartupScript(this.GetType(), "OK", "alert('" + ex.ToString() + "');", true);
            }
        }
        /// <summary>
        /// Deletes the channel's articles first, ignoring any failure there, then the channel row.
        /// Returns true only when the channel delete affected at least one row. int.Parse runs
        /// before any SQL and throws on a non-numeric id, which the callers catch.
        /// </summary>
        private bool Del(string id)
        {
            string sql = "Delete YX_InforChannel where YX_ID=" + int.Parse(id);

            string sql1 = "Delete Velvilix_Article where channelID=" + int.Parse(id);
            try
            {
                SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, sql1, null);
            }
            catch
            {
            }
            try
            {
                return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, sql, null) > 0;
            }
            catch
            {
                return false;
            }
        }
        private bool Use(string id)
        {
            // The subquery on the same row flips IsUse: 1 becomes 0 and 0 becomes 1. Any other
            // value, including NULL, matches no CASE branch and is set to NULL.
            string sql = string.Format("Update {0} set IsUse=(Select case IsUse when 1 then 0 when 0 then 1 end from {0} where YX_ID={1}) where YX_ID={1}", "YX_InforChannel", int.Parse(id));
            try
            {
                // True only when at least one row was updated, so an unknown ID reports failure.
                return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, sql, null) > 0;
            }
            catch
            {
                return false;
            }
        }
    }
}
