/*
 * Edits a single mail-settings record. On first load the form is filled from the first record
 * returned by GetAll, and that record's ID is kept in ViewState. Button1_Click builds a model from
 * the text boxes. It creates a new record when the ViewState ID is empty, and otherwise amends the
 * record with that ID. A success message is shown only when the amend changes a row.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PowerTree;
using PowerTree.PowerPanel;
using Shop.Web.UI;
using PelneLor.Common;
using static PelneLor.Common.WebPublic;


namespace PelneLor.Web.Admin.WebsiteInstall
{
    public partial class MailEstablish : System.Web.UI.Page
    {
        private BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerPass.isPass("009001010", PowerType.Visit))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }

            if (!this.IsPostBack)
            {
                
                PelneLor.BLL.MailEstablish bll = new PelneLor.BLL.MailEstablish();
                List<PelneLor.Model.MailEstablish> mailModel = bll.GetAll();
                // Set to an empty string first so Button1_Click can always call ToString on it,
                // even when no record exists yet.
                this.ViewState["ID"] = "";
                if (mailModel.Count != 0)
                {
                    txtemail.Text = mailModel[0].Ms_Email;
                    txtPort.Text = mailModel[0].Ms_Port;
                    txtServerSmtp.Text = mailModel[0].Ms_ServerSmtp;
                    // The stored password is never put into the box. A fixed run of asterisks is
                    // shown instead.
                    txtPwd.Text = "*************";
                    this.ViewState["ID"] = mailModel[0].MS_ID.ToString();
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (!PowerPass.isPass("009001014", PowerType.Modify))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有修改邮件参数配置的权限！", "../index.aspx");
            }
            PelneLor.BLL.MailEstablish bllMailEstablish = new PelneLor.BLL.MailEstablish();
            PelneLor.Model.MailEstablish modelME = new PelneLor.Model.MailEstablish();
            modelME.Ms_Email = txtemail.Text.Trim();
            modelME.Ms_ServerSmtp = txtServerSmtp.Text.Trim();
            // An empty port is saved as "0", and the text box itself is updated to show it.
            if (txtPort.Text == string.Empty)
            {
                txtPort.Text = "0";
            }
            modelME.Ms_Port = txtPort.Text.Trim();
            // Whatever is in the password box at click time is saved as the password, after
            // trimming.
            modelME.Ms_pwd = txtPwd.Text.Trim();
            // When the record is newly created, no success message is shown. The ID branch below
            // is checked on the same ViewState value, so it is skipped in that case.
            if (this.ViewState["ID"].ToString() == "") { bllMailEstablish.Create(modelME); }
            if (this.ViewState["ID"].ToString() != "")
            {
                modelME.MS_ID = Convert.ToInt32(this.ViewState["ID"].ToString());
                // Amend must report more than zero rows before PageRight redirects to
                // MailEstablish.aspx with the success text.
                if (bllMailEstablish.Amend(modelME) > 0)
                {
                    bp = new BasePage();
                    bp.PageRight("修改成功。", "MailEstablish.aspx");
                }
            }
        }
    }
}
