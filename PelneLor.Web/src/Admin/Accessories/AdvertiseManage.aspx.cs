/*
 * Admin page that creates and edits an advertisement record of one of four kinds, numbered 0 to 3,
 * each with its own panel of inputs. On first load Page_Load checks the add or update permission
 * and, when the query string carries Pro_ID, fills the common fields and the panel for the stored
 * kind. The chosen kind lives in ViewState["axz"], which is set by Page_Load and by the four
 * radio-button handlers, and Button2_Click branches on it to fill the model and call Amend or
 * Create. ViewState["tp"] keeps the stored image address so that an edit with no new image can
 * keep it. Button4/5 and Button6/7 add and remove pipe-separated image addresses in txtcdz and
 * txtcdz0, and the save for kinds 0 and 3 stores those lists as they are.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.DBUtility;
using PelneLor.Common;
using Shop.Web.UI;
namespace PelneLor.Web.Admin.Accessories
{
    public class AdvertiseManage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Filling only on the first request keeps the stored record from overwriting what the
            // user has typed when the page posts back.
            if (!IsPostBack)
            {
                // A Pro_ID in the query string selects edit mode; it must be an integer or
                // Convert.ToInt32 below throws FormatException.
                if (Request["Pro_ID"] != null)
                {//修改广告
                    // Edit mode requires the update permission code, while the add branch below
                    // checks a separate add code.
                    if (!PowerTree.PowerPass.isPass("013001004", PowerTree.PowerPanel.PowerType.update))
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有修改广告的权限！", "../index.aspx");
                    }
                    PelneLor.BLL.AdvertiseManage b = new PelneLor.BLL.AdvertiseManage();
                    // GetId returns a list and only its first item is used; an empty list makes
                    // l[0] throw ArgumentOutOfRangeException.
                    List<PelneLor.Model.AdvertiseManage> l = b.GetId(Convert.ToInt32(Request["Pro_ID"]));
                    txtggmc.Text = l[0].AD_Name;    
                    txtqz.Text = l[0].AD_Power.ToString();
                    txtlls.Text = l[0].AD_StatBrowse.ToString();
                    txtdjs.Text = l[0].AD_StatClick.ToString();    
                    // If the stored value is null, Convert.ToDateTime yields DateTime.MinValue,
                    // which becomes the picker's date.
                    dpStart.Date = Convert.ToDateTime(l[0].AD_OverdueTime);
                    // The three flags are integers compared through their string form, so only
                    // exactly 1 checks a box; 0, 2 or any other value clears it.
                    if (l[0].AD_Examine.ToString() == "1")//有效
                    {
                        CheckBox3.Checked = true;
                    }
                    else
                    {
                        CheckBox3.Checked = false;
                    }
                    if (l[0].AD_ClickCount.ToString() == "1")//限制点击统计
                    {
                        CheckBox2.Checked = true;
                    }
                    else
                    {
                        CheckBox2.Checked = false;
                    }
                  
                    if (l[0].AD_BrowseCount.ToString() == "1")//限制浏览统计
                    {
                        CheckBox1.Checked = true;
                    }
                    else
                    {
                        CheckBox1.Checked = false;
                    }//按类型绑定
                    // At most one of the four kind blocks matches AD_lx; a value outside 0 to 3
                    // checks no radio button and fills no kind-specific fields.
                    if (l[0].AD_lx.ToString() == "0")
                    {
                        this.RadioButton1.Checked = true;
                        Panel1.Visible = true;
                        txtcdz.Text = l[0].AD_UpspreadAdd;
                        txttk.Text = l[0].AD_SizeBreadth;
                        txttg.Text = l[0].AD_Hight;
                        txtljdz.Text = l[0].AD_LinkAddress;
                        txtljts.Text = l[0].AD_Hint;
                        // SelectedValue must match an item of the list; a stored target with no
                        // matching item makes this assignment throw.
                        lx.SelectedValue = l[0].AD_BackgorTarget.ToString();
                        txtggjj.Text = l[0].AD_Advertisecont;
                        // tp keeps the stored address so that a save with an empty txtcdz can fall
                        // back to it.
                        ViewState["tp"] = l[0].AD_UpspreadAdd;
                        ViewState["lx"] = l[0].AD_lx.ToString();
                    }
                    if (l[0].AD_lx.ToString() == "1")
                    {
                        // Kind 1 switches to Panel2 and disables click-count input, matching the
                        // save branch, which forces the click fields to zero.
                        this.RadioButton2.Checked = true;
                        Panel1.Visible = false;
                        Panel2.Visible = true;
                        txtdk.Text = l[0].AD_SizeBreadth;
                        txtdg.Text = l[0].AD_Hight;
                        lxt.SelectedValue = l[0].AD_BackgorTarget.ToString();
                        ViewState["tp"] = l[0].AD_UpspreadAdd;
                        ViewState["lx"] = l[0].AD_lx.ToString();
                        this.CheckBox2.Enabled = false;
                        this.txtdjs.Enabled = false;
                    }
                    if (l[0].AD_lx.ToString() == "2")
                    {
                        // Kind 2 has no image address, so ViewState["tp"] is never set for it.
                        this.RadioButton3.Checked = true;
                        Panel1.Visible = false;
                        Panel2.Visible = false;
                        Panel3.Visible = true;
                        txtgglr.Text = l[0].AD_Advertisecont;
                        ViewState["lx"] = l[0].AD_lx.ToString();
                        this.CheckBox2.Enabled = false;
                        this.txtdjs.Enabled = false;
                    }
                    if (l[0].AD_lx.ToString() == "3")
                    {
                        // Kind 3 mirrors kind 0 but fills the 0-suffixed controls in Panel4.
                        this.RadioButton4.Checked = true;
                        Panel4.Visible = true;
                        Panel1.Visible = false;
                        Panel2.Visible = false;
                        Panel3.Visible = false;
                        txttk0.Text = l[0].AD_SizeBreadth;
                        txttg0.Text = l[0].AD_Hight;
                        txtljdz0.Text = l[0].AD_LinkAddress;
                        txtljts0.Text = l[0].AD_Hint;
                        lx0.SelectedValue = l[0].AD_BackgorTarget.ToString();
                        txtggjj0.Text = l[0].AD_Advertisecont;
                        txtcdz0.Text = l[0].AD_UpspreadAdd;
                        ViewState["tp"] = l[0].AD_UpspreadAdd;
                        ViewState["lx"] = l[0].AD_lx.ToString();
                    }
                    // Button2_Click dispatches on axz, so a save made without touching the radio
                    // buttons keeps the stored kind.
                    ViewState["axz"] = l[0].AD_lx.ToString();
                }
                else
                {//添加广告
                    // Add mode leaves ViewState["axz"] null, and Button2_Click treats null as kind
                    // 0.
                    if (!PowerTree.PowerPass.isPass("013001002", PowerTree.PowerPanel.PowerType.add))
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有添加广告的权限！", "../index.aspx");
                    }
                }
            }
        }
        /// <summary>
        /// Shows the success and error pages; Page_Load replaces it with a fresh instance before it
        /// reports a missing permission.
        /// </summary>
        private BasePage bp = new BasePage();
        /// <summary>
        /// The page binds these protected fields to the markup controls that carry the same IDs, so
        /// renaming a field needs the same change in the markup.
        /// </summary>
        protected TextBox txtggmc;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RadioButton RadioButton1;
        protected RadioButton RadioButton2;
        protected RadioButton RadioButton3;
        protected RadioButton RadioButton4;
        protected Panel Panel1;
        protected FileUpload FileUpload1;
        protected Button Button4;
        protected Button Button5;
        protected TextBox txtcdz;
        protected TextBox txttk;
        protected TextBox txttg;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected TextBox txtljdz;
        protected RegularExpressionValidator RegularExpressionValidator7;
        protected TextBox txtljts;
        protected RadioButtonList lx;
        protected TextBox txtggjj;
        protected Panel Panel2;
        protected FileUpload FileUpload2;
        protected TextBox txtdk;
        protected TextBox txtdg;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected RegularExpressionValidator RegularExpressionValidator4;
        protected RadioButtonList lxt;
        protected Panel Panel3;
        protected TextBox txtgglr;
        protected Panel Panel4;
        protected FileUpload FileUpload3;
        protected Button Button6;
        protected Button Button7;
        protected TextBox txtcdz0;
        protected TextBox txttk0;
        protected TextBox txttg0;
        protected RegularExpressionValidator RegularExpressionValidator9;
        protected RegularExpressionValidator RegularExpressionValidator10;
        protected TextBox txtljdz0;
        protected RegularExpressionValidator RegularExpressionValidator11;
        protected TextBox txtljts0;
        protected RadioButtonList lx0;
        protected TextBox txtggjj0;
        protected TextBox txtqz;
        protected RegularExpressionValidator RegularExpressionValidator8;
        protected CheckBox CheckBox1;
        protected TextBox txtlls;
        protected RegularExpressionValidator RegularExpressionValidator5;
        protected CheckBox CheckBox2;
        protected TextBox txtdjs;
        protected RegularExpressionValidator RegularExpressionValidator6;
        protected CustomControls.DatePicker dpStart;
        protected CheckBox CheckBox3;
        protected Button Button2;
        protected Button Button3;

        /// <summary>
        /// Records kind 1, shows only Panel2 and disables click-count input, because kind 1 saves
        /// its click fields as zero.
        /// </summary>
        protected void RadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            ViewState["axz"] = "1";
            Panel1.Visible = false;
            Panel3.Visible = false;
            Panel2.Visible = true;
            Panel4.Visible = false;
            CheckBox2.Enabled = false;
            txtdjs.Enabled = false;
        }

        /// <summary>
        /// Kind 2 shows only the text panel, with click-count input disabled as for kind 1.
        /// </summary>
        protected void RadioButton3_CheckedChanged(object sender, EventArgs e)
        {
            ViewState["axz"] = "2";
            Panel1.Visible = false;
            Panel2.Visible = false;
            Panel3.Visible = true;
            Panel4.Visible = false;
            CheckBox2.Enabled = false;
            txtdjs.Enabled = false;
        }

        /// <summary>
        /// Kind 3 shows Panel4 but, unlike RadioButton1, leaves click-count input disabled.
        /// </summary>
        protected void RadioButton4_CheckedChanged(object sender, EventArgs e)
        {
            ViewState["axz"] = "3";
            Panel1.Visible = false;
            Panel2.Visible = false;
            Panel3.Visible = false;
            Panel4.Visible = true;
            CheckBox2.Enabled = false;
            txtdjs.Enabled = false;
        }

        /// <summary>
        /// Sets the common fields first; then the branch for ViewState["axz"] fills the
        /// kind-specific fields and calls Amend when editing or Create when adding.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            PelneLor.BLL.AdvertiseManage ad = new PelneLor.BLL.AdvertiseManage();
            PelneLor.Model.AdvertiseManage adver = new PelneLor.Model.AdvertiseManage();
            adver.AD_Name = txtggmc.Text.Trim();
            // Blank numeric boxes are written back as "0" so the Convert.ToInt32 calls below
            // succeed; any other non-numeric text still throws FormatException.
            if (txtqz.Text == string.Empty)
            {
                txtqz.Text = "0";
            }
            if (txtlls.Text == string.Empty)
            {
                txtlls.Text = "0";
            }
            if (txtdjs.Text == string.Empty)
            {
                txtdjs.Text = "0";
            }
            adver.AD_Power = Convert.ToInt32(txtqz.Text.Trim());
            adver.AD_StatBrowse = Convert.ToInt32(txtlls.Text.Trim());
            adver.AD_StatClick = Convert.ToInt32(txtdjs.Text.Trim());
            // Passing the date through ToShortDateString and back drops the time of day, so the
            // expiry is stored at midnight of the picked date.
            adver.AD_OverdueTime = Convert.ToDateTime(dpStart.Date.ToShortDateString());
            // Each checkbox maps to a 1/0 integer flag, the reverse of how Page_Load sets the
            // boxes.
            if (CheckBox3.Checked == true)//有效
            {
                adver.AD_Examine = 1;
            }
            else
            {
                adver.AD_Examine = 0;
            }
            if (CheckBox2.Checked == true)//限制点击统计
            {
                adver.AD_ClickCount = 1;
            }
            else
            {
                adver.AD_ClickCount = 0;
            }
            if (CheckBox1.Checked == true)//限制浏览统计
            {
                adver.AD_BrowseCount = 1;
            }
            else
            {
                adver.AD_BrowseCount = 0;
            }
            string pp, path, user;
            // Edit and add are told apart as in Page_Load, by whether Pro_ID is present; in edit
            // mode a null axz saves nothing.
            if (Request["Pro_ID"] != null)
            {//修改
                pp = "";
                //广告类型
                if (ViewState["axz"] != null)
                {
                    //漂浮图片
                    if (ViewState["axz"].ToString() == "1")
                    {
                        // Kind 1 edit uploads the file in FileUpload2 first and blanks the link,
                        // hint and text fields, which this kind doesn't use.
                        path = "YXUploadFile/ProGift";
                        user = "Advertise";
                        pp = UploadFile.UploadPicFile(FileUpload2, path, user).ToString();
                        ViewState["lx"] = "1";
                        adver.AD_LinkAddress = "";
                        adver.AD_Hint = "";
                        adver.AD_Advertisecont = "";
                        adver.AD_SizeBreadth = txtdk.Text.Trim();
                        adver.AD_Hight = txtdg.Text.Trim();
                        adver.AD_BackgorTarget = Convert.ToInt32(lxt.SelectedValue);
                        adver.AD_UpspreadAdd = pp;
                        adver.AD_lx = 1;
                        // Click counting is forced off and its count reset to zero, whatever was
                        // entered above.
                        adver.AD_ClickCount = 0;
                        adver.AD_StatClick = 0;
                        // An empty FileName means no new file was picked, so the address from
                        // ViewState["tp"] is kept; otherwise the upload result pp is stored.
                        string strr = FileUpload2.FileName.ToString();
                        if (strr != "")
                        {
                            adver.AD_UpspreadAdd = pp;
                        }
                        else
                        {
                            adver.AD_UpspreadAdd = ViewState["tp"].ToString();
                        }
                        // The record to update is identified only by Pro_ID from the query string.
                        adver.AD_ID = Convert.ToInt32(Request["Pro_ID"].ToString());
                        ad.Amend(adver);
                        bp.PageRight("广告修改成功。", "AdvertiseManagelist.aspx");
                        // Response.End aborts the request here, which stops the later kind checks
                        // from running and saving a second time.
                        Response.End();
                    }
                    //动画图片    
                    if (ViewState["axz"].ToString() == "0")
                    {

                        // Kind 0 edit uploads FileUpload1, but the stored address comes from
                        // txtcdz, the pipe-separated list kept by Button4 and Button5.
                        path = "YXUploadFile/ProGift";
                        user = "Advertise";
                        pp = UploadFile.UploadPicFile(FileUpload1, path, user).ToString();
                        
                        adver.AD_SizeBreadth = txttk.Text.Trim();
                        adver.AD_Hight = txttg.Text.Trim();
                        adver.AD_LinkAddress = txtljdz.Text.Trim();
                        adver.AD_Hint = txtljts.Text.Trim();
                        adver.AD_BackgorTarget = Convert.ToInt32(lx.SelectedValue);
                        adver.AD_Advertisecont = txtggjj.Text.Trim();
                        adver.AD_lx = 0;
                        string strr = FileUpload1.FileName.ToString();
                        // An empty txtcdz falls back to ViewState["tp"], so removing every image
                        // with Button5 and then saving keeps the old addresses.
                        if (txtcdz.Text != "")
                        {
                            adver.AD_UpspreadAdd = txtcdz.Text.ToString();
                            
                        }
                        else
                        {
                            adver.AD_UpspreadAdd = ViewState["tp"].ToString();
                        }
                        adver.AD_ID = Convert.ToInt32(Request["Pro_ID"].ToString());
                        ad.Amend(adver);
                        bp.PageRight("广告修改成功。", "AdvertiseManagelist.aspx");
                        Response.End();
                    }
                    //浮动文字
                    if (ViewState["axz"].ToString() == "2")
                    {
                        // Kind 2 edit clears every image, size and link field and keeps only the
                        // text from txtgglr.
                        pp = "";
                        ViewState["lx"] = "2";
                        adver.AD_LinkAddress = "";
                        adver.AD_Hint = "";
                        adver.AD_SizeBreadth = "";
                        adver.AD_Hight = "";
                        adver.AD_BackgorTarget = 0;
                        adver.AD_UpspreadAdd = pp;
                        adver.AD_lx = 1;
                        adver.AD_ClickCount = 0;
                        // This replaces the 1 set just above: ViewState["lx"] was set to "2" a few
                        // lines earlier, so the saved kind is 2.
                        adver.AD_lx = Convert.ToInt32(ViewState["lx"].ToString());
                        adver.AD_Advertisecont = txtgglr.Text.Trim();
                        adver.AD_ID = Convert.ToInt32(Request["Pro_ID"].ToString());
                        ad.Amend(adver);
                        bp.PageRight("广告修改成功。", "AdvertiseManagelist.aspx");
                        Response.End();
                    }
                    //系统广告文字
                    if (ViewState["axz"].ToString() == "3")
                    {
                        // Kind 3 edit mirrors kind 0 using the Panel4 controls and uploads nothing
                        // itself; images reach txtcdz0 only through Button6.
                        adver.AD_SizeBreadth = txttk0.Text.Trim();
                        adver.AD_Hight = txttg0.Text.Trim();
                        adver.AD_LinkAddress = txtljdz0.Text.Trim();
                        adver.AD_Hint = txtljts0.Text.Trim();
                        adver.AD_BackgorTarget = Convert.ToInt32(lx0.SelectedValue);
                        adver.AD_Advertisecont = txtggjj0.Text.Trim();
                        adver.AD_lx = 3;
                        // As for kind 0, an empty txtcdz0 keeps the stored address from
                        // ViewState["tp"].
                        if (txtcdz0.Text != "")
                        {
                            adver.AD_UpspreadAdd = txtcdz0.Text.ToString();
                            
                        }
                        else
                        {
                            adver.AD_UpspreadAdd = ViewState["tp"].ToString();
                           
                        }
                        adver.AD_ID = Convert.ToInt32(Request["Pro_ID"].ToString());
                        ad.Amend(adver);
                        bp.PageRight("广告修改成功。", "AdvertiseManagelist.aspx");
                        Response.End();
                    }
                }
            }
            else
            {//添加
                // If no radio button has changed since the page loaded, ViewState["axz"] is null,
                // and null is saved as kind 0.
                if (ViewState["axz"] == null || ViewState["axz"].ToString() == "0")
                {
                    string ggg = UploadFile.sjname();
                    string ggg1 = UploadFile.ImagesMaxSize.ToString();
                    path = "YXUploadFile/ProGift";
                    user = "Advertise";
                    pp = UploadFile.UploadPicFile(FileUpload1, path, user).ToString();
                    
                    adver.AD_SizeBreadth = txttk.Text.Trim();
                    adver.AD_Hight = txttg.Text.Trim();
                    adver.AD_LinkAddress = txtljdz.Text.Trim();
                    adver.AD_Hint = txtljts.Text.Trim();
                    adver.AD_BackgorTarget = Convert.ToInt32(lx.SelectedValue);
                    adver.AD_Advertisecont = txtggjj.Text.Trim();
                    // Kind 0 stores the txtcdz list as it is, so an add with no image added
                    // through Button4 saves an empty address.
                    adver.AD_UpspreadAdd = txtcdz.Text.ToString();
                    adver.AD_lx = 0;
                    ad.Create(adver);
                    bp.PageRight("添加广告成功。<li><a href='AdvertiseManage.aspx'>继续添加广告</a></li>", "AdvertiseManagelist.aspx");
                    Response.End();
                }
                // This is reached only when axz is neither null nor "0": the kind 0 branch ends in
                // Response.End, so a null axz never gets to this ToString.
                if (ViewState["axz"].ToString() == "1")
                {
                    string ggg = UploadFile.sjname();
                    string ggg1 = UploadFile.ImagesMaxSize.ToString();
                    path = "YXUploadFile/ProGift";
                    user = "Advertise";
                    // Kind 1 add stores the direct upload result from FileUpload2 as the address.
                    pp = UploadFile.UploadPicFile(FileUpload2, path, user).ToString();
                    adver.AD_LinkAddress = "";
                    adver.AD_Hint = "";
                    adver.AD_Advertisecont = "";
                    adver.AD_SizeBreadth = txtdk.Text.Trim();
                    adver.AD_Hight = txtdg.Text.Trim();
                    adver.AD_BackgorTarget = Convert.ToInt32(lxt.SelectedValue);
                    adver.AD_UpspreadAdd = pp;
                    adver.AD_lx = 1;
                    ad.Create(adver);
                    bp.PageRight("添加广告成功。<li><a href='AdvertiseManage.aspx'>继续添加广告</a></li>", "AdvertiseManagelist.aspx");
                    Response.End();
                }
                // Kind 2 add saves text only, with empty image and size fields and target 0.
                if (ViewState["axz"].ToString() == "2")
                {
                    adver.AD_LinkAddress = "";
                    adver.AD_Hint = "";
                    adver.AD_SizeBreadth = "";
                    adver.AD_Hight = "";
                    adver.AD_BackgorTarget = 0;
                    adver.AD_UpspreadAdd = "";
                    adver.AD_lx = 2;
                    adver.AD_Advertisecont = txtgglr.Text.Trim();
                    ad.Create(adver);
                    bp.PageRight("添加广告成功。<li><a href='AdvertiseManage.aspx'>继续添加广告</a></li>", "AdvertiseManagelist.aspx");
                    Response.End();
                }
                // Kind 3 add stores txtcdz0 as it is, just as kind 0 does with txtcdz.
                if (ViewState["axz"].ToString() == "3")
                {
                    adver.AD_SizeBreadth = txttk0.Text.Trim();
                    adver.AD_Hight = txttg0.Text.Trim();
                    adver.AD_LinkAddress = txtljdz0.Text.Trim();
                    adver.AD_Hint = txtljts0.Text.Trim();
                    adver.AD_BackgorTarget = Convert.ToInt32(lx0.SelectedValue);
                    adver.AD_Advertisecont = txtggjj0.Text.Trim();
                    adver.AD_UpspreadAdd = txtcdz0.Text.ToString(); ;
                    adver.AD_lx = 3;
                    ad.Create(adver);
                    bp.PageRight("添加广告成功。<li><a href='AdvertiseManage.aspx'>继续添加广告</a></li>", "AdvertiseManagelist.aspx");
                    Response.End();
                }
            }
        }

        /// <summary>
        /// Clears the text inputs and the three flags; the chosen kind, ViewState, the date, txtcdz
        /// and txtgglr stay as they are.
        /// </summary>
        protected void Button3_Click(object sender, EventArgs e)
        {
            txtggmc.Text = string.Empty;
            txtqz.Text = string.Empty;
            txtlls.Text = string.Empty;
            txtdjs.Text = string.Empty;
            CheckBox3.Checked = false;
            CheckBox2.Checked = false;
            CheckBox1.Checked = false;
            txttk.Text = string.Empty;
            txttg.Text = string.Empty;
            txtljdz.Text = string.Empty;
            txtljts.Text = string.Empty;
            txtggjj.Text = string.Empty;
            txtdk.Text = string.Empty;
            txtdg.Text = string.Empty;
            txttk0.Text = string.Empty;
            txttg0.Text = string.Empty;
            txtljdz0.Text = string.Empty;
            txtljts0.Text = string.Empty;
            txtggjj0.Text = string.Empty;
            txtcdz0.Text = string.Empty;
        }

        protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            ViewState["axz"] = "0";
            Panel1.Visible = true;
            Panel2.Visible = false;
            Panel3.Visible = false;
            Panel4.Visible = false;
            CheckBox2.Enabled = true;
            txtdjs.Enabled = true;
        }

        /// <summary>
        /// Uploads FileUpload1 to the images directory and appends the returned address to txtcdz
        /// after a '|'; for example, "a.jpg" plus a new "b.jpg" becomes "a.jpg|b.jpg".
        /// </summary>
        protected void Button4_Click(object sender, EventArgs e)
        {
            string path = "YXUploadFile/ProGift";
            string imgname = "Ad";
            string directory = "images";
            string fileurl = UploadCommonImage.UploadPicFile(FileUpload1, path, imgname, directory);
            // A result that contains "error" anywhere counts as a failed upload and leaves txtcdz
            // unchanged.
            if (fileurl.IndexOf("error") == -1)
            {
                if (txtcdz.Text == "")
                {
                    txtcdz.Text = fileurl;
                }
                else
                {
                    txtcdz.Text = txtcdz.Text.ToString() + "|" + fileurl;
                }
            }
            else
            {
                bp.PageError("图片上失败！", "AdvertiseManage.aspx");
            }
        }

        /// <summary>
        /// Removes the last entry from the pipe-separated list in txtcdz, one entry per click.
        /// </summary>
        protected void Button5_Click(object sender, EventArgs e)
        {
            string str = txtcdz.Text.ToString();
            string[] tempStrarr = null;

            char[] split = { '|' }; //根据|符号分解成String[]数组
            tempStrarr = str.Split(split);
            string image = "";
            // A single entry clears the box, and so does an empty box, which splits to one empty
            // string; string.Split never returns fewer than one element.
            if (tempStrarr.Length == 1 || tempStrarr.Length < 1)
            {

                txtcdz.Text = "";
            }
            else
            {
                // The loop stops before the last element, so "a|b|c" is rebuilt as "a|b"; an empty
                // first entry is dropped, so "|b|c" becomes "b".
                for (int i = 0; i < tempStrarr.Length - 1; ++i)
                {
                    string data = tempStrarr[i].ToString();
                    string spec;
                    if (i > 0)
                    {
                        spec = tempStrarr[i].ToString();
                    }
                    else
                    {
                        spec = tempStrarr[i].ToString();
                    }
                    if (i == 0)
                    {
                        image = data;
                    }
                    else
                    {
                        if (image == "")
                        {
                            image = data;
                        }
                        else
                        {
                            image = image + "|" + data;
                        }
                    }
                    // The box is written on every pass, so it ends with the value from the final
                    // pass.
                    txtcdz.Text = image;
                }
            }

        }

        /// <summary>
        /// Same as Button4 for the kind 3 panel: uploads FileUpload3 and appends the address to
        /// txtcdz0.
        /// </summary>
        protected void Button6_Click(object sender, EventArgs e)
        {
            string path = "YXUploadFile/ProGift";
            string imgname = "Ad";
            string directory = "images";
            string fileurl = UploadCommonImage.UploadPicFile(FileUpload3, path, imgname, directory);
            if (fileurl.IndexOf("error") == -1)
            {
                if (txtcdz0.Text == "")
                {
                    txtcdz0.Text = fileurl;
                }
                else
                {
                    txtcdz0.Text = txtcdz0.Text.ToString() + "|" + fileurl;
                }
            }
            else
            {
                bp.PageError("图片上失败！", "AdvertiseManage.aspx");
            }
        }

        /// <summary>
        /// Same as Button5 for txtcdz0: drops the last '|'-separated entry, so "x|y" becomes "x"
        /// and a single entry becomes empty.
        /// </summary>
        protected void Button7_Click(object sender, EventArgs e)
        {
            string str = txtcdz0.Text.ToString();
            string[] tempStrarr = null;

            char[] split = { '|' }; //根据|符号分解成String[]数组
            tempStrarr = str.Split(split);
            string image = "";
            if (tempStrarr.Length == 1 || tempStrarr.Length < 1)
            {

                txtcdz0.Text = "";
            }
            else
            {
                for (int i = 0; i < tempStrarr.Length - 1; ++i)
                {
                    string data = tempStrarr[i].ToString();
                    string spec;
                    if (i > 0)
                    {
                        spec = tempStrarr[i].ToString();
                    }
                    else
                    {
                        spec = tempStrarr[i].ToString();
                    }
                    if (i == 0)
                    {
                        image = data;
                    }
                    else
                    {
                        if (image == "")
                        {
                            image = data;
                        }
                        else
                        {
                            image = image + "|" + data;
                        }
                    }
                    txtcdz0.Text = image;
                }
            }
        }
    }
}
