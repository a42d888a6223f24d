/*
 * Serves the shortcut navigation settings page, which saves choices and always renders the current
 * tree. On the first load, if a "pv" parameter is present, it checks the modify permission, trims
 * commas from the value and passes it to the business layer's Update. It shows a success page only
 * when that call does not throw. On every request, GetString builds a nested checkbox tree from
 * the top-level entries (parid=0), and GetChildStr adds each entry's descendants by recursing on
 * parent id. All reads and the update go through the shared snBll instance.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Model;
using PelneLor.BLL;
using System.Collections.Generic;

namespace PelneLor.Web.Admin
{
    public class ShortcutNavigation : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label lbtilte;
        protected System.Web.UI.WebControls.Label main;

        /// <summary>
        /// One business-layer instance serves every query and the update for this request.
        /// </summary>
        PelneLor.BLL.ShortcutNav snBll = new PelneLor.BLL.ShortcutNav();

        /// <summary>
        /// In this class this instance is only used for its PageError and PageRight message
        /// helpers.
        /// </summary>
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                bool isSuccess = false;
                if (!string.IsNullOrEmpty(Request.Params["pv"]))
                {
                    // The modify right on code "009001007" is checked before any save is
                    // attempted.
                    if (!PowerTree.PowerPass.isPass("009001007", PowerTree.PowerPanel.PowerType.修改))
                    {
                        bp.PageError("对不起，你没有设置此项的权限！", "index.aspx");
                    }
                    string powers = Request.Params["pv"];
                    // Trimming removes leading and trailing commas only, so ",3,5," becomes "3,5".
                    // A value made only of commas becomes empty, and no update runs.
                    powers = powers.Trim(',');
                    if (!string.IsNullOrEmpty(powers))
                    {
                        try
                        {
                            snBll.Update(powers);
                            isSuccess = true;
                        }
                        catch 
                        {
                            // Any exception from Update is swallowed, so no success page appears
                            // and the page simply re-renders the tree.
                            isSuccess = false;
                        }
                    }
                }
                if (isSuccess)
                {
                    bp.PageRight("快捷菜单显示的修改成功!", "index.aspx");
                }
            }
            // This runs on postbacks as well, so the tree always reflects the data as stored now.
            this.main.Text = this.GetString();
        }
        /// <summary>
        /// Fills the list with the children of parID, using each id as the value and pre-selecting
        /// items whose IsSelect is 1.
        /// </summary>
        private void BindInfo(CheckBoxList cbl, int parID)
        {
            cbl.Items.Clear();
            List<PelneLor.Model.ShortcutNav> list = snBll.GetList(parID, true);
            ListItem li = null;
            foreach (PelneLor.Model.ShortcutNav node in list)
            {
                li = new ListItem();
                li.Text = node.navName;
                li.Value = node.id.ToString();
                if (node.IsSelect ==1) li.Selected = true;
                cbl.Items.Add(li);
                li = null;
            }
        }
        private List<PelneLor.Model.ShortcutNav> BindLeveal(int depth)
        {
            return snBll.GetList("depth=" + depth);
        }
        private string GetString()
        {
            string str = "";
            string str1 = "";
            List<PelneLor.Model.ShortcutNav> column = snBll.GetList("parid=0");
            for (int i = 0; i < column.Count; i++)
            {
                string str2 = "";
                if (column[i].IsSelect==1)
                {
                    str2 = " checked='checked' ";
                }
                // The format arguments are {0} id, {1} display name, {2} the nested child markup
                // and {3} the checked attribute. str1 is always empty when passed as the seed.
                str1 = string.Format("<dl><dt><input type='checkbox' name='power' value='{0}' {3} />{1}</dt><dd>{2}</dd></dl>", column[i].id, column[i].navName, this.GetChildStr(column[i].id, str1),str2);
                str = str + str1;
                str1 = "";
            }
            return str;
        }
        /// <summary>
        /// Appends one &lt;dl&gt; block per child of parid to the seed string, recursing with an
        /// empty seed for each grandchild level. When there are no children it returns "", which
        /// discards the seed.
        /// </summary>
        private string GetChildStr(int parid, string str)
        {
            List<PelneLor.Model.ShortcutNav> list = snBll.GetList("parid=" + parid);
            if ((list != null) && (list.Count > 0))
            {
                for (int i = 0; i < list.Count; i++)
                {
                    string str2 = "";
                    if (list[i].IsSelect == 1)
                    {
                        str2 = " checked='checked' ";
                    }
                    str = str + string.Format("<dl><dt><input type='checkbox' name='power' value='{0}' {3} />{1}</dt><dd>{2}</dd></dl>", list[i].id, list[i].navName, this.GetChildStr(list[i].id, ""), str2);
                }
            }
            else
            {
                str = "";
            }
            return str;
        }
    }
}
