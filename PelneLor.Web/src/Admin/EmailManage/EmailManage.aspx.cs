/*
 * Sends HTML email from the admin area to one of four recipient scopes chosen with radio buttons:
 * all users, the groups ticked in dg1, the names in SelectMembers1, or one typed address. On first
 * load the page checks the send permission and shows the SMTP server from the first mail-settings
 * record. It then binds dg1 and may preselect named users from the strId or hyname request values.
 * The field m is reset to 1 on every request, so on postback Page_Load rebuilds it from the radio
 * buttons before Button1_Click reads it to choose a branch. Each recipient gets its own sendmail
 * call with the same subject, body and sender settings.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Common;
using System.Text;
using System.Collections.Generic;
using PelneLor.Model;
using PowerTree;
using Shop.Web.UI;
namespace PelneLor.Web.Admin.EmailManage
{
public partial class EmailManage : System.Web.UI.Page
{
    /// <summary>
    /// Used only by grid; inside Page_Load a local of the same name holds a MailEstablish instead
    /// and hides this field.
    /// </summary>
    private PelneLor.BLL.MemberRand dataCAa = new PelneLor.BLL.MemberRand();
    BasePage bp = new BasePage();
    /// <summary>
    /// Send scope: 1 all users, 2 ticked dg1 rows, 3 names in SelectMembers1, 4 the address in
    /// TextBox1. A new page instance is built per request, so this starts at 1 each time.
    /// </summary>
    private int m = 1;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            //权限检查
            if (!PowerPass.isPass("013003008", PowerPanel.PowerType.CustomPower8))
            {
                bp.PageError("对不起，你没有发送短信息权限！", "../index.aspx");
            }
            PelneLor.BLL.UserCommon dataCAc = new PelneLor.BLL.UserCommon();
            PelneLor.BLL.MailEstablish dataCAa = new PelneLor.BLL.MailEstablish();
            List<PelneLor.Model.MailEstablish> minfo = dataCAa.GetAll();
            // Only the first MailEstablish record is used; an empty list makes minfo[0] throw
            // ArgumentOutOfRangeException.
            TextBox2.Text = minfo[0].Ms_ServerSmtp.ToString();
            grid();
            // strId is a comma-separated list of UIDs: "5,,9" looks up users 5 and 9, skips the
            // blank entry and builds a string such as "A,B," for the matched user names.
            string str = Request.QueryString["strId"];
            if (str != null)
            {

                string[] arr = str.Split(',');
                string s = "";
                for (int i = 0; i < arr.Length; i++)
                {
                    if (arr[i].Trim().Equals("") == false)
                    {
                        try
                        {
                            // Any exception from this lookup skips only that id and moves on to
                            // the next.
                            List<PelneLor.Model.UserCommon> models = dataCAc.GetListByColumn("UID", arr[i]);
                            if (models.Count > 0)
                            {
                                s = s + models[0].UserName + ",";
                            }

                        }
                        catch { continue; }
                    }
                }
                RadioButton3.Checked = true;
                m = 3;
                // Drops the trailing comma, which needs at least one matched name, since an empty
                // s makes Substring(0, -1) throw.
                SelectMembers1.UName = s.Substring(0, s.Length - 1);
            }
            // hyname is taken as the selected names as it stands, replacing any list built from
            // strId, and also selects scope 3.
            if (Request["hyname"] != null)
            {
                try
                {
                    SelectMembers1.UName = Request["hyname"].ToString();
                }
                catch { }
                RadioButton3.Checked = true;
                m = 3;
            }
        }
        else
        {
            //发送范围随所选项回发，m 不跨请求保存
            m = RadioButton2.Checked ? 2 : (RadioButton3.Checked ? 3 : (RadioButton4.Checked ? 4 : 1));
        }
       
    }
    /// <summary>
    /// Binds dg1 to every MemberRand record; the row data keys are the uGroupId values that scope 2
    /// mails.
    /// </summary>
    protected void grid()
    {
        dg1.DataSource = dataCAa.GetAll();
        dg1.DataBind();
    }
    /// <summary>
    /// The SMTP login name is the part of username before "@", so a sender of x@y logs in as x. A
    /// username without "@" makes IndexOf return -1, and Substring then throws.
    /// </summary>
    public void sendmail(string server, string username, string password,
    string toaddr, string titel, string body)
    {

        System.Net.Mail.SmtpClient smtpc = new System.Net.Mail.SmtpClient();

        smtpc.Host = server;
        smtpc.UseDefaultCredentials = false;

        string strusename = username.Substring(0, username.IndexOf("@"));
        smtpc.Credentials = new System.Net.NetworkCredential(strusename, password);

        smtpc.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
        System.Net.Mail.MailMessage objmail = new System.Net.Mail.MailMessage(username, toaddr, titel, body);
        // In .NET Framework, Encoding.Default is the server's system ANSI code page.
        objmail.BodyEncoding = System.Text.Encoding.Default;
        objmail.IsBodyHtml = true;

        // Send is synchronous, so an SMTP failure throws out of the caller's loop and later
        // recipients are not mailed.
        smtpc.Send(objmail);


    }

    /// <summary>
    /// Reads the first mail-settings record for server and sender, then runs the branch matching m.
    /// Each branch mails recipients one at a time, and any completed branch ends with the same
    /// success page.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        PelneLor.BLL.UserCommon dataCA = new PelneLor.BLL.UserCommon();
        PelneLor.BLL.MailEstablish dataCAa = new PelneLor.BLL.MailEstablish();
        List<PelneLor.Model.MailEstablish> minfo = dataCAa.GetAll();
        string server = minfo[0].Ms_ServerSmtp.ToString();//所用邮件服务器

        string username = minfo[0].Ms_Email.ToString();//E-mail地址
        string password = "";	//E-mail密码
        string email = "";
        string titel = txtxxzt.Text.Trim();	//邮件标题
        string context = FCKeditor1.Value.Trim();
        List<PelneLor.Model.UserCommon> models;
        PelneLor.Model.UserCommon model;
        if (m == 1)
        {
            // Every user from GetAll gets a message, including users whose UEmail is blank.
            models = dataCA.GetAll();
            foreach (PelneLor.Model.UserCommon item in models)
            {
                model = item;
                email = model.UEmail;
                sendmail(server, username, password, email, titel, context);
            }

        }
        // Each comma-separated name is looked up; names with a user whose UID > 0 are mailed and
        // joined into strcg, others into strdm. For "A,X,B" with X unknown, strcg is "A,B" and
        // strdm is "X".
        if (m == 3)
        {
            string uname = SelectMembers1.UName.ToString();
            string[] strs = uname.Split(',');
            int len = strs.Length;

            string strdm = "";
            string strcg = "";
            for (int i = 0; i < len; i++)
            {
                string str = strs[i].ToString();
                models = dataCA.GetListByColumn("UserName", str);
                int uid = -1;
                string strname = "";
                if (models.Count > 0)
                {
                    uid = (models[0].UID);
                    strname = models[0].UserName;
                }
                if (uid > 0)
                {
                    email = models[0].UEmail;
                    sendmail(server, username, password, email, titel, context);

                    string cg = strs[i].ToString();
                    // The first-item and empty checks keep each joined list free of a leading
                    // comma when earlier names went to the other list.
                    if (i == 0)
                    {
                        strcg = cg;
                    }
                    else
                    {
                        if (strcg == "")
                        {
                            strcg = cg;
                        }
                        else
                        {
                            strcg = strcg + "," + cg;
                        }
                    }
                }
                else
                {
                    string cg = strs[i].ToString();
                    if (i == 0)
                    {
                        strdm = cg;
                    }
                    else
                    {
                        if (strdm == "")
                        {
                            strdm = cg;
                        }
                        else
                        {
                            strdm = strdm + "," + cg;
                        }
                    }
                }
            }
            // Overwrites the previous send's lists in session with this send's unmatched and
            // mailed names.
            Session["strdm"] = strdm;
            Session["strcg"] = strcg;
        }
        // For each ticked row, the row's data key is used as uGroupId to find members, and each
        // member's user record supplies the address; members with no user record are skipped.
        if (m == 2)
        {
            int max= dg1.Items.Count;
            try
            {
                for (int i = 0; i < max; i++)
                {

                    CheckBox chkadd = (CheckBox)dg1.Items[i].FindControl("chkItem");
                    if (chkadd.Checked)
                    {
                        // DataKeys is indexed like Items because both come from the same binding
                        // in grid.
                        string StrId = dg1.DataKeys[i].ToString();

                        foreach (PelneLor.Model.MemberInfo g in new PelneLor.BLL.MemberInfo().GetListByColumn("uGroupId", StrId))
                        {
                            model = dataCA.GetId(Convert.ToInt32(g.Uid));
                            if (model != null)
                            {
                                email = model.UEmail;
                                sendmail(server, username, password, email, titel, context);
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Any exception, including an SMTP failure, writes its full text to the page and
                // ends the response, so the success page is not reached.
                Response.Write(ex.ToString());
                Response.End();
            }

        }
        if (m == 4)
        {
            email = TextBox1.Text.Trim();
            sendmail(server, username, password, email, titel, context);
        }
        // Reported even when the chosen scope matched no recipients.
        bp.PageRight("发送成功.", "EmailManage.aspx");

    }
    /// <summary>
    /// Sets the same value Page_Load already derived; change events run after Page_Load and before
    /// the button's click event.
    /// </summary>
    protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
    {
        m = 1;
    }
    protected void RadioButton2_CheckedChanged(object sender, EventArgs e)
    {
        m = 2;
    }
    protected void RadioButton3_CheckedChanged(object sender, EventArgs e)
    {
        m = 3;
    }
    protected void RadioButton4_CheckedChanged(object sender, EventArgs e)
    {
        m = 4;
    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {

    }

    protected void Button2_Click(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Resets the form to its starting state: clears the address, subject and editor, unticks every
    /// dg1 row and returns the scope to all users.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        TextBox1.Text = string.Empty;
        txtxxzt.Text = string.Empty;
        
       
            int max= dg1.Items.Count;
            try
            {
                for (int i = 0; i < max; i++)
                {

                    CheckBox chkadd = (CheckBox)dg1.Items[i].FindControl("chkItem");
                    if (chkadd.Checked)
                    {
                        chkadd.Checked = false;
                    }
                   
                }
            }
            catch(Exception ex)
            {
                Response.Write(ex.ToString());
                Response.End();
            }
      
        RadioButton1.Checked = true;
        m = 1;
        FCKeditor1.Value = "";

    }

}
}
