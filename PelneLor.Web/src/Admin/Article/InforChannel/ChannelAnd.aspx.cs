/*
 * Adds or edits a row in YX_InforChannel. An "id" in the query string selects edit mode, which
 * needs the edit permission, loads the row into the form and locks the folder box. Without it the
 * page is in add mode and needs the add permission. In add mode, submit first validates the folder
 * name and checks it against the existing folders in the site root. It then inserts the row and,
 * only if the insert affected a row, creates the folder and copies the channel template pages into
 * it. Text is HTML-encoded before it is stored and decoded again when it is shown in the form.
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
using System.IO;
using PowerTree.PowerPanel;
using PelneLor.Common;
using PelneLor.DBUtility;
using PowerTree;

namespace PelneLor.Web.Admin.Article.InforChannel
{
    public partial class ChannelAnd : System.Web.UI.Page
    {
        private global::Shop.Web.UI.BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string title = "频道添加";
                if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                {
                    //权限判断
                    if (!PowerPass.isPass("009004004", PowerType.Edit))
                    {
                        bp = new global::Shop.Web.UI.BasePage();
                        bp.PageError("对不起，你没有修改频道的权限！", "../index.aspx");
                    }
                    title = "频道修改";
                    BindData();
                    // The folder can't change after creation, because the update statement in
                    // submit_Click never writes YX_DirName.
                    txtFolder.Enabled = false;
                }
                else {

                    //权限判断
                    if (!PowerPass.isPass("009004002", PowerType.Add))
                    {
                        bp = new global::Shop.Web.UI.BasePage();
                        bp.PageError("对不起，你没有添加频道的权限！", "../index.aspx");
                    }
                }
                Title = title;
            }
        }

        private void BindData()
        {

            int id = 0;//要修改的频道ID
            try
            {
                // If the id can't be parsed, the alert is registered, id stays 0 and the lookup
                // below still runs.
                id = int.Parse(Request.QueryString["id"]);
            }
            catch
            {
                ClientScript.RegisterClientScriptBlock(this.GetType(), "error", "alert('参数不正确');", true);
            }


            string strSql = "Select * from YX_InforChannel where YX_ID=" + id;

            try
            {
                SqlDataReader sdr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, strSql);
                if (sdr.Read())
                {
                    this.txtName.Text = WebUtility.HtmlToString(sdr["YX_Name"].ToString());
                    this.txtFolder.Text = WebUtility.HtmlToString(sdr["YX_DirName"].ToString());
                    // Setting the list's Text selects the item whose value equals the stored Type.
                    // If no item matches, the exception is swallowed by the catch below.
                    this.rblType.Text = sdr["Type"].ToString();
                }
                sdr.Close();
            }
            catch { }
        }

        protected void submit_Click(object sender, EventArgs e)
        {
            string name = WebUtility.StringToHtml(this.txtName.Text);
            // The folder checks below run on this HTML-encoded value, so the same value is both
            // stored and used as the directory name.
            string folder = WebUtility.StringToHtml(this.txtFolder.Text);
            if (!string.IsNullOrEmpty(Request.QueryString["id"]))//修改
            {
                try
                {

                    // Only the name and type are updated. The folder column is left unchanged.
                    string strSql = "Update YX_InforChannel set YX_Name=@Name,Type=@Type  where YX_ID=@ID";
                    SqlParameter[] parms = {
                        new SqlParameter("@Name", name),
                        new SqlParameter("@Type", rblType.Text),
                        new SqlParameter("@ID", int.Parse(Request.QueryString["id"])) };
                    if (SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, strSql, parms) > 0)
                        ClientScript.RegisterStartupScript(this.GetType(), "OK", "alert('修改频道成功');location.href='ChannelManage.aspx';", true);
                    else
                        ClientScript.RegisterStartupScript(this.GetType(), "error", "alert('修改频道失败');", true);
                }
                catch { }
            }
            else
            {

                try
                {
                    //新建的时候生成文件夹
                    //目录名称只能是网站根目录下的一层文件夹
                    if (folder.Trim().Trim('.') == "" || folder.IndexOfAny(new char[] { '/', '\\' }) >= 0)
                    {
                        ClientScript.RegisterStartupScript(this.GetType(), "error", "alert('目录名称不正确！');", true);
                        return;
                    }
                    //插入目录生成文件夹
                    DirectoryInfo mydir = new DirectoryInfo(System.Web.HttpContext.Current.Server.MapPath("~/"));
                    DirectoryInfo[] mydirArray = mydir.GetDirectories();
                    foreach (DirectoryInfo g in mydirArray)
                    {
                        // The comparison ignores case, so "News" is rejected when a "news" folder
                        // already exists.
                        if (string.Equals(folder, g.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            ClientScript.RegisterStartupScript(this.GetType(), "error", "alert('文件夹名称已经存在！');", true);
                            return;
                        }

                    }
                    string strSql = "Insert YX_InforChannel(YX_Name,YX_DirName,Type) Values(@Name,@DirName,@Type)";
                    SqlParameter[] parms = {
                        new SqlParameter("@Name", name),
                        new SqlParameter("@DirName", folder),
                        new SqlParameter("@Type", rblType.Text) };
                    if (SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, strSql, parms) > 0)
                    {

                        // Template folder holding the four pages copied into each new channel
                        // folder.
                        string modelPath =System.Web.HttpContext.Current.Server.MapPath("~/" + "ChanneModel");
                        string path = System.Web.HttpContext.Current.Server.MapPath("~/" + folder) + @"\";
                        // The directory is created only after the insert succeeds, so a rejected
                        // insert leaves no folder behind.
                        Directory.CreateDirectory(path);
                        FileAccessHelper fHelper = new FileAccessHelper();
                        fHelper.CopyTo(modelPath + @"\" + "Index.aspx", path + "Index.aspx", false);
                        fHelper.CopyTo(modelPath + @"\" + "info.aspx", path + "info.aspx", false);
                        fHelper.CopyTo(modelPath + @"\" + "list.aspx", path + "list.aspx", false);
                        fHelper.CopyTo(modelPath + @"\" + "Onepage.aspx", path + "Onepage.aspx", false);

                        ClientScript.RegisterStartupScript(this.GetType(), "OK", "alert('添加频道成功');location.href='ChannelManage.aspx';", true);
                    }

                    else
                        ClientScript.RegisterStartupScript(this.GetType(), "error", "alert('添加频道失败');", true);
                }
                catch (Exception ex)
                {
                    // In add mode a failure in the insert or in the file copies is written to the
                    // response as its message. In edit mode failures are swallowed.
                    Response.Write(ex.Message);
                }
            }
        }
    }
}
