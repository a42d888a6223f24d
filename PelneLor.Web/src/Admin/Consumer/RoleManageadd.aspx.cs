/*
 * Adds a new role or edits an existing one, depending on whether the request carries Pro_ID. On
 * every request, including postbacks, it first checks a permission code: edit-write when Pro_ID is
 * present, add otherwise. On the first load in edit mode it fills the two text boxes from the role
 * with that ID. Button1 saves and returns to RoleManage.aspx. Button3 saves, then looks the role
 * up by name to open RoleMember.aspx with its ID, and Button2 only goes back. A new role is
 * created only when no existing role has the same trimmed name.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;
using Shop.Web.UI;
namespace PelneLor.Web.Admin.Consumer
{
    public class RoleManageadd : System.Web.UI.Page
    {
        protected Label Label2;
        protected TextBox tbCategriesName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected Label Label4;
        protected TextBox tbDescription;
        protected Label Label3;
        protected Button Button1;
        protected Button Button3;
        protected Button Button2;
        /// <summary>
        /// Only assigned when a permission check fails, just to call PageError.
        /// </summary>
        BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The presence of Pro_ID is the single switch between edit and add mode, here and in
            // both save handlers.
            if (Request["Pro_ID"] != null)
            {
                if (!PowerTree.PowerPass.isPass("007002004", PowerTree.PowerPanel.PowerType.write))
                {
                    bp = new BasePage();
                    bp.PageError("对不起，你没有修改角色的权限！", "../index.aspx");
                }
            }
            else
            {
                if (!PowerTree.PowerPass.isPass("007002002"))
                {
                    bp = new BasePage();
                    bp.PageError("对不起，你没有添加角色的权限！", "../index.aspx");
                }
            }
            // Filling only on the first load keeps the values the user typed on a postback from
            // being overwritten before Button1_Click or Button3_Click reads them.
            if (!this.IsPostBack)
            {
                if (Request["Pro_ID"] != null)
                {
                    PelneLor.BLL.Role bll = new PelneLor.BLL.Role();
                    // Index 0 is read directly, so a role with this ID must exist.
                    List<PelneLor.Model.Role> list = bll.GetListByColumn("RoleID",Request["Pro_ID"].ToString());
                    tbCategriesName.Text = list[0].RoleName.ToString();
                    tbDescription.Text = list[0].Description;
                }
            }
        }
        /// <summary>
        /// 添加角色
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            PelneLor.BLL.Role bll = new PelneLor.BLL.Role();
            PelneLor.Model.Role model = new PelneLor.Model.Role();
            model.RoleName = tbCategriesName.Text.Trim();
            model.Description = tbDescription.Text.Trim();
            if (Request["Pro_ID"] != null)
            {
                // Convert.ToInt32 raises FormatException if Pro_ID is not numeric text.
                model.RoleID= Convert.ToInt32(Request["Pro_ID"].ToString());
                // In edit mode the role with this ID is updated from the trimmed fields, without
                // the name check used for new roles.
                bll.Amend(model);
                Response.Redirect("RoleManage.aspx");
            }
            else
            {
                // The name is trimmed before comparing, so " Admin " is checked as "Admin". Any
                // existing role with that name blocks creation.
                if (bll.GetListByColumn("RoleName", tbCategriesName.Text.Trim()).Count==0)
                {
                    bll.Create(model);
                    Response.Redirect("RoleManage.aspx");
                }
                else
                {
                    // The message means "this role name already exists". Returning without a
                    // redirect leaves the user on the form with their input intact.
                    Label4.Text = "也有此角色名";
                    return;
                }
            }
        }
        /// <summary>
        /// 取消
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("RoleManage.aspx");
        }
        /// <summary>
        /// 下一步
        /// </summary>
        protected void Button3_Click(object sender, EventArgs e)
        {
            PelneLor.BLL.Role bll = new PelneLor.BLL.Role();
            PelneLor.Model.Role model = new PelneLor.Model.Role();
            model.RoleName = tbCategriesName.Text.Trim();
            model.Description = tbDescription.Text.Trim();
            if (Request["Pro_ID"] != null)
            {
                model.RoleID = Convert.ToInt32(Request["Pro_ID"].ToString());
                bll.Amend(model);
            }
            else
            {
                if (bll.GetListByColumn("RoleName", tbCategriesName.Text.Trim()).Count == 0)
                {
                    bll.Create(model);
                }
                else
                {
                    Label4.Text = "也有此角色名";
                    return;
                }
            }
            // The ID is found by looking up the saved name, which serves both modes, since a newly
            // created role's ID is not otherwise known here. The first match is used.
            string RoleID = bll.GetListByColumn("RoleName",tbCategriesName.Text.Trim())[0].RoleID.ToString();
            Response.Redirect("RoleMember.aspx?Pro_ID=" + RoleID);
        }
    }
}
