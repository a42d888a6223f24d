/*
 * Serves an admin form that creates or edits one shortcut navigation entry in a tree of entries.
 * On first load, Page_Load fills the parent drop-down through InitInfo. When both Edit and ParID
 * query values are numeric, it also prefills the name and URL and stores the edited id in
 * Button1.CommandArgument. Button1_Click builds a record from the form and derives its path and
 * depth from the chosen parent. It then updates the entry when CommandArgument holds an id, or
 * adds a new one otherwise.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;
using PelneLor.Model;

namespace PelneLor.Web.Admin
{
    public partial class ShortcutNavAdd : System.Web.UI.Page
    {
        private BLL.ShortcutNav snBll = new BLL.ShortcutNav();
        /// <summary>
        /// Created anew on each click and used only for its PageRight call after a successful save.
        /// </summary>
        private global::Shop.Web.UI.BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // Both values must be numeric for edit mode; otherwise the form opens empty for
                // adding.
                if (WebUtility.isNumeric(Request.Params["Edit"]) && WebUtility.isNumeric(Request.Params["ParID"])) //判断是否为编辑
                {
                    // A Button's CommandArgument survives the postback in view state, which is how
                    // Button1_Click later tells an edit from an add.
                    Button1.CommandArgument = Request.Params["Edit"];
                    lbtilte.Text = "编辑";
                    this.Button1.Text = "保存";
                    PelneLor.Model.ShortcutNav list = snBll.GetModel(Convert.ToInt32(Request.Params["Edit"]));
                    this.TextBox1.Text = list.navName;
                    this.TextBox2.Text = list.navUrl;
                    InitInfo(DropDownList1, Convert.ToInt32(Request.Params["ParID"]));
                }
                else
                {
                    // -1 matches no id, so the first item, the root choice, stays selected.
                    InitInfo(DropDownList1, -1);
                }
            }
        }

        /// <summary>
        ///  初始化节点
        /// </summary>
        /// <param name="ddl"></param>
        /// <param name="id">选择节点id</param>
        private void InitInfo(DropDownList ddl, int id)
        {
            // The list is rebuilt from scratch on each call, and the root choice with value "0"
            // always comes first.
            ddl.Items.Clear();
            List<PelneLor.Model.ShortcutNav> _listParent = snBll.GetList("parid=0");
            List<PelneLor.Model.ShortcutNav> _list = null;
            ListItem item = new ListItem();
            item.Text = "选择根分类";
            item.Value = "0";
            ddl.Items.Add(item);
            foreach (Model.ShortcutNav list in _listParent)
            {
                _list = snBll.GetList(list.id, true);
                ListItem item1 = null;
                string _text = "";
                foreach (Model.ShortcutNav sel in _list)
                {
                     item1 = new ListItem();
                     // Each subtree item is indented by its depth: depth 3 gives "_|_|" before the
                     // name, and depth 1 gives none. Item values are ids, and the item whose id
                     // equals the given id is preselected.
                     for (int i = 1; i < sel.depth; i++)
                     {
                         _text += "_|";
                     }
                    if (id==sel.id)
                    {
                        item1.Selected = true;
                    }
                    item1.Text = _text + sel.navName;
                    item1.Value = sel.id.ToString();
                    ddl.Items.Add(item1);
                    item1 = null;
                    _text = "";
                }
                _list = null;
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            PelneLor.Model.ShortcutNav list = new PelneLor.Model.ShortcutNav();
            int _parID = Convert.ToInt32(DropDownList1.SelectedValue);
            // The chosen parent decides the new entry's path and depth.
            PelneLor.Model.ShortcutNav pretIds = snBll.GetModel(_parID);
            list.parid = _parID;
            // When no parent record is found, the entry sits at the top with path "0" and depth 1.
            // Otherwise the parent's id is appended to its path: a parent with id 7, path "0,3"
            // and depth 2 gives path "0,3,7" and depth 3.
            if (pretIds==null)
            {
                list.navPath = "0";
                list.depth = 1;
            }
            else
            {
                list.navPath = pretIds.navPath + "," + _parID;
                list.depth = pretIds.depth + 1;
            }
            list.navName = TextBox1.Text.Trim();
            list.navUrl = TextBox2.Text.Trim();
            if (CheckBox1.Checked)
            {
                list.IsSelect=1;
            }
            else
            {
                list.IsSelect=0;
            }
            // Any exception during the save is caught and dropped, so the form stays on screen
            // with no error shown.
            try
            {
                bp = new global::Shop.Web.UI.BasePage();
                Button temp = (Button)sender;
                if (WebUtility.isNumeric(temp.CommandArgument))
                {
                    list.id = Convert.ToInt32(temp.CommandArgument);
                    // Update writes every field, so an edit can also move the entry under another
                    // parent with a freshly derived path and depth.
                    snBll.Update(list);
                    bp.PageRight("快捷导航中一的项修改成功！", "ShortcutNavList.aspx");
                }
                else
                {
                    // A new entry is added only when Exists reports no match; otherwise the click
                    // ends without any message.
                    bool b = snBll.Exists(list);
                    if (!b)
                    {
                        snBll.Add(list);
                       bp.PageRight("快捷导航添加一项成功！", "ShortcutNavList.aspx");
                    }
                }
            }
            catch
            { }
        }
    }
}
