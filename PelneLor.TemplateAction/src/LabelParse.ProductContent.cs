/*
 * Renders a product-detail template by filling the label's template text with data for the product
 * whose id arrives in the q_productid query string, and returns the result as HTML. It checks the
 * id, loads the product and raises its click count. It then expands one {#...#} custom-attribute
 * block and works through a fixed sequence of [#...] placeholders, replacing each one that is
 * present with model fields or generated markup. Price, discount, stock and specification text are
 * worked out once from the product and its first specification row, and the price, statistics and
 * cart-button placeholders share them. The label parameter ShowIdentifier adds auction fields for
 * "5" and group-buy fields for "3", while the button placeholders are handled for any product that
 * was found, and an empty, non-numeric or unknown id yields an empty string.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Text.RegularExpressions;
using DrabeTra.Common;
using DrabeTra.Common.FileOperating;
using DrabeTra.Security;
using DrabeTra.WebPage;
using DrabeTra.DataBase;
using PelneLor.BLL.SystemInfo;
namespace PelneLor.TemplateAction
{
    public partial class LabelParse
    {
       /// <summary>
        /// 商城商品详细栏目
        /// </summary>
        public string ProductContent()
        {
            // productContent starts as the label's template text, and every later step replaces
            // tokens inside it.
            string productContent = this.Label_Inserted;
            // StairCharacter and WhetherOmit control how related product names are shortened, and
            // ShowIdentifier chooses whether the auction or group-buy fields are filled.
            string StairCharacter = GetParamValue("YX:StairCharacter");
            string WhetherOmit = GetParamValue("YX:WhetherOmit");
            string ShowIdentifier = GetParamValue("YX:ShowIdentifier");
            // An empty id renders nothing.
            string productId = PageRequest.GetQueryString("q_productid");
            if (productId == "")
            {
                return string.Empty;
            }
            // sysParameter supplies DummyPaht, the prefix put in front of stored image and link
            // paths, and WebSiteTemplatePath, the folder the button images are taken from.
            PelneLor.Common.SysParameter sysParameter = new PelneLor.Common.SysParameter();
            if (!string.IsNullOrEmpty(productId))
            {
                // Non-numeric ids render nothing, so the Convert.ToInt32 calls below only see
                // values that passed IsNumber.
                if (!ValidateHelper.IsNumber(productId))
                {
                    return string.Empty;
                }
                PelneLor.BLL.Product.ProductInfo productInfo = new PelneLor.BLL.Product.ProductInfo();
                // An id with no matching product renders nothing.
                PelneLor.Model.Product.ProductInfo model = productInfo.GetModel(Convert.ToInt32(productId));
                if (model == null)
                {
                    return string.Empty;
                }
                else
                {
                    // The stored click count is raised by one on each render that reaches this
                    // point. model keeps the value read before the update, so [#Product_OnClick]
                    // below prints the older count: a stored 41 is written back as 42 but
                    // displayed as 41.
                    productInfo.Amend(Convert.ToInt32(productId), "pro_OnClicks", Convert.ToInt32(model.pro_OnClicks) + 1);
                }
                #region 自定义属性
                //开始标签{#自定义属性开始#}

                string mhStr = productContent;
                string GetTabl;
                // Matches "{#" up to the nearest following "#}", non-greedily and across line
                // breaks because [\s\S] also matches newlines; the inner text is a template
                // repeated once per attribute group.
                GetTabl = "\\{\\#[\\s\\S]*?\\#\\}";

                string SourStr = mhStr;

                StringBuilder sb = new StringBuilder();

                MatchCollection mc = Regex.Matches(SourStr, GetTabl);

                string strfc = "";
                string sfc = "";
                // Each match is sliced between its own "{#" and its first "#}". For
                // "{#<li>x</li>#}" the start is 2 and the end is 12, giving "<li>x</li>". The loop
                // overwrites sfc and strfc, so after it they hold only the last match, as whole
                // text and inner text.
                foreach (Match ma in mc)
                {
                    sfc = ma.ToString();
                    int fc_str_s = sfc.ToString().IndexOf("{#") + 2;
                    int fc_str_e = sfc.ToString().IndexOf("#}");

                    if (sfc.ToString().Substring(fc_str_s, fc_str_e - fc_str_s).ToString() != null)
                    {

                        strfc = sfc.ToString().Substring(fc_str_s, fc_str_e - fc_str_s);

                    }

                }


                // temp gathers one rendered copy of the block for each attribute group that yields
                // a name.
                StringBuilder temp = new StringBuilder();
                string gro_fc = "";
                string va_fc = "";
                PelneLor.BLL.Product.ProductType producttype;

                // When the template has no {#...#} block, sfc stays empty, the whole attribute
                // step is skipped and the text is unchanged.
                if (sfc != "")
                {

                    temp = new StringBuilder();
                    gro_fc = "";
                    va_fc = "";


                    // Attributes are looked up per product type, so a product with pro_Type 0 or
                    // less renders no groups and the block is removed below.
                    if (model.pro_Type > 0)
                    {
                        producttype = new PelneLor.BLL.Product.ProductType();

                        if (model.pro_Property != "")
                        {

                            Regex paragroup = new System.Text.RegularExpressions.Regex("gro_space");
                            Regex pravalue = new System.Text.RegularExpressions.Regex("va_space");
                            // pro_Property holds groups separated by "gro_space". Each group is
                            // "propertyId va_space value1,value2". For example,
                            // "7va_spaceRed,Blue" looks up the name of property 7 and yields the
                            // value text "Red&nbsp;&nbsp;Blue&nbsp;&nbsp;".
                            string[] grolist = paragroup.Split(model.pro_Property);
                            foreach (string gr in grolist)
                            {
                                // Each group starts from a fresh copy of the block template, so
                                // the placeholders are filled once per group.
                                string spdiv = strfc;
                                va_fc = "";
                                if (!string.IsNullOrEmpty(gr.Trim()))
                                {
                                    // valist[0] is the property id, and valist[1], when present,
                                    // holds the comma-separated values.
                                    string[] valist = pravalue.Split(gr);

                                    if (valist[0] != "")
                                    {
                                        // The property name is taken from the first row that
                                        // matches the id within this product type; with no row,
                                        // this group sets neither a name nor values.
                                        System.Collections.Generic.List<PelneLor.Model.Product.ProductTypeProperty> Property = producttype.GetProductPropertyAllByWhere(model.pro_Type, "Id=" + valist[0]);
                                        if (Property.Count > 0)
                                        {
                                            if (valist.Length > 1)
                                            {
                                                gro_fc = Property[0].PropertyName;
                                                // Every value gets two non-breaking spaces after it,
                                                // the last value included.
                                                string[] sp = valist[1].Split(',');
                                                for (int i = 0; i < sp.Length; i++)
                                                {
                                                    va_fc += sp[i] + "&nbsp;&nbsp;";
                                                }
                                            }
                                        }
                                    }

                                    // A group is appended only when gro_fc holds a name.
                                    if (gro_fc != "")
                                    {
                                        // Replace changes every occurrence, so a block template
                                        // may repeat either placeholder.
                                        if (spdiv.Contains("[#Extend_Name]"))
                                        {
                                            spdiv = spdiv.Replace("[#Extend_Name]", gro_fc);
                                        }
                                        if (spdiv.Contains("[#Extend_Value]"))
                                        {
                                            spdiv = spdiv.Replace("[#Extend_Value]", va_fc);
                                        }

                                        temp.Append(spdiv);
                                    }
                                }
                            }
                        }
                    }

                    // When the block's inner text is non-empty, each occurrence of the whole
                    // matched block is replaced by the rendered groups, or removed when no group
                    // rendered.
                    if (strfc != "")
                    {
                        if (temp.ToString() != string.Empty)
                        {
                            mhStr = mhStr.Replace(sfc, temp.ToString());
                        }
                        else
                        {
                            mhStr = mhStr.Replace(sfc, "");
                        }
                    }

                }
                // All later replacements work on this expanded text.
                productContent = mhStr;
                #endregion

                /////////////////////////////////产品属性标签/////////////////////////////////////
                double proShopPrice = Convert.ToDouble(model.pro_ShopPrice);
                // Price, member discount, specification text and stock start from the product's
                // own fields and may be overwritten by its first specification row below; the
                // results feed the price, stock, statistics and cart-button placeholders.
                string proRatingDiscount = model.pro_RatingDiscount;
                string produstSepcifications = string.Empty;
                int productStock = Convert.ToInt32(model.pro_Stock);
                // When the product lists specifications, the first row returned by
                // GetSpecification wins. If that row has a sale price of 99, proShopPrice becomes
                // 99 before any member discount, whatever pro_ShopPrice holds.
                if (!string.IsNullOrEmpty(model.pro_Specifications))
                {
                    PelneLor.BLL.Product.ProductSpecification bll= new PelneLor.BLL.Product.ProductSpecification();
                    System.Collections.Generic.List<PelneLor.Model.Product.ProductSpecification> listmodel = bll.GetSpecification(Convert.ToInt32(model.pro_ID));
                    if (listmodel.Count > 0)
                    {
                        proShopPrice = Convert.ToDouble(listmodel[0].SalePrice);
                        proRatingDiscount = listmodel[0].MemberPrice;
                        produstSepcifications = listmodel[0].Specifications;
                        productStock = listmodel[0].ProductStock;
                    }
                }
                // A discount is applied only when a MemberID is in the session and the discount
                // string is not blank. DiscountedPrice receives the member id, the price and that
                // string, and its result replaces proShopPrice.
                if (HttpContext.Current.Session["MemberID"]!=null&&!string.IsNullOrEmpty((proRatingDiscount ?? "").Trim()))
                {
                   proShopPrice= PelneLor.Common.ProductInfo.DiscountedPrice(
                   int.Parse(HttpContext.Current.Session["MemberID"].ToString()), proShopPrice, proRatingDiscount);
                }
               
                
                if (productContent.IndexOf("[#Product_Name]") > -1)
                {
                    string speStr = "";
                    if (produstSepcifications != "")
                    {
                        speStr = "[" + produstSepcifications + "]";
                    }
                    productContent = productContent.Replace("[#Product_Name]", model.pro_Name);
                }
                if (productContent.IndexOf("[#Product_Key]") > -1)
                {
                    if (model.pro_KeyWord != null)
                    {
                        productContent = productContent.Replace("[#Product_Key]", model.pro_KeyWord);
                    }
                    else
                    {
                        productContent = productContent.Replace("[#Product_Key]", "");
                    }
                }
                // Prints pro_OnClicks as loaded, before the increment written above.
                if (productContent.IndexOf("[#Product_OnClick]") > -1)
                {
                    productContent = productContent.Replace("[#Product_OnClick]", model.pro_OnClicks.ToString());
                }
                if (productContent.IndexOf("[#Product_Introduction]") > -1)
                {
                    if (model.pro_Synopsis != null)
                    {
                        productContent = productContent.Replace("[#Product_Introduction]", model.pro_Synopsis);
                    }
                    else
                    {
                        productContent = productContent.Replace("[#Product_Introduction]", "");
                    }
                }
                // The null test is on the model's price, but the text printed is proShopPrice,
                // already adjusted for specification and discount. It is formatted "f2", so 12.5
                // prints as 12.50, inside a label with the fixed id productShopPrice.
                if (productContent.IndexOf("[#Product_ShopPrice]") > -1)
                {
                    if (model.pro_ShopPrice != null)
                    {
                        productContent = productContent.Replace("[#Product_ShopPrice]", "<label id=\"productShopPrice\">" + proShopPrice.ToString("f2") + "</label>");
                    }
                    else
                    {
                        productContent = productContent.Replace("[#Product_ShopPrice]", "");
                    }
                }
                if (productContent.IndexOf("[#Product_MarketPrice]") > -1)
                {
                    if (model.pro_MarketPrice != null)
                    {
                        // The market price is shown struck through with two decimals, so 15
                        // becomes <del>15.00</del>.
                        productContent = productContent.Replace("[#Product_MarketPrice]", "<del>" + Convert.ToDouble(model.pro_MarketPrice).ToString("f2") + "</del>");
                    }
                    else
                    {
                        productContent = productContent.Replace("[#Product_MarketPrice]", "");
                    }
                }
                if (productContent.IndexOf("[#Product_Thumbnails]") > -1)
                {
                    if (model.pro_Thumbnail != null)
                    {
                        // Stored image paths are relative and are prefixed with DummyPaht, the
                        // same prefix used for other image paths below.
                        productContent = productContent.Replace("[#Product_Thumbnails]", sysParameter.DummyPaht + model.pro_Thumbnail);
                    }
                    else
                    {
                        productContent = productContent.Replace("[#Product_Thumbnails]", "");
                    }
                }
                if (productContent.IndexOf("[#Product_Bigmap]") > -1)
                {
                    if (model.pro_Original != null)
                    {
                        productContent = productContent.Replace("[#Product_Bigmap]", sysParameter.DummyPaht + model.pro_Original);
                    }
                    else
                    {
                        productContent = productContent.Replace("[#Product_Bigmap]", "");
                    }

                }
                if (productContent.IndexOf("[#Product_Album]") > -1)
                {
                    bool isSpe = false;
                    // A null pro_Specifications is treated as empty before Trim is called.
                    if (!string.IsNullOrEmpty((model.pro_Specifications ?? "").Trim()))
                    {
                        isSpe = true;
                    }

                    // isSpe tells ProductAlbum whether the product has specifications; the other
                    // arguments pass the id, name, image list and original picture.
                    productContent = productContent.Replace("[#Product_Album]", Common.ProductAlbum(productId, model.pro_Name, model.pro_Images, model.pro_Original, isSpe, 0));
                }
                if (productContent.IndexOf("[#Product_Content]") > -1)
                {
                    if (model.pro_Content != null)
                    {
                        productContent = productContent.Replace("[#Product_Content]", model.pro_Content);
                    }
                    else
                    {
                        productContent = productContent.Replace("[#Product_Content]", "");
                    }
                }
                if (productContent.IndexOf("[#Product_Code]") > -1)
                {
                    if (model.pro_NO != null)
                    {
                        productContent = productContent.Replace("[#Product_Code]", "<label id=\"productCoodsNo\">" + model.pro_NO + "</label>");
                    }
                    else
                    {
                        productContent = productContent.Replace("[#Product_Code]", "");
                    }
                }
                if (productContent.IndexOf("[#Product_Weight]") > -1)
                {
                    if (model.pro_Weight != null)
                    {
                        // A null weight prints "0", unlike the other text fields here, which fall
                        // back to an empty string.
                        productContent = productContent.Replace("[#Product_Weight]", model.pro_Weight.ToString());
                    }
                    else
                    {
                        productContent = productContent.Replace("[#Product_Weight]", "0");
                    }
                }
                if (productContent.IndexOf("[#Product_Units]") > -1)
                {
                    if (model.pro_WeightUnit != null)
                    {
                        // Unit code 1 prints kilograms (千克); any other non-null code prints grams
                        // (克).
                        string str = model.pro_WeightUnit == 1 ? "千克" : "克";
                        productContent = productContent.Replace("[#Product_Units]", str);

                    }
                    else
                    {
                        productContent = productContent.Replace("[#Product_Units]", "");
                    }
                }
                if (productContent.IndexOf("[#Product_Stock]") > -1)
                {
                    // Presence is judged by the model's pro_Stock field, while the number printed
                    // is productStock.
                    if (model.pro_Stock != null)
                    {
                        productContent = productContent.Replace("[#Product_Stock]", "<label id=\"productStock\">" + productStock.ToString() + "</label>");//显示的是规格中的库存
                    }
                    else
                    {
                        productContent = productContent.Replace("[#Product_Stock]", "");
                    }
                }
                if (productContent.IndexOf("[#Product_Integral]") > -1)
                {
                    // The integral price is written without a null test, inside a label with id
                    // productIntegralPrice.
                    productContent = productContent.Replace("[#Product_Integral]", "<label id=\"productIntegralPrice\">" + model.pro_IntegralPrice.ToString() + "</label>");
                }
                if (productContent.IndexOf("[#Product_SaleNum]") > -1)
                {
                    if (model.pro_Stock != null)
                    {
                        productContent = productContent.Replace("[#Product_SaleNum]", model.pro_SaleNum.ToString());
                    }
                    else
                    {
                        productContent = productContent.Replace("[#Product_SaleNum]", "");
                    }
                }
                if (productContent.IndexOf("[#Product_ShelvesCount]") > -1)
                {
                    if (model.pro_AuditCount != null)
                    {
                        productContent = productContent.Replace("[#Product_ShelvesCount]", model.pro_AuditCount.ToString());
                    }
                    else
                    {
                        productContent = productContent.Replace("[#Product_ShelvesCount]", "");
                    }
                }
                //产品规格
                if (productContent.Contains("[#Product_Specifications]"))
                {
                    // Builds one block per specification group when pro_Specifications is not
                    // blank; otherwise the placeholder is replaced by nothing.
                    StringBuilder _sb = new StringBuilder();
                    if (!string.IsNullOrEmpty((model.pro_Specifications ?? "").Trim()))
                    {
                        string Specialspecifications = "";
                        // A special specification is rendered first as clickable swatches.
                        // pro_Specialspecifications is split on "s_spacebar" into a name and a
                        // list of values, one per line. For "Colors_spacebarRed\r\nBlue" the name
                        // is Color and the values are Red and Blue. The string needs both parts
                        // for valuelist[1] to exist.
                        if (!string.IsNullOrEmpty(model.pro_Specialspecifications))
                        {
                            Regex speRegex = new System.Text.RegularExpressions.Regex("s_spacebar");
                            string[] valuelist = speRegex.Split(model.pro_Specialspecifications);
                            Specialspecifications = valuelist[0];
                            _sb.Append("<div class=\"div_Specifications\">\r\n");
                            _sb.Append("<ul>\r\n");
                            _sb.Append("<li class=\"li_Specifications_Name\">" + Specialspecifications + "：<span id=\"SpecificationsValue0\">未选择</span></li>\r\n");
                            _sb.Append("</ul>\r\n");
                            _sb.Append("<ul>\r\n");
                            // Line breaks are normalised to "\n" first, so values separated by
                            // either "\r\n" or "\n" split the same way.
                            string valuestr = valuelist[1].Replace("\r\n", "\n");
                            string[] value1list = valuestr.Split('\n');
                            for (int i = 0; i < value1list.Length; i++)
                            {
                                string color = "Special_SpecificationsSeleted";
                                PelneLor.BLL.Product.ProductAlbum album = new PelneLor.BLL.Product.ProductAlbum();
                                // The album is queried with the value's position i, and a value
                                // with no album row emits no swatch at all.
                                DataTable _dt = album.GetProAlbumAll(model.pro_ID, i, 1);
                                if (_dt.Rows.Count > 0)
                                {
                                    string origial = _dt.Rows[0]["originaladdress"].ToString();
                                    string specName = value1list[i];
                                    string imgHtml = string.Empty;
                                    // An address containing "#" is treated as a colour code and
                                    // drawn as a filled paragraph titled with the value, so
                                    // "#FF0000" gives a red box; anything else is an image path
                                    // under DummyPaht.
                                    if (origial.Contains("#"))
                                    {
                                        imgHtml = "<p style=\"background-color:" + origial + "\" title=\"" + specName + "\"></p>";
                                    }
                                    else
                                    {
                                        imgHtml = "<img src=\"" + sysParameter.DummyPaht + origial + "\" border=\"0\" alt=\"" + specName + "\" />";
                                    }

                                    string proSpe = PageRequest.GetString("spe");
                                    string proUrl = Common.UrlStr("productcontent", "q_productid=" + model.pro_ID + ";spe=", "product/");
                                    // Swatches use group index 0 and pass true to Specifications,
                                    // with ids SpeProperty_0_0, SpeProperty_0_1 and so on; the
                                    // call also receives the path, the value index, the product
                                    // id, the value count and the value name.
                                    _sb.Append("<li class=\"" + color + "\" id=\"SpeProperty_0_" + i + "\" onclick=\"Specifications('" + sysParameter.DummyPaht + "',this.id,0," + i + "," + model.pro_ID + ",true," + value1list.Length + ",'" + specName + "');\" onmouseout=\"Alumb()\" style=\"cursor:hand\">" + imgHtml + "</li>\r\n");
                                }
                            }
                            _sb.Append("</ul>\r\n");
                            _sb.Append("</div>\r\n");
                        }
                        // Ordinary groups are separated by "g_space", and each is "name n_v_space
                        // values" with one value per line. For "Sizen_v_spaceS\r\nM" the name is
                        // Size and there are two options, S and M.
                        Regex regex = new Regex("g_space");
                        string[] spelist = regex.Split(model.pro_Specifications);
                        for (int i = 0; i < spelist.Length; i++)
                        {
                            string color = "SpecificationsSeleted";
                            if (!string.IsNullOrEmpty(spelist[i].Trim()))
                            {
                                Regex regexnvs = new Regex("n_v_space");
                                string[] valuelist = regexnvs.Split(spelist[i]);
                                // A group whose name matches the special specification is skipped,
                                // because its swatches were already written above.
                                if (valuelist[0].Trim() != Specialspecifications.Trim())
                                {
                                    // Only "\r\n" separates values here, unlike the swatch list,
                                    // which also accepts a bare "\n".
                                    Regex regexn = new Regex("\\r\\n");
                                    string[] value1list = regexn.Split(valuelist[1]);
                                    _sb.Append("<div class=\"div_Specifications\">\r\n");
                                    _sb.Append("<ul>\r\n");
                                    // Ids use i, the group's position in the full split list, so
                                    // blank or skipped groups leave gaps in the numbering.
                                    _sb.Append("<li class=\"li_Specifications_Name\">" + valuelist[0] + "：<span id=\"SpecificationsValue" + i + "\">未选择</span></li>\r\n");
                                    _sb.Append("</ul>\r\n");
                                    _sb.Append("<ul>\r\n");
                                    for (int j = 0; j < value1list.Length; j++)
                                    {
                                        // For the third value of group 2 the id is
                                        // SpeProperty_2_2, and the call passes 2, 2 and false
                                        // where the swatches pass true.
                                        _sb.Append("<li class=\"" + color + "\"  id=\"SpeProperty_" + i + "_" + j + "\" onclick=\"Specifications('" + sysParameter.DummyPaht + "',this.id," + i + "," + j + "," + model.pro_ID + ",false," + value1list.Length + ",'" + value1list[j] + "')\" style=\"cursor:hand\"><p>" + value1list[j] + "</p></li>\r\n");
                                    }
                                    _sb.Append("</ul>\r\n");
                                    _sb.Append("</div>\r\n");
                                }
                            }
                        }
                    }
                    productContent = productContent.Replace("[#Product_Specifications]", _sb.ToString());
                }
                //购物统计
                if (productContent.Contains("[#Buy_Statistics]"))
                {
                    // A null specification list becomes empty, and Regex.Split on an empty string
                    // returns one empty element. The hidden SpecificationsGroup field therefore
                    // reports 1 for a product without specifications, while the loop below writes
                    // no rows.
                    Regex regex = new Regex("g_space");
                    string[] spelist = regex.Split(model.pro_Specifications ?? "");
                    StringBuilder _sb = new StringBuilder();
                    _sb.Append("<div class=\"BuyStatistics\">\r\n");
                    _sb.Append("<div class=\"buyStatistics_Count\">\r\n");
                    // The hidden stock field carries pro_Stock from the model. The quantity box
                    // starts at 1, its keyup handler strips non-digits, and blur calls
                    // productTotalPrice with the typed value.
                    _sb.Append("<span>" + "<input type=\"hidden\" name=\"hidProductStock\" id=\"hidProductStock\" value=\"" + model.pro_Stock + "\"/>" + "<input type=\"hidden\" name=\"SpecificationsGroup\" id=\"SpecificationsGroup\" value=\"" + spelist.Length + "\"/>数量：</span><input name=\"ProductCount\" type=\"text\" id=\"ProductCount\" value=\"1\" size=\"8\"  onblur=\"productTotalPrice(this.value)\" onkeyup=\"value=value.replace(/[^\\d]/g,'')\"/>\r\n");
                    _sb.Append("</div>\r\n");
                    _sb.Append("<div class=\"buyStatistics_Info\">\r\n");
                    for (int i = 0; i < spelist.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(spelist[i].Trim()))
                        {
                            Regex regexnvs = new Regex("n_v_space");
                            string[] valuelist = regexnvs.Split(spelist[i]);
                            // Each non-blank group gets a title label and a status span, both
                            // numbered by the group's position in the split list.
                            _sb.Append("<p><strong><label id=\"SpecificationsTitle" + i + "\">" + valuelist[0] + "</label>：<span id=\"SpecificationsValueMake" + i + "\">未选择</span></strong></p>\r\n");
                        }
                    }
                    // The unit price and the starting subtotal are proShopPrice in default number
                    // format, so 12.5 appears as 12.5 here rather than 12.50 as in the price
                    // label.
                    _sb.Append("<p><input type=\"hidden\" name=\"productUnitPrice\" id=\"productUnitPrice\" value=\"" + proShopPrice + "\"/><strong>小计：￥<span id=\"productPriceTotal\">" + proShopPrice + "</span></strong></p>\r\n");
                    _sb.Append("</div>\r\n");
                    _sb.Append("<div class=\"buyStatistics_Button\">\r\n");
                    // The cart image calls AddCarShop with the path prefix and the product id.
                    _sb.Append("<img style=\"cursor:hand\" src=\"" + sysParameter.DummyPaht + "images/btn_cart.gif\" border='0' onclick=\"AddCarShop('" + sysParameter.DummyPaht + "'," + model.pro_ID + ")\">");
                    _sb.Append("</div>\r\n");
                    _sb.Append("</div>\r\n");
                    productContent = productContent.Replace("[#Buy_Statistics]", _sb.ToString());
                }
                // Sale type 1 is cash, 2 is points and 3 is either; any other value leaves the
                // text empty.
                string proSell = "";
                if (model.pro_SaleType == 1)
                {
                    proSell = "现金购买";
                }
                else if (model.pro_SaleType == 2)
                {
                    proSell = "积分购买";
                }
                else if (model.pro_SaleType == 3)
                {
                    proSell = "现金或积分均可";
                }
                if (productContent.IndexOf("[#Product_SellWay]") > -1)
                {
                    productContent = productContent.Replace("[#Product_SellWay]", proSell);
                }
                // pro_Parameters holds groups split on "t_space", each written as "groupId
                // tid_space entries". Entries are separated by "|", and each entry is
                // "paramId,value...". For "3tid_space5,Intel|6,8GB" the output is a list headed by
                // parameter 3's name, with items for parameters 5 and 6 showing Intel and 8GB.
                if (productContent.IndexOf("[#Product_ParticularInfo]") > -1)
                {
                    StringBuilder sb_type = new StringBuilder();

                    if (model.pro_Type > 0)
                    {
                        producttype = new PelneLor.BLL.Product.ProductType();

                        if (model.pro_Parameters != "")
                        {
                            Regex paramtype = new System.Text.RegularExpressions.Regex("t_space");

                            Regex paramvalue = new System.Text.RegularExpressions.Regex("tid_space");
                            string[] typelist = paramtype.Split(model.pro_Parameters);
                            foreach (string gr in typelist)
                            {
                                if (gr != "")
                                {
                                    string[] valuelist = paramvalue.Split(gr);
                                    if (valuelist[0] != "")
                                    {
                                        // Group and item ids are converted with Convert.ToInt32
                                        // and looked up within the product's type; a group id with
                                        // no parameter is skipped together with its items.
                                        PelneLor.Model.Product.ProductTypeParameter PType = producttype.GetProductParameterModel(Convert.ToInt32(valuelist[0]), Convert.ToInt32(model.pro_Type));
                                        if (PType != null)
                                        {
                                            sb_type.Append("<ul>");
                                            sb_type.Append("<h1>" + PType.ParameterName + "</h1>");
                                            // Each non-empty group id needs a "tid_space" part so
                                            // that valuelist[1] exists.
                                            string[] attr = valuelist[1].Split('|');
                                            foreach (string va in attr)
                                            {

                                                string[] valu = va.Split(',');
                                                if (valu[0] != "")
                                                {
                                                    PelneLor.Model.Product.ProductTypeParameter PTypevar = producttype.GetProductParameterModel
                                                            (Convert.ToInt32(valu[0]), Convert.ToInt32(model.pro_Type));
                                                    if (PTypevar != null)
                                                    {
                                                        sb_type.Append("<li>");
                                                        sb_type.Append("<span>" + PTypevar.ParameterName + "：</span>");
                                                        // The pieces after the id are appended back to back,
                                                        // so "5,a,b" prints "ab" with the commas dropped.
                                                        for (int i = 1; i < valu.Length; i++)
                                                        {
                                                            sb_type.Append(valu[i]);
                                                        }
                                                        sb_type.Append("</li>");
                                                    }
                                                }

                                            }
                                            sb_type.Append("</ul>");
                                        }

                                    }
                                }


                            }
                        }
                    }
                    // With no type, no parameters or no matches, the placeholder is cleared.
                    productContent = productContent.Replace("[#Product_ParticularInfo]", sb_type.ToString());
                }
                // Related articles are listed only when the placeholder exists and
                // pro_RelatingArtID is set; otherwise the else branch clears any placeholder.
                if (productContent.IndexOf("[#CorrelationArticle]") > -1 && !string.IsNullOrEmpty(model.pro_RelatingArtID))
                {
                    sb = new StringBuilder();
                    Article article = new Article();
                    // Everything except digits and commas is dropped before the ids go into the IN
                    // list, so "12, 15;x" becomes "12,15".
                    string relatingArtIds = Regex.Replace(model.pro_RelatingArtID, "[^0-9,]", "");
                    DataByPage dbp = article.GetList(" and Id in (" + relatingArtIds + ")");
                    // A null reader leaves the list empty, but the placeholder is still replaced.
                    if (dbp.DataReader != null)
                    {
                        while (dbp.DataReader.Read())
                        {
                            string url = string.Empty;
                            // A stored LinkUrl is used as it is. Otherwise the article URL is
                            // built from the first three characters of Channel, so "00102" becomes
                            // "001", and a channel of three or fewer characters is used whole.
                            if (dbp.DataReader["LinkUrl"].ToString() != "")
                            {
                                url = dbp.DataReader["LinkUrl"].ToString();
                            }
                            else
                            {
                                string channelStr = dbp.DataReader["Channel"].ToString();
                                if (channelStr.Length > 2)
                                {
                                    channelStr = channelStr.Substring(0, 3);
                                }
                                url = Common.UrlStr("articlecontent", "q_ChannelId=" + channelStr + ";Id=" + dbp.DataReader["Id"].ToString(), "article/");
                            }
                            sb.Append("<li><a href='" + url + "'>" + dbp.DataReader["Title"].ToString() + "</a></li>");

                        }
                        // The reader is closed once all rows have been read.
                        dbp.DataReader.Close();
                    }
                    productContent = productContent.Replace("[#CorrelationArticle]", sb.ToString());
                }
                else
                {
                    productContent = productContent.Replace("[#CorrelationArticle]", "");
                }
                if (productContent.IndexOf("[#Product_Correlation]") > -1)
                {
                    StringBuilder sbCor = new StringBuilder();
                    // A null related-id list becomes empty, and the query is skipped when no ids
                    // remain. It returns at most 10 products, ordered by id.
                    string relatingProIds = Regex.Replace(model.pro_RelatingproID ?? "", "[^0-9,]", "");
                    if (relatingProIds != "")
                    {
                        DataByPage dbp = productInfo.GetList(" [order by] pro_ID asc", 10, " and pro_ID in (" + relatingProIds + ")");
                        if (dbp.DataReader != null)
                        {
                            // Related names are cut to 8 characters by default, and a numeric,
                            // non-zero StairCharacter such as "12" replaces that length.
                            int strLength = 8;
                            bool DoExistsPoints = false;
                            if (!string.IsNullOrEmpty(StairCharacter))
                            {
                                if (ValidateHelper.IsNumber(StairCharacter) && StairCharacter != "0")
                                {
                                    strLength = Convert.ToInt32(StairCharacter);
                                }
                            }
                            // WhetherOmit counts only when it is exactly "true" or "false"; any
                            // other value keeps the default of no suffix, and "true" passes "..."
                            // to SubStringAndAppend as the suffix.
                            if (!string.IsNullOrEmpty(WhetherOmit) && (WhetherOmit == "true" || WhetherOmit == "false"))
                            {
                                DoExistsPoints = Convert.ToBoolean(WhetherOmit);
                            }
                            string doExistsStr = string.Empty;
                            if (DoExistsPoints)
                            {
                                doExistsStr = "...";
                            }
                            while (dbp.DataReader.Read())
                            {
                                // Each related price is parsed from the reader and, when a member
                                // is logged in, passed to DiscountedPrice together with the
                                // current product's pro_RatingDiscount.
                                double priceShop = double.Parse(dbp.DataReader["pro_ShopPrice"].ToString());
                                if (HttpContext.Current.Session["MemberID"] != null)
                                {
                                    priceShop = PelneLor.Common.ProductInfo.DiscountedPrice(Convert.ToInt32(
                                        HttpContext.Current.Session["MemberID"].ToString()),
                                        priceShop,
                                        model.pro_RatingDiscount);
                                }
                                string strRelatingUrl = string.Empty;
                                strRelatingUrl = Common.UrlStr("productcontent", "q_productid=" + dbp.DataReader["pro_ID"].ToString(), "product/");
                                sbCor.Append("<ul class='RelatingProduct'>");
                                // A missing thumbnail falls back to images/none_50.gif through the
                                // onerror handler.
                                sbCor.Append("<li class='RelatingProductImages'><a href=\"" + sysParameter.DummyPaht + strRelatingUrl + "\"><img onerror = \"this.src='" + sysParameter.DummyPaht + "images/none_50.gif'\" src=\""
                                    + sysParameter.DummyPaht + dbp.DataReader["pro_Thumbnail"].ToString() + "\" border='0'/></a></li>");
                                sbCor.Append("<li class='RelatingProductName'><a href=\"" + strRelatingUrl + "\">"
                                    + DrabeTra.Common.StringHelper.SubStringAndAppend(dbp.DataReader["pro_Name"].ToString(), strLength, doExistsStr) + "</a></li>");
                                // The price prints after the ￥ sign in default number format.
                                sbCor.Append("<li><span style='color:#FF0000'>商城售价：<span style='font-weight:bold;'>￥" + priceShop + "</span></span></li>");
                                sbCor.Append("</ul>");
                            }
                            dbp.DataReader.Close();
                        }
                    }
                    productContent = productContent.Replace("[#Product_Correlation]", sbCor.ToString());
                }

                // Auction fields are filled only when the label's ShowIdentifier is "5".
                if (ShowIdentifier == "5")
                {
                    PelneLor.BLL.Product.ProductAuction auction = new PelneLor.BLL.Product.ProductAuction();
                    PelneLor.Model.Product.ProductAuction auctionmodel = auction.GetModelProductID(Convert.ToInt32(productId));
                    PelneLor.BLL.Product.Product_Auction_Bid autionBid = new PelneLor.BLL.Product.Product_Auction_Bid();
                    // maxValues returns this product's highest bid price as text, which is used
                    // for the current price below.
                    string maxPrice = autionBid.maxValues("price", productId);
                    string auctioName = string.Empty;
                    string auctioStartTime = string.Empty;
                    string auctioEndTime = string.Empty;
                    string auctioStartPrice = string.Empty;
                    string auctioPriceRange = string.Empty;
                    string auctioDeposit = string.Empty;
                    string auctioDescription = string.Empty;
                    // Without an auction record every auction field stays empty, so the auction
                    // placeholders are cleared rather than left in the page.
                    if (auctionmodel != null)
                    {
                        auctioName = auctionmodel.AuctionName;
                        auctioStartTime = auctionmodel.StartTime.ToString();
                        auctioEndTime = auctionmodel.EndTime.ToString();
                        auctioStartPrice = auctionmodel.Price.ToString();
                        auctioPriceRange = auctionmodel.PriceRange.ToString();
                        auctioDeposit = auctionmodel.Deposit.ToString();
                        auctioDescription = auctionmodel.Description;
                    }
                    if (productContent.IndexOf("[#Auction_Name]") > -1)
                    {
                        productContent = productContent.Replace("[#Auction_Name]", auctioName);
                    }
                    if (productContent.IndexOf("[#Auction_StartTime]") > -1)
                    {
                        productContent = productContent.Replace("[#Auction_StartTime]", auctioStartTime);
                    }
                    if (productContent.IndexOf("[#Auction_EndTime]") > -1)
                    {
                        productContent = productContent.Replace("[#Auction_EndTime]", auctioEndTime);
                    }
                    if (productContent.IndexOf("[#Auction_StartPrice]") > -1)
                    {
                        productContent = productContent.Replace("[#Auction_StartPrice]", auctioStartPrice);
                    }
                    if (productContent.IndexOf("[#Auction_AddLevel]") > -1)
                    {
                        productContent = productContent.Replace("[#Auction_AddLevel]", auctioPriceRange);
                    }
                    if (productContent.IndexOf("[#Auction_Deposit]") > -1)
                    {
                        productContent = productContent.Replace("[#Auction_Deposit]", auctioDeposit);
                    }
                    if (productContent.IndexOf("[#Auction_Description]") > -1)
                    {
                        productContent = productContent.Replace("[#Auction_Description]", auctioDescription);
                    }
                    if (productContent.IndexOf("[#Auction_SurplusTime]") > -1)
                    {
                    }
                    // The current price is the highest bid when one exists and the starting price
                    // otherwise, so bids up to 230 on a start of 200 print 230.
                    if (productContent.IndexOf("[#Auction_CurrentPrice]") > -1)
                    {
                        string proStr = string.Empty;
                        if (!string.IsNullOrEmpty(maxPrice))
                        {
                            proStr = maxPrice;
                        }
                        else
                        {
                            proStr = auctioStartPrice;
                        }
                        productContent = productContent.Replace("[#Auction_CurrentPrice]", proStr);
                    }
                    if (productContent.IndexOf("[#Bid_Button]") > -1)
                    {
                        // Button images come from the site template's images folder under
                        // DummyPaht.
                        string auctionImg = "<img src=\"" + sysParameter.DummyPaht + sysParameter.WebSiteTemplatePath + "/images/vendue.jpg\" border=\"0\">";
                        string proUrl = Common.UrlStr("product_bid_info", "q_productid=" + productId, "product/");
                        string proStr = "<a href=\"" + proUrl + "\">" + auctionImg + "</a>";
                        // The end time is parsed back only when an auction record supplied it.
                        // After the end time, the button links to "#".
                        if (auctioEndTime != "" && Convert.ToDateTime(auctioEndTime) < DateTime.Now)
                        {
                            proStr = "<a href=\"#\" title='竞价结束'>" + auctionImg + "</a>";
                        }
                        productContent = productContent.Replace("[#Bid_Button]", proStr);
                    }
                }
                // Group-buy fields are filled only when ShowIdentifier is "3", and they stay empty
                // when no group-buy record exists.
                if (ShowIdentifier == "3")
                {
                    PelneLor.BLL.Product.Product_IntegratePurchas groupBuy = new PelneLor.BLL.Product.Product_IntegratePurchas();
                    PelneLor.Model.Product.Product_IntegratePurchas groupBuymodel = groupBuy.GetModelProductID(Convert.ToInt32(productId));
                    string starTime = string.Empty;
                    string endTime = string.Empty;
                    string deposit = string.Empty;
                    string buyCount = string.Empty;
                    string donateIntegral = string.Empty;
                    string priceLevel = string.Empty;
                    string description = string.Empty;
                    if (groupBuymodel != null)
                    {
                        starTime = groupBuymodel.StartTime.ToString();
                        endTime = groupBuymodel.EndTime.ToString();
                        deposit = groupBuymodel.Deposit.ToString();
                        buyCount = groupBuymodel.Count.ToString();
                        donateIntegral = groupBuymodel.DonateIntegral.ToString();
                        // Ladder counts and prices are comma lists paired by position, so
                        // LadderPrice needs at least as many entries as LadderCount. With counts
                        // "10,50" and prices "9.5,8", two lines are produced, one for 10 at 9.5
                        // and one for 50 at 8, each count followed by the unit text when pro_Unit
                        // is not "0".
                        string[] ladderCount = groupBuymodel.LadderCount.Split(',');
                        string[] ladderPrice = groupBuymodel.LadderPrice.Split(',');
                        string unitTemp = "";
                        if (model.pro_Unit.ToString() != "0")
                        {
                            unitTemp = model.pro_Unit.ToString();

                        }
                       
                        for (int i = 0; i < ladderCount.Length; i++)
                        {
                            priceLevel = priceLevel + "团购数量达到：" + ladderCount[i] + unitTemp + "，享受价格为：" + ladderPrice[i] + "<br>";
                        }
                        description = groupBuymodel.Description;
                    }
                    if (productContent.IndexOf("[#GroupBuy_StartTime]") > -1)
                    {
                        productContent = productContent.Replace("[#GroupBuy_StartTime]", starTime);
                    }
                    if (productContent.IndexOf("[#GroupBuy_EndTime]") > -1)
                    {
                        productContent = productContent.Replace("[#GroupBuy_EndTime]", endTime);
                    }
                    if (productContent.IndexOf("[#GroupBuy_Deposit]") > -1)
                    {
                        productContent = productContent.Replace("[#GroupBuy_Deposit]", deposit);
                    }
                    if (productContent.IndexOf("[#GroupBuy_BuyCount]") > -1)
                    {
                        productContent = productContent.Replace("[#GroupBuy_BuyCount]", buyCount);
                    }
                    if (productContent.IndexOf("[#GroupBuy_DonateIntegral]") > -1)
                    {
                        productContent = productContent.Replace("[#GroupBuy_DonateIntegral]", donateIntegral);
                    }
                    if (productContent.IndexOf("[#GroupBuy_PriceLevel]") > -1)
                    {
                        productContent = productContent.Replace("[#GroupBuy_PriceLevel]", priceLevel);
                    }
                    if (productContent.IndexOf("[#GroupBuy_Description]") > -1)
                    {
                        productContent = productContent.Replace("[#GroupBuy_Description]", description);
                    }
                }
                /////////////////////////////////////////发起团购按钮标签/////////////////////////////////////
                if (productContent.IndexOf("[#SendGroupBuy_Button]") > -1)
                {
                    // This button, and the buttons after it, are handled whatever ShowIdentifier
                    // holds.
                    string groupBuyImg = "<img src=\"" + sysParameter.DummyPaht + sysParameter.WebSiteTemplatePath + "/images/rindZ.gif\" border=\"0\">";
                    string proUrl = Common.UrlStr("product_sendgroupbuy_form", "q_productid=" + productId, "product/");
                    string proStr = "<a href=\"" + proUrl + "\">" + groupBuyImg + "</a>";
                    productContent = productContent.Replace("[#SendGroupBuy_Button]", proStr);
                }

                /////////////////////////////////////////参与团购按钮标签/////////////////////////////////////
                if (productContent.IndexOf("[#GroupBuy_Button]") > -1)
                {
                    string groupBuyImg = "<img src=\"" + sysParameter.DummyPaht + sysParameter.WebSiteTemplatePath + "/images/rindG.gif\" border=\"0\">";
                    string proUrl = Common.UrlStr("product_groupbuyinfolist", "q_productid=" + productId, "product/");
                    string proStr = "<a href=\"" + proUrl + "\">" + groupBuyImg + "</a>";
                    productContent = productContent.Replace("[#GroupBuy_Button]", proStr);
                }

                ///////////////////////////////////////加入购物车按钮标签/////////////////////////////////////
                if (productContent.IndexOf("[#ShoppingCar_Button]") > -1)
                {
                    
                    // The cart image opens showShopCart next to the adress span, passing the
                    // product id, the path prefix and the first specification's text.
                    string shopImg = "<span id='adress'></span><img src=\"" 
                                     + sysParameter.DummyPaht + sysParameter.WebSiteTemplatePath + 
                                     "/images/button_buy.gif\" onClick=\"showShopCart('showShopCart',document.getElementById('adress'),'',350,80,"
                                     + productId + ",'"
                                     + sysParameter.DummyPaht + "','"
                                     + produstSepcifications + "');\" style='cursor:hand;' border=\"0\">";
                    // When productStock is below 1, for example 0, the image is greyed out through
                    // an Internet Explorer filter, loses its onClick handler and is titled as out
                    // of stock (库存不足).
                    if (productStock< 1)
                    {
                        shopImg = "<span id='adress'></span><img src=\"" + sysParameter.DummyPaht + sysParameter.WebSiteTemplatePath + "/images/button_buy.gif\" style='cursor:hand;filter:progid:DXImageTransform.Microsoft.BasicImage(grayscale=1);' border=\"0\"  title='库存不足'>"; 
                    }
                    productContent = productContent.Replace("[#ShoppingCar_Button]", shopImg);
                }

                /////////////////////////////////////////直接购买按钮标签/////////////////////////////////////
                if (productContent.IndexOf("[#Immediately_ShoppingCar]") > -1)
                {

                    string shopImg = "<img src=\"" + sysParameter.DummyPaht + sysParameter.WebSiteTemplatePath + "/images/Immediately_button_buy.gif\" border=\"0\">";
                    // The direct-buy link carries the product id and the specification text; when
                    // stock is below 1 it points to "#" and shows a greyed image.
                    string proUrl = Common.UrlStr("shoppingcart", "q_productid=" + productId + ";q_proSpecification=" + produstSepcifications, "product/");
                    if (productStock < 1)
                    {
                       shopImg = "<img src=\"" + sysParameter.DummyPaht + sysParameter.WebSiteTemplatePath + "/images/Immediately_button_buy.gif\" border=\"0\" style='cursor:hand;filter:progid:DXImageTransform.Microsoft.BasicImage(grayscale=1);' title='库存不足'>";
                       proUrl = "#";
                    }
                    string proStr = "<a href=\"" + proUrl + "\">" + shopImg + "</a>";
                    productContent = productContent.Replace("[#Immediately_ShoppingCar]", proStr);
                }

                /////////////////////////////////////////收藏按钮标签/////////////////////////////////////
                if (productContent.IndexOf("[#Collection_Button]") > -1)
                {
                    string collectImg = "<img src=\"" + sysParameter.DummyPaht + sysParameter.WebSiteTemplatePath + "/images/button_sC.gif\" border=\"0\">";
                    // Collection links go through the filehandle/ path rather than product/.
                    string proUrl = Common.UrlStr("collection", "q_productid=" + productId, "filehandle/"); ;
                    string proStr = "<a href=\"" + proUrl + "\">" + collectImg + "</a>";
                    productContent = productContent.Replace("[#Collection_Button]", proStr);
                }

                /////////////////////////////////////////评论按钮标签/////////////////////////////////////
                if (productContent.IndexOf("[#Comments_Button]") > -1)
                {
                    string commentImg = "<img src=\"" + sysParameter.DummyPaht + sysParameter.WebSiteTemplatePath + "/images/button_pL.gif\" border=\"0\">";
                    // The comment button only jumps to the #Comment anchor on this page.
                    string proStr = "<a href=\"#Comment\">" + commentImg + "</a>";
                    productContent = productContent.Replace("[#Comments_Button]", proStr);
                }


                // Returns the filled template, in which any placeholder not handled above stays as
                // text.
                return productContent;



            }
            // Reached only when productId is null, since an empty id has already returned and any
            // other value returns inside the block above.
            return "!!!!!!!!!!!未传参数！";

        }


    }
}
