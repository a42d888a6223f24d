/*
 * Lets an admin add or edit one channel template, a row in YX_ChannelTemplates holding a channel,
 * a type and content text. On the first request, Page_Load checks the add or edit permission and
 * fills the channel list. When an id query value is present, it then loads that row into the form
 * through BindData. On submit, submit_Click uses the same id test to choose between a
 * parameterized UPDATE and an INSERT, then shows an alert and, on success, redirects to
 * ChannelTemplates.aspx for the chosen channel.
 */
using System;
using System.Web.UI;
using PowerTree;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using PelneLor.Common;
using PelneLor.DBUtility;

namespace PelneLor.Web.Admin.Article.InforChannel
{
    public class CTAdd : System.Web.UI.Page
    {
        protected DropDownList ddlChannelName;
        protected DropDownList ddlType;
        protected TextBox txtContent;
        protected Button submit;

        /// <summary>
        /// Created only when a permission check fails, so that its PageError can be called;
        /// otherwise it stays null.
        /// </summary>
        private global::Shop.Web.UI.BasePage bp = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request, so a postback from the submit button keeps the
            // values the user entered.
            if (!IsPostBack)
            {
                string strTitle = "频道模板添加";
                // The channel list must be bound before BindData, because BindData selects the
                // stored channel by value among these items.
                ChannelTBind();
                // A non-empty id selects edit mode; without one the page adds a new template.
                if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                {
                    // Edit mode checks the Edit permission on its own code, while add mode checks
                    // Append on a different code.
                    if (!PowerPass.isPass("009005004", PowerPanel.PowerType.Edit))
                    {
                        bp = new global::Shop.Web.UI.BasePage();
                        bp.PageError("对不起，你没有修改频道模板的权限！", "../index.aspx");
                    }
                    strTitle = "频道模板修改";
                    BindData();
                }
                else
                {
                    if (!PowerPass.isPass("009005002", PowerPanel.PowerType.Append))
                    {
                        bp = new global::Shop.Web.UI.BasePage();
                        bp.PageError("对不起，你没有添加频道模板的权限！", "../index.aspx");
                    }
                }
                Title=strTitle;
                ((Label)Master.FindControl("lblName")).Text = strTitle;
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void BindData()
        {
            try
            {
                int id = 0;
                // If id is not a valid integer, an alert is registered and id stays 0, so the
                // query below still runs with YX_ID=0; for example, id=abc gives "where YX_ID=0".
                try
                {
                    id = int.Parse(Request.QueryString["id"]);
                }
                catch
                {
                    ClientScript.RegisterClientScriptBlock(this.GetType(), "OK", "alert('参数不正确');", true);
                }
                string sql = "Select * from YX_ChannelTemplates where YX_ID=" + id;
                SqlDataReader Reader = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text,
                                                               sql, null);
                // Only the first returned row is used. With no row, the form keeps its defaults.
                if (Reader.Read())
                {
                    // Assigning Text selects the list item whose value matches the stored
                    // ChannelID, which is why the list is bound first.
                    ddlChannelName.Text = Reader["ChannelID"].ToString();
                    ddlType.Text = Reader["type"].ToString();
                    txtContent.Text = WebUtility.HtmlToString(Reader["Content"].ToString());
                }
                Reader.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 绑定频道名称
        /// </summary>
        private void ChannelTBind()
        {
            try
            {
                // Each item shows YX_Name and carries YX_ID as its value, so ddlChannelName.Text
                // later yields the channel id that is saved.
                ddlChannelName.DataSource = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringLocalTransactionHr,
                                                                     CommandType.Text,
                                                                     "Select YX_Name,YX_ID from YX_InforChannel", null);
                ddlChannelName.DataTextField = "YX_Name";
                ddlChannelName.DataValueField = "YX_ID";
                ddlChannelName.DataBind();
            }
            catch
            {
            }
        }

        protected void submit_Click(object sender, EventArgs e)
        {
            string Channel = ddlChannelName.Text;
            string tstype = ddlType.Text;
            // The content is converted by WebUtility.StringToHtml1 before saving, and BindData
            // converts it back with HtmlToString when loading.
            string Content = WebUtility.StringToHtml1(txtContent.Text);
            if (!string.IsNullOrEmpty(Request.QueryString["id"]))
            {
                string sql = "Update YX_ChannelTemplates set ChannelID=@ChannelID,type=@type,Content=@Content  where YX_ID=@ID";
                SqlParameter[] parms = new SqlParameter[]
                {
                    new SqlParameter("@ChannelID", (object)Channel ?? DBNull.Value),
                    new SqlParameter("@type", (object)tstype ?? DBNull.Value),
                    new SqlParameter("@Content", (object)Content ?? DBNull.Value),
                    new SqlParameter("@ID", int.Parse(Request.QueryString["id"]))
                };
                try
                {
                    // The result is judged by the affected row count: zero rows, such as an id
                    // with no matching row, shows the failure alert.
                    if (SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr,
                                                               CommandType.Text,
                                                               sql, parms) > 0)
                        ClientScript.RegisterStartupScript(this.GetType(), "OK", "alert('修改频道模板成功');location.href='ChannelTemplates.aspx?id=" + Channel + "';", true);
                    else
                        ClientScript.RegisterStartupScript(this.GetType(), "OK", "alert('修改频道模板失败');", true);
                }
                catch
                {
                }
            }
            else
            {
                string Isql = "Insert YX_ChannelTemplates(ChannelID,type,Content) Values(@ChannelID,@type,@Content)";
                SqlParameter[] parms = new SqlParameter[]
                {
                    new SqlParameter("@ChannelID", (object)Channel ?? DBNull.Value),
                    new SqlParameter("@type", (object)tstype ?? DBNull.Value),
                    new SqlParameter("@Content", (object)Content ?? DBNull.Value)
                };
                // The insert path has no try block, so a database exception propagates out of the
                // click handler.
                if (SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, Isql, parms) > 0)
                    ClientScript.RegisterStartupScript(this.GetType(), "OK", "alert('添加频道模板成功');location.href='ChannelTemplates.aspx?id=" + Channel + "';", true);
                else
                    ClientScript.RegisterStartupScript(this.GetType(), "OK", "alert('添加频道模板失败');", true);
            }
        }
    }
}
