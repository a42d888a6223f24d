/*
 * Builds and saves a member's product: first it renders the create or edit form, then it turns the
 * posted form back into a Product model. Page_Load runs in two modes. A small form post that
 * carries Option and ID gets only an HTML fragment of category options written to the response.
 * Any other request binds the form, and when an ID is present updateBind loads the stored product
 * into every control and keeps the stored image paths in ViewState. btnAdd_Click reads the
 * controls and the raw Request fields, uploads images and can watermark them or make thumbnails,
 * then adds gallery rows and calls Create or Amend. Several values make a round trip as delimited
 * strings that the save side writes and the edit side splits: attribute values, rank prices and
 * flag lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Shop.Web.UI;
using PelneLor.Common;
using PelneLor.Model;
using System.Text;
using System.Drawing;
using System.Data;
using FredCK.FCKeditorV2;
using AjaxPro;
using ImageAlign = PelneLor.Common.ImageAlign;

namespace PelneLor.Web.Membercenter.Dynamic
{
    /// <summary>
    /// A new page instance is created for each request, so these fields start over on every
    /// postback. Anything that must last from the edit load to the save click travels in ViewState:
    /// the stored image paths and PutoutTy.
    /// </summary>
    public class Product : System.Web.UI.Page
    {
        /// <summary>
        /// Used only at the end of btnAdd_Click, where it receives the collected tips and the list
        /// page name.
        /// </summary>
        BasePage bp = new BasePage();
        /// <summary>
        /// datam serves the category list builders and Vali. pc (next line) is the same BLL type
        /// and is used only by the leaf check in btnAdd_Click.
        /// </summary>
        PelneLor.BLL.Pro_Categories datam = new PelneLor.BLL.Pro_Categories();
        PelneLor.BLL.Pro_Categories pc = new PelneLor.BLL.Pro_Categories();
        PelneLor.BLL.Product BLL = new PelneLor.BLL.Product();
        /// <summary>
        /// Shared by updateBind, which replaces it with the stored product, and btnAdd_Click, which
        /// fills it field by field before Create or Amend. Within one request only one of the two
        /// touches it.
        /// </summary>
        PelneLor.Model.Product model = new PelneLor.Model.Product();
        /// <summary>
        /// Holds either an HTML table of member rank price inputs or this message. It is set by
        /// rankPriceListString and, when editing, set again by updateBind with the stored prices.
        /// </summary>
        public string rankPriceList = "您尚未添加会员等级";
        //选择的关联商品
        public string Pro_RelatingProID = "<select size=\"14\" id=\"selPro_RelatingProIDSelect\" multiple=\"multiple\" name=\"selPro_RelatingProIDSelect\" style=\"width: 98%\"> </select>\"";
        //选择的关联文章
        public string Pro_RelatingArtID = "<select size=\"14\" id=\"selPro_RelatingArtIDSelect\" multiple=\"multiple\" name=\"selPro_RelatingArtIDSelect\" style=\"width: 98%\"> </select>";
        /// <summary>
        /// Replaced by bindBrand_ID with a select named ddlBrand_ID, or with a message.
        /// btnAdd_Click later reads that select by name.
        /// </summary>
        public string pro_Brand_ID = "请选择商品分类";//商品品牌
        /// <summary>
        /// Replaced by bindPro_PValues with an attribute table followed by hidden hdparmName
        /// inputs, which btnAdd_Click uses to find the attribute fields.
        /// </summary>
        public string pro_Pro_PValues = "请选择商品分类";
        /// <summary>
        /// Text form of the stored Pro_SaleType, set by updateBind; it stays "1" for a new product.
        /// </summary>
        public string saleType = "1";
        /// <summary>
        /// Switched to the edit label by updateBind when the product exists.
        /// </summary>
        public string commandName = "添 加";
        /// <summary>
        /// Gallery table HTML built by imgList, or its no-gallery message.
        /// </summary>
        public string proImgList = "";
        /// <summary>
        /// Set to the product id text when editing; it stays "0" otherwise.
        /// </summary>
        public string pro_Id1 = "0";
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox tbAddress;
        protected System.Web.UI.WebControls.HiddenField ClassID;

        protected System.Web.UI.HtmlControls.HtmlGenericControl showClassTF;
        protected System.Web.UI.WebControls.TextBox txtPro_Name;
        protected System.Web.UI.WebControls.DropDownList ddlProU_ID;
        protected System.Web.UI.WebControls.TextBox txtPro_MOdel;
        protected System.Web.UI.WebControls.TextBox txtPro_NO;
        protected System.Web.UI.WebControls.TextBox txtPro_KeyWord;
        protected System.Web.UI.WebControls.TextBox txtPro_MarketPrice;
        protected System.Web.UI.WebControls.DropDownList ddlSaleType;
        protected System.Web.UI.WebControls.TextBox txtPro_ShopPrice;
        protected System.Web.UI.WebControls.TextBox txtPro_IntegralPrice;
        protected System.Web.UI.WebControls.TextBox txtPro_VirtualCurrencies;
        protected System.Web.UI.WebControls.TextBox txtPro_Integral;
        protected System.Web.UI.WebControls.CheckBoxList cblPro_State;
        protected System.Web.UI.WebControls.TextBox txtPro_Weight;
        protected System.Web.UI.WebControls.DropDownList ddlPro_WeightUnit;
        protected System.Web.UI.WebControls.TextBox txtPro_Stock;
        protected System.Web.UI.WebControls.TextBox txtPro_Alarm;
        protected System.Web.UI.WebControls.TextBox txtPro_AuditCount;
        protected System.Web.UI.WebControls.DropDownList ddlPro_Audit;
        protected System.Web.UI.WebControls.CheckBoxList cblPro_Designation;
        protected System.Web.UI.WebControls.TextBox txtPro_onClicks;
        protected System.Web.UI.WebControls.RadioButtonList rblPro_IsAllowComment;
        protected System.Web.UI.WebControls.TextBox txtPro_CostPrice;
        protected System.Web.UI.WebControls.RadioButtonList rblPro_IsAuto;
        protected CustomControls.DatePicker txtPro_AutoUp;
        protected CustomControls.DatePicker txtPro_AutoDown;
        protected System.Web.UI.WebControls.FileUpload fuPro_MarkPic;
        protected System.Web.UI.WebControls.CheckBox cbBreviary;
        protected System.Web.UI.WebControls.Label lbbig;
        protected System.Web.UI.WebControls.FileUpload fuPro_SmallImages;
        protected System.Web.UI.WebControls.Label lbSmall;
        protected System.Web.UI.WebControls.TextBox txtPro_Description;
        protected FCKeditor txtPro_Content;
        protected System.Web.UI.HtmlControls.HtmlImage waterimg;
        protected System.Web.UI.HtmlControls.HtmlImage Smallimg;
        protected System.Web.UI.HtmlControls.HtmlInputFile File1;
        protected System.Web.UI.WebControls.TextBox txtPro_MetaTitle;
        protected System.Web.UI.WebControls.TextBox txtPro_MetaKeywords;
        protected System.Web.UI.WebControls.TextBox txtPro_MetaDescription;
        protected System.Web.UI.WebControls.Label Shop1;
        protected System.Web.UI.WebControls.Label StairLabel;

        protected System.Web.UI.HtmlControls.HtmlInputHidden productID;
        protected System.Web.UI.WebControls.Button btnAdd;
        /// <summary>
        /// Select of top-level categories built by firstClass on first load.
        /// </summary>
        protected string StairSelectList;
        protected string ProvinceList;
        /// <summary>
        /// Gets the whole stored Pro_Area comma path in updateBind, not only the last id.
        /// </summary>
        protected string Province_ID;
        /// <summary>
        /// Stored category id of the edited product, as text.
        /// </summary>
        public string proClass_ID;
        /// <summary>
        /// Set to "none" on first load when SystemicParameter.WhetherSites is 0; otherwise empty.
        /// </summary>
        protected string disArea = "";

        /// <summary>
        /// Page_Load picks between fragment mode and form mode. In form mode, binding happens only
        /// on the first GET, and the order of the bind calls matters because updateBind overwrites
        /// values that earlier calls set.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Fragment mode needs both Option and ID to be present and not blank. Any other
            // request, including the save postback, takes the form path.
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                string myOption = Request.Form["Option"].Trim();
                // Dispatch on Option: "first" lists the children of ID, "Secondarry" the next
                // level, "thirdarry" all descendants, and "Vali" reports whether children exist.
                // An unknown Option writes nothing but still ends the response.
                if (myOption == "first")
                {
                    // Convert.ToInt32 throws FormatException for non-numeric ID text, so fragment
                    // callers must send a number.
                    int id = Convert.ToInt32(Request.Form["ID"].Trim());
                    secondClass(id);
                }
                else if (myOption == "Secondarry")
                {
                    int id = Convert.ToInt32(Request.Form["ID"].Trim());
                    thirdClass(id);
                }
                else if (myOption == "thirdarry")
                {
                    int id = Convert.ToInt32(Request.Form["ID"].Trim());
                    fourClass(id);
                }
                else if (myOption == "Vali")
                {
                    int id = Convert.ToInt32(Request.Form["ID"].Trim());
                    Vali(id);
                }
                // Ending here stops the page lifecycle, so the caller receives only the written
                // fragment and none of the page markup after it.
                Response.End();

            }
            else
            {
                // Registers the admin Product type with AjaxPro on every form-mode request,
                // postbacks included.
                Utility.RegisterTypeForAjax(typeof(PelneLor.Web.Admin.Product.Product));
                // Binding runs only on the first load. On postbacks the controls take their values
                // from the posted form and ViewState, and the string fields keep their defaults.
                if (!IsPostBack)
                {
                    SystemicParameter.SystemicParameters();
                    // WhetherSites is read after SystemicParameters() runs, and that call comes
                    // first in this block.
                    if (PelneLor.Common.SystemicParameter.WhetherSites == 0)
                    {
                        disArea = "none";
                    }
                    // Builds the default rank rows (every price -1). For an existing product,
                    // updateBind below rebuilds rankPriceList with the stored prices, so it must
                    // run after this.
                    rankPriceListString();
                    // Father id 0 selects the top level of the category tree.
                    firstClass(0);

                    //绑定检索会员价格
                    rankPriceListString();
                    //绑定商品单位
                    bindddlProU_ID();
                    // Runs after bindddlProU_ID because it sets ddlProU_ID.SelectedValue, and
                    // setting a value not in the list throws ArgumentOutOfRangeException.
                    updateBind();
                    SystemicParameter.SystemicParameters();
                    // When WherSmallImges is "1" the auto-thumbnail box is forced on and locked,
                    // so btnAdd_Click takes the thumbnail branches and ignores a separately chosen
                    // small image.
                    if (PelneLor.Common.SystemicParameter.WherSmallImges == "1")
                    {
                        cbBreviary.Checked = true;
                        cbBreviary.Enabled = false;
                    }
                }
                // Adds a client onclick that calls selectAll() before the postback.
                btnAdd.Attributes.Add("OnClick", "selectAll();");

            }
        }


        /// <summary>
        /// 添加按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // Each step appends <li> items here. The list goes to bp.PageRight at the end, so
            // upload failures are reported next to the save message and do not abort the save.
            string strTips = "";
            //扩展属性数值ID='扩展属性数值IDzhi'|K,V|K,V
            if (Convert.ToDateTime(txtPro_AutoUp.Date.ToString()) > Convert.ToDateTime(txtPro_AutoDown.Date.ToString()))
            {
                alert.Show(this, "下架时间小于上架时间请重新选择!");
            }
            else
            {
                string pro_PValues = "";
                try
                {
                    // Every rendered attribute has a hidden input named hdparmName, and ASP.NET
                    // joins same-named posted values with commas. Attributes 3 and 5 give "3,5",
                    // and the loop builds "3,Red|5,L|" from Request["3"] and Request["5"].
                    string hdparmNameArray = Request["hdparmName"];

                    if (hdparmNameArray.IndexOf(",") != -1)
                    {
                        String[] parmValue = hdparmNameArray.Split(',');
                        foreach (string parm in parmValue)
                        {
                            pro_PValues = pro_PValues + parm + "," + Request[parm] + "|";
                        }
                    }
                    else
                    {
                        // A single attribute id has no comma, so it yields one chunk, for example
                        // "3,Red|".
                        pro_PValues = hdparmNameArray + "," + Request[hdparmNameArray] + "|";
                    }

                }
                catch
                {
                    // When no hdparmName was posted, Request returns null and IndexOf throws. That
                    // lands here and records "0,0" as the attribute string.
                    pro_PValues = "0,0";
                }

                string pro_CID = "0";
                string fenlei = Request["fenlei"];
                // fenlei "0" keeps the category of the stored product. It is looked up through
                // Request["ID"], and a missing product makes productList[0] throw, which is
                // rethrown. For a new product pro_CID stays "0".
                if (fenlei == "0")
                {
                    if (!string.IsNullOrEmpty(Request["ID"]))
                    {
                        try
                        {
                            int id = int.Parse(Request["ID"]);
                            List<PelneLor.Model.Product> productList = BLL.GetId(id);
                            var proModel = productList[0];
                            pro_CID = proModel.Pro_CID;

                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                }
                else
                {

                    // Takes the chosen category id straight from the posted field, or "0" when it
                    // is absent. int.Parse below throws on non-numeric text.
                    if (!string.IsNullOrEmpty(Request["txtPro_CID"]))
                        pro_CID = Request["txtPro_CID"];
                    else
                        pro_CID = "0";

                    string ClassIDArray = "";
                    List<PelneLor.Model.Pro_Categories> list = pc.GetId(int.Parse(pro_CID));
                    // Joins the ProC_CategroiesID of every category, which is the same field
                    // updateBind follows upward as the parent link. Categories with parents 0, 3
                    // and 3 give "0,3,3,".
                    List<PelneLor.Model.Pro_Categories> listAll = pc.GetAll();
                    foreach (Pro_Categories category in listAll)
                    {
                        ClassIDArray = ClassIDArray + Convert.ToString(category.ProC_CategroiesID) + ",";

                    }

                    if (list.Count > 0)
                    {
                        foreach (Pro_Categories category in list)
                        {
                            // When the chosen category's ProC_ID text occurs in that joined parent
                            // list, some category hangs under it, so it is not the lowest level
                            // and the alert is shown. The test is a plain text search over the
                            // joined string.
                            if (ClassIDArray.IndexOf(Convert.ToString(category.ProC_ID)) != -1)
                            {

                                alert.show("请选择最下层的商品分类");
                                break;

                            }
                        }

                    }
                    else
                    {
                        // Reached when no category row matches the posted id.
                        alert.Show(this, "请选择商品分类");

                    }



                }
                int pro_BrandID = 0;
                try
                {
                    // Request["ddlBrand_ID"] is null when bindBrand_ID rendered a message instead
                    // of a select. int.Parse(null) then throws ArgumentNullException, which the
                    // catch turns into brand 0.
                    pro_BrandID = int.Parse(Request["ddlBrand_ID"]);
                }
                catch
                {
                    pro_BrandID = 0;
                }
                string pro_Name = txtPro_Name.Text;
                string pro_MOdel = txtPro_MOdel.Text;
                string pro_NO = txtPro_NO.Text;
                string pro_KeyWord = txtPro_KeyWord.Text;
                string pro_Description = txtPro_Description.Text;
                // An empty market price becomes 0. Other price fields below have no such fallback
                // except where noted.
                Decimal pro_martketPrice = decimal.Parse(txtPro_MarketPrice.Text == string.Empty ? "0" : txtPro_MarketPrice.Text);
                int pro_saleType = int.Parse(ddlSaleType.SelectedValue);
                Decimal pro_shopPrice = 0;
                Decimal pro_integralprice = 0;
                // Sale type 1 stores only the shop price and 2 only the integral price. Any other
                // type stores both, with an unparsable integral price falling back to 0 while the
                // shop price must parse.
                if (pro_saleType == 1)
                {
                    pro_shopPrice = decimal.Parse(txtPro_ShopPrice.Text);
                    pro_integralprice = 0;
                }
                else if (pro_saleType == 2)
                {
                    pro_shopPrice = 0;
                    pro_integralprice = decimal.Parse(txtPro_IntegralPrice.Text);
                }
                else
                {
                    pro_shopPrice = decimal.Parse(txtPro_ShopPrice.Text);
                    try
                    {
                        pro_integralprice = decimal.Parse(txtPro_IntegralPrice.Text);
                    }
                    catch
                    {
                        pro_integralprice = 0;

                    }
                }
                // Each rank row posts a RatingID hidden value and a txtPro_RatingDiscount text
                // value, and both post as comma lists in row order. Ranks 1 and 2 priced 95 and -1
                // give "1,2|95,-1", which updateBind splits back apart.
                string pro_RatingDiscount = Request["RatingID"] + "|" + Request["txtPro_RatingDiscount"];

                // Empty virtual currency becomes 0. The integral on the next line is parsed
                // directly and throws FormatException when empty.
                decimal pro_VirtualCurrencies = txtPro_VirtualCurrencies.Text != string.Empty ? decimal.Parse(txtPro_VirtualCurrencies.Text) : 0;
                decimal pro_integral = decimal.Parse(txtPro_Integral.Text);

                //添加原文件水印图片小图，大图
                string proSmallImges = "YXUploadFile/YXProduct/Image/NaughtImages.gif";//商品小图
                // For a new product with no upload, both the detail and small image keep this
                // placeholder path.
                string proDetailImg = "YXUploadFile/YXProduct/Image/NaughtImages.gif";//商品的大图
                // Main and watermarked detail images go here. Thumbnails and uploaded small images
                // go to the ThumbnailImg directory on the next line.
                string proDirectory = "YXUploadFile/YXProduct/Image";
                string proThembnailDirectory = "YXUploadFile/YXProduct/ThumbnailImg";
                //判断是水印是否开启
                PelneLor.BLL.WebsiteInfo webinfo = new PelneLor.BLL.WebsiteInfo();
                List<PelneLor.Model.WebsiteInfo> ltwetinfo = webinfo.GetAll();
                // Only the first WebsiteInfo row is read, so at least one must exist. A WI_Tsysy
                // of "1" turns on watermarking for the detail image, the small image and every
                // gallery file.
                bool webwatermark = ltwetinfo[0].WI_Tsysy.ToString() == "1" ? true : false;
                //获取水印属性
                PelneLor.BLL.DiagramEstablish diagramBLL = new PelneLor.BLL.DiagramEstablish();
                PelneLor.Model.DiagramEstablish diagram = diagramBLL.GetModel();
                // An empty or "0" setting falls back to "100", so default thumbnails are 100 by
                // 100. These sizes are used only when a thumbnail is generated.
                string Diagram_Width = (string.IsNullOrEmpty(diagram.DS_Width) || diagram.DS_Width == "0") ? "100" : diagram.DS_Width;
                string Diagram_Height = (string.IsNullOrEmpty(diagram.DS_Height) || diagram.DS_Height == "0") ? "100" : diagram.DS_Height;
                string Diagram_Transparent = diagram.DS_Transparent;
                string Diagram_Position = diagram.DS_Position.ToString();
                string Diagram_PictureDocument = string.Format("{0}", diagram.DS_PictureDocument);
                string Diagram_Type = diagram.DS_Type.ToString();
                // The transparency text is parsed as a float for image watermarks, and
                // CharDeaphaneity is passed separately as Diaphaneity.
                float ImageDeaphaneity = Convert.ToSingle(diagram.DS_Transparent);
                int Diaphaneity = diagram.CharDeaphaneity;
                // Fallback watermark text when DS_Writing is empty.
                string WatermarkTitle = string.IsNullOrEmpty(diagram.DS_Writing) ? "示例商城" : diagram.DS_Writing;
                // One ImageWaterMark object is reused for the detail image, its thumbnail, the
                // small image and every gallery file. Settings from an earlier step stay in effect
                // for later ones unless overwritten, so an unmapped position code keeps the
                // previous WaterMarkAlign.
                var img = new ImageWaterMark();
                //如果增加带比例的商品图片
                if (Request.QueryString["ID"] != string.Empty && Request.QueryString["ID"] != null)
                {
                    if (fuPro_MarkPic.HasFile)
                    {
                        //判断商品是否加入水印
                        if (webwatermark)
                        {
                            // UploadPicFile signals failure by returning text containing "error".
                            // On failure that text goes into the tips, and the image paths keep
                            // their current values.
                            string imagesBeigSmall = UploadCommonImage.UploadPicFile(fuPro_MarkPic, proDirectory, "Shop", "Images");
                            if (imagesBeigSmall.IndexOf("error") == -1)
                            {
                                //自动加入水印
                                img.SourceImagePath = imagesBeigSmall;
                                img.ImageDeaphaneity = ImageDeaphaneity;
                                img.Diaphaneity = Diaphaneity;
                                string imgAlign = Diagram_Position;
                                // Position codes 1, 2, 3, 4, 5, 9 and 7 map to the alignments in
                                // the case labels. Any other code leaves WaterMarkAlign as it
                                // already is on img.
                                switch (imgAlign)
                                {
                                    case "1": //左上角
                                        img.WaterMarkAlign = ImageAlign.LeftTop;
                                        break;
                                    case "2"://顶部（居中）
                                        img.WaterMarkAlign = ImageAlign.TopCenter;
                                        break;
                                    case "3"://右上角
                                        img.WaterMarkAlign = ImageAlign.RightTop;
                                        break;
                                    case "4"://左底部
                                        img.WaterMarkAlign = ImageAlign.LeftBottom;
                                        break;
                                    case "5"://底部（居中）
                                        img.WaterMarkAlign = ImageAlign.BottomCenter;
                                        break;
                                    case "9"://左居中
                                        img.WaterMarkAlign = ImageAlign.LeftCenter;
                                        break;
                                    case "7"://中心
                                        img.WaterMarkAlign = ImageAlign.Center;
                                        break;
                                    default:
                                        break;
                                }
                                //水印类型 1是图片，其他那个文字
                                if (Diagram_Type == "1")
                                {
                                    img.WaterMarkImagePath = Diagram_PictureDocument; //设置水印图片
                                }
                                else
                                {
                                    img.WaterMarkText = WatermarkTitle; //水印文字
                                }
                                img.SaveWaterMarkImagePath = proDirectory; //设置水印保存地址
                                // ToWaterMark writes the stamped copy into proDirectory, and its
                                // returned path becomes the detail image saved on the product.
                                proDetailImg = img.ToWaterMark();




                                //2016-9-8 删除大图源文件
                                if (ViewState["ProDetailImg"] != null)
                                {
                                    // The old detail file from ViewState is removed only after the
                                    // new one exists, resolved from the application root with
                                    // "~/". A stored value that names an existing directory is not
                                    // deleted.
                                    if (!Directory.Exists(ViewState["ProDetailImg"].ToString()))
                                        UploadCommonImage.DeleteFile(HttpContext.Current.Server.MapPath("~/" + ViewState["ProDetailImg"].ToString()));
                                }




                                // The thumbnail is cut from the already watermarked detail image
                                // at Diagram_Width by Diagram_Height and replaces the small image,
                                // after which the old small file is removed the same way.
                                if (cbBreviary.Checked)
                                {
                                    img.SourceImagePath = proDetailImg;
                                    img.ThumbnailImagePath = proThembnailDirectory;
                                    img.ThumbnailImageWidth = Convert.ToInt32(Diagram_Width);
                                    img.ThumbnailImageHeight = Convert.ToInt32(Diagram_Height);
                                    proSmallImges = img.ToThumbnailImage();



                                    //2016-9-8 删除小图源文件
                                    if (ViewState["proSmallImg"] != null)
                                    {
                                        if (!Directory.Exists(ViewState["proSmallImg"].ToString()))
                                            UploadCommonImage.DeleteFile(HttpContext.Current.Server.MapPath("~/" + ViewState["proSmallImg"].ToString()));
                                    }


                                    strTips += "<li>自动生成水印商品缩略图生成成功。</li>";
                                }
                                strTips += "<li>水印商品图片上传成功。</li>";
                            }
                            else
                            {
                                strTips += "<li>商品图片上传失败！" + imagesBeigSmall + "</li>";
                            }
                        }
                        else
                        {
                            // Without watermarking, the uploaded path itself becomes the detail
                            // image.
                            string imagesBeigSmall = UploadCommonImage.UploadPicFile(fuPro_MarkPic, proDirectory, "Shop", "Images");
                            if (imagesBeigSmall.IndexOf("error") == -1)
                            {
                                proDetailImg = imagesBeigSmall;
                                if (ViewState["ProDetailImg"] != null)
                                {
                                    if (!Directory.Exists(ViewState["ProDetailImg"].ToString()))
                                        UploadCommonImage.DeleteFile(HttpContext.Current.Server.MapPath("~/" + ViewState["ProDetailImg"].ToString()));
                                }
                                if (cbBreviary.Checked)//自动生成图片
                                {
                                    img.SourceImagePath = proDetailImg;
                                    img.ThumbnailImagePath = proThembnailDirectory;
                                    img.ThumbnailImageWidth = Convert.ToInt32(Diagram_Width);
                                    img.ThumbnailImageHeight = Convert.ToInt32(Diagram_Height);
                                    proSmallImges = img.ToThumbnailImage();


                                    //2016-9-8 删除小图源文件
                                    if (ViewState["proSmallImg"] != null)
                                    {
                                        if (!Directory.Exists(ViewState["proSmallImg"].ToString()))
                                            UploadCommonImage.DeleteFile(HttpContext.Current.Server.MapPath("~/" + ViewState["proSmallImg"].ToString()));
                                    }



                                    strTips += "<li>自动生成商品缩略图生成成功。</li>";
                                }
                                strTips += "<li>商品图片上传成功。</li>";
                            }
                            else
                            {
                                strTips += "<li>商品图片上传失败！" + imagesBeigSmall + "</li>";
                            }
                        }
                    }
                    else
                    {
                        // Editing without a new main image keeps both stored paths from ViewState,
                        // or empty strings when ViewState lacks them. A small image uploaded in
                        // the next block can still replace proSmallImges.
                        proDetailImg = ViewState["ProDetailImg"] != null ? ViewState["ProDetailImg"].ToString() : string.Empty;
                        proSmallImges = ViewState["proSmallImg"] != null ? ViewState["proSmallImg"].ToString() : string.Empty;
                    }
                }
                else
                {
                    // Create branch: the same upload, watermark and thumbnail steps, with no old
                    // files to delete.
                    if (fuPro_MarkPic.HasFile)
                    {
                        //判断商品是否加入水印
                        if (webwatermark)
                        {
                            string imagesBeigSmall = UploadCommonImage.UploadPicFile(fuPro_MarkPic, proDirectory, "Shop", "Images");
                            if (imagesBeigSmall.IndexOf("error") == -1)
                            {
                                //自动加入水印
                                img.SourceImagePath = imagesBeigSmall;
                                img.ImageDeaphaneity = ImageDeaphaneity;
                                img.Diaphaneity = Diaphaneity;
                                string imgAlign = Diagram_Position;
                                switch (imgAlign)
                                {
                                    case "1": //左上角
                                        img.WaterMarkAlign = ImageAlign.LeftTop;
                                        break;
                                    case "2"://顶部（居中）
                                        img.WaterMarkAlign = ImageAlign.TopCenter;
                                        break;
                                    case "3"://右上角
                                        img.WaterMarkAlign = ImageAlign.RightTop;
                                        break;
                                    case "4"://左底部
                                        img.WaterMarkAlign = ImageAlign.LeftBottom;
                                        break;
                                    case "5"://底部（居中）
                                        img.WaterMarkAlign = ImageAlign.BottomCenter;
                                        break;
                                    case "9"://左居中
                                        img.WaterMarkAlign = ImageAlign.LeftCenter;
                                        break;
                                    case "7"://中心
                                        img.WaterMarkAlign = ImageAlign.Center;
                                        break;
                                    default:
                                        break;
                                }
                                //水印类型 1是图片，其他那个文字
                                if (Diagram_Type == "1")
                                {
                                    img.WaterMarkImagePath = Diagram_PictureDocument; //设置水印图片
                                }
                                else
                                {
                                    img.WaterMarkText = WatermarkTitle; //水印文字
                                }
                                img.SaveWaterMarkImagePath = proDirectory; //设置水印保存地址
                                proDetailImg = img.ToWaterMark();

                                if (cbBreviary.Checked)
                                {
                                    img.SourceImagePath = proDetailImg;
                                    img.ThumbnailImagePath = proThembnailDirectory;
                                    img.ThumbnailImageWidth = Convert.ToInt32(Diagram_Width);
                                    img.ThumbnailImageHeight = Convert.ToInt32(Diagram_Height);
                                    proSmallImges = img.ToThumbnailImage();
                                    strTips += "<li>自动生成水印商品缩略图生成成功。</li>";
                                }
                                strTips += "<li>水印商品图片上传成功。</li>";
                            }
                            else
                            {
                                strTips += "<li>商品图片上传失败！" + imagesBeigSmall + "</li>";
                            }
                        }
                        else
                        {
                            string imagesBeigSmall = UploadCommonImage.UploadPicFile(fuPro_MarkPic, proDirectory, "Shop", "Images");
                            if (imagesBeigSmall.IndexOf("error") == -1)
                            {
                                proDetailImg = imagesBeigSmall;
                                if (cbBreviary.Checked)//自动生成图片
                                {
                                    img.SourceImagePath = proDetailImg;
                                    img.ThumbnailImagePath = proThembnailDirectory;
                                    img.ThumbnailImageWidth = Convert.ToInt32(Diagram_Width);
                                    img.ThumbnailImageHeight = Convert.ToInt32(Diagram_Height);
                                    proSmallImges = img.ToThumbnailImage();
                                    strTips += "<li>自动生成商品缩略图生成成功。</li>";
                                }
                                strTips += "<li>商品图片上传成功。</li>";
                            }
                            else
                            {
                                strTips += "<li>商品图片上传失败！" + imagesBeigSmall + "</li>";
                            }
                        }
                    }
                }

                //替换商品小图
                if (Request.QueryString["ID"] != string.Empty && Request.QueryString["ID"] != null)
                {
                    // A separately chosen small image is used only when auto-thumbnail is off.
                    // With it on, the thumbnail made from the main image wins and this file input
                    // is ignored.
                    if (fuPro_SmallImages.HasFile && !cbBreviary.Checked)
                    {
                        if (webwatermark)
                        {
                            string imagesBeigSmall = UploadCommonImage.UploadPicFile(fuPro_SmallImages, proThembnailDirectory, "Shop", "Images");
                            if (imagesBeigSmall.IndexOf("error") == -1)
                            {
                                img.SourceImagePath = imagesBeigSmall;
                                img.ImageDeaphaneity = ImageDeaphaneity;
                                img.Diaphaneity = Diaphaneity;
                                string imgAlign = Diagram_Position;
                                switch (imgAlign)
                                {
                                    case "1": //左上角
                                        img.WaterMarkAlign = ImageAlign.LeftTop;
                                        break;
                                    case "2"://顶部（居中）
                                        img.WaterMarkAlign = ImageAlign.TopCenter;
                                        break;
                                    case "3"://右上角
                                        img.WaterMarkAlign = ImageAlign.RightTop;
                                        break;
                                    case "4"://左底部
                                        img.WaterMarkAlign = ImageAlign.LeftBottom;
                                        break;
                                    case "5"://底部（居中）
                                        img.WaterMarkAlign = ImageAlign.BottomCenter;
                                        break;
                                    case "9"://左居中
                                        img.WaterMarkAlign = ImageAlign.LeftCenter;
                                        break;
                                    case "7"://中心
                                        img.WaterMarkAlign = ImageAlign.Center;
                                        break;
                                    default:
                                        break;
                                }
                                //水印类型 1是图片，其他那个文字
                                if (Diagram_Type == "1")
                                {
                                    img.WaterMarkImagePath = Diagram_PictureDocument; //设置水印图片
                                }
                                else
                                {
                                    img.WaterMarkText = WatermarkTitle; //水印文字
                                }
                                // A watermarked small image is saved in the thumbnail directory,
                                // not in proDirectory.
                                img.SaveWaterMarkImagePath = proThembnailDirectory; //设置水印保存地址
                                proSmallImges = img.ToWaterMark();



                                //2016-9-8 删除小图源文件
                                if (ViewState["proSmallImg"] != null)
                                {
                                    // The previous small image file is deleted only after the new
                                    // one has been produced.
                                    if (!Directory.Exists(ViewState["proSmallImg"].ToString()))
                                        UploadCommonImage.DeleteFile(HttpContext.Current.Server.MapPath("~/" + ViewState["proSmallImg"].ToString()));
                                }

                                strTips += "<li>水印商品缩略图上传成功。</li>";
                            }
                            else
                            {
                                strTips += "<li>商品图片上传失败！" + imagesBeigSmall + "</li>";
                            }
                        }
                        else
                        {
                            // Without watermarking, the uploaded small image path is stored as is.
                            string imagesBeigSmall = UploadCommonImage.UploadPicFile(fuPro_SmallImages, proThembnailDirectory, "Shop", "Images");
                            if (imagesBeigSmall.IndexOf("error") == -1)
                            {
                                proSmallImges = imagesBeigSmall;

                                //2016-9-8 删除小图源文件
                                if (ViewState["proSmallImg"] != null)
                                {
                                    if (!Directory.Exists(ViewState["proSmallImg"].ToString()))
                                        UploadCommonImage.DeleteFile(HttpContext.Current.Server.MapPath("~/" + ViewState["proSmallImg"].ToString()));
                                }

                                strTips += "<li>商品缩略图上传成功。</li>";
                            }
                            else
                            {
                                strTips += "<li>商品图片上传失败！" + imagesBeigSmall + "</li>";
                            }
                        }
                    }
                }
                else
                {
                    if (fuPro_SmallImages.HasFile && !cbBreviary.Checked)
                    {
                        if (webwatermark)
                        {
                            string imagesBeigSmall = UploadCommonImage.UploadPicFile(fuPro_SmallImages, proThembnailDirectory, "Shop", "Images");
                            if (imagesBeigSmall.IndexOf("error") == -1)
                            {
                                img.SourceImagePath = imagesBeigSmall;
                                img.ImageDeaphaneity = ImageDeaphaneity;
                                img.Diaphaneity = Diaphaneity;
                                string imgAlign = Diagram_Position;
                                switch (imgAlign)
                                {
                                    case "1": //左上角
                                        img.WaterMarkAlign = ImageAlign.LeftTop;
                                        break;
                                    case "2"://顶部（居中）
                                        img.WaterMarkAlign = ImageAlign.TopCenter;
                                        break;
                                    case "3"://右上角
                                        img.WaterMarkAlign = ImageAlign.RightTop;
                                        break;
                                    case "4"://左底部
                                        img.WaterMarkAlign = ImageAlign.LeftBottom;
                                        break;
                                    case "5"://底部（居中）
                                        img.WaterMarkAlign = ImageAlign.BottomCenter;
                                        break;
                                    case "9"://左居中
                                        img.WaterMarkAlign = ImageAlign.LeftCenter;
                                        break;
                                    case "7"://中心
                                        img.WaterMarkAlign = ImageAlign.Center;
                                        break;
                                    default:
                                        break;
                                }
                                //水印类型 1是图片，其他那个文字
                                if (Diagram_Type == "1")
                                {
                                    img.WaterMarkImagePath = Diagram_PictureDocument; //设置水印图片
                                }
                                else
                                {
                                    img.WaterMarkText = WatermarkTitle; //水印文字
                                }
                                img.SaveWaterMarkImagePath = proThembnailDirectory; //设置水印保存地址
                                proSmallImges = img.ToWaterMark();
                                strTips += "<li>水印商品缩略图上传成功。</li>";
                            }
                            else
                            {
                                strTips += "<li>商品图片上传失败！" + imagesBeigSmall + "</li>";
                            }
                        }
                        else
                        {
                            string imagesBeigSmall = UploadCommonImage.UploadPicFile(fuPro_SmallImages, proThembnailDirectory, "Shop", "Images");
                            if (imagesBeigSmall.IndexOf("error") == -1)
                            {
                                proSmallImges = imagesBeigSmall;
                                strTips += "<li>商品缩略图上传成功。</li>";
                            }
                            else
                            {
                                strTips += "<li>商品图片上传失败！" + imagesBeigSmall + "</li>";
                            }
                        }
                    }
                }


                //商品相册开始
                int proid = 0;
                string imgAdress = "";
                // A new product takes getLastPro_ID, and its gallery rows are later tied to one
                // more than that value. An edit uses the query-string ID, where non-numeric text
                // throws and is rethrown.
                if (string.IsNullOrEmpty(Request.QueryString["ID"]))
                {
                    proid = BLL.getLastPro_ID();
                }
                else
                {
                    try
                    {
                        proid = Convert.ToInt32(Request.QueryString["ID"]);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }

                // Request.Files holds every posted file input in form order, including empty ones.
                HttpFileCollection uploadFiles = System.Web.HttpContext.Current.Request.Files;
                StringBuilder StrRegisterErrors = new StringBuilder("");
                string[] imgInfo = null;
                try
                {
                    // Gallery titles arrive as one comma-joined field, taken by position. A
                    // missing field makes Split throw, and the exception is rethrown, so the form
                    // must always post it.
                    string description = Request["description"];
                    imgInfo = description.Split(',');
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                if (!(StrRegisterErrors.Length > 0))
                {
                    try
                    {
                        string saveDirectory = "YXUploadFile/YXProduct/List";//相对路径
                        // One Random per request feeds the unique part of each gallery file name.
                        Random random = new Random();
                        int Rn = 1;
                        //获取输入图片文件数
                        int k = 0;
                        PelneLor.BLL.PelneLor_ProGallery bll_pg = new PelneLor.BLL.PelneLor_ProGallery();
                        PelneLor.Model.PelneLor_ProGallery mol_pg = new PelneLor.Model.PelneLor_ProGallery();
                        int fileCount = 0;

                        if (cbBreviary.Checked)
                        {
                            fileCount = uploadFiles.Count;
                        }
                        else
                        {
                            fileCount = uploadFiles.Count + 1;
                        }

                        // Starts at index 2, so the first two posted files are not treated as
                        // gallery images. With five posted files, indices 2, 3 and 4 are handled
                        // as gallery slots k = 0, 1 and 2.
                        for (int i = 2; i < uploadFiles.Count; i++)
                        {
                            HttpPostedFile imgName = uploadFiles[i];
                            string extensionName = "";
                            string fileName = Path.GetFileName(imgName.FileName);
                            // The name is a timestamp in yyyyMMddhhmmss form (hh is the 12-hour
                            // clock), then milliseconds, "Shop", a random number and the slot
                            // counter Rn. For example j = 4821 and Rn = 2 add "48212" after
                            // "Shop".
                            int j = random.Next(100, 100000000);
                            string currentString = j.ToString() + Rn.ToString();
                            string newImgName = DateTime.Now.ToString("yyyyMMddhhmmss") + DateTime.Now.Millisecond + "Shop" + currentString;
                            // An empty file input has an empty file name and is skipped, but k and
                            // Rn still advance. This keeps k equal to the slot's position for the
                            // title lookup.
                            if (fileName.Length > 0)
                            {
                                extensionName = Path.GetExtension(imgName.FileName);
                                // Built with a backslash separator and saved through
                                // Server.MapPath under the application root.
                                string smallImgAdd = saveDirectory + "\\" + newImgName + extensionName;
                                imgName.SaveAs(Server.MapPath("~/" + smallImgAdd));
                                if (string.IsNullOrEmpty(Request.QueryString["ID"]))
                                {
                                    // On create the gallery rows point at proid + 1; on edit they
                                    // point at the product being edited.
                                    mol_pg.Pro_ID = proid + 1;
                                }
                                else
                                {
                                    mol_pg.Pro_ID = proid;
                                }

                                //还没加水印需加水印水印
                                if (webwatermark)
                                {
                                    img.SourceImagePath = smallImgAdd;
                                    img.ImageDeaphaneity = ImageDeaphaneity;
                                    img.Diaphaneity = Diaphaneity;
                                    string imgAlign = Diagram_Position;
                                    switch (imgAlign)
                                    {
                                        case "1": //左上角
                                            img.WaterMarkAlign = ImageAlign.LeftTop;
                                            break;
                                        case "2"://顶部（居中）
                                            img.WaterMarkAlign = ImageAlign.TopCenter;
                                            break;
                                        case "3"://右上角
                                            img.WaterMarkAlign = ImageAlign.RightTop;
                                            break;
                                        case "4"://左底部
                                            img.WaterMarkAlign = ImageAlign.LeftBottom;
                                            break;
                                        case "5"://底部（居中）
                                            img.WaterMarkAlign = ImageAlign.BottomCenter;
                                            break;
                                        case "9"://左居中
                                            img.WaterMarkAlign = ImageAlign.LeftCenter;
                                            break;
                                        case "7"://中心
                                            img.WaterMarkAlign = ImageAlign.Center;
                                            break;
                                        default:
                                            break;
                                    }
                                    //水印类型 1是图片，其他那个文字
                                    if (Diagram_Type == "1")
                                    {
                                        img.WaterMarkImagePath = Diagram_PictureDocument; //设置水印图片
                                    }
                                    else
                                    {
                                        img.WaterMarkText = WatermarkTitle; //水印文字
                                    }
                                    img.SaveWaterMarkImagePath = saveDirectory; //设置水印保存地址
                                    // The watermarked copy is written to saveDirectory, and the
                                    // path ToWaterMark returns is stored on the gallery row.
                                    imgAdress = img.ToWaterMark();
                                }
                                else
                                {
                                    // Without watermarking, only the generated file name and
                                    // extension are stored, without the saveDirectory prefix.
                                    imgAdress = newImgName + extensionName;
                                }

                                // The title is taken by slot position, so the description field
                                // needs at least as many comma parts as there are gallery slots.
                                // Otherwise indexing throws and the catch rethrows.
                                mol_pg.ProG_Title = imgInfo[k];
                                mol_pg.ProG_ImageAddress = imgAdress;
                                mol_pg.ProG_Descriptoin = "";
                                // The same mol_pg instance is refilled and passed to Add for each
                                // file.
                                bll_pg.Add(mol_pg);

                            }
                            k++;
                            Rn++;
                        }

                        // k counts every slot examined from index 2 on, including empty ones, and
                        // that count is what the tip reports.
                        strTips += "<li>" + k + "张商品相册图片上传成功。</li>";
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
                //商品相册结束




                string pro_Content = txtPro_Content.Value;
                string pro_MatakeyWord = txtPro_MetaKeywords.Text;
                string pro_MetaDescription = txtPro_MetaDescription.Text;
                string pro_MetaTitle = txtPro_MetaTitle.Text;
                // These parse calls throw FormatException on empty or non-numeric input, and
                // nothing here catches them.
                decimal proWeight = decimal.Parse(txtPro_Weight.Text);
                int pro_WeightUnit = int.Parse(ddlPro_WeightUnit.SelectedValue);
                int proStock = int.Parse(txtPro_Stock.Text);
                int proU_ID = Convert.ToInt32(ddlProU_ID.SelectedValue);
                int proAlarm = int.Parse(txtPro_Alarm.Text);
                int proAuditCount = int.Parse(txtPro_AuditCount.Text);
                int proAudit = int.Parse(ddlPro_Audit.SelectedValue);
                string proState = "";
                // One flag per CheckBoxList item in item order, each followed by '|'. Three items
                // with the first and third selected give "1|0|1|", and updateBind restores the
                // boxes by that index.
                for (int i = 0; i < cblPro_State.Items.Count; i++)
                {
                    if (cblPro_State.Items[i].Selected)
                    {
                        proState += "1|";
                    }
                    else
                    {
                        proState += "0|";
                    }
                }
                string proDesignation = "";
                // Same flag format as Pro_State, built from the designation list.
                for (int i = 0; i < cblPro_Designation.Items.Count; i++)
                {
                    if (cblPro_Designation.Items[i].Selected)
                    {
                        proDesignation += "1|";
                    }
                    else
                    {
                        proDesignation += "0|";
                    }
                }

                string selpro_relatingProID = "0";
                try
                {
                    // A multi-select posts its selected option values comma-joined. A missing or
                    // empty value is stored as "0".
                    selpro_relatingProID = Request["selPro_RelatingProIDSelect"];
                }
                catch
                {
                    selpro_relatingProID = "0";

                }
                if (string.IsNullOrEmpty(selpro_relatingProID))
                {
                    selpro_relatingProID = "0";
                }

                string selpro_relatingArtID = "0";
                try
                {
                    // Same handling as the related-product list: missing or empty becomes "0".
                    selpro_relatingArtID = Request["selPro_RelatingArtIDSelect"];
                }
                catch
                {
                    selpro_relatingArtID = "0";

                }
                if (string.IsNullOrEmpty(selpro_relatingArtID))
                {
                    selpro_relatingArtID = "0";
                }
                //添加地方
                if (ClassID.Value != string.Empty || ClassID.Value != null)
                {
                    PelneLor.BLL.Provinces pbll = new PelneLor.BLL.Provinces();
                    // Pro_Area is the region's ParentPath plus its own id, so parent path "0,1"
                    // and ClassID 12 store "0,1,12". When no region row matches, Pro_Area is left
                    // unset on the model.
                    List<Provinces> ltpro = pbll.GetListByColumn("ID", ClassID.Value);
                    if (ltpro.Count > 0)
                    {
                        model.Pro_Area = ltpro[0].ParentPath + "," + ClassID.Value;
                    }

                }
                else
                {
                    model.Pro_Area = string.Empty;
                }
                // Both timestamps are set to now on each save, whether creating or editing.
                DateTime pro_CreateTime = System.DateTime.Now;
                DateTime pro_UpdateTime = System.DateTime.Now;

                //添加点击量
                int pro_onClicks = int.Parse(txtPro_onClicks.Text);
                //添加允许点评
                int pro_IsAllowComment = int.Parse(rblPro_IsAllowComment.SelectedValue);

                //添加销售量
                int pro_SaleNum = 0;

                //创建商品成本
                decimal pro_CostPrice = decimal.Parse(txtPro_CostPrice.Text);



                //添加完成更时间
                DateTime pro_AutoUp = txtPro_AutoUp.Date;
                // The DatePicker dates are stored as picked. The only check on them is the order
                // test at the start of the method.
                DateTime pro_AutoDown = txtPro_AutoDown.Date;
                //添加上架是否自动下架
                int pro_isauto = int.Parse(rblPro_IsAuto.SelectedValue);

                // Session["MemberID"] must be present. ToString on a missing entry throws
                // NullReferenceException before anything is saved.
                model.Pro_PutoutID = Convert.ToInt32(Session["MemberID"].ToString());
                // PutoutTy comes from ViewState written by updateBind. A new product with no such
                // entry gets type 1.
                model.Pro_PutoutTypeId = this.ViewState["PutoutTy"] != null ? Convert.ToInt32(this.ViewState["PutoutTy"].ToString()) : 1; ;


                // The same "id,value|" attribute string is stored in both ProP_ID and Pro_PValues.
                // bindPro_PValues reads it back from Pro_PValues.
                model.ProP_ID = pro_PValues;
                model.Pro_PValues = pro_PValues;
                model.Pro_CID = pro_CID;
                model.Brand_ID = pro_BrandID;
                model.Pro_Name = pro_Name;
                model.Pro_MOdel = pro_MOdel;
                model.Pro_NO = pro_NO;
                model.Pro_KeyWord = pro_KeyWord;
                model.Pro_Description = pro_Description;
                model.Pro_ShopPrice = pro_shopPrice;
                model.Pro_MarketPrice = pro_martketPrice;
                model.Pro_RatingDiscount = pro_RatingDiscount;
                model.Pro_VirtualCurrencies = pro_VirtualCurrencies;
                model.Pro_Integral = pro_integral;
                model.Pro_SmallImages = proSmallImges;
                model.Pro_MarkPic = proDetailImg;
                model.Pro_Content = pro_Content;
                model.Pro_MetaKeywords = pro_MatakeyWord;
                model.Pro_MetaDescription = pro_MetaDescription;
                model.Pro_MetaTitle = pro_MetaTitle;
                model.Pro_Weight = proWeight;
                model.Pro_WeightUnit = pro_WeightUnit;
                model.Pro_Stock = proStock;
                model.ProU_ID = proU_ID;
                model.Pro_Alarm = proAlarm;
                model.Pro_AuditCount = proAuditCount;
                model.Pro_Audit = proAudit;
                model.Pro_State = proState;
                model.Pro_Designation = proDesignation;
                model.Pro_RelatingProID = selpro_relatingProID;
                model.Pro_RelatingArtID = selpro_relatingArtID;
                model.Pro_CreateTime = pro_CreateTime;
                model.Pro_UpdateTime = pro_UpdateTime;
                model.Pro_onClicks = pro_onClicks;
                model.Pro_IsAllowComment = pro_IsAllowComment;
                model.Pro_SaleNum = pro_SaleNum;
                model.Pro_CostPrice = pro_CostPrice;
                model.Pro_AutoUp = pro_AutoUp;
                model.Pro_AutoDown = pro_AutoDown;
                model.Pro_IsAuto = pro_isauto;
                model.Pro_SaleType = pro_saleType;
                model.Pro_IntegralPrice = pro_integralprice;




                PelneLor.BLL.Product productBPLL = new PelneLor.BLL.Product();
                // Request["ID"] checks the query string, form, cookies and server variables in
                // turn. Empty means Create; otherwise that id is set as Pro_ID and passed to
                // Amend.
                if (string.IsNullOrEmpty(Request["ID"]))
                {
                    try
                    {
                        productBPLL.Create(model);
                        strTips += "<li>添加商品信息成功。</li><li><a href=\"Product.aspx\" class=\"reshow\">继续添加</a></li>";
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }

                }
                else
                {
                    try
                    {
                        model.Pro_ID = int.Parse(Request["ID"]);
                        productBPLL.Amend(model);
                        strTips += "<li>修改商品信息成功。</li><li><a href=\"Product.aspx\" class=\"reshow\">继续添加</a></li>";
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }

                // Runs after a successful Create or Amend with all collected tips. Exceptions from
                // either call are rethrown, so this line is then not reached.
                bp.PageRight(strTips, "ProductList.aspx");
            }
        }
        /// <summary>
        /// 绑定商品分类
        /// </summary>
        protected void firstClass(int CID)
        {
            // Lists the direct children of CID through ProC_FatherID. Page_Load passes 0 for the
            // top level.
            List<Pro_Categories> ltproc = datam.GetListByColumn("ProC_FatherID", CID);
            StringBuilder sb = new StringBuilder();

            sb.Append("<select id=\"firstClass\" name=\"firstClass\" size=\"18\"  style=\"width:180px\" onchange=\"firstarry(this.value);OptionValue(this.value);\">");
            if (ltproc.Count > 0)
            {

                foreach (Pro_Categories model in ltproc)
                {
                    // The child lookup runs for every category, but both branches append the same
                    // option text, so categories with and without children look alike.
                    List<Pro_Categories> ltpros = datam.GetListByColumn("ProC_FatherID", Convert.ToInt32(model.ProC_ID));
                    if (ltpros.Count > 0)
                    {

                        sb.Append("<option value=" + model.ProC_ID + " >" + model.ProC_CategroiesName + "</option>");

                    }
                    else
                    {
                        sb.Append("<option value=" + model.ProC_ID + " >" + model.ProC_CategroiesName + "</option>");
                    }
                }
            }
            sb.Append("</select>");
            // Kept in a field for the page to output, not written to the response.
            StairSelectList = sb.ToString();
        }
        //二层树型结构
        private void secondClass(int CID)
        {
            // CID 0 gets an empty reply.
            if (CID != 0)
            {
                List<Pro_Categories> ltproc = datam.GetListByColumn("ProC_FatherID", CID);
                StringBuilder sb = new StringBuilder();
                // The onchange handler name Secondarry matches the Option value Page_Load
                // dispatches to thirdClass.
                sb.Append("<select id=\"secondClass\" name=\"secondClass\" size=\"18\"  style=\"width:180px\" onchange=\"Secondarry(this.value);OptionValue(this.value);\">");
                if (ltproc.Count > 0)
                {
                    foreach (Pro_Categories model in ltproc)
                    {
                        List<Pro_Categories> ltpros = datam.GetListByColumn("ProC_FatherID", Convert.ToInt32(model.ProC_ID));
                        if (ltpros.Count > 0)
                        {

                            sb.Append("<option value=" + model.ProC_ID + " >" + model.ProC_CategroiesName + "</option>");

                        }
                        else
                        {
                            sb.Append("<option value=" + model.ProC_ID + " >" + model.ProC_CategroiesName + "</option>");
                        }
                    }
                }
                sb.Append("</select>");
                // Written straight to the response; Page_Load ends the response right after.
                Response.Write(sb.ToString());
            }
            else
            {
                Response.Write("");
            }
        }
        //三层树型结构
        private void thirdClass(int CID)
        {
            if (CID != 0)
            {
                List<Pro_Categories> ltproc = datam.GetListByColumn("ProC_FatherID", CID);
                StringBuilder sb = new StringBuilder();
                // The onchange handler name thirdarry matches the Option value Page_Load
                // dispatches to fourClass.
                sb.Append("<select id=\"thirdClass\" name=\"thirdClass\" size=\"18\"  style=\"width:180px\" onchange=\"thirdarry(this.value);OptionValue(this.value);\">");
                if (ltproc.Count > 0)
                {
                    foreach (Pro_Categories model in ltproc)
                    {
                        List<Pro_Categories> ltpros = datam.GetListByColumn("ProC_FatherID", Convert.ToInt32(model.ProC_ID));
                        if (ltpros.Count > 0)
                        {

                            sb.Append("<option value=" + model.ProC_ID + " >" + model.ProC_CategroiesName + "</option>");

                        }
                        else
                        {
                            sb.Append("<option value=" + model.ProC_ID + " >" + model.ProC_CategroiesName + "</option>");
                        }
                    }
                }
                sb.Append("</select>");
                Response.Write(sb.ToString());
            }
            else
            {
                Response.Write("");
            }
        }
        //四层树型结构
        public void fourClass(int CID)
        {
            if (CID != 0)
            {
                string leavel = "";
                // The category must exist, since ltproc[0] is read without a count check.
                List<Pro_Categories> ltproc = datam.GetId(CID);

                // Descendants carry their ancestor chain in ProC_ParentPath, so the search key is
                // this category's own path plus its id. ParentPath "0,3" and ID 7 give "0,3,7".
                string parentPath =ltproc[0].ProC_ParentPath.ToString() + "," + ltproc[0].ProC_ID.ToString() ;
                List<Pro_Categories> ltprocs = datam.QuickSearch("ProC_ParentPath", parentPath);
                StringBuilder sb = new StringBuilder();
                // Same select id as the third level. Its onchange only reports the value, so no
                // further level is requested after this one.
                sb.Append("<select id=\"thirdClass\" name=\"thirdClass\" size=\"18\" onchange=\"OptionValue(this.value);\" style=\"width:180px\">");

                if (ltprocs.Count > 0)
                {
                    foreach (Pro_Categories model in ltprocs)
                    {
                        leavel = "";
                        // Indents two &nbsp; per path part after the first. "0,3,7" has three
                        // parts, which gives four spaces, and "0,3,7,9" gives six.
                        string[] numArray = model.ProC_ParentPath.ToString().Split(',');
                        for (int i = 1; i < numArray.Length; i++)
                        {
                            leavel += "&nbsp;&nbsp;";
                        }

                        sb.Append("<option value=" + model.ProC_ID + " >" + leavel + model.ProC_CategroiesName + "</option>");


                    }
                }
                sb.Append("</select>");
                Response.Write(sb.ToString());
            }
            else
            {
                Response.Write("");
            }
        }
        //判断是否存在三层树型结构
        private void Vali(int CID)
        {
            // Checks only direct children. The reply is "truefalse" when CID has any and "false"
            // when it has none.
            List<Pro_Categories> ltproc = datam.GetListByColumn("ProC_FatherID", CID);
            if (ltproc.Count > 0)
            {
                Response.Write("true");

            }
            Response.Write("false");
        }
        /// <summary>
        /// 绑定会员价格
        /// </summary>
        public void rankPriceListString()
        {
            // One row per member rank: a text box named txtPro_RatingDiscount prefilled with -1
            // and a hidden RatingID holding the rank id. btnAdd_Click joins these paired names
            // into the "ids|prices" string.
            PelneLor.BLL.MemberRand memberRandBLL = new PelneLor.BLL.MemberRand();
            List<PelneLor.Model.MemberRand> memberRandModel = memberRandBLL.GetAll();
            if (memberRandModel.Count > 0)
            {
                StringBuilder memberString = new StringBuilder();
                memberString.Append("<table>");
                foreach (var model in memberRandModel)
                {
                    memberString.Append("<tr><td align=\"right\">" + Convert.ToString(model.Rank_name) + "价：</td><td  align=\"left\"><input type=\"text\" value=\"-1\" name=\"txtPro_RatingDiscount\" /><input id=\"RatingID\" name=\"RatingID\" type=\"hidden\" value=\"" + Convert.ToString(model.Rank_ID) + "\" /></td></tr>");

                }
                memberString.Append("</table>");
                rankPriceList = memberString.ToString();

            }
            else
            {
                // Reached when no ranks exist, leaving only the message.
                rankPriceList = "您尚未添加会员等级";
            }
        }
        /// <summary>
        /// 绑定商品单位
        /// </summary>
        private void bindddlProU_ID()
        {
            PelneLor.BLL.Pro_Unit Pro_UnitBll = new PelneLor.BLL.Pro_Unit();
            try
            {
                // Units are bound with ProU_Name as text and ProU_ID as value. With no units, a
                // single placeholder item with value "0" is added, so ProU_ID 0 would be saved.
                // Exceptions are swallowed and leave the list as it was.
                if (Pro_UnitBll.GetAll().Count > 0)
                {
                    ddlProU_ID.DataSource = Pro_UnitBll.GetAll();
                    ddlProU_ID.DataTextField = "ProU_Name";
                    ddlProU_ID.DataValueField = "ProU_ID";
                    ddlProU_ID.DataBind();
                }
                else
                {
                    ListItem li = new ListItem();
                    li.Text = "暂无商品单位";
                    li.Value = "0";
                    ddlProU_ID.Items.Add(li);
                    ddlProU_ID.DataBind();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 方法返回地区名称
        /// </summary>
        /// <param name="id">上级ID</param>
        /// <returns>返回地区名称</returns>
        protected string fillArea(int id)
        {
            // Returns the Province_city of the region with this ID, or an empty string when there
            // is none.
            PelneLor.BLL.Provinces provincebll = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> ltpro = provincebll.GetListByColumn("ID", id);
            if (ltpro.Count > 0)
                return ltpro[0].Province_city.ToString();
            else
                return string.Empty;
        }
        /// <summary>
        /// 快速更新
        /// </summary>
        private void updateBind()
        {
            // Runs only on the first load with an ID. Parse or lookup exceptions are rethrown.
            if (!string.IsNullOrEmpty(Request["ID"]))
            {
                try
                {
                    int id = int.Parse(Request["ID"]);
                    productID.Value = id.ToString();
                    pro_Id1 = id.ToString();
                    Shop1.Text = "商品所属分类：";
                    // An unknown id redirects to the error page with endResponse true, so nothing
                    // after that runs.
                    List<PelneLor.Model.Product> productList = BLL.GetId(id);
                    if (productList.Count > 0)
                    {
                        commandName = "修 改";
                        btnAdd.Text = "修 改";
                        // Replaces the field model so that later reads in this method use the
                        // stored product.
                        model = this.BLL.GetIdModel(id);
                        //绑定地域分类
                        if (model.Pro_Area != string.Empty && model.Pro_Area != null)
                        {
                            // The last part of the stored path is the region id. "0,1,12" gives 12
                            // for both the address text and ClassID, so saving unchanged rebuilds
                            // the same path.
                            string[] compArry = model.Pro_Area.Split(',');
                            tbAddress.Text = fillArea(Convert.ToInt32(compArry[compArry.Length - 1]));

                            ClassID.Value = compArry[compArry.Length - 1];
                        }


                        // The attribute inputs are rebuilt only when both a category and stored
                        // values exist; otherwise pro_Pro_PValues keeps its placeholder.
                        if (!string.IsNullOrEmpty(model.Pro_CID) && !string.IsNullOrEmpty(model.Pro_PValues))
                        {
                            bindPro_PValues(model.Pro_CID, model.Pro_PValues);
                        }
                        proClass_ID = model.Pro_CID;
                        string StairLabelString = "";
                        if (!string.IsNullOrEmpty(proClass_ID))
                        {
                            // Builds a breadcrumb by walking ProC_CategroiesID upward until it is
                            // 0 and putting each ancestor's name plus "__" in front. Phones under
                            // Electronics under the root gives "Electronics__Phones".
                            Pro_Categories PCModel = GetPro_c(Convert.ToInt32(proClass_ID));

                            StairLabelString = PCModel.ProC_CategroiesName;

                            while (PCModel.ProC_CategroiesID != 0)
                            {
                                PCModel = GetPro_c(Convert.ToInt32(PCModel.ProC_CategroiesID));
                                string NameId = PCModel.ProC_CategroiesName + "__";
                                StairLabelString = NameId + StairLabelString;
                            }

                        }
                        StairLabel.Text = StairLabelString;

                        Province_ID = model.Pro_Area;
                        // A stored brand of 0 makes bindBrand_ID render a message instead of a
                        // select.
                        bindBrand_ID(Convert.ToString(model.Pro_CID), Convert.ToString(model.Brand_ID));
                        txtPro_Name.Text = model.Pro_Name;
                        txtPro_MOdel.Text = model.Pro_MOdel;
                        txtPro_NO.Text = model.Pro_NO;
                        txtPro_KeyWord.Text = model.Pro_KeyWord;
                        txtPro_Description.Text = model.Pro_Description;
                        txtPro_MarketPrice.Text = Convert.ToString(model.Pro_MarketPrice);
                        // The stored sale type must be one of the list's values, or the
                        // SelectedValue setter throws ArgumentOutOfRangeException.
                        ddlSaleType.SelectedValue = Convert.ToString(model.Pro_SaleType);
                        saleType = Convert.ToString(model.Pro_SaleType);
                        txtPro_ShopPrice.Text = Convert.ToString(model.Pro_ShopPrice);
                        txtPro_IntegralPrice.Text = Convert.ToString(model.Pro_IntegralPrice);
                        //bind检索会员价格
                        PelneLor.BLL.MemberRand memberRandBLL = new PelneLor.BLL.MemberRand();
                        List<PelneLor.Model.MemberRand> memberRandModel = memberRandBLL.GetAll();
                        if (memberRandModel.Count > 0)
                        {

                            StringBuilder memberString = new StringBuilder();
                            memberString.Append("<table>");
                            // Part 0 of the stored "ids|prices" string holds the rank ids
                            // (memberIdValue) and part 1 the prices (memberId). The value must
                            // contain '|', or index 1 throws.
                            string[] memberPriceArr = model.Pro_RatingDiscount.Split('|');
                            string[] memberId = memberPriceArr[1].Split(',');
                            string[] memberIdValue = memberPriceArr[0].Split(',');
                            bool noHaveValue = false;
                            foreach (var memberModel in memberRandModel)
                            {
                                noHaveValue = false;
                                try
                                {
                                    for (int i = 0; i < memberIdValue.Length; i++)
                                    {

                                        // Prices are matched to ranks by position. With
                                        // "1,2|95,90" and ranks 1, 2 and 3, the rows show 95, 90
                                        // and -1.
                                        if (memberIdValue[i].ToString() == memberModel.Rank_ID.ToString())
                                        {
                                            memberString.Append("<tr><td align=\"right\">" + Convert.ToString(memberModel.Rank_name) + "价：</td><td  align=\"left\"><input type=\"text\" value=\"" + memberId[i] + "\" name=\"txtPro_RatingDiscount\" /><input id=\"RatingID\" name=\"RatingID\" type=\"hidden\" value=\"" + Convert.ToString(memberModel.Rank_ID) + "\" /></td></tr>");
                                            noHaveValue = true;
                                        }

                                    }

                                    // A rank with no stored entry gets the default -1 row, as in
                                    // rankPriceListString.
                                    if (!noHaveValue)
                                    {
                                        memberString.Append("<tr><td align=\"right\">" + Convert.ToString(memberModel.Rank_name) + "价：</td><td  align=\"left\"><input type=\"text\" value=\"-1\" name=\"txtPro_RatingDiscount\" /><input id=\"RatingID\" name=\"RatingID\" type=\"hidden\" value=\"" + Convert.ToString(memberModel.Rank_ID) + "\" /></td></tr>");
                                    }



                                }
                                catch (Exception ex)
                                {
                                    throw ex;

                                }


                            }
                            memberString.Append("</table>");
                            rankPriceList = memberString.ToString();

                        }
                        else
                        {
                            rankPriceList = "您尚未添加会员等级";
                        }

                        txtPro_VirtualCurrencies.Text = Convert.ToString(model.Pro_VirtualCurrencies);
                        txtPro_Integral.Text = Convert.ToString(model.Pro_Integral);
                        // These paths let the save postback reuse the stored images or delete them
                        // after a replacement.
                        this.ViewState["proSmallImg"] = model.Pro_SmallImages;
                        this.ViewState["ProDetailImg"] = model.Pro_MarkPic;
                        this.txtPro_Content.Value = model.Pro_Content;
                        txtPro_MetaKeywords.Text = model.Pro_MetaKeywords;
                        txtPro_MetaDescription.Text = model.Pro_MetaDescription;
                        txtPro_MetaTitle.Text = model.Pro_MetaTitle;
                        txtPro_Weight.Text = Convert.ToString(model.Pro_Weight);
                        ddlPro_WeightUnit.SelectedValue = Convert.ToString(model.Pro_WeightUnit);
                        txtPro_Stock.Text = Convert.ToString(model.Pro_Stock);
                        ddlProU_ID.SelectedValue = Convert.ToString(model.ProU_ID);
                        txtPro_Alarm.Text = Convert.ToString(model.Pro_Alarm);
                        txtPro_AuditCount.Text = Convert.ToString(model.Pro_AuditCount);
                        ddlPro_Audit.SelectedValue = Convert.ToString(model.Pro_Audit);
                        // Boxes are restored by index. The trailing empty part after the last '|'
                        // is never "1", so "1|0|1|" with three items selects the first and third.
                        // More flags than items would index past the list.
                        string[] stateString = model.Pro_State.Split('|');
                        for (int i = 0; i < stateString.Length; i++)
                        {
                            if (stateString[i] == "1")
                            {
                                cblPro_State.Items[i].Selected = true;
                            }
                        }
                        string[] DesignationString = model.Pro_Designation.Split('|');
                        for (int i = 0; i < DesignationString.Length; i++)
                        {
                            if (DesignationString[i] == "1")
                            {
                                cblPro_Designation.Items[i].Selected = true;
                            }
                        }
                        // Related products are rebuilt only when the stored value is non-empty.
                        // Related articles are rebuilt every time.
                        if (!string.IsNullOrEmpty(model.Pro_RelatingProID))
                        {
                            bindPro_RelatingProID(model.Pro_RelatingProID);
                        }
                        bindPro_RelatingArtID(model.Pro_RelatingArtID);
                        imgList(model.Pro_ID);
                        txtPro_onClicks.Text = Convert.ToString(model.Pro_onClicks);
                        rblPro_IsAllowComment.SelectedValue = Convert.ToString(model.Pro_IsAllowComment);


                        txtPro_CostPrice.Text = Convert.ToString(model.Pro_CostPrice);



                        // Both auto dates must be stored, since .Value on a null date throws.
                        txtPro_AutoUp.Date = model.Pro_AutoUp.Value;
                        txtPro_AutoDown.Date = model.Pro_AutoDown.Value;
                        rblPro_IsAuto.SelectedValue = Convert.ToString(model.Pro_IsAuto);
                        // Both previews are resolved from the application root with "~/".
                        Smallimg.Src = "~/" + model.Pro_SmallImages;
                        lbbig.Visible = true;
                        waterimg.Src = "~/" + model.Pro_MarkPic;
                        lbSmall.Visible = true;
                        // A null type becomes an empty string here.
                        this.ViewState["PutoutTy"] = (model.Pro_PutoutTypeId != null) ? model.Pro_PutoutTypeId.ToString() : string.Empty;

                    }
                    else
                    {
                        Response.Redirect("../Succeed/Error.aspx?Key=" + "对不起,该商品不存在", true);
                    }


                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }



        /// <summary>
        /// 绑定关联商品 结果以左侧框样式返回
        /// </summary>
        public void bindPro_RelatingProID(string ProID)
        {

            StringBuilder sb = new StringBuilder();
            sb.Append("<select name=\"selPro_RelatingProIDSelect\" size=\"14\" multiple=\"multiple\" style=\"width: 98%\">");

            try
            {
                List<string> idList = new List<string>();
                // Keeps only the parts that parse as integers, so "5, x,7" becomes "5,7". With
                // none left, "0" is used.
                foreach (string idPart in ProID.Split(','))
                {
                    int idValue;
                    if (int.TryParse(idPart.Trim(), out idValue))
                        idList.Add(idValue.ToString());
                }
                string safeProID = idList.Count > 0 ? string.Join(",", idList.ToArray()) : "0";
                PelneLor.BLL.Product BLL = new PelneLor.BLL.Product();
                // Asks for Pro_ID and Pro_Name of the listed ids, newest id first.
                System.Data.DataSet ds = BLL.GetSearchKey(0, "Pro_ID,Pro_Name", "PelneLor_Product", "Pro_ID in (" + safeProID + ")", "Pro_ID desc");
                System.Data.DataTable tabl = ds.Tables[0];
                if (tabl.Rows.Count > 0)
                {

                    for (int i = 0; i < tabl.Rows.Count; i++)
                    {

                        // Each row becomes an option whose value is Pro_ID and whose text is
                        // Pro_Name.
                        sb.Append("<option value=\"" + ds.Tables[0].Rows[i]["Pro_ID"].ToString() + "\">" + ds.Tables[0].Rows[i]["Pro_Name"].ToString() + "</option>");

                    }
                    sb.Append("</select>");
                    Pro_RelatingProID = sb.ToString();
                }
                else
                {
                    // With no matching rows, Pro_RelatingProID gets whatever sb holds at this
                    // point.
                    Pro_RelatingProID = sb.ToString();

                }
            }
            catch (Exception ex)
            {
                // On any exception, the exception text is shown as a single option with value 0.
                sb.Append("<option value=\"0\">程序出错，详细信息：" + ex.ToString() + "</option>");
                sb.Append("</select>");
                Pro_RelatingProID = sb.ToString();
            }

        }
        /// <summary>
        /// 绑定关联文章 结果以左侧框样式返回
        /// </summary>
        /// <returns></returns>
        public void bindPro_RelatingArtID(string ArtID)
        {

            StringBuilder sb = new StringBuilder();
            sb.Append("<select name=\"selPro_RelatingArtIDSelect\" size=\"14\" multiple=\"multiple\" style=\"width: 98%\">");
            try
            {
                // Rows are read by column position: column 0 becomes the option value and column 1
                // its text.
                PelneLor.BLL.VelvilixArticle artBLL = new PelneLor.BLL.VelvilixArticle();
                string keyWord = Request.QueryString["keyWord"];


                // 所以的文章
                DataSet ds = artBLL.searchArticle("", ArtID, 0);
                System.Data.DataTable tabl = ds.Tables[0];
                if (tabl.Rows.Count > 0)
                {

                    for (int i = 0; i < tabl.Rows.Count; i++)
                    {

                        sb.Append("<option value=\"" + ds.Tables[0].Rows[i][0].ToString() + "\">" + ds.Tables[0].Rows[i][1].ToString() + "</option>");

                    }
                    sb.Append("</select>");
                    Pro_RelatingArtID = sb.ToString();
                }
                else
                {
                    sb.Append("</select>");
                    Pro_RelatingArtID = sb.ToString();

                }

            }
            catch
            {
                // A failure leaves an empty, closed select.
                sb.Append("</select>");
                Pro_RelatingArtID = sb.ToString();
            }
        }

        /// <summary>
        /// 绑定品牌
        /// </summary>
        public void bindBrand_ID(string cID, string bID)
        {

            // Brand "0" produces only a message, so no ddlBrand_ID field is posted and
            // btnAdd_Click falls back to brand 0.
            if (bID == "0")
            {
                pro_Brand_ID = "该商品无品牌";
            }
            else
            {

                StringBuilder sb = new StringBuilder();
                try
                {
                    PelneLor.BLL.Pro_Brand brandBLL = new PelneLor.BLL.Pro_Brand();
                    // First tries the brands linked to the product's category.
                    List<PelneLor.Model.Pro_Brand> modelList = brandBLL.GetModelByClssID(cID);
                    if (modelList.Count > 0)
                    {
                        sb.Append("<select name=\"ddlBrand_ID\" id=\"ddlBrand_ID\">");
                        foreach (PelneLor.Model.Pro_Brand brandModel in modelList)
                        {
                            // The brand level sets the indent: level 1 has none, level 2 two
                            // spaces, and any other level four. Names are HTML-encoded.
                            int leavel = brandBLL.brandLeavel(brandModel.Brand_ID);
                            sb.Append("<option value=\"" + brandModel.Brand_ID + "\"");
                            // The stored brand is preselected by comparing id text.
                            if (Convert.ToString(brandModel.Brand_ID) == bID)
                            {
                                sb.Append(" selected=\"selected\" ");
                            }

                            if (leavel == 1)
                            {
                                sb.Append(">" + HttpUtility.HtmlEncode(brandModel.Brand_Name) + "</option>");
                            }
                            else if (leavel == 2)
                            {
                                sb.Append(">&nbsp;&nbsp;" + HttpUtility.HtmlEncode(brandModel.Brand_Name) + "</option>");

                            }
                            else
                            {
                                sb.Append(">&nbsp;&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(brandModel.Brand_Name) + "</option>");

                            }
                        }
                        sb.Append("</select>");
                        pro_Brand_ID = sb.ToString();
                    }
                    else
                    {
                        // With no brands for the category, falls back to all brands but lists only
                        // those with no category assigned.
                        List<PelneLor.Model.Pro_Brand> allBrand = brandBLL.GetAll();
                        if (allBrand.Count > 0)
                        {
                            sb.Append("<select name=\"ddlBrand_ID\" id=\"ddlBrand_ID\">");
                            foreach (PelneLor.Model.Pro_Brand brandModel in allBrand)
                            {
                                int leavel = brandBLL.brandLeavel(brandModel.Brand_ID);

                                if (brandModel.Brand_ProCategoriesID == string.Empty || brandModel.Brand_ProCategoriesID == null)
                                {

                                    sb.Append("<option value=\"" + brandModel.Brand_ID + "\"");
                                    if (Convert.ToString(brandModel.Brand_ID) == bID)
                                    {
                                        sb.Append(" selected=\"selected\" ");
                                    }

                                    if (leavel == 1)
                                    {
                                        sb.Append(">" + HttpUtility.HtmlEncode(brandModel.Brand_Name) + "</option>");
                                    }
                                    else if (leavel == 2)
                                    {
                                        sb.Append(">&nbsp;&nbsp;" + HttpUtility.HtmlEncode(brandModel.Brand_Name) + "</option>");

                                    }
                                    else
                                    {
                                        sb.Append(">&nbsp;&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(brandModel.Brand_Name) + "</option>");

                                    }
                                }
                            }
                            sb.Append("</select>");
                            pro_Brand_ID = sb.ToString();

                        }
                        else
                        {
                            // No brands at all gives a message instead of a select.
                            sb.Append("该商品无品牌");
                            pro_Brand_ID = sb.ToString();

                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception leaves the exception text in place of the select.
                    sb.Append("程序错误，详细信息：" + ex.ToString());
                    pro_Brand_ID = sb.ToString();
                }
            }

        }
        /// <summary>
        /// 绑定扩展属性
        /// </summary>
        public void bindPro_PValues(string cID, string pID)
        {

            StringBuilder sb = new StringBuilder();
            StringBuilder hidden = new StringBuilder();
            try
            {
                PelneLor.BLL.PelneLor_ProProperty proProBLL = new PelneLor.BLL.PelneLor_ProProperty();
                // The properties come back in order, and chunk i of the stored string is paired
                // with property i. That order must match the order the hidden inputs had when the
                // values were saved.
                List<PelneLor.Model.PelneLor_ProProperty> proProModel = proProBLL.GetModelByClssID(cID);
                if (proProModel.Count > 0)
                {
                    try
                    {
                        sb.Append("<table>");

                        // "3,Red|5,L|" splits into "3,Red", "5,L" and a trailing empty part.
                        string[] ProPArray = pID.Split('|');

                        int i = 0;
                        foreach (PelneLor.Model.PelneLor_ProProperty model in proProModel)
                        {
                            string[] proArray = null;
                            try
                            {
                                proArray = ProPArray[i].Split(',');

                            }
                            catch
                            {
                                // When there are fewer chunks than properties, id "0" and value
                                // "0" stand in, so nothing is preselected for that property.
                                proArray = "0,0".Split(',');
                            }
                            // Types 1 to 5 render a select, radio buttons, checkboxes, a text box
                            // and a textarea. Other types render nothing, yet i still advances,
                            // which keeps the position pairing.
                            switch (model.ProP_Type)
                            {
                                case 1://枚举类型
                                    sb.Append("<tr>");
                                    sb.Append("<td align=\"right\">");
                                    sb.Append(model.ProP_Filed + "：");
                                    sb.Append("</td>");
                                    sb.Append("<td align=\"left\">");
                                    // The field name is the property id, which is the key
                                    // btnAdd_Click uses in Request[parm].
                                    sb.Append("<select name=\"" + model.ProP_ID + "\" id=\"" + model.ProP_ID + "\">");
                                    // Choices are the lines of ProP_Value, split on '\n'.
                                    string[] pvp = model.ProP_Value.Split('\n');
                                    foreach (string p_v in pvp)
                                    {
                                        string value = p_v;
                                        sb.Append("<option value=\"" + value + "\"");
                                        // An option is preselected only when the chunk's id is
                                        // this property and its value equals the option text.
                                        if ((proArray[0] == Convert.ToString(model.ProP_ID)) && (proArray[1] == value))
                                        {
                                            sb.Append(" selected=\"selected\" ");
                                        }

                                        sb.Append(">" + value + "</option>");

                                    }

                                    sb.Append("</select>");
                                    sb.Append("</td>");
                                    sb.Append("</tr>");

                                    // A hidden hdparmName per rendered property gives btnAdd_Click
                                    // the list of field names to read back.
                                    hidden.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + model.ProP_ID + "\" />");

                                    break;
                                case 2:
                                    sb.Append("<tr>");
                                    sb.Append("<td align=\"right\">");
                                    sb.Append(model.ProP_Filed + "：");
                                    sb.Append("</td>");
                                    sb.Append("<td align=\"left\">");

                                    string[] prv = model.ProP_Value.Split('\n');
                                    foreach (string p_v in prv)
                                    {
                                        string value = p_v;
                                        sb.Append("<input type=\"radio\" name=\"" + model.ProP_ID + "\" value=\"" + value + "\"");

                                        if ((proArray[0] == Convert.ToString(model.ProP_ID)) && (proArray[1] == value))
                                        {
                                            sb.Append(" checked=\"checked\" ");
                                        }
                                        sb.Append("/>" + value);


                                    }
                                    sb.Append("</td>");
                                    sb.Append("</tr>");

                                    hidden.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + model.ProP_ID + "\" />");

                                    break;
                                case 3:
                                    sb.Append("<tr>");
                                    sb.Append("<td align=\"right\">");
                                    sb.Append(model.ProP_Filed + "：");
                                    sb.Append("</td>");
                                    sb.Append("<td align=\"left\">");

                                    string[] prvc = model.ProP_Value.Split('\n');
                                    foreach (string p_v in prvc)
                                    {
                                        string value = p_v;
                                        sb.Append("<input type=\"checkbox\" name=\"" + model.ProP_ID + "\" value=\"" + value + "\"");

                                        if ((proArray[0] == Convert.ToString(model.ProP_ID)) && (proArray[1] == value))
                                        {
                                            sb.Append(" checked=\"checked\" ");

                                        }

                                        sb.Append(" />" + value);

                                    }

                                    sb.Append("</td>");
                                    sb.Append("</tr>");

                                    hidden.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + model.ProP_ID + "\" />");

                                    break;
                                case 4:
                                    sb.Append("<tr>");
                                    sb.Append("<td align=\"right\">");
                                    sb.Append(model.ProP_Filed + "：");
                                    sb.Append("</td>");
                                    sb.Append("<td align=\"left\">");

                                    sb.Append("<input type=\"text\" name=\"" + model.ProP_ID + "\"");

                                    if (proArray[0] == Convert.ToString(model.ProP_ID))
                                    {
                                        // The text box gets the stored value only when the chunk
                                        // belongs to this property.
                                        sb.Append(" value=\"" + proArray[1] + "\" ");

                                    }
                                    sb.Append("  />");
                                    sb.Append("</td>");
                                    sb.Append("</tr>");

                                    hidden.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + model.ProP_ID + "\" />");

                                    break;
                                case 5:
                                    sb.Append("<tr>");
                                    sb.Append("<td align=\"right\">");
                                    sb.Append(model.ProP_Filed + "：");
                                    sb.Append("</td>");
                                    sb.Append("<td align=\"left\">");
                                    sb.Append("<textarea name=\"" + model.ProP_ID + "\" cols=\"23\" rows=\"6\"");

                                    if (proArray[0] == Convert.ToString(model.ProP_ID))
                                    {
                                        sb.Append(" value=\"" + proArray[1] + "\" ");

                                    }
                                    sb.Append("></textarea>");
                                    sb.Append("</td>");
                                    sb.Append("</tr>");

                                    hidden.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + model.ProP_ID + "\" />");

                                    break;
                                default:
                                    break;
                            }
                            i++;
                        }
                        sb.Append("</table>");

                        // The hidden inputs are placed after the closing table tag.
                        pro_Pro_PValues = sb.ToString() + hidden.ToString();
                    }
                    catch (Exception ex)
                    {

                        // An error while building puts the message after the partial table, along
                        // with the hidden inputs gathered so far.
                        sb.Append("查询扩展属性时出错，详细信息：" + ex.ToString());
                        pro_Pro_PValues = sb.ToString() + hidden.ToString();
                    }
                }
                else
                {
                    // The category has no attributes, so only the message is output.
                    sb.Append("该商品没有扩展属性");
                    pro_Pro_PValues = sb.ToString() + hidden.ToString();
                }
            }
            catch (Exception ex)
            {
                sb.Append("程序错误，详细信息" + ex.ToString());
                pro_Pro_PValues = sb.ToString() + hidden.ToString();
            }

        }

        /// <summary>
        /// 商品相册
        /// </summary>
        public void imgList(int proID)
        {
            // Selects the gallery rows whose Pro_ID matches the product.
            string imgwhere = " Pro_ID=" + proID;
            StringBuilder sb = new StringBuilder();
            PelneLor.BLL.PelneLor_ProGallery bll = new PelneLor.BLL.PelneLor_ProGallery();
            DataSet dt = bll.GetList(imgwhere);
            if (dt.Tables[0].Rows.Count > 0)
            {
                int i = 0;
                sb.Append("<table>");
                sb.Append("<tr>");
                foreach (DataRow dr in dt.Tables[0].Rows)
                {
                    // Each cell shows the image at "../../" plus the stored address, a title box
                    // named img{ProG_ID}Info holding the HTML-encoded title, and delete and edit
                    // links that call client functions with ProG_ID and Pro_ID.
                    sb.Append("<td algin=\"center\"><img width=\"100px\" height=\"100px\" src=\"../../" + dr["ProG_ImageAddress"] + "\" /><br /><input type=\"text\" style=\"width:100px\" class=\"imgTxt\" name=\"img" + dr["ProG_ID"] + "Info\" id=\"img" + dr["ProG_ID"] + "Info\" value=\"" + HttpUtility.HtmlEncode(Convert.ToString(dr["prog_title"])) + "\" /><br /><span onclick=\"delProImgList(" + dr["ProG_ID"] + "," + dr["Pro_ID"] + ");\"  style=\"cursor:hand;width:45px\" >删除</span>&nbsp;&nbsp;<span onclick=\"editProImgList(" + dr["ProG_ID"] + "," + dr["Pro_ID"] + ",'" + "img" + dr["ProG_ID"] + "Info');\" style=\"cursor:hand;width:45px\">修改描述</span></td>");
                    i++;
                    // Starts a new row after every seventh cell, so nine images give rows of 7 and
                    // 2.
                    if (i % 7 == 0)
                    {

                        sb.Append("</tr><tr>");

                    }
                }
                sb.Append("</tr></table>");
                proImgList = sb.ToString();
            }
            else
            {
                // Message used when the product has no gallery rows.
                proImgList = "该商品暂无相册";
            }
        }

        /// <summary>
        /// Finds one category by ProC_ID. When none exists it returns a new model whose ProC_ID is
        /// -10 instead of null.
        /// </summary>
        public static Pro_Categories GetPro_c(int id)
        {
            string Pro_CWhere = "ProC_ID = " + id;
            PelneLor.BLL.Pro_Categories Pro_CBll = new PelneLor.BLL.Pro_Categories();
            List<PelneLor.Model.Pro_Categories> Pro_CModelList = new List<PelneLor.Model.Pro_Categories>();
            Pro_CModelList = Pro_CBll.GetList(Pro_CWhere);
            PelneLor.Model.Pro_Categories Pro_CModel = new PelneLor.Model.Pro_Categories();
            if (Pro_CModelList.Count == 0)
            {
                Pro_CModel.ProC_ID = -10;
                return Pro_CModel;
            }
            else
            {
                Pro_CModel = Pro_CModelList[0];
                return Pro_CModel;
            }
        }

    }
}
