/*
 * Adds or edits a shop CSS style. Each style belongs to a theme (TID) and is stored both as a
 * database record and as style.css under Skins\ShopThemes\{theme TDec}\{SCPath}. The operationType
 * query value "Edit" selects edit mode, keyed by SCID; any other value means add, and
 * btnSubmit_Click routes the same way. The theme list sits in the ASP.NET Cache under "Themes" and
 * is shared by BindThemesData, GetTName and GetTDec. The model field is filled by Add or update
 * and then saved.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;

namespace PelneLor.Web.Admin.ShopThemes
{
    public partial class CssOperation : System.Web.UI.Page
    {
        PelneLor.BLL.PelneLor_ShopCss shopcss = new PelneLor.BLL.PelneLor_ShopCss();
        /// <summary>
        /// One instance per request, filled by whichever of Add or update runs.
        /// </summary>
        PelneLor.Model.PelneLor_ShopCss model = new PelneLor.Model.PelneLor_ShopCss();

        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Binds the themes before BindData, because BindData reads ddlThemes.Text to build
                // the file path.
                BindThemesData();
                string operationType = Request.QueryString["operationType"];
                if (operationType == "Edit")//编辑
                {
                    if (!PowerTree.PowerPass.isPass("015003004", PowerTree.PowerPanel.PowerType.edit))
                    {
                        bp = new global::Shop.Web.UI.BasePage();
                        bp.PageError("对不起，你没有修改店铺样式的权限！", "../index.aspx");
                    }

                    BindData();

                    // Edit mode keeps the theme fixed, since the file path depends on it.
                    ddlThemes.Enabled = false;
                }
                else
                {
                    if (!PowerTree.PowerPass.isPass("015003002", PowerTree.PowerPanel.PowerType.add))
                    {
                        bp = new global::Shop.Web.UI.BasePage();
                        bp.PageError("对不起，你没有删除店铺样式的权限！", "../index.aspx");
                    }
                }
            }
        }

        private void BindThemesData()
        {
            // A missing TID converts to 0.
            int tid=Convert.ToInt32(Request.QueryString["TID"]);

            List<PelneLor.Model.PelneLor_ShopThemes> themes;
            // The list is loaded once and reused across requests until the cache drops it, so
            // themes added later appear only after that.
            if (Cache["Themes"] == null)
            {
                themes = new PelneLor.BLL.PelneLor_ShopThemes().GetListByColumn();
                Cache["Themes"] = themes;
            }

            List<PelneLor.Model.PelneLor_ShopThemes> ctthemes = (List<PelneLor.Model.PelneLor_ShopThemes>)Cache["Themes"];

            // With no themes at all, the user is sent to ThemesOperation.aspx and Response.End
            // stops the page.
            if (ctthemes.Count > 0)
            {
                ddlThemes.DataSource = ctthemes;
                ddlThemes.DataTextField = "TName";
                ddlThemes.DataValueField = "TID";
                ddlThemes.DataBind();

                ddlThemes.SelectedValue = tid.ToString();
            }
            else
            {
                alert.showAndGo("请先添加店铺风格", "ThemesOperation.aspx");
                Response.End();
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            string operationType = Request.QueryString["operationType"];
            if (operationType == "Edit")
            {
                update();
            }
            else
            {
                Add();
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        private void Add()
        {
            try
            {
                // ddlThemes.Text is the selected value, which is the TID.
                int TID = Convert.ToInt32(ddlThemes.Text);
                string SCName = txtSCName.Text;
                string SCPath = txtSCPath.Text;
                string SCContent = txtSCContent.Text;
                int SCState = Convert.ToInt32(rbtSCState.Text);

                string photo = "";
                // The picture is optional; without a file, SCPic is saved as an empty string.
                if (fudPic.HasFile)
                {
                    //风格LOGO
                    string picPath = UploadCommonImage.UploadPicFile(fudPic, "YXUploadFile/PelneLor", "Shop", "images");
                    if (picPath.IndexOf("error") == -1)//检查是否存在错误，-i=-1,代表不存在错误
                    {
                        photo = picPath;
                    }
                    else
                    {
                        //没有成功，输出错误
                        bp.PageError("图片上传失败！", "Css.aspx");
                    }
                }

                model.SCName = SCName;
                model.SCPath = SCPath;
                model.SCContent = SCContent;
                model.TID=TID;
                model.SCState = SCState;
                model.SCPic = photo;

                // Create must return more than 0 to count as success, and the file is written only
                // after that. For example, TDec "blue" and SCPath "red" give
                // Skins\ShopThemes\blue\red\style.css under the site root, written in GB2312.
                if (shopcss.Create(model) > 0)
                {
                    FileAccessHelper.WriteTextFile(HttpContext.Current.Server.MapPath("~/") + string.Format("Skins\\ShopThemes\\{0}\\{1}\\style.css", GetTDec(TID), SCPath), SCContent, false, true, System.Text.Encoding.GetEncoding("GB2312"));
                    bp.PageRight("添加成功", "Css.aspx");
                }
                else
                {
                    bp.PageError("添加失败", "Css.aspx");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        protected string BindData()
        {
            // The text boxes are filled from the database record. When several records match, the
            // last one wins.
            int scid =Convert.ToInt32(Request.QueryString["SCID"]);

            List<PelneLor.Model.PelneLor_ShopCss> lists = shopcss.GetListByColumn("SCID",scid);
            if (lists.Count > 0)
            {
                for (int i = 0; i < lists.Count; i++)
                {
                    txtSCName.Text = lists[i].SCName;
                    txtSCPath.Text = lists[i].SCPath;
                    txtSCContent.Text = lists[i].SCContent;
                    FileAccessHelper.ReadTextFile(HttpContext.Current.Server.MapPath("~/") + string.Format("Skins\\ShopThemes\\{0}\\{1}\\style.css", GetTDec(Convert.ToInt32(ddlThemes.Text)),lists[i].SCPath), System.Text.Encoding.GetEncoding("GB2312"));
                    rbtSCState.Text = lists[i].SCState.ToString();

                    // Keeps the current picture path so update can reuse it or delete it after a
                    // new upload.
                    this.ViewState["ShopImage"] = lists[i].SCPic;
                }
            }
            return null;
        }

        /// <summary>
        /// 风格名称
        /// </summary>
        /// <param name="TID"></param>
        /// <returns></returns>
        protected string GetTName(int TID)
        {
            // Linear search of the cached themes; returns an empty string when the TID is not
            // found or the list is empty.
            List<PelneLor.Model.PelneLor_ShopThemes> themes;
            if (Cache["Themes"] == null)
            {
                themes = new PelneLor.BLL.PelneLor_ShopThemes().GetListByColumn();
                Cache["Themes"] = themes;
            }

            List<PelneLor.Model.PelneLor_ShopThemes> ctthemes = (List<PelneLor.Model.PelneLor_ShopThemes>)Cache["Themes"];

            if (ctthemes.Count > 0)
            {
                for (int i = 0; i < ctthemes.Count; i++)
                {
                    if (TID == ctthemes[i].TID)
                    {
                        return ctthemes[i].TName;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Same search as GetTName but returns TDec, which names the theme folder in the style.css
        /// path.
        /// </summary>
        protected string GetTDec(int TID)
        {
            List<PelneLor.Model.PelneLor_ShopThemes> themes;
            if (Cache["Themes"] == null)
            {
                themes = new PelneLor.BLL.PelneLor_ShopThemes().GetListByColumn();
                Cache["Themes"] = themes;
            }

            List<PelneLor.Model.PelneLor_ShopThemes> ctthemes = (List<PelneLor.Model.PelneLor_ShopThemes>)Cache["Themes"];

            if (ctthemes.Count > 0)
            {
                for (int i = 0; i < ctthemes.Count; i++)
                {
                    if (TID == ctthemes[i].TID)
                    {
                        return ctthemes[i].TDec;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// 更新
        /// </summary>
        private void update()
        {
            int scid = Convert.ToInt32(Request.QueryString["SCID"]);
            string SCName = txtSCName.Text;
            string SCPath = txtSCPath.Text;

            string SCContent = txtSCContent.Text;

            int SCState = Convert.ToInt32(rbtSCState.Text);

            string photo = "";
            // A successful new upload replaces the picture and deletes the old file named in view
            // state. Without a new file, the old path is kept.
            if (fudPic.HasFile)
            {
                string picPath = UploadCommonImage.UploadPicFile(fudPic, "YXUploadFile/PelneLor", "Shop", "images");
                if (picPath.IndexOf("error") == -1)//检查是否存在错误，-i=-1,代表不存在错误
                {
                    photo = picPath;

                    if (this.ViewState["ShopImage"] != null)
                    {
                        UploadCommonImage.DeleteFile(this.ViewState["ShopImage"].ToString());
                    }
                }
            }
            else
            {
                photo = this.ViewState["ShopImage"].ToString();
            }

            model.SCID = scid;
            model.SCName = SCName;
            model.SCPath = SCPath;
            model.SCContent = SCContent;
            model.SCState = SCState;
            model.SCPic = photo;

            // Amend must return more than 0 to count as success. The file is then written under
            // the theme from the dropdown and the posted SCPath; if SCPath changed, the file goes
            // to the new folder and the old one is left in place.
            if (shopcss.Amend(model) > 0)
            {
                alert.showAndGo("修改成功", "Css.aspx");
                FileAccessHelper.WriteTextFile(HttpContext.Current.Server.MapPath("~/") + string.Format("Skins\\ShopThemes\\{0}\\{1}\\style.css", GetTDec(Convert.ToInt32(ddlThemes.Text)), SCPath), SCContent, false, true, System.Text.Encoding.GetEncoding("GB2312"));
            }
            else
            {
                alert.showOnly("修改失败");
            }
        }
    }
}
