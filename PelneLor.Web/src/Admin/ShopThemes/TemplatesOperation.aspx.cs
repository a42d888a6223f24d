/*
 * Admin page that adds or edits a shop template under a theme. Every first load fills the theme
 * dropdown from a list held in the application cache and preselects the TID query value. If
 * operationType is Edit, it checks the edit permission, loads the template named by STID and locks
 * the dropdown; any other value checks the add permission. Submit checks the permission again and
 * calls update or Add. Both fill the shared model from the form and the posted sltTID field, then
 * report the result with an alert that returns to the theme's template list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using Shop.Web.UI;
using System.Security.Cryptography;
using PowerTree;
using AjaxPro;
namespace PelneLor.Web.Admin.ShopThemes
{
    public partial class TemplatesOperation : System.Web.UI.Page
    {
        /// <summary>
        /// Created only when a permission check fails, immediately before PageError is called.
        /// </summary>
        BasePage bp = null;
        PelneLor.BLL.PelneLor_ShopTemplates shoptemplates = new PelneLor.BLL.PelneLor_ShopTemplates();
        /// <summary>
        /// A new model is built for each request and filled by Add or update before saving.
        /// </summary>
        PelneLor.Model.PelneLor_ShopTemplates model = new PelneLor.Model.PelneLor_ShopTemplates();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindThemesData();
                string operationType = Request.QueryString["operationType"];
                if (operationType == "Edit")
                {
                    if (!PowerPass.isPass("015002004", PowerPanel.PowerType.修改))//修改模板权限
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有修改店铺模板的权限！", "../index.aspx");
                    }
                    BindData();
                    ddlThemes.Enabled = false;
                }
                else
                {
                    if (!PowerPass.isPass("015002002", PowerPanel.PowerType.新增))//添加模板权限
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有添加店铺模板的权限！", "../index.aspx");
                    }
                }
            }
        }
        private void BindThemesData()
        {
            // An absent or empty TID defaults to 1, and a non-numeric one throws.
            int TID = !String.IsNullOrEmpty(Request.QueryString["TID"]) ? Convert.ToInt32(Request.QueryString["TID"]) : 1;//Templates.aspx.cs页面发送的TID
            // The theme list is loaded once and shared through the cache by all requests, so a
            // theme added later appears here only after this entry is removed.
            if (Cache["Themes"] == null)
            {
                Cache["Themes"] = new PelneLor.BLL.PelneLor_ShopThemes().GetListByColumn();
            }
            List<PelneLor.Model.PelneLor_ShopThemes> dt = (List<PelneLor.Model.PelneLor_ShopThemes>)Cache["Themes"];
            // With no themes, the user gets an alert and is sent to ThemesOperation.aspx, and
            // Response.End stops the rest of the page.
            if (dt.Count > 0)
            {
                ddlThemes.DataSource = dt;
                ddlThemes.DataTextField = "TName";
                ddlThemes.DataValueField = "TID";
                ddlThemes.DataBind();
                // Setting SelectedValue after DataBind throws if no item carries that TID.
                ddlThemes.SelectedValue = TID.ToString();
            }
            else
            {
                alert.showAndGo("请先添加店铺风格", "ThemesOperation.aspx");
                Response.End();
            }
        }
        /// <summary>
        /// Page_Load checks permissions only on the first load, so the check is repeated for the
        /// postback.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            string operationType = Request.QueryString["operationType"];
            if (operationType == "Edit")
            {
                if (!PowerPass.isPass("015002004", PowerPanel.PowerType.修改))//修改模板权限
                {
                    bp = new BasePage();
                    bp.PageError("对不起，你没有修改店铺模板的权限！", "../index.aspx");
                    return;
                }
                update();
            }
            else
            {
                if (!PowerPass.isPass("015002002", PowerPanel.PowerType.新增))//添加模板权限
                {
                    bp = new BasePage();
                    bp.PageError("对不起，你没有添加店铺模板的权限！", "../index.aspx");
                    return;
                }
                Add();
            }
        }

        private void Add()
        {
            // The dropdown's Text is its selected value, which is the TID and not the displayed
            // name.
            int TID = Convert.ToInt32(ddlThemes.Text);
            // sltTID is a raw posted field rather than a server control, and converts to 0 when it
            // is absent.
            int StPageID = Convert.ToInt32(Request.Form["sltTID"]);//页面类型ID
            string STName = txtSTName.Text;
            string STContent = txtSTContent.Text.ToString();
            // With no radio button selected, Text is an empty string and Convert.ToInt32 throws.
            int STState = Convert.ToInt32(rbtSTState.Text);
            model.TID = TID;
            model.StPageID = StPageID;
            model.STName = STName;
            model.STContent = STContent;
            model.STState = STState;

            if (shoptemplates.Create(model) > 0)
            {
                alert.showAndGo("添加成功", "Templates.aspx?TID=" + ddlThemes.Text);
            }
            else
            {
                alert.showOnly("添加失败");
            }
        }

        protected string BindData()
        {
            // An absent STID converts to 0.
            int STID = Convert.ToInt32(Request.QueryString["STID"]);
            List<PelneLor.Model.PelneLor_ShopTemplates> item = shoptemplates.GetListByColumn("STID",STID);
            if (item.Count > 0)
            {
                // Each match overwrites the previous one, so when several rows come back the form
                // shows the last.
                for (int i = 0; i < item.Count; i++)
                {
                    txtTID.Value = item[i].TID.ToString();
                    txtSTPageID.Value = item[i].StPageID.ToString();
                    txtSTName.Text = item[i].STName.ToString();
                    txtSTContent.Text = item[i].STContent;
                    rbtSTState.Text = item[i].STState.ToString();
                }
            }
            return null;
        }
        /// <summary>
        /// 修改模板
        /// </summary>
        private void update()
        {
            // The model is rebuilt on every request, so the record ID is read again from the STID
            // query value.
            int STID = Convert.ToInt32(Request.QueryString["STID"]);
            int TID = Convert.ToInt32(ddlThemes.Text);
            int StPageID = Convert.ToInt32(Request.Form["sltTID"]);
            string STName = txtSTName.Text;
            string STContent = txtSTContent.Text.ToString();
            int STState = Convert.ToInt32(rbtSTState.Text);
            model.STID = STID;
            model.TID = TID;
            model.StPageID = StPageID;
            model.STName = STName;
            model.STContent = STContent;
            model.STState = STState;
            // A result above zero counts as success and returns to the template list for the
            // selected theme.
            if (shoptemplates.Amend(model) > 0)
            {
                alert.showAndGo("修改成功", "Templates.aspx?TID=" + ddlThemes.Text);
            }
            else
            {
                alert.showOnly("修改失败");
            }
        }
    }
}
