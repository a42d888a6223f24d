/*
 * Builds the admin home frame. On first load it requires a signed-in administrator, then renders a
 * per-channel menu from the YX_InforChannel table into channelMenu and the selected shortcut links
 * into the shortcutnav label. All menu links target the frame named rightframe. The exit button
 * clears the stored administrator and returns to Default.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using PelneLor.Model;
using PelneLor.BLL;
using System.Text;
using System.Data.SqlClient;
using PelneLor.DBUtility;
using PelneLor.Common;


public partial class Web_admin_index : System.Web.UI.Page
{
    public string channelMenu="";
    /// <summary>
    /// Replaced by the first channel's YX_ID when GetChannelMenu reads at least one row; otherwise
    /// it stays "1".
    /// </summary>
    public string defaultChannelID = "1";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

            if (string.IsNullOrEmpty(PowerTree.AdministrorManager.Get().AdminName))
            {
                Response.Redirect("Default.aspx");
            }
            this.Page.Title = "后台管理系统";
            channelMenu= GetChannelMenu();
            shortcutnav.Text = GetShortcutNav();
        }
    }

 
    protected void exit_Click(object sender, EventArgs e)
    {
        // Passing null to Set clears the signed-in administrator before the redirect.
        PowerTree.AdministrorManager.Set(null);
        alert.RedirectUrl("Default.aspx");
    
    }
    //获取频道菜单
    protected string GetChannelMenu()
    {
        StringBuilder str = new StringBuilder();
        try
        {
            string sqlstr = "Select YX_ID,YX_Name from YX_InforChannel";
            SqlDataReader dr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransactionHr
                , CommandType.Text, sqlstr, null);
            // Prefix for element IDs. Channel 3 gets the submenu ID "sub99993", the same string
            // the title's onclick passes to SwitchMenu.
            string tbname = "9999";
            int n = 0;
            while (dr.Read())
            {
                if (n == 0)
                {
                    defaultChannelID = dr["YX_ID"].ToString();
                }
                // Each channel adds a clickable title and a list of links to article, class,
                // template and channel pages, each link carrying the channel ID where its page
                // takes one.
                str.Append("<div class='menutitle' onclick=\"SwitchMenu('sub" + tbname + dr["YX_ID"].ToString() + "')\">" + dr["YX_Name"].ToString() + "</div><ul class='submenu' id='sub" + tbname + dr["YX_ID"].ToString() + "'>");
                str.Append("</li><li><img src='images/icon02.png'  width='16' height='16' style='vertical-align:middle' border='0' /><a href='Article/Add_Article.aspx?channelID=" + dr["YX_ID"].ToString() + "' target='rightframe' >添加文章</a>&nbsp;&nbsp;|" +
                "&nbsp;&nbsp;<a href='Article/Article_Manage.aspx?channelID=" + dr["YX_ID"].ToString() + "' target='rightframe' >管理</a>");
                str.Append("</li><li><img src='images/icon02.png'   width='16' height='16'  style='vertical-align:middle' border='0'/><a href='Article/Channel_Class_Add.aspx?channelID=" + dr["YX_ID"].ToString() + "' target='rightframe' >添加栏目</a>&nbsp;&nbsp;|" +
                    "&nbsp;&nbsp;<a href='Article/Channel_Class_Manage.aspx?channelID=" + dr["YX_ID"].ToString() + "' target='rightframe' >管理</a>");
                str.Append("</li><li><img src='images/icon02.png'   width='16' height='16'  style='vertical-align:middle' border='0'/><a href='Article/InforChannel/ChannelTemplates.aspx?id=" + dr["YX_ID"].ToString() + "' target='rightframe' >文章模板页管理</a>&nbsp;&nbsp;|"+
                    "&nbsp;&nbsp;<a href='Article/InforChannel/CTAdd.aspx' target='rightframe' >添加</a>");
                str.Append("</li><li><img src='images/icon02.png'   width='16' height='16'  style='vertical-align:middle' border='0'/><a href='Article/InforChannel/ChannelAnd.aspx?id=" + dr["YX_ID"].ToString() + "' target='rightframe' >"+dr["YX_Name"].ToString()+"管理</a>");
                str.Append("</li></ul>");
                n++;
            }
            dr.Close();
        }
        catch
        {
        }
        // Any database error is swallowed, so the menu may be empty or hold only the channels read
        // before the error.
        return str.ToString();
    }

    private string GetShortcutNav()
    {
        StringBuilder str = new StringBuilder();
        PelneLor.BLL.ShortcutNav bll = new PelneLor.BLL.ShortcutNav();
        // Only entries matching isSelect=1 are shown.
        List<PelneLor.Model.ShortcutNav> listShortcutNav= bll.GetList("isSelect=1");
        int num = 200;
        foreach (PelneLor.Model.ShortcutNav shortcutnav in listShortcutNav)
        {
            // Element IDs start at li201 and grow by one per link; each item's onclick passes
            // itself to ChangBG.
            num = num + 1;
            str.Append(string.Format("<li class=\"checkstyle\" onclick='ChangBG(this)' id='{0}'>", "li" + num));
            str.Append("<img src='images/icon01.png' style='vertical-align: middle' border='0'>&nbsp");
            str.Append(string.Format("<a href='{0}' target='rightframe'>{1}</a></li>",shortcutnav.navUrl,shortcutnav.navName));
        }
        return str.ToString();
}
}
