/*
 * Lets an administrator view and change which operation types a role holds. On first load it reads
 * the role named by Pro_ID, shows its name and description, keeps the role id in ViewState and
 * builds a flat checkbox tree with one node per PowerType. On save it compares the posted check
 * states with the role's stored Roles_Permissions rows, then deletes or adds only the rows that
 * changed. The UpdatePower permission check runs on every request, postbacks included.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using PowerTree.PowerPanel;

namespace PelneLor.Web.Admin.Consumer
{
    public class Rolepower : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.TreeView TreeView1;
        protected System.Web.UI.WebControls.Button Button2;

        private global::Shop.Web.UI.BasePage bp = null;
        private PelneLor.BLL.Roles_Permissions rpBll = new PelneLor.BLL.Roles_Permissions();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("007002006", PowerTree.PowerControl.Const_Power_UpdatePower))
            {
                this.bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有设置此项的权限！", "../index.aspx");
            }

            if (!IsPostBack)
            {
                if (Request["Pro_ID"] != null)
                {
                    PelneLor.BLL.Role roleb = new PelneLor.BLL.Role();
                    // Only the first matching role is used; Label2 and Label3 both show its name.
                    List<PelneLor.Model.Role> bb = roleb.GetListByColumn("RoleID", Request["Pro_ID"].ToString());
                    Label2.Text = bb[0].RoleName.ToString();
                    Label3.Text = bb[0].RoleName.ToString();
                    Label4.Text = bb[0].Description;

                    // The role id is kept in ViewState because the save handler reads it on
                    // postback, where Pro_ID is not consulted.
                    ViewState["str"] = Request["Pro_ID"].ToString();
                    grid();
                }
            }
        }

        #region 权限树
        /// <summary>
        /// 角色的权限类型（登录时 Admin/Default.aspx 按一位数的 OperateCode 授予）：添加、查看、删除、修改、
        /// 审核、其他操作、退货、自定义（PowerType 的八类，管理页面都有检查），角色已有的打勾
        /// </summary>
        private void grid()
        {
            List<PelneLor.Model.Roles_Permissions> rpl = rpBll.GetListByColumn("RoleID", ViewState["str"].ToString());
            // names and types are parallel arrays: entry i labels type i, so both must keep the
            // same order and length.
            string[] names = { "添加", "查看", "删除", "修改", "审核", "其他操作", "退货", "自定义" };
            PowerType[] types = { PowerType.Create, PowerType.View, PowerType.Delete, PowerType.Modify, PowerType.Audit, PowerType.其他, PowerType.退货, PowerType.CustomPower8 };
            for (int i = 0; i < types.Length; i++)
            {
                // Each node's value is the integer of its PowerType, which Button2_Click parses
                // back as the OperateCode.
                TreeNode node = new TreeNode(names[i], ((int)types[i]).ToString());
                node.SelectAction = TreeNodeSelectAction.None;
                // Exists runs the delegate immediately, so capturing the loop variable i reads the
                // current index.
                node.Checked = rpl.Exists(delegate(PelneLor.Model.Roles_Permissions rp) { return rp.OperateCode == (int)types[i]; });
                TreeView1.Nodes.Add(node);
            }
        }
        #endregion

        #region 保存
        /// <summary>
        /// 保存角色的权限：加入新打勾的，删除去掉勾的
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            int roleId = Convert.ToInt32(ViewState["str"]);
            // Current rows are read fresh from the store, so the diff is taken against stored data
            // rather than against what the page showed.
            List<PelneLor.Model.Roles_Permissions> rpl = rpBll.GetListByColumn("RoleID", roleId);
            List<PelneLor.Model.Roles_Permissions> addList = new List<PelneLor.Model.Roles_Permissions>();
            List<PelneLor.Model.Roles_Permissions> delList = new List<PelneLor.Model.Roles_Permissions>();
            // grid is not run on postback. The TreeView restores its nodes from view state and
            // applies the posted check states.
            foreach (TreeNode node in TreeView1.Nodes)
            {
                int code = Convert.ToInt32(node.Value);
                bool has = rpl.Exists(delegate(PelneLor.Model.Roles_Permissions rp) { return rp.OperateCode == code; });
                PelneLor.Model.Roles_Permissions item = new PelneLor.Model.Roles_Permissions();
                item.RoleID = roleId;
                item.OperateCode = code;
                // Example: the store holds View and Delete, the admin checks Create and clears
                // Delete. This gives addList {Create} and delList {Delete}, and View is left
                // untouched.
                if (node.Checked && !has)
                {
                    addList.Add(item);
                }
                if (!node.Checked && has)
                {
                    delList.Add(item);
                }
            }
            // Deletions are sent before additions; both lists may be empty.
            rpBll.Del(delList);
            rpBll.Add(addList);
            this.bp = new global::Shop.Web.UI.BasePage();
            // The success link carries the role id so the reloaded page shows the saved state.
            bp.PageRight("角色权限保存成功。", "Rolepower.aspx?Pro_ID=" + roleId);
        }
        #endregion
    }
}
