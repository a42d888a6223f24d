/*
 * Admin page for the single thumbnail and watermark settings record. The first load copies the
 * stored record into the controls and keeps its id and watermark image path in ViewState.
 * Button1_Click reads the controls back into the record and can replace the watermark image. It
 * then amends the record when an id was kept, or creates one when none was. brTypes switches
 * between text and image watermark by hiding or showing the image row.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Model;
namespace PelneLor.Web.Admin.WebsiteInstall
{
    /// <summary>
    /// 缩略图参数设置
    /// </summary>
    public partial class DiagramEstablish : System.Web.UI.Page
    {
        private global::Shop.Web.UI.BasePage bp = null;//用于页面提示信息

        protected void Page_Load(object sender, EventArgs e)
        {
            if(!PowerTree.PowerPass.isPass("009001011", PowerTree.PowerPanel.PowerType.ViewPower))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
   
            if (!IsPostBack)
            {
                PelneLor.BLL.DiagramEstablish bll = new PelneLor.BLL.DiagramEstablish();

                //取得要修改的模块
                PelneLor.Model.DiagramEstablish model = bll.GetModel();

                //用于存放修改的变量
                this.ViewState["ID"] = "";

                // When no record exists the controls keep their markup defaults and the empty ID
                // set above stays in place. That sends Button1_Click down the create branch.
                if (model != null)
                {
                    txtWidth.Text = model.DS_Width;
                    txtHeight.Text = model.DS_Height;
                    DropDownList1.SelectedItem.Value = model.DS_Transparent;
                    txtPosition.SelectedValue = model.DS_Position.ToString();
                    // Kept so a save without a new upload reuses this path, and so an upload can
                    // delete the old file.
                    this.ViewState["WaterImage"] = model.DS_PictureDocument;
                    // The stored path is relative to the site root, and this page sits two folders
                    // below it, hence "../../".
                    waterimg.Src = string.Format("../../{0}", model.DS_PictureDocument);

                    // TextBox1 is the control Button1_Click reads DS_Transparent back from.
                    TextBox1.Text = model.DS_Transparent;
                    brTypes.SelectedValue = model.DS_Type.ToString();
                    tbChar.Text = model.CharDeaphaneity.ToString();
                    txtWriting.Text = model.DS_Writing;
                    //用于存放修改的变量
                    this.ViewState["ID"] = model.DS_ID.ToString();
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {

            if (!PowerTree.PowerPass.isPass("009001015", PowerTree.PowerPanel.PowerType.ModifyPower))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有修改缩略图参数配置的权限！", "../index.aspx");
            }
            PelneLor.BLL.DiagramEstablish bll = new PelneLor.BLL.DiagramEstablish();
            PelneLor.Model.DiagramEstablish model = new PelneLor.Model.DiagramEstablish();
            // The new model is replaced by the stored record, so any field not assigned below
            // keeps its stored value.
            model = bll.GetModel();
            string WaterImage = "";
            if (FileUpload1.HasFile)
            {
                string path = UploadCommonImage.UploadPicFile(FileUpload1, "YXUploadFile/YXProduct/waterImg", "Shop", "Miniature");
                // A returned path that contains "error" is treated as a failed upload.
                if (path.IndexOf("error") == -1)
                {
                    WaterImage = path;
                    // The previous watermark file is deleted only after a new one has uploaded.
                    UploadCommonImage.DeleteFile(System.Web.HttpContext.Current.Server.MapPath("~/" + this.ViewState["WaterImage"]));

                }
                else
                {
                    bp = new global::Shop.Web.UI.BasePage();
                    bp.PageError("水印图片上传失败！","DiagramEstablish.aspx");
                    Response.End();
                }
            }
            else
            {
                // Without a new file, the path kept on the first load is saved again.
                WaterImage = Convert.ToString(this.ViewState["WaterImage"]);
            }


            //仅有一条数据，直接获取
            model.DS_Height = txtHeight.Text.Trim();

            model.DS_PictureDocument = WaterImage;
            model.DS_Position = txtPosition.SelectedValue;
            model.DS_Transparent = TextBox1.Text;
            model.DS_Type = brTypes.SelectedValue;

            model.DS_Width = txtWidth.Text.Trim();
            model.DS_Writing = txtWriting.Text.Trim();
            // An empty box stores 255. A non-numeric value throws from Convert.ToInt32.
            model.CharDeaphaneity = tbChar.Text != string.Empty ? Convert.ToInt32(tbChar.Text) : 255;
            //保存修改信息
            if (this.ViewState["ID"].ToString() != "")
            {
                model.DS_ID = Convert.ToInt32(this.ViewState["ID"].ToString());

                // The success message and reload appear only when Amend returns a positive number.
                if (bll.Amend(model) > 0)
                {
                    bp = new global::Shop.Web.UI.BasePage();
                    bp.PageRight("修改成功。", "DiagramEstablish.aspx");
                }
            }
            else
            {
                //添加信息
                bll.Create(model);
            }
        }

        /// <summary>
        /// 水印设置
        /// </summary>
        protected void brTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Value "2" means a text watermark and hides the tuinfo image row. Any other value
            // shows it.
            if (brTypes.SelectedItem.Value == "2")  //文字水印
            {
                tuinfo.Visible = false;
            }
            else  //图片水印
            {
                tuinfo.Visible = true;
            }
        }
    }
}
