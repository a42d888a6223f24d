/*
 * Adds or edits one bank account for the payment settings. A Pro_ID request value selects edit
 * mode and its absence selects add mode, and each mode has its own right, checked on first load
 * and again on submit. On first load in edit mode, the stored account fills the form, and the
 * values not shown for editing (owner id, owner type and icon path) are kept in ViewState.
 * Button1_Click builds a fresh model from the form, those ViewState values and an optional
 * uploaded image, then amends or creates the record and shows a success page leading to the list.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;
using Shop.Web.UI;
using PelneLor.Common;
using PowerTree;

namespace PelneLor.Web.Admin.PayTerrace
{
    public partial class BankAccount : System.Web.UI.Page
    {
        private PelneLor.BLL.BankAccount dataCA = new BLL.BankAccount();
        /// <summary>
        /// Created up front so that Button1_Click can report errors through it directly.
        /// </summary>
        private global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request["Pro_ID"] != null)
                {
                    //修改权限
                    if (PowerPass.isPass("009003004", PowerPanel.PowerType.Edit) == false)
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有修改该项的权限！", "../index.aspx");
                    }

                    // Pro_ID must be an integer; a non-numeric value makes Convert.ToInt32 throw.
                    PelneLor.Model.BankAccount modCA = dataCA.GetId(Convert.ToInt32(Request["Pro_ID"]));
                    txtzhmc.Text = modCA.BC_Name;
                    txtkh.Text = modCA.BC_Number;
                    txtzh.Text = modCA.BC_Account;
                    txtkhx.Text = modCA.BC_Bankac;
                    txtjzsm.Text = modCA.BC_Diagram;
                    // These values are not on the form, so ViewState carries them to the submit
                    // postback.
                    this.ViewState["PutoutID"] = modCA.BC_PutoutID;
                    this.ViewState["PutoutTy"] = modCA.BC_PutoutTypeID;
                    this.ViewState["Filestr"] = modCA.BC_Icon;
                    this.ViewState["szz"] = modCA.BC_Putout.ToString();
                    szsz.SelectedValue = modCA.BC_Putout.ToString();
                    TextBox1.Text = modCA.BC_OrderNum.ToString();
                }
                else
                {
                    //新增权限
                    if (PowerTree.PowerPass.isPass("009003002", PowerPanel.PowerType.Add) == false)
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有添加该项的权限！", "../index.aspx");
                    }
                }
            }
        }
        /// <summary>
        /// 确认事件
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Page_Load checks rights only on first load, so a submit postback is checked again
            // here.
            if (Request["Pro_ID"] != null)
            {
                //修改权限
                if (PowerPass.isPass("009003004", PowerPanel.PowerType.Edit) == false)
                {
                    bp.PageError("对不起，你没有修改该项的权限！", "../index.aspx");
                    return;
                }
            }
            else
            {
                //新增权限
                if (PowerTree.PowerPass.isPass("009003002", PowerPanel.PowerType.Add) == false)
                {
                    bp.PageError("对不起，你没有添加该项的权限！", "../index.aspx");
                    return;
                }
            }
            string file = @"YXUploadFile/PayTerrace";
            string putDic = "Bank";
            string sFile = "";//初始化上传后的图片路径

            PelneLor.Model.BankAccount info = new PelneLor.Model.BankAccount();
            info.BC_Name = txtzhmc.Text.Trim();
            info.BC_Number = txtkh.Text.Trim();
            info.BC_Account = txtzh.Text.Trim();
            info.BC_Bankac = txtkhx.Text.Trim();
            info.BC_Diagram = txtjzsm.Text.Trim();
            info.BC_Putout = Convert.ToInt32(szsz.SelectedValue);
            // New accounts take the current administrator as owner and owner type 0, while edited
            // ones keep the values stored in ViewState.
            info.BC_PutoutID = (this.ViewState["PutoutID"] != null) ? Convert.ToInt32(this.ViewState["PutoutID"].ToString()) : PowerTree.AdministrorManager.Get().AdminID;
            info.BC_PutoutTypeID = (this.ViewState["PutoutTy"] != null) ? Convert.ToInt32(this.ViewState["PutoutTy"].ToString()) : 0;
            // A non-numeric sort number is stored as 0.
            info.BC_OrderNum = WebUtility.isNumeric(TextBox1.Text.Trim()) ? Convert.ToInt32(TextBox1.Text.Trim()) : 0;
            //首先获取上传后图片的完整路径
            if (!string.IsNullOrEmpty(FileUpload1.FileName.ToString()))//判断是否选择图片
            {
                // UploadPicFile returns the saved path, or text containing "error" when the upload
                // fails.
                string tmp = UploadCommonImage.UploadPicFile(FileUpload1, file, putDic, "image");//执行上传
                if (tmp.IndexOf("error") == -1)//上传成功
                {
                    sFile = tmp;//保存路径
                }
                else
                {
                    bp.PageError("上传失败！" + tmp, "BankAccount.aspx");
                }
            }
            else
            {
                // With no new file, edit mode keeps the stored icon path and add mode saves an
                // empty icon.
                if (Request["Pro_ID"] != null)
                {
                    //取到文件为空，但为修改状态时，则从缓存值中取到文件值
                    sFile = this.ViewState["Filestr"].ToString();
                }
            }
            info.BC_Icon = sFile;


            // Nothing is saved unless the logged-in administrator id is above 0; the text boxes
            // below are cleared in either case.
            if (AdministrorManager.Get().AdminID > 0)
            {
                if (Request["Pro_ID"] != null)
                {
                    info.BC_Id = Convert.ToInt32(Request["Pro_ID"]);
                    dataCA.Amend(info);
                    bp.PageRight("修改银行帐户信息成功！", "BankAccount_list.aspx");
                }
                else
                {
                    dataCA.Create(info);
                    bp.PageRight("添加银行帐户信息成功！", "BankAccount_list.aspx");
                }
            }
            txtzhmc.Text = string.Empty;
            txtkh.Text = string.Empty;
            txtzh.Text = string.Empty;
            txtkhx.Text = string.Empty;
            txtjzsm.Text = string.Empty;
        }
    }
}
