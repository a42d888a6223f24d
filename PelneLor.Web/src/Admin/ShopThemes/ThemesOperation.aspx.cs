/*
 * Adds or edits a shop theme, depending on whether the operationType query value is "Edit". Edit
 * mode loads the theme by TID and disables the folder box. Add checks the folder name against the
 * existing directories under ~/Skins/ShopThemes, creates the record, clears the "Themes" cache
 * entry and creates the folder. Update instead checks the database for another theme with the same
 * folder name. Permissions are checked on first load and again on submit.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.Common;
using System.Collections.Generic;
using PowerTree;
using System.IO;
using PelneLor.BLL;
using PelneLor.Model;

namespace PelneLor.Web.Admin.ShopThemes
{
    public class ThemesOperation : System.Web.UI.Page
    {
        protected TextBox txtTName;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox txtTInfo;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtTDec;
        protected CustomValidator CustomValidator1;
        protected RadioButtonList rbtTState;
        protected Button btnSubmit;
        PelneLor.BLL.PelneLor_ShopThemes shopthemes = new PelneLor.BLL.PelneLor_ShopThemes();
        /// <summary>
        /// One model instance per request, filled by either Add or update before it is saved.
        /// </summary>
        PelneLor.Model.PelneLor_ShopThemes model = new PelneLor.Model.PelneLor_ShopThemes();
        /// <summary>
        /// Created with the page so the submit path can call PageError and PageRight on it
        /// directly.
        /// </summary>
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)//判断第一次加载页面
            {
                string operationType = Request.QueryString["operationType"];
                if (operationType == "Edit") //设置编辑权限
                {
                    if (!PowerTree.PowerPass.isPass("015001004", PowerTree.PowerPanel.PowerType.Edit))
                    {
                        bp = new global::Shop.Web.UI.BasePage();
                        bp.PageError("对不起，你没有修改店铺风格的权限！", "../index.aspx");
                    }
                    // In edit mode the folder name is shown but cannot be typed into.
                    txtTDec.Enabled = false;
                    BindData();
                }
                else
                {
                    if (!PowerTree.PowerPass.isPass("015001002", PowerTree.PowerPanel.PowerType.Add))
                    {
                        bp = new global::Shop.Web.UI.BasePage();
                        bp.PageError("对不起，你没有添加店铺风格的权限！", "../index.aspx");
                    }

                }
            }
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            string operationType = Request.QueryString["operationType"];//判断是修改 还是新增
            if (operationType == "Edit")
            {
                if (!PowerTree.PowerPass.isPass("015001004", PowerTree.PowerPanel.PowerType.Edit))
                {
                    bp.PageError("对不起，你没有修改店铺风格的权限！", "../index.aspx");
                    return;
                }
                update(); //修改
            }
            else
            {
               
                if (!PowerTree.PowerPass.isPass("015001002", PowerTree.PowerPanel.PowerType.Add))
                {
                    bp.PageError("对不起，你没有添加店铺风格的权限！", "../index.aspx");
                    return;
                }
                Add();  //新增
            }

        }
        /// <summary>
        ///  检查文件夹名称
        /// </summary>
        /// <returns></returns>
        private int  CheckDec()
        {
            // Returns the TID of the first theme whose TDec equals the box text, or 0 when none
            // does.
            string TDec = txtTDec.Text;
            List<PelneLor.Model.PelneLor_ShopThemes> lists = shopthemes.GetListByColumn("TDec", TDec);
            if (lists.Count > 0)
            {
                return lists[0].TID;
            }
            else
            {
                return 0;
            }

        }

        /// <summary>
        /// 新增
        /// </summary>
        private void Add()
        {
            // The HTML-converted text is compared with the directory names, but the raw text is
            // what gets stored and used for the folder path.
            string TDec1 = PelneLor.Common.WebUtility.StringToHtml(txtTDec.Text);
            DirectoryInfo TDecList = new DirectoryInfo(HttpContext.Current.Server.MapPath("~/Skins/ShopThemes"));
            foreach (DirectoryInfo Dir in TDecList.GetDirectories())
            {
               
                // An existing folder with the same name stops the add before any database insert.
                if (TDec1 == Dir.Name)
                {
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "error", "alert('文件夹名称已经存在！');", true);
                    return;
                }
                
              
            }
             string TName = txtTName.Text;
            string TInfo = txtTInfo.Text;
            string TDec = txtTDec.Text;
            int TState = Convert.ToInt32(rbtTState.Text);
            model.TName = TName;
            model.TInfo = TInfo;
            model.TDec = TDec;
            model.TState = TState;
            if (shopthemes.Create(model) > 0)
            {
                // The folder path is built by plain string concatenation under the site root.
                string TDic = HttpContext.Current.Server.MapPath("~/") + "Skins\\ShopThemes\\" + TDec + "\\";
                // The "Themes" cache entry is removed so later reads reload the theme list.
                Cache.Remove("Themes");
                // The success notice is issued only inside the branch that creates the folder.
                if (!Directory.Exists(TDic))
                {
                    Directory.CreateDirectory(TDic);
                    bp.PageRight("创建成功.", "Themes.aspx");
                }
            }
            else
            {
                bp.PageError("创建失败.", "Themes.aspx");
            }
        }
        /// <summary>
        /// 数据绑定
        /// </summary>
        /// <returns></returns>
        protected string BindData()
        {
            // A missing TID converts to 0.
            int TID = Convert.ToInt32(Request.QueryString["TID"]);
            List<PelneLor.Model.PelneLor_ShopThemes> lists = shopthemes.GetListByColumn("TID", TID);
            if (lists.Count > 0)
            {
                // Every row is written into the same boxes, so the last row's values remain.
                for (int i = 0; i < lists.Count; i++)
                {
                    txtTName.Text = lists[i].TName.ToString();
                    txtTInfo.Text = lists[i].TInfo.ToString();
                    txtTDec.Text = lists[i].TDec.ToString();
                    rbtTState.Text = lists[i].TState.ToString();
                }
            }
            return null;
        }
        /// <summary>
        /// 修改
        /// </summary>
        private void update()
        { 
            // 0 means no theme uses this folder name. For example, editing TID 5 with a name held
            // by TID 8 is rejected, while a name held by TID 5 itself passes.
            int TemID=CheckDec();
            int TID = Convert.ToInt32(Request.QueryString["TID"]);
            if (TemID != 0)
            {
                if (TemID != TID)
                {
                    alert.showOnly("文件夹名称已经存在");
                    return;
                }
            }
            string TName = txtTName.Text;
            string TInfo = txtTInfo.Text;
            string TDec = txtTDec.Text;
            // Convert.ToInt32 throws if no radio item is selected and the text is empty.
            int TState = Convert.ToInt32(rbtTState.Text);
            model.TID = TID;
            model.TName = TName;
            model.TInfo = TInfo;
            model.TDec = TDec;
            model.TState = TState;
            if (shopthemes.Amend(model) > 0)
            {
                bp.PageRight("修改成功.", "Themes.aspx");
            }
            else bp.PageError("修改失败.", "Themes.aspx");
        }
    }
}
