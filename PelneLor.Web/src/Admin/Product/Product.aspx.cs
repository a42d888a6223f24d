/*
 * Builds and saves the admin form for adding or editing one product. When Option and ID are
 * posted, Page_Load answers a category-picker call with a bare HTML fragment and ends the request.
 * Otherwise it checks add or update rights and, on first load, fills the public string fields and
 * controls that the markup renders, loading the stored product through updateBind when an ID is
 * given. btnAdd_Click gathers controls and hand-written form fields into the model, uploads the
 * main picture, thumbnail and gallery files and may watermark them, then calls Create or Amend.
 * ViewState carries the old picture paths and publisher IDs from first load to save.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using PelneLor.Common;
using ImageAlign = PelneLor.Common.ImageAlign;
using PelneLor.Model;
using PelneLor.BLL;

namespace PelneLor.Web.Admin.Product
{
    public partial class Product : System.Web.UI.Page
    {
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        //通过商品分类的分类ID获取此分类名称

        PelneLor.BLL.Pro_Categories datam = new PelneLor.BLL.Pro_Categories();
        PelneLor.BLL.Pro_Categories pc = new PelneLor.BLL.Pro_Categories();
        /// <summary>
        /// Inside this class the simple name BLL resolves to this field, not to the PelneLor.BLL
        /// namespace, so other business types here are written with their full names.
        /// </summary>
        PelneLor.BLL.Product BLL = new PelneLor.BLL.Product();
        //商品实体
        PelneLor.Model.Product model = new PelneLor.Model.Product();

        //分类选择列表
        protected string StairSelectList;

        protected string ProvinceList;

        //是否显示地区
        protected string disArea;

        /// <summary>
        /// 会员价格，供页面遍历
        /// </summary>
        public string rankPriceList = "您尚未添加会员等级";

        //关联商品.
        public string Pro_RelatingProID = "<select size=\"14\" id=\"selPro_RelatingProIDSelect\" multiple=\"multiple\" name=\"selPro_RelatingProIDSelect\" style=\"width: 98%\"> </select>\"";

        //关联文章.
        public string Pro_RelatingArtID = "<select size=\"14\" id=\"selPro_RelatingArtIDSelect\" multiple=\"multiple\" name=\"selPro_RelatingArtIDSelect\" style=\"width: 98%\"> </select>";

        //商品所属品牌.
        public string pro_Brand_ID = "请选择商品分类";

        //商品参数值
        public string pro_Pro_PValues = "请选择商品分类";

        //选择销售方式状态
        public string saleType = "1";

        //添加或者修改标志.
        public string commandName = "添 加";

        //商品相册图片列表
        public string proImgList = "";

        /// <summary>
        /// Stays "0" in add mode. updateBind sets it to the edited product's ID for the markup.
        /// </summary>
        public string pro_Id1 = "0";

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Category picker AJAX calls post Option and ID. These write only a fragment, and
            // Response.End stops the page before the permission checks and the full render.
            if (Request.Form["Option"] != null && (!Request.Form["Option"].Trim().Equals("")) && Request.Form["ID"] != null && (!Request.Form["ID"].Trim().Equals("")))
            {
                // Option values are compared exactly and with case. An unknown option writes
                // nothing but still ends the response.
                string str = Request.Form["Option"].Trim();
                //二级及以上    
                if (str == "first")
                {
                    // A non-numeric ID throws a FormatException here.
                    int m1 = Convert.ToInt32(Request.Form["ID"].Trim());
                    // "first" answers with the second picker column, holding the children of the
                    // chosen top category.
                    secondClass(m1);
                }

                else if (str == "Secondarry")
                {
                    int m1 = Convert.ToInt32(Request.Form["ID"].Trim());
                    // "Secondarry" answers with the third column, the children of the chosen
                    // second-level category.
                    thirdClass(m1);
                }

                else if (str == "thirdarry")
                {
                    int m1 = Convert.ToInt32(Request.Form["ID"].Trim());
                    // "thirdarry" answers with fourClass's indented list of every category below
                    // the chosen one.
                    fourClass(m1);
                }
                else if (str == "Vali")
                {
                    int m1 = Convert.ToInt32(Request.Form["ID"].Trim());
                    // "Vali" answers only "true" or "false".
                    Vali(m1);
                }
                // Response.End aborts the request by throwing ThreadAbortException. Nothing after
                // this line runs for these calls.
                Response.End();
            }
            else
            {
                // Registration happens only on the full-page path, because the fragment path ends
                // before it reaches this point.
                AjaxPro.Utility.RegisterTypeForAjax(typeof(Product));
                // A numeric ID in the query string means edit mode, which requires update rights.
                // Anything else is treated as add mode, which requires add rights.
                if (WebUtility.isNumeric(Request.QueryString["ID"]))
                {
                    if (!PowerTree.PowerPass.isPass("001008004", PowerTree.PowerPanel.PowerType.update))
                    {
                        this.bp.PageError("对不起，你没有修改商品的权限！", "../index.aspx");
                    }
                }
                else
                {
                    if (!PowerTree.PowerPass.isPass("001008002", PowerTree.PowerPanel.PowerType.add))
                    {
                        this.bp.PageError("对不起，你没有添加商品的权限！", "../index.aspx");
                    }
                }
                if (!IsPostBack)
                {
                    // The system parameters are loaded before WhetherSites and WherSmallImges are
                    // read.
                    PelneLor.Common.SystemicParameter.SystemicParameters();
                    // WhetherSites 0 sets disArea to "none" for the markup. Any other value leaves
                    // disArea null.
                    if (PelneLor.Common.SystemicParameter.WhetherSites == 0)
                    {
                        disArea = "none";
                    }
                    rankPriceListString();                    //绑定会员价格的列表

                    // Parent ID 0 selects the top-level categories for the first picker column,
                    // stored in StairSelectList.
                    firstClass(0);
                    rankPriceListString();              //绑定会员价格的列表
                    // Units are bound before updateBind, so that the stored unit can be selected
                    // among the bound items.
                    bindddlProU_ID();                   //绑定商品单位
                    // In edit mode this replaces rankPriceList with rows that carry the stored
                    // prices, so it must run after rankPriceListString.
                    updateBind();                       //修改时 的绑定控件数据                   
                    PelneLor.Common.SystemicParameter.SystemicParameters();

                    // When the site forces automatic thumbnails, the checkbox is ticked and
                    // locked. As a result, the separate thumbnail upload is ignored on save.
                    if (PelneLor.Common.SystemicParameter.WherSmallImges == "1")
                    {
                        cbBreviary.Checked = true;
                        cbBreviary.Enabled = false;

                    }
                }

                // selectAll runs in the browser before the postback. It selects the related-item
                // list options, so that all of them are posted and not only the ones the user
                // highlighted.
                btnAdd.Attributes.Add("OnClick", "selectAll();");
            }
        }

        #region 添加/修改
        /// <summary>
        /// 添加/修改产品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // Every upload and save step appends one <li> fragment here, whether it succeeds or
            // fails.
            string rel = "";
            // Both dates come from the pickers. An auto-up date later than the auto-down date
            // stops the save here.
            if (DateTime.Parse(txtPro_AutoUp.Date.ToString()) > DateTime.Parse(txtPro_AutoDown.Date.ToString()))
            {
                PelneLor.Common.alert.Show(this, "下架时间小于上架时间请重新选择!");
            }
            else
            {
                //拼接扩展属性字符串
                string spi = "";
                try
                {
                    string s = Request["hdparmName"];
                    // The form posts one hdparmName hidden field per property, and ASP.NET joins
                    // repeated fields with commas. Each property ID is then paired with its own
                    // posted value. For example, IDs "5,8" with values "red" and "XL" give
                    // "5,red|8,XL|".
                    if (s.IndexOf(",") != -1)
                    {
                        foreach (string stringName in s.Split(','))
                        {
                            spi = spi + stringName + "," + Request[stringName] + "|";
                        }
                    }
                    else
                    {
                        spi = s + "," + Request[s] + "|";
                    }
                }
                catch
                {
                    // When no property fields are posted, s is null and IndexOf throws, so the
                    // attribute string falls back to "0,0".
                    spi = "0,0";
                }
                string str_Pro_ClassID = "0";
                // fenlei and txtPro_CID are read from Request because they are hand-written form
                // fields, not server controls.
                string fenleiType = Request["fenlei"];

                // "fenlei" "0" means the category was not re-chosen, so an edit keeps the stored
                // Pro_CID. In add mode with "0", the category stays "0".
                if (fenleiType == "0")
                {
                    if (!string.IsNullOrEmpty(Request["ID"]))
                    {
                        try
                        {
                            //商品ID
                            int p_id = int.Parse(Request["ID"]);
                            //保存之间的数据商品分类ID为空保存为0
                            List<PelneLor.Model.Product> p_m = BLL.GetId(p_id);
                            // An ID with no matching product makes index 0 throw, and the
                            // exception is rethrown.
                            PelneLor.Model.Product p_ms = p_m[0];
                            str_Pro_ClassID = p_ms.Pro_CID;
                        }
                        catch (Exception exp)
                        {
                            throw exp;
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(Request["txtPro_CID"]))
                    {
                        // The category ID comes from the picker's posted value. It must be an
                        // integer, or int.Parse below throws.
                        str_Pro_ClassID = Request["txtPro_CID"];
                    }
                    else
                    {
                        str_Pro_ClassID = "0";
                    }
                    string strPathes = "";
                    // ps holds the chosen category row. ps1 holds every category, and only its
                    // parent IDs are used.
                    List<PelneLor.Model.Pro_Categories> ps = pc.GetId(int.Parse(str_Pro_ClassID));
                    List<PelneLor.Model.Pro_Categories> ps1 = pc.GetAll();
                    //获得所有所有分类的父ID，没有的话，就是最底层分类
                    foreach (var s in ps1)
                    {
                        // The loop gathers every category's parent ID, so that any category
                        // appearing here is known to have children.
                        strPathes += s.ProC_CategroiesID + ",";
                    }

                    if (ps.Count > 0)
                    {
                        foreach (var p in ps)
                        {
                            // This is a substring test on the joined ID list. For example, ID 3
                            // also matches "13," or "30,".
                            if (strPathes.IndexOf(Convert.ToString(p.ProC_ID)) != -1)
                            {
                                // The alert does not return, so the save goes on even when a
                                // non-leaf category is chosen.
                                alert.show("请选择最下层的商品分类");

                                break;
                            }
                        }

                    }
                    else
                    {
                        alert.Show(this, "请选择商品分类");
                        // This point is reached only when the chosen category ID matches no
                        // category, including the "0" fallback.
                        return;
                    }
                }
                int intBrand_ID = 0;
                try
                {
                    // ddlBrand_ID is the hand-written select from bindBrand_ID. If it is missing
                    // or not an integer, the brand is 0.
                    intBrand_ID = int.Parse(Request["ddlBrand_ID"]);
                }
                catch
                {
                    intBrand_ID = 0;
                }
                //商品名称.
                string strPro_Name = txtPro_Name.Text;
                //型号
                string strPro_MOdel = txtPro_MOdel.Text;
                //货号
                string strPro_NO = txtPro_NO.Text;
                //关键字
                string strPro_KeyWord = txtPro_KeyWord.Text;

                //商品简介
                string strPro_Description = txtPro_Description.Text;

                //市场价格
                decimal decPro_MarketPrice = decimal.Parse(txtPro_MarketPrice.Text == string.Empty ? "0" : txtPro_MarketPrice.Text);

                //销售方式
                int intSaleType = int.Parse(ddlSaleType.SelectedValue);

                //商品价格
                decimal decPro_ShopPrice = 0;
                //商品积分
                decimal decPro_IntegralPrice = 0;
                // SaleType 1 is cash only and 2 is points only. Any other value takes both a cash
                // price and points, with blank points counted as 0.
                if (intSaleType == 1)
                {
                    // An empty or non-numeric price throws FormatException, because decimal.Parse
                    // has no fallback here.
                    decPro_ShopPrice = decimal.Parse(txtPro_ShopPrice.Text);
                    decPro_IntegralPrice = 0;
                }
                else if (intSaleType == 2)
                {
                    decPro_ShopPrice = 0;
                    // In points-only mode the points box is parsed without a fallback, just as the
                    // price is in cash-only mode.
                    decPro_IntegralPrice = decimal.Parse(txtPro_IntegralPrice.Text);
                }
                else
                {
                    // In mixed mode the cash price is required, and only the points value may be
                    // blank or invalid.
                    decPro_ShopPrice = decimal.Parse(txtPro_ShopPrice.Text);
                    try
                    {
                        decPro_IntegralPrice = decimal.Parse(txtPro_IntegralPrice.Text);
                    }
                    catch
                    {
                        decPro_IntegralPrice = 0;
                    }
                }


                //会员折扣.
                string strPro_RatingDiscount = Request["RatingID"] + "|" + Request["txtPro_RatingDiscount"];

                //消耗游戏币
                decimal decPro_VirtualCurrencies = txtPro_VirtualCurrencies.Text != string.Empty ? decimal.Parse(txtPro_VirtualCurrencies.Text) : 0;

                //赠送积分.
                decimal decPro_Integral = decimal.Parse(txtPro_Integral.Text);

                //缩略图ok
                string strSmallImages = "YXUploadFile/YXProduct/Image/NaughtImages.gif";

                //大图；
                string strDateilImages = "YXUploadFile/YXProduct/Image/NaughtImages.gif";
                //商品列表图地址
                string path = "YXUploadFile/YXProduct/Image";
                //商品缩略图地址
                string path1 = "YXUploadFile/YXProduct/ThumbnailImg";

                //判断水印开关
                PelneLor.BLL.WebsiteInfo BLLWebsiteInfo = new PelneLor.BLL.WebsiteInfo();
                List<PelneLor.Model.WebsiteInfo> listWebsiteInfo = BLLWebsiteInfo.GetAll();
                // Only the first WebsiteInfo row is read. An empty table throws.
                bool IsShowImg = (listWebsiteInfo[0].WI_Tsysy.ToString() == "1" ? true : false);

                //水印设置
                PelneLor.BLL.DiagramEstablish BLLWatermarking = new PelneLor.BLL.DiagramEstablish();
                PelneLor.Model.DiagramEstablish ModelWatermarking = BLLWatermarking.GetModel();
                // A missing size or a size of "0" falls back to 100 for the thumbnail bounds.
                string maxWidth = (!string.IsNullOrEmpty(ModelWatermarking.DS_Width) && ModelWatermarking.DS_Width != "0") ? ModelWatermarking.DS_Width : "100";
                string maxHeight = (!string.IsNullOrEmpty(ModelWatermarking.DS_Height) && ModelWatermarking.DS_Height != "0") ? ModelWatermarking.DS_Height : "100";
                string Mydifferent = ModelWatermarking.DS_Transparent;//水印图片透明度。
                string Myplace = ModelWatermarking.DS_Position.ToString();//水印位置 1 左上角 2 上中 3 右上角 4 左中 5 居中 9 右下角
                string watermark = string.Format("{0}", ModelWatermarking.DS_PictureDocument);//水印图片路径
                string myType = ModelWatermarking.DS_Type.ToString();//图片类型
                // The watermark settings are read and converted on every save, even when nothing
                // is uploaded, so a conversion that fails here stops the whole save.
                float Mydeaphaneity = Convert.ToSingle(ModelWatermarking.DS_Transparent);//图片透明度
                int Diaphaneity = ModelWatermarking.CharDeaphaneity;//字体的饱浓程度 1-10  
                // Text marks fall back to a fixed default caption when no text is configured.
                string Text = string.IsNullOrEmpty(ModelWatermarking.DS_Writing) ? "示例商店" : ModelWatermarking.DS_Writing;//设置文字文件
                // One ImageWaterMark instance serves the main picture, the thumbnail and every
                // gallery file. Settings such as WaterMarkAlign and the thumbnail size carry into
                // later steps unless they are set again.
                ImageWaterMark Water = new ImageWaterMark();

                //判断在修改的时候是否上传了新商品图。
                if (Request.QueryString["ID"] != string.Empty && Request.QueryString["ID"] != null)
                {
                    if (fuPro_MarkPic.HasFile)
                    {
                        if (IsShowImg)
                        {
                            // The helper's result counts as a failure whenever it contains
                            // "error". Otherwise it is the saved file's site-relative path.
                            string strImgBig = UploadCommonImage.UploadPicFile(fuPro_MarkPic, path, "Shop", "Images");
                            if (strImgBig.IndexOf("error") == -1)
                            {
                                // Transparency and text density come from the watermark settings
                                // loaded above.
                                Water.SourceImagePath = strImgBig;//原图片完整路径
                                Water.ImageDeaphaneity = Mydeaphaneity;
                                Water.Diaphaneity = Diaphaneity;
                                // A position code not listed in the switch leaves WaterMarkAlign
                                // at whatever ImageWaterMark defaults to.
                                if (Myplace != null)
                                {
                                  switch (Myplace)
                                    {
                                        case "1":

                                            {
                                                Water.WaterMarkAlign = ImageAlign.LeftTop;
                                                break;

                                            }


                                        case "2":
                                            {
                                                Water.WaterMarkAlign = ImageAlign.CenterTop;
                                                break;

                                            }
                                        case "3":
                                            {
                                                //右上角
                                                Water.WaterMarkAlign = ImageAlign.RightTop;
                                                break;
                                            }


                                        case "4":
                                            {
                                                Water.WaterMarkAlign = ImageAlign.LeftMiddle;
                                                break;
                                            }
                                        case "5":
                                            {
                                                Water.WaterMarkAlign = ImageAlign.Center;
                                                break;
                                            }
                                        case "9":
                                            {
                                                Water.WaterMarkAlign = ImageAlign.RightBottom;
                                                break;
                                            }
                                        case "7":
                                            {
                                                //左下角
                                                Water.WaterMarkAlign = ImageAlign.LeftBottom;
                                            }
                                            break;
                                    }
                                }
                                // Type "1" stamps an image; any other type stamps text.
                                if (myType == "1")
                                {
                                    Water.WaterMarkImagePath = watermark;
                                }
                                else
                                {
                                    Water.WaterMarkText = Text;
                                }
                                // Watermarked main pictures are saved into the same Image folder
                                // as the raw upload.
                                Water.SaveWaterMarkImagePath = path;
                                // The watermarked file replaces the uploaded file as the stored
                                // main picture path.
                                strDateilImages = Water.ToWaterMark();

                                //删除旧的图片图片
                                if (this.ViewState["ProDetailImg"] != null)
                                {
                                    // The old path is deleted only when it is not itself a
                                    // directory. A stored empty path maps to the site root, which
                                    // is a directory.
                                    if (!System.IO.Directory.Exists(this.ViewState["ProDetailImg"].ToString()))
                                    {
                                        // Stored paths are site-relative, such as
                                        // "YXUploadFile/YXProduct/Image/a.jpg". "~/" is therefore
                                        // prefixed before MapPath turns them into disk paths.
                                        UploadCommonImage.DeleteFile(HttpContext.Current.Server.MapPath("~/" + this.ViewState["ProDetailImg"].ToString()));
                                    }
                                }

                                //如果上传了细览图，并且自动生成缩略图打钩就自动生成图片.
                                if (cbBreviary.Checked)
                                {
                                    // The thumbnail is generated from the watermarked main
                                    // picture, so it carries the watermark too.
                                    Water.SourceImagePath = strDateilImages;//原图片完整路径
                                    // The thumbnail goes into the ThumbnailImg folder, bounded by
                                    // the configured size or 100 by 100.
                                    Water.ThumbnailImagePath = path1;//要生成的
                                    Water.ThumbnailImageWidth = Convert.ToInt32(maxWidth);
                                    Water.ThumbnailImageHeight = Convert.ToInt32(maxHeight);
                                    strSmallImages = Water.ToThumbnailImage();

                                    //删除旧的图片图片
                                    if (this.ViewState["proSmallImg"] != null)
                                    {
                                        if (!System.IO.Directory.Exists(this.ViewState["proSmallImg"].ToString()))
                                        {
                                            UploadCommonImage.DeleteFile(HttpContext.Current.Server.MapPath("~/" + this.ViewState["proSmallImg"].ToString()));
                                        }
                                    }
                                    // Both messages are added when a thumbnail is made: first the
                                    // thumbnail, then the main picture.
                                    rel += "<li>自动生成水印商品缩略图生成成功。</li>";
                                }
                                rel += "<li>水印商品图片上传成功。</li>";
                            }
                            else
                            {
                                // On failure, strDateilImages keeps the placeholder path set
                                // above, and the helper's own text is shown to the admin.
                                rel += "<li>商品图片上传失败！" + strImgBig + "</li>";
                            }
                        }
                        else
                        {
                            // Without watermarking, the same upload call is used and its result is
                            // stored as it is.
                            string strImgBig = UploadCommonImage.UploadPicFile(fuPro_MarkPic, path, "Shop", "Images");
                            if (strImgBig.IndexOf("error") == -1)
                            {
                                // The raw uploaded file becomes the main picture path.
                                strDateilImages = strImgBig;
                                //删除旧的图片图片
                                if (this.ViewState["ProDetailImg"] != null)
                                {
                                    if (!System.IO.Directory.Exists(this.ViewState["ProDetailImg"].ToString()))
                                    {
                                        UploadCommonImage.DeleteFile(HttpContext.Current.Server.MapPath("~/" + this.ViewState["ProDetailImg"].ToString()));
                                    }
                                }
                                if (cbBreviary.Checked)
                                {
                                    // Same thumbnail steps as the watermark branch, but made from
                                    // the plain upload, so the thumbnail carries no watermark.
                                    Water.SourceImagePath = strDateilImages;//原图片完整路径
                                    Water.ThumbnailImagePath = path1;//要生成的
                                    Water.ThumbnailImageWidth = Convert.ToInt32(maxWidth);
                                    Water.ThumbnailImageHeight = Convert.ToInt32(maxHeight);
                                    strSmallImages = Water.ToThumbnailImage();

                                    //删除旧的图片图片
                                    if (this.ViewState["proSmallImg"] != null)
                                    {
                                        if (!System.IO.Directory.Exists(this.ViewState["proSmallImg"].ToString()))
                                        {
                                            UploadCommonImage.DeleteFile(HttpContext.Current.Server.MapPath("~/" + this.ViewState["proSmallImg"].ToString()));
                                        }
                                    }
                                    rel += "<li>自动生成商品缩略图生成成功。</li>";
                                }
                                rel += "<li>商品图片上传成功。</li>";
                            }
                            else
                            {
                                rel += "<li>商品图片上传失败！" + strImgBig + "</li>";
                            }
                        }
                    }
                    else
                    {
                        // In edit mode with no new main picture, both stored paths are kept. This
                        // also overrides the placeholder defaults set above.
                        strDateilImages = (this.ViewState["ProDetailImg"] != null) ? this.ViewState["ProDetailImg"].ToString() : string.Empty;
                        strSmallImages = (this.ViewState["proSmallImg"] != null) ? this.ViewState["proSmallImg"].ToString() : string.Empty;

                    }

                }
                else
                {

                    // Add mode repeats the upload steps without deleting anything. With no upload,
                    // the placeholder picture paths set above are saved.
                    if (fuPro_MarkPic.HasFile)
                    {
                        if (IsShowImg)
                        {
                            // Same watermark steps as in edit mode, with the raw upload kept in
                            // the Image folder.
                            string strImgBig = UploadCommonImage.UploadPicFile(fuPro_MarkPic, path, "Shop", "Images");
                            if (strImgBig.IndexOf("error") == -1)
                            {
                                Water.SourceImagePath = strImgBig;//原图片完整路径
                                Water.ImageDeaphaneity = Mydeaphaneity;
                                Water.Diaphaneity = Diaphaneity;
                                if (Myplace != null)
                                {
                                   switch (Myplace)
                                    {
                                        case "1":

                                            {
                                                Water.WaterMarkAlign = ImageAlign.LeftTop;
                                                break;
                                            }

                                        case "2":
                                            {
                                                Water.WaterMarkAlign = ImageAlign.CenterTop;
                                                break;

                                            }
                                        case "3":
                                            {
                                                //右上角
                                                Water.WaterMarkAlign = ImageAlign.RightTop;
                                                break;
                                            }


                                        case "4":
                                            {
                                                Water.WaterMarkAlign = ImageAlign.LeftMiddle;
                                                break;
                                            }
                                        case "5":
                                            {
                                                Water.WaterMarkAlign = ImageAlign.Center;
                                                break;
                                            }
                                        case "9":
                                            {
                                                Water.WaterMarkAlign = ImageAlign.RightBottom;
                                                break;
                                            }
                                        case "7":
                                            {
                                                //左下角
                                                Water.WaterMarkAlign = ImageAlign.LeftBottom;
                                            }
                                            break;
                                    }
                                }

                                if (myType == "1")
                                {
                                    Water.WaterMarkImagePath = watermark;
                                }
                                else
                                {
                                    Water.WaterMarkText = Text;
                                }
                                Water.SaveWaterMarkImagePath = path;
                                // In add mode, too, the thumbnail below is made from the
                                // watermarked copy.
                                strDateilImages = Water.ToWaterMark();


                                //如果上传了细览图，并且自动生成缩略图打钩就自动生成图片.
                                if (cbBreviary.Checked)
                                {
                                    Water.SourceImagePath = strDateilImages;//原图片完整路径
                                    Water.ThumbnailImagePath = path1;//要生成的
                                    Water.ThumbnailImageWidth = Convert.ToInt32(maxWidth);
                                    Water.ThumbnailImageHeight = Convert.ToInt32(maxHeight);
                                    // The generated thumbnail path replaces the placeholder for
                                    // the new product.
                                    strSmallImages = Water.ToThumbnailImage();

                                    rel += "<li>自动生成水印商品缩略图生成成功。</li>";
                                }
                                rel += "<li>水印商品图片上传成功。</li>";
                            }
                            else
                            {
                                rel += "<li>商品图片上传失败！" + strImgBig + "</li>";
                            }
                        }
                        else
                        {
                            string strImgBig = UploadCommonImage.UploadPicFile(fuPro_MarkPic, path, "Shop", "Images");
                            if (strImgBig.IndexOf("error") == -1)
                            {
                                // The plain upload becomes the main picture, and any thumbnail
                                // below is made from it.
                                strDateilImages = strImgBig;
                                //如果上传了细览图，并且自动生成缩略图打钩就自动生成图片.
                                if (cbBreviary.Checked)
                                {
                                    Water.SourceImagePath = strDateilImages;//原图片完整路径
                                    Water.ThumbnailImagePath = path1;//要生成的
                                    Water.ThumbnailImageWidth = Convert.ToInt32(maxWidth);
                                    Water.ThumbnailImageHeight = Convert.ToInt32(maxHeight);
                                    strSmallImages = Water.ToThumbnailImage();

                                    rel += "<li>自动生成商品缩略图生成成功。</li>";
                                }
                                rel += "<li>商品图片上传成功。</li>";
                            }
                            else
                            {
                                rel += "<li>商品图片上传失败！" + strImgBig + "</li>";
                            }
                        }
                    }
                }


                //判断在修改的时候是否上传了新缩略图。
                if (Request.QueryString["ID"] != string.Empty && Request.QueryString["ID"] != null)
                {
                    // A separate thumbnail upload is used only when automatic thumbnails are off.
                    // Otherwise the thumbnail made from the main picture wins.
                    if (fuPro_SmallImages.HasFile && !cbBreviary.Checked)
                    {
                        // A separately uploaded thumbnail is watermarked with the same settings as
                        // the main picture when the site's watermark switch is on.
                        if (IsShowImg)
                        {
                            // The separate thumbnail goes straight into the ThumbnailImg folder.
                            // This code does not resize it.
                            string strImgSmall = UploadCommonImage.UploadPicFile(fuPro_SmallImages, path1, "Shop", "Images");
                            if (strImgSmall.IndexOf("error") == -1)
                            {
                                Water.SourceImagePath = strImgSmall;//原图片完整路径
                                Water.ImageDeaphaneity = Mydeaphaneity;
                                Water.Diaphaneity = Diaphaneity;
                                if (Myplace != null)
                                {
                                   switch (Myplace)
                                    {
                                        case "1":

                                            {
                                                Water.WaterMarkAlign = ImageAlign.LeftTop;
                                                break;


                                            }
                                        case "2":
                                            {
                                                Water.WaterMarkAlign = ImageAlign.CenterTop;
                                                break;

                                            }
                                        case "3":
                                            {
                                                //右上角
                                                Water.WaterMarkAlign = ImageAlign.RightTop;
                                                break;
                                            }


                                        case "4":
                                            {
                                                Water.WaterMarkAlign = ImageAlign.LeftMiddle;
                                                break;
                                            }
                                        case "5":
                                            {
                                                Water.WaterMarkAlign = ImageAlign.Center;
                                                break;
                                            }
                                        case "9":
                                            {
                                                Water.WaterMarkAlign = ImageAlign.RightBottom;
                                                break;
                                            }
                                        case "7":
                                            {
                                                //左下角
                                                Water.WaterMarkAlign = ImageAlign.LeftBottom;
                                            }
                                            break;
                                    }

                                }
                                if (myType == "1")
                                {
                                    Water.WaterMarkImagePath = watermark;
                                }
                                else
                                {
                                    Water.WaterMarkText = Text;
                                }
                                // The watermarked thumbnail is saved into the thumbnail folder,
                                // not the picture folder.
                                Water.SaveWaterMarkImagePath = path1;
                                // strSmallImages takes the watermarked thumbnail path and replaces
                                // any path kept from ViewState.
                                strSmallImages = Water.ToWaterMark();

                                //删除旧的图片图片
                                if (this.ViewState["proSmallImg"] != null)
                                {
                                    if (!System.IO.Directory.Exists(this.ViewState["proSmallImg"].ToString()))
                                    {
                                        // The old thumbnail is removed only after the new one has
                                        // been uploaded and watermarked.
                                        UploadCommonImage.DeleteFile(HttpContext.Current.Server.MapPath("~/" + this.ViewState["proSmallImg"].ToString()));
                                    }
                                }
                                rel += "<li>水印商品缩略图上传成功。</li>";

                            }
                            else
                            {
                                rel += "<li>商品图片上传失败！" + strImgSmall + "</li>";
                            }
                        }
                        else
                        {
                            // Without watermarking, the uploaded thumbnail path is used as it is.
                            string strImgSmall = UploadCommonImage.UploadPicFile(fuPro_SmallImages, path1, "Shop", "Images");
                            if (strImgSmall.IndexOf("error") == -1)
                            {
                                // This also replaces the stored thumbnail path that was carried in
                                // from ViewState.
                                strSmallImages = strImgSmall;

                                //删除旧的图片图片
                                if (this.ViewState["proSmallImg"] != null)
                                {
                                    if (!System.IO.Directory.Exists(this.ViewState["proSmallImg"].ToString()))
                                    {
                                        UploadCommonImage.DeleteFile(HttpContext.Current.Server.MapPath("~/" + this.ViewState["proSmallImg"].ToString()));
                                    }
                                }
                                rel += "<li>商品缩略图上传成功。</li>";

                            }
                            else
                            {
                                rel += "<li>商品图片上传失败！" + strImgSmall + "</li>";
                            }
                        }

                    }
                }
                else
                {
                    // In add mode no old files exist, so nothing is deleted.
                    if (fuPro_SmallImages.HasFile && !cbBreviary.Checked)
                    {
                        if (IsShowImg)
                        {
                            // For a new product, a separate thumbnail is handled like the edit
                            // path, minus the deletion of an old file.
                            string strImgSmall = UploadCommonImage.UploadPicFile(fuPro_SmallImages, path1, "Shop", "Images");
                            if (strImgSmall.IndexOf("error") == -1)
                            {
                                Water.SourceImagePath = strImgSmall;//原图片完整路径
                                Water.ImageDeaphaneity = Mydeaphaneity;
                                Water.Diaphaneity = Diaphaneity;
                                if (Myplace != null)
                                {
                                    switch (Myplace)
                                    {
                                        case "1":

                                            {
                                                Water.WaterMarkAlign = ImageAlign.LeftTop;
                                                break;


                                            }
                                        case "2":
                                            {
                                                Water.WaterMarkAlign = ImageAlign.CenterTop;
                                                break;

                                            }
                                        case "3":
                                            {
                                                //右上角
                                                Water.WaterMarkAlign = ImageAlign.RightTop;
                                                break;
                                            }


                                        case "4":
                                            {
                                                Water.WaterMarkAlign = ImageAlign.LeftMiddle;
                                                break;
                                            }
                                        case "5":
                                            {
                                                Water.WaterMarkAlign = ImageAlign.Center;
                                                break;
                                            }
                                        case "9":
                                            {
                                                Water.WaterMarkAlign = ImageAlign.RightBottom;
                                                break;
                                            }
                                        case "7":
                                            {
                                                //左下角
                                                Water.WaterMarkAlign = ImageAlign.LeftBottom;
                                            }
                                            break;
                                    }
                                }
                                if (myType == "1")
                                {
                                    Water.WaterMarkImagePath = watermark;
                                }
                                else
                                {
                                    Water.WaterMarkText = Text;
                                }
                                Water.SaveWaterMarkImagePath = path1;
                                // The watermarked copy in the thumbnail folder becomes the stored
                                // thumbnail path.
                                strSmallImages = Water.ToWaterMark();

                                rel += "<li>水印商品缩略图上传成功。</li>";
                            }
                            else
                            {
                                rel += "<li>商品图片上传失败！" + strImgSmall + "</li>";
                            }
                        }
                        else
                        {
                            string strImgSmall = UploadCommonImage.UploadPicFile(fuPro_SmallImages, path1, "Shop", "Images");
                            if (strImgSmall.IndexOf("error") == -1)
                            {
                                // The plain uploaded thumbnail becomes the stored path.
                                strSmallImages = strImgSmall;

                                rel += "<li>商品缩略图上传成功。</li>";
                            }
                            else
                            {
                                rel += "<li>商品图片上传失败！" + strImgSmall + "</li>";
                            }
                        }

                    }
                }

                //保存后商品ID
                int pro_LastId = 0;

                #region 商品相册加注图片


                // Reused for each gallery file. It holds the latest picture's stored name.
                string strPro_pgiphoto = "";
                if (string.IsNullOrEmpty(Request.QueryString["ID"]))     //添加
                {
                    // The last product ID is read before the product is created. The gallery rows
                    // above depend on that ordering.
                    pro_LastId = BLL.getLastPro_ID();
                }
                else                                    //修改状态下
                {
                    try
                    {
                        // In edit mode the query-string ID is the product's ID. A non-numeric
                        // value throws and is rethrown.
                        pro_LastId = Convert.ToInt32(Request.QueryString["ID"]);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }

                System.Web.HttpFileCollection files = System.Web.HttpContext.Current.Request.Files;
                StringBuilder buildersss = new StringBuilder("");

                string[] ar1 = null;
                try
                {
                    string ss = Request["description"];

                    // A missing "description" field makes ss null, and Split throws. Every save
                    // therefore needs that field, even with no gallery files.
                    ar1 = ss.Split(',');
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                // buildersss is never appended to before this check, so the gallery block always
                // runs.
                if (!(buildersss.Length > 0))
                {
                    try
                    {
                        // Gallery files go into the List folder, separate from the main picture
                        // and thumbnail folders.
                        string pathes = "YXUploadFile/YXProduct/List";

                        // A single Random is created per save, so successive Next calls in the
                        // loop give a sequence instead of repeating one seed.
                        Random Random = new Random();
                        // intt starts at 1 and is appended to each name after the random number.
                        int intt = 1;
                        //计数张数
                        int intCount = 0;
                        PelneLor.BLL.PelneLor_ProGallery BLLYXShop_ProGallery = new PelneLor.BLL.PelneLor_ProGallery();

                        PelneLor.Model.PelneLor_ProGallery PelneLor_ProGallery = new PelneLor.Model.PelneLor_ProGallery();

                        //多一次循环就少个图片.判断自动产生是否缩略图片根据此做循环 第一图片为细览图，第二个图片为缩略图，如果打钩的话
                        //为自动生成缩略图，为第一个缩略图，那么缩略图的循环就为0，反之第一个为细览图，那么缩略图为第二个，循环应该为1；
                        int icount = 0;

                        // icount is computed but not read by the loop below, which is bounded by
                        // files.Count.
                        if (cbBreviary.Checked)
                        {
                            icount = files.Count;
                        }
                        else
                        {
                            icount = files.Count + 1;
                        }
                        // Gallery files start at index 2 because indexes 0 and 1 of Request.Files
                        // are taken to be the main picture and the thumbnail inputs. Adding or
                        // reordering a file input above them on the page shifts every gallery
                        // picture by one.
                        for (int i = 2; i < files.Count; i++)
                        {
                            // One posted file slot. It may be empty when the admin left that input
                            // blank.
                            HttpPostedFile hpost = files[i];
                            string strfileName = "";
                            // Some browsers send a full client path, and GetFileName keeps only
                            // the last segment.
                            string fname1 = System.IO.Path.GetFileName(hpost.FileName);
                            int ccount = Random.Next(100, 100000000);
                            string nameSuffix = ccount.ToString() + intt.ToString();


                            // The name is built from the timestamp, the milliseconds, a random
                            // number from 100 to 99,999,999 and the loop counter. Files saved
                            // within the same request therefore do not collide on name.
                            string time = DateTime.Now.ToString("yyyyMMddhhmmss") + DateTime.Now.Millisecond.ToString() + "Shop" + nameSuffix;


                            // An empty file input yields an empty name and is skipped. Only names
                            // whose MIME mapping begins with "image/" are saved.
                            if (fname1.Length > 0 && IsImageFile(fname1))
                            {
                                // The original extension is kept on the generated name.
                                strfileName = System.IO.Path.GetExtension(hpost.FileName);

                                // Pic is site-relative. The raw file is saved under it, and it
                                // also serves as the watermark source.
                                string Pic = pathes + "\\" + time + strfileName;

                                // The raw picture is written to disk before any watermark step.
                                hpost.SaveAs(Server.MapPath("~/" + Pic));


                                if (string.IsNullOrEmpty(Request.QueryString["ID"]))     //添加
                                {
                                    //打开数据库的这张图的ID是由最后产生的 为最大ID值 此时值还未加上。
                                    PelneLor_ProGallery.Pro_ID = (pro_LastId + 1);
                                }
                                else                                    //修改状态下
                                {
                                    // In edit mode the row belongs to the product being edited.
                                    PelneLor_ProGallery.Pro_ID = pro_LastId;
                                }


                                // Gallery files follow the same watermark switch as the main
                                // picture.
                                if (IsShowImg)
                                {
                                    Water.SourceImagePath = Pic;//原图片完整路径
                                    Water.ImageDeaphaneity = Mydeaphaneity;
                                    Water.Diaphaneity = Diaphaneity;
                                    if (Myplace != null)
                                    {
                                      switch (Myplace)
                                        {
                                            case "1":

                                                {
                                                    Water.WaterMarkAlign = ImageAlign.LeftTop;
                                                    break;


                                                }
                                            case "2":
                                                {
                                                    Water.WaterMarkAlign = ImageAlign.CenterTop;
                                                    break;

                                                }
                                            case "3":
                                                {
                                                    //右上角
                                                    Water.WaterMarkAlign = ImageAlign.RightTop;
                                                    break;
                                                }


                                            case "4":
                                                {
                                                    Water.WaterMarkAlign = ImageAlign.LeftMiddle;
                                                    break;
                                                }
                                            case "5":
                                                {
                                                    Water.WaterMarkAlign = ImageAlign.Center;
                                                    break;
                                                }
                                            case "9":
                                                {
                                                    Water.WaterMarkAlign = ImageAlign.RightBottom;
                                                    break;
                                                }
                                            case "7":
                                                {
                                                    //左下角
                                                    Water.WaterMarkAlign = ImageAlign.LeftBottom;
                                                }
                                                break;
                                        }
                                    }
                                    if (myType == "1")
                                    {
                                        Water.WaterMarkImagePath = watermark;
                                    }
                                    else
                                    {
                                        Water.WaterMarkText = Text;
                                    }
                                    // Watermarked gallery copies are saved into the same List
                                    // folder as the raw files.
                                    Water.SaveWaterMarkImagePath = pathes;
                                    strPro_pgiphoto = Water.ToWaterMark();
                                }
                                else
                                {
                                    // Without a watermark this value is only the file name. The
                                    // watermark branch stores whatever ToWaterMark returns. Both
                                    // results are then prefixed with the gallery folder on the
                                    // next lines.
                                    strPro_pgiphoto = time + strfileName;
                                }

                                // ar1 is indexed by intCount, which counts every file slot from
                                // index 2 onward, including empty or non-image ones. A
                                // "description" list shorter than the file slots throws
                                // IndexOutOfRangeException here.
                                PelneLor_ProGallery.ProG_Title = ar1[intCount];
                                PelneLor_ProGallery.ProG_ImageAddress = pathes + "/" + strPro_pgiphoto;

                                // Gallery rows start with an empty description, while their titles
                                // come from the posted "description" list.
                                PelneLor_ProGallery.ProG_Descriptoin = "";
                                // Each saved picture adds its gallery row here, before the product
                                // itself is created or amended further down.
                                BLLYXShop_ProGallery.Add(PelneLor_ProGallery);

                            }
                            // The counter goes up even when a slot is skipped, so titles stay
                            // aligned with file positions rather than with saved pictures. The
                            // success message therefore reports slots, not pictures actually
                            // stored.
                            intCount++;
                            // intt advances with every slot, matching intCount.
                            intt++;

                        }
                        rel += "<li>" + intCount + "张商品相册图片上传成功。</li>";
                    }
                    catch (Exception ex)
                    {
                        // Any failure in the gallery loop is rethrown and stops the save.
                        throw ex;
                    }

                }

                #endregion


                //商品描述
                string strPro_Content = txtPro_Content.Value;

                //Meta关键字
                string strPro_MetaKeywords = txtPro_MetaKeywords.Text;

                //Meta描述
                string strPro_MetaDescription = txtPro_MetaDescription.Text;

                //Meta标题
                string strPro_MetaTitle = txtPro_MetaTitle.Text;
                //重量
                decimal decPro_Weight = decimal.Parse(txtPro_Weight.Text);

                //重量单位
                int intPro_WeightUnit = int.Parse(ddlPro_WeightUnit.SelectedValue);

                //库存.
                int intPro_Stock = int.Parse(txtPro_Stock.Text);

                //商品单位
                int intProU_ID = Convert.ToInt32(ddlProU_ID.SelectedValue);

                //库存报警数目
                int intPro_Alarm = int.Parse(txtPro_Alarm.Text);

                //设置最低购买数量.
                int intPro_AuditCount = int.Parse(txtPro_AuditCount.Text);

                //是否审核.
                int intPro_Audit = int.Parse(ddlPro_Audit.SelectedValue);


                //销售状态
                string strPro_State = "";
                // Each checkbox item writes one "1|" or "0|" in item order. For example, three
                // items with only the second ticked give "0|1|0|". updateBind reads the string
                // back by position, so the item order in the markup must not change.
                for (int i = 0; i < cblPro_State.Items.Count; i++)
                {
                    if (cblPro_State.Items[i].Selected)
                    {
                        strPro_State += "1|";
                    }
                    else
                    {
                        strPro_State += "0|";
                    }
                }

                //商品指定状态                    

                string strPro_Designation = "";
                // This uses the same positional "1|"/"0|" encoding as the sales state, in the
                // order of cblPro_Designation's items.
                for (int i = 0; i < cblPro_Designation.Items.Count; i++)
                {

                    if (cblPro_Designation.Items[i].Selected)
                    {
                        strPro_Designation += "1|";
                    }
                    else
                    {
                        strPro_Designation += "0|";
                    }
                }

                //关联商品.
                string strPro_RelatingProID = "0";
                try
                {
                    // The related-product select is hand-written, so it is read from Request. Its
                    // options post as repeated fields that Request joins with commas, such as
                    // "12,15".
                    strPro_RelatingProID = Request["selPro_RelatingProIDSelect"];
                }
                catch
                {
                    strPro_RelatingProID = "0";
                }
                // An empty selection is stored as "0". bindPro_RelatingProID maps that back to a
                // query matching no product.
                if (string.IsNullOrEmpty(strPro_RelatingProID))
                {
                    strPro_RelatingProID = "0";
                }

                //关联文章.
                string strPro_RelatingArtID = "0";
                try
                {
                    // Related articles are read the same way, as a comma-joined list of the posted
                    // option values.
                    strPro_RelatingArtID = Request["selPro_RelatingArtIDSelect"];
                }
                catch
                {
                    strPro_RelatingArtID = "0";
                }
                if (string.IsNullOrEmpty(strPro_RelatingArtID))
                {
                    // An empty article selection is stored as "0", like the product list.
                    strPro_RelatingArtID = "0";
                }


                //价格地区
                if (ClassID.Value != string.Empty && ClassID.Value != null)
                {
                    PelneLor.BLL.Provinces BLLProvinces = new PelneLor.BLL.Provinces();
                    // ClassID is a hidden field holding the chosen area's ID, and the area row is
                    // looked up by that ID.
                    List<PelneLor.Model.Provinces> ModelProvinces = BLLProvinces.GetListByColumn("ID", ClassID.Value);
                    // An unknown area ID leaves Pro_Area as it was on the model.
                    if (ModelProvinces.Count > 0)
                    {
                        // Pro_Area stores the area's parent path followed by its own ID. For
                        // example, parent path "0,1" and ID 5 give "0,1,5", which updateBind
                        // splits again on load.
                        model.Pro_Area = ModelProvinces[0].ParentPath + "," + ClassID.Value;
                    }
                }
                else
                {
                    // An empty ClassID clears the area.
                    model.Pro_Area = string.Empty;
                }
                //创建日期.
                DateTime dtPro_CreateTime = System.DateTime.Now;

                //修改日期.
                DateTime dtPro_UpdateTime = System.DateTime.Now;


                //点击量
                int intPro_onClicks = int.Parse(txtPro_onClicks.Text);

                //是否允许评论.
                int intPro_IsAllowComment = int.Parse(rblPro_IsAllowComment.SelectedValue);


                //销售量.
                int intPro_SaleNum = 0;

                //成本价格。
                decimal decPro_CostPrice = decimal.Parse(txtPro_CostPrice.Text);

                //自动上架.
                DateTime dtPro_AutoUp = txtPro_AutoUp.Date;

                //自动下架.
                DateTime dtPro_AutoDown = txtPro_AutoDown.Date;

                //是否自动上下架
                int intPro_IsAuto = int.Parse(rblPro_IsAuto.SelectedValue);

                // Edit mode keeps the original publisher from ViewState, while add mode uses the
                // current admin. A product that had no publisher stores an empty string, which
                // Convert.ToInt32 rejects.
                model.Pro_PutoutID = this.ViewState["Putout"] != null ? Convert.ToInt32(this.ViewState["Putout"].ToString()) : Convert.ToInt32(PowerTree.AdministrorManager.Get().AdminID);

                // With no ViewState entry, as in add mode, the publisher type is 0.
                model.Pro_PutoutTypeId = this.ViewState["PutoutTy"] != null ? Convert.ToInt32(this.ViewState["PutoutTy"].ToString()) : 0;
                //扩展属性字符串
                model.ProP_ID = spi;

                // The same "id,value|" string is stored in both ProP_ID and Pro_PValues.
                model.Pro_PValues = spi;

                //商品分类ID
                model.Pro_CID = str_Pro_ClassID;
                //品牌ID
                model.Brand_ID = intBrand_ID;

                //商品名称.
                model.Pro_Name = strPro_Name;


                //型号
                model.Pro_MOdel = strPro_MOdel;


                //货号
                model.Pro_NO = strPro_NO;

                //关键字
                model.Pro_KeyWord = strPro_KeyWord;

                //商品简介
                model.Pro_Description = strPro_Description;

                //商品价格

                model.Pro_ShopPrice = decPro_ShopPrice;

                //市场价格

                model.Pro_MarketPrice = decPro_MarketPrice;


                //会员折扣.
                model.Pro_RatingDiscount = strPro_RatingDiscount;

                //消耗游戏币
                model.Pro_VirtualCurrencies = decPro_VirtualCurrencies;


                //赠送积分.
                model.Pro_Integral = decPro_Integral;


                //缩略图                
                model.Pro_SmallImages = strSmallImages;


                //显示图
                model.Pro_MarkPic = strDateilImages;

                //商品描述
                model.Pro_Content = strPro_Content;

                //Meta关键字
                model.Pro_MetaKeywords = strPro_MetaKeywords;

                //Meta描述
                model.Pro_MetaDescription = strPro_MetaDescription;
                //Meta标题
                model.Pro_MetaTitle = strPro_MetaTitle;
                //重量
                model.Pro_Weight = decPro_Weight;

                //重量单位
                model.Pro_WeightUnit = intPro_WeightUnit;

                //库存.
                model.Pro_Stock = intPro_Stock;

                //商品单位ID
                model.ProU_ID = intProU_ID;

                //库存报警数目
                model.Pro_Alarm = intPro_Alarm;

                //最低购买数量.            
                model.Pro_AuditCount = intPro_AuditCount;


                //是否审核.                
                model.Pro_Audit = intPro_Audit;

                //销售状态            
                model.Pro_State = strPro_State;

                //商品指定状态                              
                model.Pro_Designation = strPro_Designation;

                //关联商品.
                model.Pro_RelatingProID = strPro_RelatingProID;


                //关联文章.
                model.Pro_RelatingArtID = strPro_RelatingArtID;

                //创建日期.
                model.Pro_CreateTime = dtPro_CreateTime;

                //修改日期.
                model.Pro_UpdateTime = dtPro_UpdateTime;


                //点击量
                model.Pro_onClicks = intPro_onClicks;


                //是否允许评论.
                model.Pro_IsAllowComment = intPro_IsAllowComment;

                //销售量.
                model.Pro_SaleNum = intPro_SaleNum;

                //成本价格。
                model.Pro_CostPrice = decPro_CostPrice;

                //自动上架.
                model.Pro_AutoUp = dtPro_AutoUp;


                //自动下架.
                model.Pro_AutoDown = dtPro_AutoDown;


                //是否自动上下架
                model.Pro_IsAuto = intPro_IsAuto;


                //销售方式
                model.Pro_SaleType = intSaleType;

                //积分价格
                model.Pro_IntegralPrice = decPro_IntegralPrice;




                //添加和修改
                if (string.IsNullOrEmpty(Request["ID"]))
                {
                    try
                    {
                        //添加商品
                        BLL.Create(model);
                        // The message includes a link back to Product.aspx for adding another
                        // product.
                        rel += "<li>添加商品信息成功。</li><li><a href=\"Product.aspx\" class=\"reshow\">继续添加</a></li>";
                    }
                    catch (Exception exp)
                    {
                        throw exp;
                    }
                }
                else
                {
                    try
                    {
                        //修改商品
                        model.Pro_ID = int.Parse(Request["ID"]);
                        // Pro_ID is taken from Request["ID"], which reads the query string or a
                        // posted field. A non-numeric value throws and is rethrown.
                        BLL.Amend(model);
                        rel += "<li>修改商品信息成功。</li><li><a href=\"Product.aspx\" class=\"reshow\">继续添加</a></li>";
                    }
                    catch (Exception exp)
                    {
                        throw exp;
                    }
                }
                // PageRight shows the accumulated messages in rel, including upload failures, and
                // then links to the list page.
                bp.PageRight(rel, "Product_List.aspx");
            }
        }
        #endregion
        /// <summary>
        /// 一级栏目赋值
        /// </summary>
        protected void firstClass(int CID)
        {
            // Top-level categories have father ID 0.
            List<PelneLor.Model.Pro_Categories> ProductInformationList = datam.GetListByColumn("ProC_FatherID", CID);
            //1. New a StringBuilder object
            StringBuilder sb_Options = new StringBuilder();
            //2.初始化分类
            sb_Options.Append("<select id=\"firstClass\" name=\"firstClass\" size=\"18\"  style=\"width:180px\" onchange=\"firstarry(this.value);OptionValue(this.value);\">");
            //3.从数据库中读取信息
            if (ProductInformationList.Count > 0)
            {
                foreach (var pinfo in ProductInformationList)
                {
                    // Each category costs one more query here, made only to choose between the two
                    // identical branches.
                    List<PelneLor.Model.Pro_Categories> ProductInformationList2 = datam.GetListByColumn("ProC_FatherID", Convert.ToInt32(pinfo.ProC_ID));
                    // Both branches write the same option, so leaf and parent categories look
                    // alike in the list.
                    if (ProductInformationList2.Count > 0)
                        sb_Options.Append("<option value=" + pinfo.ProC_ID + " >" + pinfo.ProC_CategroiesName + "</option>");
                    else
                        sb_Options.Append("<option value=" + pinfo.ProC_ID + " >" + pinfo.ProC_CategroiesName + "</option>");

                }
            }
            //4.加上结束标记
            sb_Options.Append("</select>");
            // The markup renders StairSelectList as the first picker column. Choosing an option
            // calls firstarry and OptionValue on the client.
            StairSelectList = sb_Options.ToString();

        }
        /// <summary>
        /// 二级及以上
        /// </summary>
        private void secondClass(int CID)
        {

            // An ID of 0 writes an empty body, so the client clears the next column.
            if (CID != 0)
            {
                List<PelneLor.Model.Pro_Categories> ProductInformationList = datam.GetListByColumn("ProC_FatherID", CID);
                StringBuilder sb_Options = new StringBuilder();
                // This column's onchange calls Secondarry. The third column's calls thirdarry.
                // These match the Option values Page_Load accepts for the next level.
                sb_Options.Append("<select id=\"secondClass\" name=\"secondClass\" size=\"18\"  style=\"width:180px\" onchange=\"Secondarry(this.value);OptionValue(this.value);\">");
                if (ProductInformationList.Count > 0)
                {
                    foreach (var pinfo in ProductInformationList)
                    {
                        List<PelneLor.Model.Pro_Categories> ProductInformationList2 = datam.GetListByColumn("ProC_FatherID", Convert.ToInt32(pinfo.ProC_ID));
                        if (ProductInformationList2.Count > 0)
                            sb_Options.Append("<option value=" + pinfo.ProC_ID + " >" + pinfo.ProC_CategroiesName + "</option>");
                        else
                            sb_Options.Append("<option value=" + pinfo.ProC_ID + " >" + pinfo.ProC_CategroiesName + "</option>");

                    }
                }
                sb_Options.Append("</select>");
                Response.Write(sb_Options.ToString());
            }
            else
            {
                Response.Write("");
            }


        }
        /// <summary>
        /// 三级及以上
        /// </summary>
        private void thirdClass(int CID)
        {

            if (CID != 0)
            {
                List<PelneLor.Model.Pro_Categories> ProductInformationList = datam.GetListByColumn("ProC_FatherID", CID);
                StringBuilder sb_Options = new StringBuilder();
                // Same as secondClass, one level down. Its onchange thirdarry leads to fourClass.
                sb_Options.Append("<select id=\"thirdClass\" name=\"thirdClass\" size=\"18\"  style=\"width:180px\" onchange=\"thirdarry(this.value);OptionValue(this.value);\">");
                if (ProductInformationList.Count > 0)
                {
                    foreach (var pinfo in ProductInformationList)
                    {
                        List<PelneLor.Model.Pro_Categories> ProductInformationList2 = datam.GetListByColumn("ProC_FatherID", Convert.ToInt32(pinfo.ProC_ID));
                        if (ProductInformationList2.Count > 0)
                            sb_Options.Append("<option value=" + pinfo.ProC_ID + " >" + pinfo.ProC_CategroiesName + "</option>");
                        else
                            sb_Options.Append("<option value=" + pinfo.ProC_ID + " >" + pinfo.ProC_CategroiesName + "</option>");
                    }
                }
                sb_Options.Append("</select>");
                Response.Write(sb_Options.ToString());
            }
            else
            {
                Response.Write("");
            }

        }

        /// <summary>
        /// 四级及以上                  
        /// </summary>
        private void fourClass(int CID)
        {

            if (CID != 0)
            {
                // Holds the indent for one option and is rebuilt for each category.
                string Str_MemberLeavel = "";
                //根据id查询出该类的路径，根据路径查询该类以下所有的类。
                List<PelneLor.Model.Pro_Categories> ProductInformationList_old = datam.GetId(CID);
                // Children are found by their parent path, which is this category's own path plus
                // its ID. For example, path "0,3" with ID 7 gives "0,3,7".
                string path = ProductInformationList_old[0].ProC_ParentPath.ToString() + "," + ProductInformationList_old[0].ProC_ID.ToString();
                // QuickSearch on the path returns every descendant, not only direct children. The
                // list is therefore a flattened subtree.
                List<PelneLor.Model.Pro_Categories> ProductInformationList = datam.QuickSearch("ProC_ParentPath", path);
                StringBuilder sb_Options = new StringBuilder();
                // This select reuses the id "thirdClass" and posts only OptionValue. It is the
                // last level the picker renders.
                sb_Options.Append("<select id=\"thirdClass\" name=\"thirdClass\" size=\"18\" onchange=\"OptionValue(this.value);\" style=\"width:180px\">");
                if (ProductInformationList.Count > 0)
                {

                    foreach (var pinfo in ProductInformationList)
                    {
                        // The indent is reset so that each option gets only its own depth.
                        Str_MemberLeavel = "";
                        string[] pd1 = pinfo.ProC_ParentPath.ToString().Split(',');
                        // The indent is two spaces for each path segment after the first. For
                        // example, a parent path of "0,3,7" gives two indents.
                        for (int j = 1; j < pd1.Length; j++)
                        {
                            Str_MemberLeavel += "&nbsp;&nbsp;";
                        }
                        // Option values are bare category IDs, and the indent is placed before the
                        // name.
                        sb_Options.Append("<option value=" + pinfo.ProC_ID + " >" + Str_MemberLeavel + pinfo.ProC_CategroiesName + "</option>");
                    }

                }
                sb_Options.Append("</select>");
                Response.Write(sb_Options.ToString());
            }
            else
            {
                Response.Write("");
            }

        }

        /// <summary>
        /// 判断该分类下是否还有子分类
        /// </summary>
        /// <param name="CID"></param>
        private void Vali(int CID)
        {
            List<PelneLor.Model.Pro_Categories> ProductInformationList = datam.GetListByColumn("ProC_FatherID", CID);
            // "true" means the category has children. The client uses this to tell whether a leaf
            // was picked.
            if (ProductInformationList.Count > 0)
            {
                Response.Write("true");
            }
            else
            {
                Response.Write("false");
            }

        }



        /// <summary>
        ///  获取所有会员级别，，先根据rank_points排序，在循环保存会员级别的折扣
        /// </summary>
        public void rankPriceListString()
        {
            // Member ranks are read fresh on each first load.
            PelneLor.BLL.MemberRand brand = new PelneLor.BLL.MemberRand();
            List<PelneLor.Model.MemberRand> List_MemberRand = brand.GetAll();
            if (List_MemberRand.Count > 0)
            {
                var sb_Options = new StringBuilder();
                sb_Options.Append("<table>");
                // One row per rank, in GetAll's order. Each row has a text box preset to -1 and a
                // hidden rank ID.
                foreach (var var in List_MemberRand)
                {

                    // Every rank row posts fields with the same names, txtPro_RatingDiscount and
                    // RatingID. They reach the server as two comma lists in row order, which is
                    // how btnAdd_Click builds "ids|values".
                    sb_Options.Append("<tr><td align=\"right\">" + Convert.ToString(var.Rank_name) + "价：</td><td  align=\"left\"><input type=\"text\" value=\"-1\" name=\"txtPro_RatingDiscount\" /><input id=\"RatingID\" name=\"RatingID\" type=\"hidden\" value=\"" + Convert.ToString(var.Rank_ID) + "\" /></td></tr>");
                }

                sb_Options.Append("</table>");
                // The markup renders this table inside the form, so its fields are posted on save.
                rankPriceList = sb_Options.ToString();

            }
            else
            {
                // With no ranks, the form posts no RatingID or txtPro_RatingDiscount fields.
                rankPriceList = "您尚未添加会员等级";
            }
        }
        /// <summary>
        /// 绑定商品单位
        /// </summary>
        private void bindddlProU_ID()
        {
            PelneLor.BLL.Pro_Unit BLLPro_Unit = new PelneLor.BLL.Pro_Unit();
            try
            {
                // GetAll runs twice: once for the count and once as the data source.
                if (BLLPro_Unit.GetAll().Count > 0)
                {
                    ddlProU_ID.DataSource = BLLPro_Unit.GetAll();
                    ddlProU_ID.DataTextField = "ProU_Name";
                    ddlProU_ID.DataValueField = "ProU_ID";
                    ddlProU_ID.DataBind();
                }
                else
                {
                    // The placeholder has value "0", so the save's Convert.ToInt32 on
                    // SelectedValue gets 0 when no units exist.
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
        protected string Province_ID;
        /// <summary>
        /// Returns the Province_city text of the area with this ID, or an empty string when none
        /// matches.
        /// </summary>
        protected string fillArea(int id)
        {
            PelneLor.BLL.Provinces proData = new PelneLor.BLL.Provinces();
            var models = proData.GetListByColumn("ID", id);
            if (models.Count > 0)
            {
                return models[0].Province_city.ToString();
            }
            else return string.Empty;
        }

        #region
        public string proClass_ID;

        private void updateBind()
        {
            // Request["ID"] also reads form fields, so a posted ID switches the page into edit
            // mode.
            if (!string.IsNullOrEmpty(Request["ID"]))
            {
                // Request["ID"] must be an integer here, or int.Parse throws FormatException.
                int id = int.Parse(Request["ID"]);
                // The ID is also written into the productID hidden field and pro_Id1 for the
                // markup.
                productID.Value = id.ToString();
                pro_Id1 = id.ToString();
                Shop1.Text = "商品所属分类：";
                //已添加商品信息.
                List<PelneLor.Model.Product> p_m = this.BLL.GetId(id);





                if (p_m.Count > 0)
                {
                    // The edit caption is used for both commandName and the button text.
                    commandName = "修 改";
                    btnAdd.Text = "修 改";

                    // model is replaced by the stored product. btnAdd_Click runs on a later
                    // request, where this field starts fresh.
                    model = this.BLL.GetIdModel(id);

                    // An area is shown only when one is stored.
                    if (model.Pro_Area != string.Empty && model.Pro_Area != null)
                    {
                        string[] a = model.Pro_Area.Split(',');
                        // The last element of the stored path is the chosen area's own ID.
                        tbAddress.Text = fillArea(Convert.ToInt32(a[a.Length - 1]));
                        ClassID.Value = a[a.Length - 1];
                    }


                    //绑定产品参数及绑定值
                    if (!string.IsNullOrEmpty(model.Pro_CID) && !string.IsNullOrEmpty(model.Pro_PValues))
                    {
                        // If either value is empty, pro_Pro_PValues keeps its default prompt.
                        bindPro_PValues(model.Pro_CID, model.Pro_PValues);
                    }
                    proClass_ID = model.Pro_CID;

                    //绑定商品分类名称
                    string AA = "";
                    if (!string.IsNullOrEmpty(proClass_ID))
                    {
                        // The stored category ID must be an integer for Convert.ToInt32.
                        PelneLor.Model.Pro_Categories PM = GetPro_c(Convert.ToInt32(proClass_ID));
                        AA = PM.ProC_CategroiesName;
                        // The loop walks up through parent IDs, prefixing each name with "__". For
                        // example, it can build "Root__Child__Leaf".
                        while (PM.ProC_CategroiesID != 0 && PM.ProC_CategroiesID != null)
                        {
                            // A missing parent comes back from GetPro_c with ID -10 and a null
                            // parent ID, which ends the loop.
                            PM = GetPro_c(Convert.ToInt32(PM.ProC_CategroiesID));
                            // Each parent's name goes in front, so the root ends up first.
                            string a_ = PM.ProC_CategroiesName + "__";
                            AA = a_ + AA;
                        }

                    }
                    // A category whose parent ID is 0 shows only its own name.
                    StairLabel.Text = AA;

                    // Province_ID holds the full stored area path for the markup.
                    Province_ID = model.Pro_Area;
                    //修改时，绑定品牌
                    bindBrand_ID(Convert.ToString(model.Pro_CID), Convert.ToString(model.Brand_ID));




                    //商品名称
                    txtPro_Name.Text = model.Pro_Name;

                    //型号
                    txtPro_MOdel.Text = model.Pro_MOdel;

                    //货号
                    txtPro_NO.Text = model.Pro_NO;

                    //关键字
                    txtPro_KeyWord.Text = model.Pro_KeyWord;

                    //商品简介
                    txtPro_Description.Text = model.Pro_Description;

                    //市场价格
                    txtPro_MarketPrice.Text = Convert.ToString(model.Pro_MarketPrice);

                    //销售方式
                    ddlSaleType.SelectedValue = Convert.ToString(model.Pro_SaleType);
                    // saleType carries the stored sale type as a string for the markup.
                    saleType = Convert.ToString(model.Pro_SaleType);

                    //商品价格
                    txtPro_ShopPrice.Text = Convert.ToString(model.Pro_ShopPrice);

                    //购买该商品可获得的积分
                    txtPro_IntegralPrice.Text = Convert.ToString(model.Pro_IntegralPrice);


                    #region 会员价格
                    //会员价格.
                    //绑定会员级别
                    PelneLor.BLL.MemberRand brand = new PelneLor.BLL.MemberRand();
                    List<PelneLor.Model.MemberRand> List_MemberRand = brand.GetAll();
                    if (List_MemberRand.Count > 0)
                    {
                        StringBuilder sb_Options = new StringBuilder();
                        sb_Options.Append("<table>");

                        //分割[2|3|1,3,-1,2000|0,1]
                        string[] ModelRatingDiscount = model.Pro_RatingDiscount.Split('|');
                        // A stored string with no "|" makes index 1 throw, and that exception is
                        // rethrown.
                        string[] numRank = ModelRatingDiscount[1].Split(',');//[3,-1,2000,0]
                        // Example: a stored "1,2|5,-1" gives ranks [1,2] and values [5,-1], so
                        // rank 1 shows 5 and rank 2 shows -1. A value list shorter than the ID
                        // list makes numRank[m] throw, and that exception is rethrown.
                        string[] idRank = ModelRatingDiscount[0].Split(',');//[0,1,2]
                        bool menberrankbool = false;
                        foreach (var var in List_MemberRand)
                        {
                            try
                            {
                                menberrankbool = false;
                                // Rank IDs are compared as strings against each stored ID in
                                // order.
                                for (int m = 0; m < idRank.Length; m++)
                                {
                                    if (idRank[m].ToString() == var.Rank_ID.ToString())//如果会员等级ID等于当前商品的会员等级IDROW
                                    {
                                        // The same rank ID appearing twice in the stored list
                                        // produces two rows for that rank.
                                        sb_Options.Append("<tr><td align=\"right\">" + Convert.ToString(var.Rank_name) + "价：</td><td  align=\"left\"><input type=\"text\" value=\"" + numRank[m] + "\" name=\"txtPro_RatingDiscount\" /><input id=\"RatingID\" name=\"RatingID\" type=\"hidden\" value=\"" + Convert.ToString(var.Rank_ID) + "\" /></td></tr>");
                                        menberrankbool = true;
                                    }
                                }
                                if (!menberrankbool)
                                {
                                    // Ranks with no stored value show -1, the same default the add
                                    // form uses.
                                    sb_Options.Append("<tr><td align=\"right\">" + Convert.ToString(var.Rank_name) + "价：</td><td  align=\"left\"><input type=\"text\" value=\"-1\" name=\"txtPro_RatingDiscount\" /><input id=\"RatingID\" name=\"RatingID\" type=\"hidden\" value=\"" + Convert.ToString(var.Rank_ID) + "\" /></td></tr>");
                                }

                            }
                            catch (Exception exp)
                            {
                                // Rethrowing stops the whole edit load, not only this rank row.
                                throw exp;
                            }
                        }

                        sb_Options.Append("</table>");
                        rankPriceList = sb_Options.ToString();

                    }
                    else
                    {
                        rankPriceList = "您尚未添加会员等级";
                    }


                    #endregion
                    //返回消费游戏币
                    txtPro_VirtualCurrencies.Text = Convert.ToString(model.Pro_VirtualCurrencies);

                    //赠送积分.
                    txtPro_Integral.Text = Convert.ToString(model.Pro_Integral);

                    //保存的小图片地址
                    this.ViewState["proSmallImg"] = model.Pro_SmallImages;

                    //保存的大图片地址
                    this.ViewState["ProDetailImg"] = model.Pro_MarkPic;


                    //商品描述
                    txtPro_Content.Value = model.Pro_Content;

                    //Meta关键字
                    txtPro_MetaKeywords.Text = model.Pro_MetaKeywords;

                    //Meta描述
                    txtPro_MetaDescription.Text = model.Pro_MetaDescription;

                    //Meta标题
                    txtPro_MetaTitle.Text = model.Pro_MetaTitle;

                    //重量
                    txtPro_Weight.Text = Convert.ToString(model.Pro_Weight);

                    //重量单位
                    ddlPro_WeightUnit.SelectedValue = Convert.ToString(model.Pro_WeightUnit);

                    //库存.
                    txtPro_Stock.Text = Convert.ToString(model.Pro_Stock);


                    //商品单位ID
                    ddlProU_ID.SelectedValue = Convert.ToString(model.ProU_ID);

                    //库存报警数目
                    txtPro_Alarm.Text = Convert.ToString(model.Pro_Alarm);

                    //最低购买数量.
                    txtPro_AuditCount.Text = Convert.ToString(model.Pro_AuditCount);

                    //是否审核.
                    ddlPro_Audit.SelectedValue = Convert.ToString(model.Pro_Audit);


                    //销售状态
                    string[] Pro_State = model.Pro_State.Split('|');
                    // Split leaves a trailing empty element after the last "|". It never equals
                    // "1", so the extra index is not used to reach cblPro_State.Items.
                    for (int i = 0; i < Pro_State.Length; i++)
                    {
                        if (Pro_State[i] == "1")
                        {
                            cblPro_State.Items[i].Selected = true;
                        }
                    }

                    //商品指定状态
                    string[] Pro_Designation = model.Pro_Designation.Split('|');
                    // A stored string with more "1" flags than there are items throws
                    // ArgumentOutOfRangeException. This holds for both checkbox lists.
                    for (int j = 0; j < Pro_Designation.Length; j++)
                    {
                        if (Pro_Designation[j] == "1")
                        {
                            cblPro_Designation.Items[j].Selected = true;
                        }

                    }


                    //绑定关联商品.
                    if (!string.IsNullOrEmpty(model.Pro_RelatingProID))
                    {
                        // Related products are bound only when a value is stored. Otherwise
                        // Pro_RelatingProID keeps its empty default select.
                        bindPro_RelatingProID(model.Pro_RelatingProID);
                    }
                    // Related articles are bound even when nothing is stored.
                    bindPro_RelatingArtID(model.Pro_RelatingArtID);

                    //绑定相册图片列表.
                    imgList(model.Pro_ID);

                    //点击量
                    txtPro_onClicks.Text = Convert.ToString(model.Pro_onClicks);

                    //是否允许评论.
                    rblPro_IsAllowComment.SelectedValue = Convert.ToString(model.Pro_IsAllowComment);

                    //成本价格。
                    txtPro_CostPrice.Text = Convert.ToString(model.Pro_CostPrice);

                    //自动上架.
                    txtPro_AutoUp.Date = (DateTime)model.Pro_AutoUp;

                    //自动下架.
                    txtPro_AutoDown.Date = (DateTime)model.Pro_AutoDown;

                    //是否自动上下架
                    rblPro_IsAuto.SelectedValue = Convert.ToString(model.Pro_IsAuto);

                    // HtmlImage resolves the "~/" prefix to the application root when it renders.
                    Smallimg.Src = "~/" + model.Pro_SmallImages;
                    lbbig.Visible = true;
                    waterimg.Src = "~/" + model.Pro_MarkPic;
                    lbSmall.Visible = true;

                    this.ViewState["Putout"] = model.Pro_PutoutID == null ? string.Empty : model.Pro_PutoutID.ToString();

                    // The publisher type is carried the same way. A null becomes an empty string,
                    // and Convert.ToInt32 rejects that on save.
                    this.ViewState["PutoutTy"] = model.Pro_PutoutTypeId == null ? string.Empty : model.Pro_PutoutTypeId.ToString();

                }
                else
                {
                    // Passing true ends the response, so the rest of Page_Load does not run for a
                    // missing product.
                    Response.Redirect("../Succeed/Error.aspx?Key=对不起,该商品不存在", true);
                }
            }
        }
        #endregion
        #region 商品关联 独立使用手写方式


        /// <summary>
        /// 关联商品
        /// </summary>
        /// <param name="ProID">商品ID</param>
        public void bindPro_RelatingProID(string ProID)
        {
            StringBuilder sb_Options = new StringBuilder();

            // The select name matches the field btnAdd_Click reads back as
            // selPro_RelatingProIDSelect.
            sb_Options.Append("<select name=\"selPro_RelatingProIDSelect\" size=\"14\" multiple=\"multiple\" style=\"width: 98%\">");
            try
            {
                //只保留数字ID
                string safeIds = "";
                // Only whole-number parts are kept, because the list is placed directly in the SQL
                // IN clause. For example, "3, x,5" becomes "3,5".
                foreach (string idPart in ProID.Split(','))
                {
                    int idValue;
                    if (int.TryParse(idPart.Trim(), out idValue))
                    {
                        safeIds += (safeIds.Length > 0 ? "," : "") + idValue.ToString();
                    }
                }
                if (safeIds.Length == 0)
                {
                    // An empty list becomes "0", so the IN clause stays valid and returns nothing.
                    safeIds = "0";
                }

                PelneLor.BLL.Product product = new PelneLor.BLL.Product();
                // Only Pro_ID and Pro_Name are selected, with the highest IDs first.
                DataSet ds = product.GetSearchKey(0, "Pro_ID,Pro_Name", "PelneLor_Product", "Pro_ID in (" + safeIds + ")", "Pro_ID desc");
                DataTable dt = ds.Tables[0];

                if (dt.Rows.Count > 0)
                {

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Each option's value is the product ID and its text is the product name.
                        sb_Options.Append("<option value=\"" + ds.Tables[0].Rows[i]["Pro_ID"].ToString() + "\">" + ds.Tables[0].Rows[i]["Pro_Name"].ToString() + "</option>");

                    }
                    sb_Options.Append("</select>");
                    Pro_RelatingProID = sb_Options.ToString();
                }
                else
                {
                    sb_Options.Append("</select>");
                    Pro_RelatingProID = sb_Options.ToString();
                }

            }
            catch (Exception exp)
            {
                // On any error, the exception text becomes a single option with value 0, so the
                // select still closes.
                sb_Options.Append("<option value=\"0\">程序出错，详细信息：" + exp.ToString() + "</option>");
                sb_Options.Append("</select>");
                Pro_RelatingProID = sb_Options.ToString();
            }

        }

        /// <summary>
        /// 关联文章
        /// </summary>        
        public void bindPro_RelatingArtID(string ArtID)
        {
            StringBuilder sb_Options = new StringBuilder();
            // The name matches the field btnAdd_Click reads as selPro_RelatingArtIDSelect.
            sb_Options.Append("<select name=\"selPro_RelatingArtIDSelect\" size=\"14\" multiple=\"multiple\" style=\"width: 98%\">");
            try
            {
                string keyWord = Request.QueryString["keyWord"];//搜索历史记录

                PelneLor.BLL.VelvilixArticle articlebll = new PelneLor.BLL.VelvilixArticle();

                DataSet ds = articlebll.searchArticle("", ArtID, 0);

                DataTable dt = ds.Tables[0];

                if (dt.Rows.Count > 0)
                {

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Column 0 of searchArticle's first table is the option value, and column
                        // 1 is the shown text.
                        sb_Options.Append("<option value=\"" + ds.Tables[0].Rows[i][0].ToString() + "\">" + ds.Tables[0].Rows[i][1].ToString() + "</option>");

                    }
                    sb_Options.Append("</select>");
                    Pro_RelatingArtID = sb_Options.ToString();
                }
                else
                {
                    sb_Options.Append("</select>");
                    Pro_RelatingArtID = sb_Options.ToString();
                }
            }
            catch
            {
                // On any error, an empty select is produced, with no detail.
                sb_Options.Append("</select>");
                Pro_RelatingArtID = sb_Options.ToString();
            }


        }

        public void bindBrand_ID(string cID, string bID)
        {
            // A brand ID of 0 means no brand was set. The list is not built, so the form then
            // posts no ddlBrand_ID, and the save stores 0.
            if (bID == "0")
            {
                pro_Brand_ID = "该商品无品牌";
            }
            else
            {
                StringBuilder sb_Options = new StringBuilder();
                try
                {
                    PelneLor.BLL.Pro_Brand brand = new PelneLor.BLL.Pro_Brand();
                    // Brands tied to the product's category are tried first.
                    List<PelneLor.Model.Pro_Brand> pro_bs = brand.GetModelByClssID(cID);//绑定栏目

                    if (pro_bs.Count > 0)
                    {
                        sb_Options.Append("<select name=\"ddlBrand_ID\" id=\"ddlBrand_ID\">");
                        foreach (PelneLor.Model.Pro_Brand brandRow in pro_bs)
                        {
                            PelneLor.Model.Pro_Brand modelRow = brandRow;
                            // brandLeavel is called once per brand to choose the indent.
                            int Leavel = brand.brandLeavel(modelRow.Brand_ID);
                            sb_Options.Append("<option value=\"" + modelRow.Brand_ID + "\"");
                            // The stored brand is preselected by comparing IDs as strings.
                            if (Convert.ToString(modelRow.Brand_ID) == bID)
                            {
                                sb_Options.Append(" selected=\"selected\" ");
                            }
                            // Level 1 gets no indent, level 2 gets two non-breaking spaces, and
                            // deeper levels get four.
                            if (Leavel == 1)
                            {
                                sb_Options.Append(">" + HttpUtility.HtmlEncode(modelRow.Brand_Name) + "</option>");
                            }
                            else if (Leavel == 2)
                            {
                                sb_Options.Append(">&nbsp;&nbsp;" + HttpUtility.HtmlEncode(modelRow.Brand_Name) + "</option>");
                            }
                            else
                            {
                                sb_Options.Append(">&nbsp;&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(modelRow.Brand_Name) + "</option>");
                            }
                        }
                        sb_Options.Append("</select>");
                        pro_Brand_ID = sb_Options.ToString();
                    }
                    else
                    {
                        // When the category has no brands of its own, only brands tied to no
                        // category are offered.
                        List<PelneLor.Model.Pro_Brand> pro_bs1 = brand.GetAll();//绑定栏目

                        if (pro_bs1.Count > 0)
                        {
                            sb_Options.Append("<select name=\"ddlBrand_ID\" id=\"ddlBrand_ID\">");
                            foreach (PelneLor.Model.Pro_Brand brandRow in pro_bs1)
                            {
                                PelneLor.Model.Pro_Brand modelRow = brandRow;
                                int Leavel = brand.brandLeavel(modelRow.Brand_ID);
                                if (modelRow.Brand_ProCategoriesID == string.Empty || modelRow.Brand_ProCategoriesID == null)
                                {
                                    sb_Options.Append("<option value=\"" + modelRow.Brand_ID + "\"");
                                    if (Convert.ToString(modelRow.Brand_ID) == bID)
                                    {
                                        sb_Options.Append(" selected=\"selected\" ");
                                    }
                                    if (Leavel == 1)
                                    {
                                        sb_Options.Append(">" + HttpUtility.HtmlEncode(modelRow.Brand_Name) + "</option>");
                                    }
                                    else if (Leavel == 2)
                                    {
                                        sb_Options.Append(">&nbsp;&nbsp;" + HttpUtility.HtmlEncode(modelRow.Brand_Name) + "</option>");
                                    }
                                    else
                                    {
                                        sb_Options.Append(">&nbsp;&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(modelRow.Brand_Name) + "</option>");
                                    }

                                }

                            }
                            sb_Options.Append("</select>");
                            pro_Brand_ID = sb_Options.ToString();
                        }

                        else
                        {
                            // With no brands at all, a text message replaces the select, so no
                            // ddlBrand_ID is posted.
                            sb_Options.Append("该商品无品牌");
                            pro_Brand_ID = sb_Options.ToString();
                        }
                    }

                }
                catch (Exception exp)
                {
                    // The exception text is shown in place of the brand list.
                    sb_Options.Append("程序错误，详细信息：" + exp.ToString());
                    pro_Brand_ID = sb_Options.ToString();
                }
            }
        }

        /// <summary>
        /// 商品参数
        /// </summary>
        /// <param name="pID"></param>
        public void bindPro_PValues(string cID, string pID)
        {
            // sb_Options collects the visible rows and sb_Options1 the hidden hdparmName fields.
            // Every outcome, errors included, joins both into pro_Pro_PValues.
            StringBuilder sb_Options = new StringBuilder();
            StringBuilder sb_Options1 = new StringBuilder();
            try
            {
                PelneLor.BLL.PelneLor_ProProperty BLLProProperty = new PelneLor.BLL.PelneLor_ProProperty();

                // The category's properties are loaded by its ID string.
                List<PelneLor.Model.PelneLor_ProProperty> listProProperty = BLLProProperty.GetModelByClssID(cID);

                if (listProProperty.Count > 0)
                {
                    try
                    {
                        sb_Options.Append("<table>");
                        // For example, "5,red|8,XL|" splits into "5,red", "8,XL" and a trailing
                        // empty slot. The first property gets the pair for 5, the second the pair
                        // for 8.
                        string[] ModelPValues = pID.Split('|');
                        int i = 0;
                        foreach (var ModelProProperty in listProProperty)
                        {
                            string[] ss = null;
                            try
                            {
                                // Stored pairs are matched to properties by position, not by ID.
                                // If the category's property list changes order, stored values no
                                // longer line up. A missing slot falls back to "0,0", which never
                                // matches a real ID.
                                ss = ModelPValues[i].Split(',');
                            }
                            catch
                            {
                                ss = "0,0".Split(',');
                            }

                            // Type 1 renders a select, 2 radios, 3 checkboxes, 4 a text box and 5
                            // a textarea. Any other type renders nothing and adds no hdparmName
                            // field, but i still advances.
                            switch (ModelProProperty.ProP_Type)
                            {

                                case 1:
                                    {
                                        //显示数据.
                                        sb_Options.Append("<tr>");
                                        sb_Options.Append("<td align=\"right\">");
                                        sb_Options.Append(ModelProProperty.ProP_Filed + "：");
                                        sb_Options.Append("</td>");
                                        sb_Options.Append("<td align=\"left\">");
                                        // The field is named by the property ID, the same name
                                        // btnAdd_Click reads back with Request[stringName].
                                        sb_Options.Append("<select name=\"" + ModelProProperty.ProP_ID + "\" id=\"" + ModelProProperty.ProP_ID + "\">");
                                        // Property values are stored one per line. Lines split on
                                        // '\n' keep any trailing '\r', and that '\r' also becomes
                                        // part of the option value.
                                        string[] ProPValue = ModelProProperty.ProP_Value.Split('\n');
                                        foreach (string sRow in ProPValue)
                                        {
                                            string AttrValue = sRow;
                                            sb_Options.Append("<option value=\"" + AttrValue + "\"");
                                            // An option is preselected only when the stored pair's
                                            // ID equals this property's ID and the stored value
                                            // equals the option text exactly.
                                            if (ss[0] == Convert.ToString(ModelProProperty.ProP_ID) && ss[1] == AttrValue)
                                            {
                                                sb_Options.Append(" selected=\"selected\" ");
                                            }
                                            sb_Options.Append(">" + AttrValue + "</option>");
                                        }
                                        sb_Options.Append("</select>");
                                        sb_Options.Append("</td>");
                                        sb_Options.Append("</tr>");

                                        // This hidden field is what btnAdd_Click reads back as
                                        // "hdparmName" to know which form fields hold property
                                        // values. Every property type must emit it, or its value
                                        // is dropped on save.
                                        sb_Options1.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + ModelProProperty.ProP_ID + "\" />");

                                    }
                                    break;
                                case 2:
                                    {
                                        sb_Options.Append("<tr>");
                                        sb_Options.Append("<td align=\"right\">");
                                        sb_Options.Append(ModelProProperty.ProP_Filed + "：");
                                        sb_Options.Append("</td>");
                                        sb_Options.Append("<td align=\"left\">");
                                        string[] AValue = ModelProProperty.ProP_Value.Split('\n');
                                        foreach (string AttrValueRow in AValue)
                                        {
                                            string AttrValue = AttrValueRow;
                                            // All radios of one property share its ID as name, so
                                            // only one value is posted.
                                            sb_Options.Append("<input type=\"radio\" name=\"" + ModelProProperty.ProP_ID + "\" value=\"" + AttrValue + "\"");
                                            if (ss[0] == Convert.ToString(ModelProProperty.ProP_ID) && ss[1] == AttrValue)
                                            {
                                                sb_Options.Append(" checked=\"checked\" ");
                                            }
                                            sb_Options.Append("/>" + AttrValue);
                                        }
                                        sb_Options.Append("</td>");
                                        sb_Options.Append("</tr>");

                                        sb_Options1.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + ModelProProperty.ProP_ID + "\" />");
                                    }
                                    break;
                                case 3:
                                    {
                                        sb_Options.Append("<tr>");
                                        sb_Options.Append("<td align=\"right\">");
                                        sb_Options.Append(ModelProProperty.ProP_Filed + "：");
                                        sb_Options.Append("</td>");
                                        sb_Options.Append("<td align=\"left\">");
                                        string[] AValue = ModelProProperty.ProP_Value.Split('\n');
                                        foreach (string AttrValueRow in AValue)
                                        {
                                            string AttrValue = AttrValueRow;
                                            // All checkboxes of one property share its ID as name.
                                            sb_Options.Append("<input type=\"checkbox\" name=\"" + ModelProProperty.ProP_ID + "\" value=\"" + AttrValue + "\"");
                                            if (ss[0] == Convert.ToString(ModelProProperty.ProP_ID) && ss[1] == AttrValue)
                                            {
                                                sb_Options.Append(" checked=\"checked\" ");
                                            }
                                            sb_Options.Append(" />" + AttrValue);
                                        }
                                        sb_Options.Append("</td>");
                                        sb_Options.Append("</tr>");
                                        sb_Options1.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + ModelProProperty.ProP_ID + "\" />");
                                    }
                                    break;
                                case 4:
                                    {
                                        sb_Options.Append("<tr>");
                                        sb_Options.Append("<td align=\"right\">");
                                        sb_Options.Append(ModelProProperty.ProP_Filed + "：");
                                        sb_Options.Append("</td>");
                                        sb_Options.Append("<td align=\"left\">");
                                        sb_Options.Append("<input type=\"text\" name=\"" + ModelProProperty.ProP_ID + "\"");
                                        // The text box shows the stored value whenever the stored
                                        // pair's ID matches, whatever that value is.
                                        if (ss[0] == Convert.ToString(ModelProProperty.ProP_ID))
                                        {
                                            sb_Options.Append(" value=\"" + ss[1] + "\" ");
                                        }
                                        sb_Options.Append("  />");
                                        sb_Options.Append("</td>");
                                        sb_Options.Append("</tr>");
                                        sb_Options1.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + ModelProProperty.ProP_ID + "\" />");
                                    }
                                    break;
                                case 5:
                                    {
                                        sb_Options.Append("<tr>");
                                        sb_Options.Append("<td align=\"right\">");
                                        sb_Options.Append(ModelProProperty.ProP_Filed + "：");
                                        sb_Options.Append("</td>");
                                        sb_Options.Append("<td align=\"left\">");
                                        sb_Options.Append("<textarea name=\"" + ModelProProperty.ProP_ID + "\" cols=\"23\" rows=\"6\"");
                                        if (ss[0] == Convert.ToString(ModelProProperty.ProP_ID))
                                        {
                                            // A textarea ignores the value attribute, so the
                                            // stored text is not shown in the box.
                                            sb_Options.Append(" value=\"" + ss[1] + "\" ");
                                        }
                                        sb_Options.Append("></textarea>");
                                        sb_Options.Append("</td>");
                                        sb_Options.Append("</tr>");
                                        sb_Options1.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + ModelProProperty.ProP_ID + "\" />");
                                    }
                                    break;
                            }

                            // i advances once per property, keeping the position pairing with the
                            // stored list.
                            i++;
                        }
                        sb_Options.Append("</table>");
                        // The hidden hdparmName fields follow the table, one per rendered
                        // property.
                        pro_Pro_PValues = sb_Options.ToString() + sb_Options1.ToString();
                    }
                    catch (Exception exp)
                    {
                        sb_Options.Append("查询扩展属性时出错，详细信息：" + exp.ToString());
                        pro_Pro_PValues = sb_Options.ToString() + sb_Options1.ToString();
                    }
                }
                else
                {
                    // With no properties, no hdparmName fields are emitted, so a later save stores
                    // "0,0".
                    sb_Options.Append("该商品没有扩展属性");
                    pro_Pro_PValues = sb_Options.ToString() + sb_Options1.ToString();
                }
            }
            catch (Exception exp)
            {
                sb_Options.Append("程序错误，详细信息" + exp.ToString());
                pro_Pro_PValues = sb_Options.ToString() + sb_Options1.ToString();
            }


        }


        /// <summary>
        /// 添加或修改时根据商品ID查询相册图片列表
        /// </summary>
        /// <param name="proID">商品ID</param>
        public void imgList(int proID)
        {
            // proID is an int, so the WHERE text holds only digits.
            string strWhere = " Pro_ID=" + proID;
            StringBuilder sb_Options = new StringBuilder();

            PelneLor.BLL.PelneLor_ProGallery Bll_ProGallery = new PelneLor.BLL.PelneLor_ProGallery();
            // GetList returns a DataSet whose first table holds the gallery rows.
            DataSet dsPro = Bll_ProGallery.GetList(strWhere);

            if (dsPro.Tables[0].Rows.Count > 0)
            {
                int num = 0;
                sb_Options.Append("<table>");
                sb_Options.Append("<tr>");
                foreach (DataRow drPro in dsPro.Tables[0].Rows)
                {
                    // The page sits two folders below the site root, so "../../" reaches the
                    // stored site-relative path. The title box is named img{ProG_ID}Info, and the
                    // delete and edit handlers receive the gallery ID and the product ID.
                    sb_Options.Append("<td algin=\"center\"><img width=\"100px\" height=\"100px\" src=\"../../" + drPro["ProG_ImageAddress"] + "\" /><br /><input type=\"text\" style=\"width:100px\" class=\"imgTxt\" name=\"img" + drPro["ProG_ID"] + "Info\" id=\"img" + drPro["ProG_ID"] + "Info\" value=\"" + HttpUtility.HtmlEncode(Convert.ToString(drPro["prog_title"])) + "\" /><br /><span onclick=\"delProImgList(" + drPro["ProG_ID"] + "," + drPro["Pro_ID"] + ");\"  style=\"cursor:hand;width:45px\" >删除</span>&nbsp;&nbsp;<span onclick=\"editProImgList(" + drPro["ProG_ID"] + "," + drPro["Pro_ID"] + ",'img" + drPro["ProG_ID"] + "Info');\" style=\"cursor:hand;width:45px\">修改描述</span></td>");
                    num++;
                    // Every seventh picture starts a new table row.
                    if (num % 7 == 0)
                    {
                        // For example, exactly 7 pictures close the row after the seventh picture
                        // and leave an empty <tr></tr> at the end.
                        sb_Options.Append("</tr><tr>");
                    }
                }
                sb_Options.Append("</tr></table>");
                proImgList = sb_Options.ToString();
            }
            else//没有绑定参数
            {
                // Shown as plain text instead of a table when the product has no gallery rows.
                proImgList = "该商品暂无相册";
            }
        }
        #endregion


        private static bool IsImageFile(string fileName)
        {
            // MimeMapping works from the extension alone. For example, "photo.JPG" maps to
            // image/jpeg and passes, "a.txt" maps to text/plain and fails, and a name with no
            // known extension maps to application/octet-stream.
            string mime = MimeMapping.GetMimeMapping(fileName);
            // The check uses only the file extension through MimeMapping, so the file content is
            // not examined.
            return mime != null && mime.StartsWith("image/", StringComparison.OrdinalIgnoreCase);
        }

        #region 获取父类的实体
        /// <summary>
        /// 通过商品分类ID获取该分类模型
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static PelneLor.Model.Pro_Categories GetPro_c(int id)
        {
            // The ID is an int, so the WHERE text holds only digits.
            string strWhere = @"ProC_ID = " + id;
            PelneLor.BLL.Pro_Categories pro_cBLL = new PelneLor.BLL.Pro_Categories();
            List<PelneLor.Model.Pro_Categories> PHList = new List<PelneLor.Model.Pro_Categories>();
            PHList = pro_cBLL.GetList(strWhere);
            // This empty model is returned only when no row matches.
            PelneLor.Model.Pro_Categories PH = new PelneLor.Model.Pro_Categories();

            if (PHList.Count == 0)
            {
                // -10 marks "not found". Its parent ID is left unset, which stops the walk in
                // updateBind.
                PH.ProC_ID = -10;
                return PH;
            }
            else
            {
                // When several rows match, the first one is returned.
                PH = PHList[0];
                return PH;
            }

        }
        #endregion
    }
}
