/*
 * Add and edit form for one gift item. Page_Load reads the type query value on every request; "xg"
 * selects edit mode. In edit mode the first load checks update permission, fills the form from the
 * stored record found by YX_MID, and keeps the old image path and ID in ViewState. Any other type
 * value checks add permission instead. Button1_Click builds a model from the form and uploads the
 * picture. In edit mode it keeps the old image when no new file was chosen, then calls Amend or
 * Create.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PowerTree;
using PelneLor.DBUtility;
using PelneLor.BLL;

namespace PelneLor.Web.Admin.Product
{
    public partial class Pro_Gift_Add : System.Web.UI.Page
    {
        /// <summary>
        /// Data-access object used both to load the record in edit mode and to save it on submit.
        /// </summary>
        Pro_Gift dataCA = new Pro_Gift();
        private global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        public PelneLor.Common.PageSet ps;
        private string type;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Read on every request, postbacks included, because Button1_Click branches on it.
            type = Convert.ToString(Page.Request.QueryString["type"]);
                if (!IsPostBack)
                {
                    string ID = Convert.ToString(Page.Request.QueryString["YX_MID"]);
                    PelneLor.Model.Pro_Gift cainfo = new PelneLor.Model.Pro_Gift();
                    if (type == "xg")
                    {
                        if (!PowerPass.isPass("002005004", PowerPanel.PowerType.Update)) { bp.PageError("对不起，你没有修改礼品项的权限！", "../index.aspx"); }

                        // An ID that is not a number makes Convert.ToInt32 throw here.
                        cainfo.ProG_ID = Convert.ToInt32(ID);
                        // Each field takes element [0] of the GetId result, so a record must exist
                        // for the given ID.
                        this.txtname.Text = dataCA.GetId(Convert.ToInt32(ID))[0].ProG_Name.ToString();
                        this.txtrmb.Text = dataCA.GetId(Convert.ToInt32(ID))[0].ProG_Price.ToString();
                        this.txtjf.Text = dataCA.GetId(Convert.ToInt32(ID))[0].ProG_Ingegral.ToString();
                        this.txtsl.Text = dataCA.GetId(Convert.ToInt32(ID))[0].ProG_Number.ToString();
                        this.FCKeditor1.Value = dataCA.GetId(Convert.ToInt32(ID))[0].ProG_Descriptoin.ToString();
                        // ViewState carries the old image path and the record ID to the postback,
                        // where Button1_Click reads them.
                        ViewState["tlj"] = dataCA.GetId(Convert.ToInt32(ID))[0].ProG_Images.ToString();
                        ViewState["Wid"] = ID;
                    }
                    else { if (!PowerTree.PowerPass.isPass("002005002", PowerTree.PowerPanel.PowerType.Add)) { bp.PageError("对不起，你没有添加礼品项的权限！", "../index.aspx"); } }
                    
                
            }

        }
        #region 删除,修改
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Blank numeric boxes become "0" so the Convert calls below don't fail on empty text;
            // other non-numeric text still throws there.
            if (txtrmb.Text == string.Empty)
            {
                txtrmb.Text = "0";
            }
            if (txtjf.Text == string.Empty)
            {
                txtjf.Text = "0";
            }
            if (txtsl.Text == string.Empty)
            {
                txtsl.Text = "0";
            }
            string T = UploadFile.sjname();
            string FileSize = UploadFile.ImagesMaxSize.ToString();
            string pathL = "YXUploadFile/ProGift";
            string spM = "Gift";
            //上传文件

            string picData = UploadFile.UploadPicFile(FileUpload1, pathL, spM).ToString();

            PelneLor.Model.Pro_Gift cainfo = new PelneLor.Model.Pro_Gift();
            cainfo.ProG_Name = txtname.Text.Trim();
            cainfo.ProG_Price = Convert.ToDecimal(txtrmb.Text.Trim());
            cainfo.ProG_Ingegral = Convert.ToDecimal(txtjf.Text.Trim());
            cainfo.ProG_Number = Convert.ToInt32(txtsl.Text.Trim());
           cainfo.ProG_Images = picData;
            cainfo.ProG_Descriptoin = FCKeditor1.Value.ToString();
            string srtfile="";   //判断文件是否为空
            srtfile=  FileUpload1.FileName.ToString();
            // An empty FileName means no new file was chosen, so an edit keeps the image path
            // saved in ViewState on first load.
            if (srtfile == "" && type == "xg")
            {
                cainfo.ProG_Images = ViewState["tlj"].ToString();
            }

            
            if (type == "xg")
            {
                // The ID comes from ViewState, not the query string, so it is the one loaded on
                // first load.
                cainfo.ProG_ID = Convert.ToInt32(ViewState["Wid"].ToString());
                // The success page appears only when Amend returns a positive value; any other
                // result leaves the form as it is.
                if (dataCA.Amend(cainfo) > 0)
                {
                    bp.PageRight("礼品修改成功。", "Pro_Gift_list.aspx");
                }
            }
            else
            {
                // For Create, a return of 0 is what leads to the success page with its link to add
                // another gift.
                if (dataCA.Create(cainfo) == 0)
                {
                    bp.PageRight("礼品添加成功。<li><a href='Pro_Gift_Add.aspx'>继续添加礼品</a></li>", "Pro_Gift_list.aspx");
                }
            }
        }
        #endregion
    }
}
