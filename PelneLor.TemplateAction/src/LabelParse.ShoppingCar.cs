/*
 * Builds the HTML for the shopping cart page from a stored template, or adds a product to the cart
 * and redirects when the request names one. ShoppingCar reads the template from Label_Inserted and
 * takes the repeated row markup out of its {# ... #} block. For each cart line it loads the
 * product, prices fittings and specifications, fills the row placeholders and adds money,
 * quantity, weight and points to running totals. The totals then fill the template-level
 * placeholders, and the built rows replace the block. When online payment mode is off, items of
 * pro_PutoutType 0 form one cart, and items of type 1 form one extra cart for each distinct
 * pro_PutoutID, each with its own totals and settlement link.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelneLor.Common;
using ChangeHope.WebPage;
using PelneLor.Model.Order;
using System.Text.RegularExpressions;
using PelneLor.BLL.Product;
using System.Web.UI.WebControls;
using System.Web;
using ChangeHope;
using System.Web.UI;
using PelneLor.Web;

namespace PelneLor.TemplateAction
{
    public partial class LabelParse
    {
        #region 购物车头部标签

        /// <summary>
        /// 购物车头部标签
        /// </summary>
        /// <returns></returns>
        public string ShoppingCar()
        {
            // The template text this label renders from. It is only checked for null or empty
            // after the cart is known to hold items, so an empty cart gives the empty-cart message
            // even when the template is missing.
            string templet = this.Label_Inserted;
            string TempletLayout = GetParamValue("YX:TempletLayout");//模板布局代码
            // Collects the whole result returned at the end. In the offline branch it can hold
            // several complete cart sections one after another: first the type 0 cart, then one
            // per pro_PutoutID group.
            System.Text.StringBuilder ShoppingCar = new System.Text.StringBuilder();
            // Supplies the IsPayMentWebOperation switch that picks the rendering branch, and the
            // DummyPaht and WebSiteTemplatePath prefixes used for image paths.
            PelneLor.Common.SysParameter syspara = new PelneLor.Common.SysParameter();

            // A positive q_productid marks this request as an add-to-cart request. Any other value
            // renders the cart instead.
            int ProductId = PageRequest.GetInt("q_productid");
            int proCount = PageRequest.GetInt("q_proCount");
            // Only negative counts are replaced. For example, q_proCount=-3 becomes 1, while 0 is
            // passed on to the cart as 0.
            if (proCount < 0)
            {
                proCount = 1;
            }
            string proSpecification = PageRequest.GetString("q_proSpecification");
            // The fittings ids and counts stay as raw strings here. FittingDisposal reads them
            // back from the stored cart item when the cart is rendered.
            string FittingsProductId = PageRequest.GetString("q_fittingsProId");
            string FittingsProductCount = PageRequest.GetString("q_fittingsProCount");
            int proSpareparId = PageRequest.GetInt("q_proSpareparId");
            ProfileCommon Profiles = new ProfileCommon();
            string strUrl;
            if (ProductId > 0)
            {
                // The specification text, count, fittings strings and sparepart id are stored with
                // the product id string. The cart key and quantity read later come from this
                // stored item.
                Profiles.ShoppingCart.Add(ProductId.ToString(), proSpecification, proCount, FittingsProductId, FittingsProductCount, proSpareparId);
                // Saves the current request's profile before the redirect, so the added item is
                // there when the redirected request reads the cart.
                HttpContext.Current.Profile.Save();
                strUrl = Common.UrlStr("shoppingcart", "", "product/");
                // Response.Redirect with a single argument ends the response, so for an add
                // request nothing below runs. The browser then asks for the cart page without
                // q_productid and gets the rendered cart.
                HttpContext.Current.Response.Redirect(strUrl);
            }
            // Read after any add. The offline branch walks this collection several times,
            // including a nested pass for each pro_PutoutID group.
            ICollection<CartItemInfo> tempShoppingCart = Profiles.ShoppingCart.CartItems;
            // GetModel is called once per cart line in every pass, so in the offline branch the
            // same product can be loaded several times in one request.
            PelneLor.BLL.Product.ProductInfo pInfo = new PelneLor.BLL.Product.ProductInfo();
            ProductSpecification spBll = new ProductSpecification();
            ProductSparepart spBllPar = new ProductSparepart();
            Common comm = new Common();
            // Scratch text for one row. It is reset to datastr or templet at the start of every
            // row, so replacements made for one item never carry into the next.
            string resurl = "";
            //判断购物车是否存在产品
            if (tempShoppingCart.Count > 0)
            {
                // The template check sits inside the non-empty cart check, so it is only reached
                // when the cart has at least one line.
                if (!String.IsNullOrEmpty(templet))
                {
                    //1.判断是否有循环体标签
                    string par = @"\{\#[\s\S]*?\#\}";
                    // The pattern runs lazily from "{#" to the first "#}", and [\s\S] lets the
                    // block span line breaks. For example,
                    // "<table>{#<tr>[#Pro_Name]</tr>#}</table>" gives the single match
                    // "{#<tr>[#Pro_Name]</tr>#}".
                    string input = templet;
                    System.Text.StringBuilder matche = new System.Text.StringBuilder();
                    MatchCollection result = Regex.Matches(input, par);
                    //筛选匹对出来的结果
                    string datastr = "";
                    string str = "";
                    // After this loop, str holds the full text of the last match, markers
                    // included, and datastr holds its inner text. Both stay "" when there is no
                    // block. If the template has several blocks, only the last one is used.
                    foreach (Match mc in result)
                    {
                        str = mc.ToString();
                        // The +2 skips the two-character "{#" marker, and dataend is where "#}"
                        // starts. For example, str "{#AB#}" gives datastart 2, dataend 4 and inner
                        // text "AB".
                        int datastart = str.ToString().IndexOf("{#") + 2;
                        int dataend = str.ToString().IndexOf("#}");
                        if (str.ToString().Substring(datastart, dataend - datastart).ToString() != null)
                        {
                            datastr = str.ToString().Substring(datastart, dataend - datastart);
                        }
                    }
                    // Picks the rendering mode. When it is true, all cart lines go into one cart.
                    // Otherwise carts are split by pro_PutoutType and pro_PutoutID.
                    if (syspara.IsPayMentWebOperation)
                    {
                        System.Text.StringBuilder matches = new System.Text.StringBuilder(); ;
                        // These totals add up over every rendered line. Lines whose product cannot
                        // be loaded add nothing.
                        double Tolpri = 0;
                        double Tolweight = 0;
                        double TolInteger = 0;
                        int ProtolCount = 0; //商品总数量 
                        #region  线上操作
                        foreach (CartItemInfo ShopCart in tempShoppingCart)
                        {
                            CartItemInfo cartItem = ShopCart;
                            // int.Parse throws on a product id string that is not numeric. A
                            // product that GetModel does not return (null) is skipped: it gets no
                            // row and no share of the totals.
                            PelneLor.Model.Product.ProductInfo ProInfo = pInfo.GetModel(int.Parse(cartItem.ProductId));//根据产品ID获取产品信息 
                            if (ProInfo != null)//判断产品是否不为空
                            {
                                // With a {# #} block, each row starts from the block's inner text.
                                // Without one, each item gets a full copy of the whole template.
                                if (datastr != "")
                                {
                                    resurl = datastr;
                                }
                                else
                                {
                                    resurl = templet;
                                }
                                // Starts from the product's shop price. SpecificationDisposal
                                // below can replace it with the price for the chosen
                                // specification.
                                double Pro_ShopPrice = double.Parse(ProInfo.pro_ShopPrice.ToString());
                                string FittingsProNames = "";
                                double FittCount = 0;//计算配件的价格之和
                                int FitbesucLen = 0;
                                double FitWei = 0;//配件重量
                                double FitIntr = 0;//配件积分

                                // Fills the fitting names markup, the fitting price sum, weight
                                // and points from the cart item's sparepart id and fittings
                                // strings. These values are added to the line's figures below.
                                PelneLor.Common.ProductInfo.FittingDisposal(cartItem.SparepartId, cartItem.FittingsProductId, cartItem.FittingsProductCount, out FitbesucLen, out FittingsProNames, out FittCount, out FitWei, out FitIntr);

                                // Holds the product's pro_RatingDiscount value under this name.
                                // This is the value passed to SpecificationDisposal.
                                string pro_Specifications = ProInfo.pro_RatingDiscount;
                                string pro_itemno = ProInfo.pro_NO;
                                //判断规格是否有值
                                if (!String.IsNullOrEmpty(Convert.ToString(ProInfo.pro_Specifications).Trim()))
                                {
                                    // Runs only when the product has a non-blank
                                    // pro_Specifications. It takes the cart item's chosen
                                    // specification and the current price, and writes back the
                                    // price and item number. Otherwise the shop price and pro_NO
                                    // are kept.
                                    PelneLor.Common.ProductInfo.SpecificationDisposal(Convert.ToInt32(cartItem.ProductId), cartItem.Specification, Convert.ToString(pro_Specifications), Pro_ShopPrice, out Pro_ShopPrice, out pro_itemno);

                                }

                                double Quantity = 0; //购买的数量   
                                double ShopTotal = 0;//购买商品所需要的总金额
                                Quantity = double.Parse(cartItem.Quantity.ToString());
                                // Fittings are added once per line, not once per unit. For
                                // example, price 12.5, quantity 3 and fittings 10 give 12.5*3+10 =
                                // 47.5, shown as "47.50".
                                ShopTotal = Pro_ShopPrice * Quantity + FittCount;//购买商品所需要的总金额
                                //替换循环体
                                if (resurl.IndexOf("[#CheckBox]") > -1)
                                {
                                    // Each row's checkbox carries the cart key under the shared
                                    // name ShoppCartID, so a form post collects the keys of all
                                    // ticked rows. Every row uses the same id, cbTm.
                                    resurl = resurl.Replace("[#CheckBox]", "<input id=\"cbTm\" type=\"checkbox\" name=\"ShoppCartID\" value=\"" + cartItem.CartKey + "\" />");
                                }
                                if (resurl.Contains("[#Pro_ItmeNo]"))
                                {
                                    resurl = resurl.Replace("[#Pro_ItmeNo]", pro_itemno);
                                }
                                if (resurl.IndexOf("[#Pro_ID]") > -1)
                                {
                                    resurl = resurl.Replace("[#Pro_ID]", cartItem.ProductId);
                                }
                                if (resurl.Contains("[#Pro_Url]"))
                                {
                                    // Links to the product page with q_productid, built by
                                    // Common.UrlStr the same way as the Pro_Name link.
                                    resurl = resurl.Replace("[#Pro_Url]", Common.UrlStr("productcontent", "q_productid=" + cartItem.ProductId, "product/"));
                                }
                                //产品图片
                                if (resurl.IndexOf("[#Pro_Images]") > -1)
                                {
                                    // The thumbnail path is appended straight after DummyPaht,
                                    // with no separator added here.
                                    resurl = resurl.Replace("[#Pro_Images]", syspara.DummyPaht + ProInfo.pro_Thumbnail);
                                }
                                //判断替换标签[#Pro_Name]
                                if (resurl.IndexOf("[#Pro_Name]") > -1)
                                {
                                    // The name becomes a link to the product page. A non-blank
                                    // specification is HTML-encoded and put in parentheses (for
                                    // example "Red" becomes "(Red)"), and the fitting names follow
                                    // after the link.
                                    string proUrl = Common.UrlStr("productcontent", "q_productid=" + cartItem.ProductId, "product/");
                                    string Specification = cartItem.Specification;//得到产品的规格
                                    if (!String.IsNullOrEmpty(Specification.Trim()))
                                    {
                                        Specification = "(" + HttpUtility.HtmlEncode(Specification) + ")";
                                    }
                                    resurl = resurl.Replace("[#Pro_Name]", "<a href=" + proUrl + " target='_blank'>" + ProInfo.pro_Name + "&nbsp;" + Specification + "</a>&nbsp;&nbsp;" + FittingsProNames);

                                }
                                if (resurl.IndexOf("[#Pro_CID]") > -1)
                                {
                                    resurl = resurl.Replace("[#Pro_CID]", ProInfo.pro_CID);
                                }
                                if (resurl.IndexOf("[#Pro_Price]") > -1)
                                {
                                    // The placeholder is [#Pro_Price], but it shows the market
                                    // price. The price after specification pricing goes to
                                    // [#Pro_ShopPrice].
                                    resurl = resurl.Replace("[#Pro_Price]", ProInfo.pro_MarketPrice.ToString());//需要返回市场价                                   
                                }

                                if (resurl.IndexOf("[#Pro_ShopPrice]") > -1)
                                {
                                    // Shows the price after specification pricing with two
                                    // decimals, so 12.5 is shown as "12.50".
                                    resurl = resurl.Replace("[#Pro_ShopPrice]", Pro_ShopPrice.ToString("f2"));//网站价
                                }
                                if (resurl.IndexOf("[#Pro_Integral]") > -1)
                                {
                                    // Shows the product's points plus the fitting points once, not
                                    // multiplied by quantity. For points 5, fitting points 2 and
                                    // quantity 3, the row shows "7", while TolInteger gains 5*3+2
                                    // = 17.
                                    resurl = resurl.Replace("[#Pro_Integral]", (Convert.ToDouble(ProInfo.pro_DonateIntegral) + FitIntr).ToString());//赠送积分
                                }
                                if (resurl.IndexOf("[#Pro_NeedIntegral]") > -1)
                                {
                                    resurl = resurl.Replace("[#Pro_NeedIntegral]", ProInfo.pro_IntegralPrice.ToString());//需要的积分
                                }
                                if (resurl.IndexOf("[#Pro_NeedDummyMoney]") > -1)
                                {
                                    resurl = resurl.Replace("[#Pro_NeedDummyMoney]", ProInfo.pro_EPoints.ToString());//需要的虚拟币
                                }
                                if (resurl.IndexOf("[#Pro_Count]") > -1)
                                {
                                    // An editable quantity box. On blur it calls UpdataShoppCart
                                    // with the typed value, the cart key and the product id. The
                                    // quantity is printed without formatting, so 3 is shown as
                                    // "3".
                                    resurl = resurl.Replace("[#Pro_Count]", "<input style=\"width: 36px\" onblur=\"UpdataShoppCart(this.value,'" + cartItem.CartKey + "','" + ProInfo.pro_ID + "')\" value=\"" + Quantity.ToString() + "\" type=\"text\" />");
                                }

                                if (resurl.IndexOf("[#Pro_Total]") > -1)
                                {
                                    // The closing bracket in "[#Pro_Total]" keeps this replacement
                                    // from touching [#Pro_TotalPrice], [#Pro_TotalWeight] or
                                    // [#Pro_TotalInter].
                                    resurl = resurl.Replace("[#Pro_Total]", ShopTotal.ToString("f2"));
                                }

                                //计算总价 
                                Tolpri = Tolpri + ShopTotal;
                                // Adds up unit counts for [#Pro_TotalProductCount]. Only this
                                // branch fills that placeholder.
                                ProtolCount = ProtolCount + Convert.ToInt32(Quantity);
                                // Weight is the unit weight times quantity, plus the fitting
                                // weight once. For example, 0.2*3+0.5 = 1.1.
                                Tolweight += (Convert.ToDouble(ProInfo.pro_Weight) * cartItem.Quantity) + FitWei;
                                TolInteger += (Convert.ToDouble(ProInfo.pro_DonateIntegral) * cartItem.Quantity) + FitIntr;

                                // Rows are joined in cart order, with no separator.
                                matches.Append(resurl);
                            }
                        }

                        // The grand total is printed without the "f2" format used for each row. A
                        // total of 47.5 is shown as "47.5", not "47.50".
                        if (templet.IndexOf("[#Pro_TotalPrice]") > -1)
                        {
                            templet = templet.Replace("[#Pro_TotalPrice]", Tolpri.ToString());
                        }
                        if (templet.Contains("[#Pro_TotalProductCount]"))
                        {
                            templet = templet.Replace("[#Pro_TotalProductCount]", ProtolCount.ToString());
                        }
                        if (templet.IndexOf("[#Pro_TotalWeight]") > -1)
                        {
                            templet = templet.Replace("[#Pro_TotalWeight]", Tolweight.ToString());
                        }
                        if (templet.IndexOf("[#Pro_TotalInter]") > -1)
                        {
                            templet = templet.Replace("[#Pro_TotalInter]", TolInteger.ToString());
                        }

                        //继续购物
                        if (templet.IndexOf("[#Pro_ContinueButton]") > -1)
                        {
                            // The continue button goes back one step in the browser history
                            // instead of linking to a fixed page.
                            string ContinueButton = "<input type=\"button\" name=\"ContinueButton\" id=\"ContinueButton\" onclick=\"javascript:window.history.back();\" value=\" \" />";
                            templet = templet.Replace("[#Pro_ContinueButton]", ContinueButton);
                        }
                        //结算
                        if (templet.IndexOf("[#Pro_Settlement]") > -1)
                        {
                            // The settlement button in the template always uses UserTypeId=0 and
                            // UserId=0. The fallback footer below uses the session's MemberID
                            // instead.
                            string url = Common.UrlStr("makeorders", "UserTypeId=0;UserId=0", "product/");
                            string settlement = "<input type=\"button\" onclick=\"javascript:window.location.href='" + url + "'\" name=\"settlement\" id=\"settlement\"  value=\" \" />";

                            templet = templet.Replace("[#Pro_Settlement]", settlement);
                        }

                        //删除按钮
                        if (templet.IndexOf("[#Pro_DeteleButton]") > -1)
                        {

                            // The delete button calls the client-side AbuthDle function. This code
                            // sends no server request for it.
                            templet = templet.Replace("[#Pro_DeteleButton]", "<input type=\"button\" id=\"DeteleButton\" onclick=\"AbuthDle()\" value=\"删除\"></input>");
                        }

                        // Replace(str, ...) needs the block's text to still appear unchanged in
                        // templet. The template-level replacements above must therefore only hit
                        // placeholders outside the block. When no rows were built, the block is
                        // removed.
                        if (datastr != "")
                        {
                            if (matches.ToString() != string.Empty)
                            {
                                templet = templet.Replace(str, matches.ToString());
                            }
                            else
                            {
                                templet = templet.Replace(str, "");
                            }
                            ShoppingCar.Append(templet);
                        }
                        else
                        {
                            // Without a block, the output is only the per-item copies of the
                            // template. The template-level replacements made on templet above are
                            // not part of it.
                            ShoppingCar.Append(matches.ToString());

                        }
                        if (datastr == "")
                        {
                            // The fallback footer is only built when the template has no {# #}
                            // block, and it links to the product listing page.
                            string productUrl = Common.UrlStr("productclass", "", "product/");

                            #region  结算页面链接
                            string urlZT = "";
                            // A logged-in member's session MemberID goes into the checkout link.
                            // Without one, UserId=0 is used.
                            if (HttpContext.Current.Session["MemberID"] != null)
                            {
                                urlZT = Common.UrlStr("makeorders", "UserTypeId=0;UserId=" + HttpContext.Current.Session["MemberID"].ToString(), "product/"); 
                            }
                            else
                            {
                                urlZT = Common.UrlStr("makeorders", "UserTypeId=0;UserId=0", "product/"); 
                            }
                            #endregion 
                            ShoppingCar.Append("<ul class=\"shop5\">");
                            // All footer images are read from DummyPaht + WebSiteTemplatePath +
                            // "/images/".
                            ShoppingCar.Append("<li class=\"shop5-1\"><img src=\"" + syspara.DummyPaht + syspara.WebSiteTemplatePath + "/images/shop_img3.jpg\"><input type=\"button\" onclick=\"AbuthDle()\" value=\"删除\"></input></li>");
                            ShoppingCar.Append("<li class=\"shop5-2\"><a href=\"javascript:window.location.reload();\"><img src=\"" + syspara.DummyPaht + syspara.WebSiteTemplatePath + "/images/shop_bt1.jpg\" border=\"0\"></a>&nbsp;&nbsp;<a href=\"#\"><img src=\"" + syspara.DummyPaht + syspara.WebSiteTemplatePath + "/images/shop_bt2.jpg\" style=\"cursor:hand\" onclick=\"window.location.href='" + productUrl + "'\" border=\"0\"></a>&nbsp;&nbsp;<a href=\"#\"><img src=\"" + syspara.DummyPaht + syspara.WebSiteTemplatePath + "/images/shop_bt3.jpg\" style=\"cursor:hand\" onclick=\"window.location.href='" + urlZT + "'\" border=\"0\"></a></li>");
                            ShoppingCar.Append("</ul>");
                        }

                        #endregion
                    }
                    else
                    {
                        string moenyName = string.Empty;
                        double Tolpri = 0;
                        double Tolweight = 0;
                        double TolInteger = 0;
                        // Collects rows only for products whose pro_PutoutType is 0. Type 1
                        // products are rendered in the grouped pass further down.
                        System.Text.StringBuilder matches = new System.Text.StringBuilder();
                        #region 判断是否拥有积分或虚拟币操作
                        foreach (CartItemInfo ShopCart in tempShoppingCart)
                        {
                            CartItemInfo cartItem = ShopCart;
                            PelneLor.Model.Product.ProductInfo ProInfo = pInfo.GetModel(int.Parse(cartItem.ProductId));//根据产品ID获取产品信息 
                            if (ProInfo != null)
                            {
                                // Only type 0 products are shown in this first cart. Products of
                                // type 1 appear in the grouped carts below, and products of any
                                // other type appear in neither.
                                if (ProInfo.pro_PutoutType == 0)
                                {
                                    if (datastr != "")
                                    {
                                        resurl = datastr;
                                    }
                                    else
                                    {
                                        resurl = templet;
                                    }
                                    double Pro_ShopPrice = double.Parse(ProInfo.pro_ShopPrice.ToString());
                                    //产品配件开始
                                    string FittingsProNames = "";
                                    double FittCount = 0;//计算配件的价格之和
                                    int FitbesucLen = 0;
                                    double FitWei = 0;//配件重量
                                    double FitIntr = 0;//配件积分

                                    // Each line is priced the same way as in the online branch:
                                    // fitting totals are added and specification pricing can
                                    // replace the shop price.
                                    PelneLor.Common.ProductInfo.FittingDisposal(cartItem.SparepartId, cartItem.FittingsProductId, cartItem.FittingsProductCount, out FitbesucLen, out FittingsProNames, out FittCount, out FitWei, out FitIntr);
                                    string pro_Specifications = ProInfo.pro_RatingDiscount;
                                    string pro_itemno = ProInfo.pro_NO;
                                    //判断规格是否有值
                                    if (!String.IsNullOrEmpty(Convert.ToString(ProInfo.pro_Specifications).Trim()))
                                    {
                                        PelneLor.Common.ProductInfo.SpecificationDisposal(Convert.ToInt32(cartItem.ProductId), cartItem.Specification, Convert.ToString(pro_Specifications), Pro_ShopPrice, out Pro_ShopPrice, out pro_itemno);
                                    }

                                    double Quantity = 0; //购买的数量   
                                    double ShopTotal = 0;//购买商品所需要的总金额
                                    Quantity = double.Parse(cartItem.Quantity.ToString());
                                    ShopTotal = Pro_ShopPrice * Quantity + FittCount;//购买商品所需要的总金额
                                    //替换循环体
                                    if (resurl.IndexOf("[#CheckBox]") > -1)
                                    {
                                        resurl = resurl.Replace("[#CheckBox]", "<input id=\"cbTm\" type=\"checkbox\" name=\"ShoppCartID\" value=\"" + cartItem.CartKey + "\" />");
                                    }
                                    if (resurl.Contains("[#Pro_ItmeNo]"))
                                    {
                                        resurl = resurl.Replace("[#Pro_ItmeNo]", pro_itemno);
                                    }
                                    if (resurl.IndexOf("[#Pro_ID]") > -1)
                                    {
                                        resurl = resurl.Replace("[#Pro_ID]", cartItem.ProductId);
                                    }

                                    if (resurl.Contains("[#Pro_Url]"))
                                    {
                                        resurl = resurl.Replace("[#Pro_Url]", Common.UrlStr("productcontent", "q_productid=" + cartItem.ProductId, "product/"));
                                    }
                                    //产品图片
                                    if (resurl.IndexOf("[#Pro_Images]") > -1)
                                    {
                                        resurl = resurl.Replace("[#Pro_Images]", syspara.DummyPaht + ProInfo.pro_Thumbnail);
                                    }

                                    //判断替换标签[#Pro_Name]
                                    if (resurl.IndexOf("[#Pro_Name]") > -1)
                                    {
                                        string proUrl = Common.UrlStr("productcontent", "q_productid=" + cartItem.ProductId, "product/");

                                        string Specification = cartItem.Specification;//得到产品的规格
                                        if (!String.IsNullOrEmpty(Specification.Trim()))
                                        {
                                            Specification = "(" + HttpUtility.HtmlEncode(Specification) + ")";
                                        }
                                        // Unlike the other passes, the fitting names follow
                                        // straight after the closing </a>, without the two &nbsp;
                                        // spacers.
                                        resurl = resurl.Replace("[#Pro_Name]", "<a href=" + proUrl + " target='_blank'>" + ProInfo.pro_Name + "&nbsp;" + Specification + "</a>" + FittingsProNames);

                                    }
                                    if (resurl.IndexOf("[#Pro_CID]") > -1)
                                    {
                                        resurl = resurl.Replace("[#Pro_CID]", ProInfo.pro_CID);
                                    }
                                    if (resurl.IndexOf("[#Pro_Price]") > -1)
                                    {
                                        resurl = resurl.Replace("[#Pro_Price]", ProInfo.pro_MarketPrice.ToString());//需要返回市场价                                   
                                    }

                                    if (resurl.IndexOf("[#Pro_ShopPrice]") > -1)
                                    {
                                        resurl = resurl.Replace("[#Pro_ShopPrice]", Pro_ShopPrice.ToString("f2"));//网站价
                                    }
                                    if (resurl.IndexOf("[#Pro_Integral]") > -1)
                                    {
                                        resurl = resurl.Replace("[#Pro_Integral]", (Convert.ToDouble(ProInfo.pro_DonateIntegral) + FitIntr).ToString());//赠送积分
                                    }
                                    if (resurl.IndexOf("[#Pro_NeedIntegral]") > -1)
                                    {
                                        resurl = resurl.Replace("[#Pro_NeedIntegral]", ProInfo.pro_IntegralPrice.ToString());//需要的积分
                                    }
                                    if (resurl.IndexOf("[#Pro_NeedDummyMoney]") > -1)
                                    {
                                        resurl = resurl.Replace("[#Pro_NeedDummyMoney]", ProInfo.pro_EPoints.ToString());//需要的虚拟币
                                    }
                                    if (resurl.IndexOf("[#Pro_Count]") > -1)
                                    {
                                        resurl = resurl.Replace("[#Pro_Count]", "<input style=\"width: 36px\" onblur=\"UpdataShoppCart(this.value,'" + cartItem.CartKey + "','" + ProInfo.pro_ID + "')\" value=\"" + Quantity.ToString() + "\" type=\"text\" />");
                                    }

                                    if (resurl.IndexOf("[#Pro_Total]") > -1)
                                    {
                                        resurl = resurl.Replace("[#Pro_Total]", ShopTotal.ToString("f2"));
                                    }

                                    //计算总价 
                                    Tolpri = Tolpri + ShopTotal;
                                    // Weight and points add up the same way as in the online
                                    // branch: unit values times quantity, plus the fitting values
                                    // once per line.
                                    Tolweight += (Convert.ToDouble(ProInfo.pro_Weight) * cartItem.Quantity) + FitWei;
                                    TolInteger += (Convert.ToDouble(ProInfo.pro_DonateIntegral) * cartItem.Quantity) + FitIntr;
                                    matches.Append(resurl);
                                }
                            }
                        }
                        // Works on a copy, so templet stays unfilled for each pro_PutoutID group
                        // below. Every group starts from its own fresh template.
                        string rewrite = templet;
                        // This branch fills no [#Pro_TotalProductCount], so that placeholder stays
                        // in the output as written.
                        if (rewrite.IndexOf("[#Pro_TotalPrice]") > -1)
                        {
                            rewrite = rewrite.Replace("[#Pro_TotalPrice]", Tolpri.ToString());
                        }
                        // Testing templet instead of rewrite gives the same result, because the
                        // price replacement before it only puts in a number.
                        if (templet.IndexOf("[#Pro_TotalWeight]") > -1)
                        {
                            rewrite = rewrite.Replace("[#Pro_TotalWeight]", Tolweight.ToString());
                        }
                        if (templet.IndexOf("[#Pro_TotalInter]") > -1)
                        {
                            rewrite = rewrite.Replace("[#Pro_TotalInter]", TolInteger.ToString());
                        }
                        //继续购物
                        if (rewrite.IndexOf("[#Pro_ContinueButton]") > -1)
                        {
                            string ContinueButton = "<input type=\"button\" name=\"ContinueButton\" id=\"ContinueButton\" onclick=\"javascript:window.history.back();\" value=\" \" />";
                            rewrite = rewrite.Replace("[#Pro_ContinueButton]", ContinueButton);
                        }
                        //结算
                        if (rewrite.IndexOf("[#Pro_Settlement]") > -1)
                        {
                            // The first cart's settlement link always uses UserTypeId=0 and
                            // UserId=0. No session check is made in this branch.
                            string url = Common.UrlStr("makeorders", "UserTypeId=0;UserId=0", "product/");
                            string settlement = "<input type=\"button\" onclick=\"javascript:window.location.href='" + url + "'\" name=\"settlement\" id=\"settlement\"  value=\" \" />";

                            rewrite = rewrite.Replace("[#Pro_Settlement]", settlement);
                        }
                        //删除按钮
                        if (rewrite.IndexOf("[#Pro_DeteleButton]") > -1)
                        {

                            rewrite = rewrite.Replace("[#Pro_DeteleButton]", "<input type=\"button\" id=\"DeteleButton\" onclick=\"AbuthDle()\" value=\"删除\"></input>");
                        }

                        // The same block swap as in the online branch, applied to the copy. Rows
                        // that are not type 0 were never added to matches, so the block is emptied
                        // when there are none.
                        if (datastr != "")
                        {
                            if (matches.ToString() != string.Empty)
                            {
                                rewrite = rewrite.Replace(str, matches.ToString());
                            }
                            else
                            {
                                rewrite = rewrite.Replace(str, "");
                            }
                            ShoppingCar.Append(rewrite);
                        }
                        else
                        {
                            ShoppingCar.Append(matches.ToString());

                        }
                        // The footer check looks at the whole output so far. When there is no
                        // block and no type 0 row produced output, no footer is added for the
                        // first cart.
                        if (ShoppingCar.ToString() != string.Empty)
                        {
                            if (datastr == "")
                            {
                                string productUrl = Common.UrlStr("productclass", "", "product/");
                                string url = Common.UrlStr("makeorders", "UserTypeId=0;UserId=0", "product/");

                                ShoppingCar.Append("<ul class=\"shop5\">");
                                ShoppingCar.Append("<li class=\"shop5-1\"><img src=\"" + syspara.DummyPaht + syspara.WebSiteTemplatePath + "/images/shop_img3.jpg\"><input type=\"button\" onclick=\"AbuthDle()\" value=\"删除\"></input></li>");
                                ShoppingCar.Append("<li class=\"shop5-2\"><a href=\"javascript:window.location.reload();\"><img src=\"" + syspara.DummyPaht + syspara.WebSiteTemplatePath + "/images/shop_bt1.jpg\" border=\"0\"></a>&nbsp;&nbsp;<a href=\"#\"><img src=\"" + syspara.DummyPaht + syspara.WebSiteTemplatePath + "/images/shop_bt2.jpg\" style=\"cursor:hand\" onclick=\"window.location.href='" + productUrl + "'\" border=\"0\"></a>&nbsp;&nbsp;<a href=\"#\"><img src=\"" + syspara.DummyPaht + syspara.WebSiteTemplatePath + "/images/shop_bt3.jpg\" style=\"cursor:hand\" onclick=\"window.location.href='" + url + "'\" border=\"0\"></a></li>");
                                ShoppingCar.Append("</ul>");
                            }
                        }
                        #endregion

                        #region 该处开始进行判断用户是否进行积分购物或虚拟币购物操作
                        // A comma-joined list of the pro_PutoutID values whose group has already
                        // been rendered. For example, it reads "7,9" after groups 7 and 9.
                        string tetestr = "";
                        foreach (CartItemInfo ShopCart in tempShoppingCart)
                        {
                            #region 开始进行判断
                            // Reset for every cart line. It becomes true when this line's group
                            // was already rendered by an earlier line.
                            bool isreturn = false;
                            CartItemInfo cartItem = ShopCart;
                            PelneLor.Model.Product.ProductInfo ProInfo = pInfo.GetModel(int.Parse(cartItem.ProductId));//根据产品ID获取产品信息 
                            if (ProInfo != null)//判断产品是否不为空
                            {
                                int putouttype = Convert.ToInt32(ProInfo.pro_PutoutType);//当前的支付类型
                                // Lines sharing this id are rendered together as one separate
                                // cart, with its own totals and settlement link.
                                int putoutid = Convert.ToInt32(ProInfo.pro_PutoutID);
                                if (putouttype == 1)
                                {
                                    // On the first pass tetestr is empty, and splitting it gives
                                    // one empty string. That never equals a number string, so the
                                    // first type 1 line always starts a group.
                                    string[] testarr = tetestr.Split(',');//先实例化所有存在的用户类型
                                    foreach (string reusry in testarr)
                                    {
                                        if (reusry == putoutid.ToString())
                                        {
                                            isreturn = true;
                                        }
                                    }
                                    // The first line with a new id starts a full pass over the
                                    // cart. For example, in a cart [A type1 id7, B type0, C type1
                                    // id7, D type1 id9], A renders group 7 with A and C, C is
                                    // skipped, and D renders group 9.
                                    if (isreturn == false)
                                    {
                                        System.Text.StringBuilder multiple = new System.Text.StringBuilder();
                                        // The group's totals start at zero for each group, so
                                        // every group's figures cover only its own lines.
                                        double Allmoney = 0;//当前金额
                                        double Allweight = 0;//当前的总重量
                                        double AllintegeCount = 0;//总积分
                                        foreach (CartItemInfo ShopCart1 in tempShoppingCart)
                                        {
                                            CartItemInfo cartItem1 = ShopCart1;
                                            PelneLor.Model.Product.ProductInfo ProInfo1 = pInfo.GetModel(int.Parse(cartItem1.ProductId));//根据产品ID获取产品信息 
                                            if (ProInfo1 != null)//判断产品是否不为空
                                            {
                                                // Lines are matched by pro_PutoutID alone. The inner
                                                // line's pro_PutoutType is not checked here.
                                                if (putoutid == ProInfo1.pro_PutoutID)
                                                {
                                                    if (datastr != "")
                                                    {
                                                        resurl = datastr;
                                                    }
                                                    else
                                                    {
                                                        resurl = templet;
                                                    }
                                                    double Pro_ShopPrice = double.Parse(ProInfo1.pro_ShopPrice.ToString());
                                                    //产品配件开始
                                                    string FittingsProNames = "";
                                                    double FittCount = 0;//计算配件的价格之和
                                                    int FitbesucLen = 0;
                                                    double FitWei = 0;//配件重量
                                                    double FitIntr = 0;//配件积分

                                                    PelneLor.Common.ProductInfo.FittingDisposal(cartItem1.SparepartId, cartItem1.FittingsProductId, cartItem1.FittingsProductCount, out FitbesucLen, out FittingsProNames, out FittCount, out FitWei, out FitIntr);


                                                    string pro_Specifications = ProInfo1.pro_RatingDiscount;
                                                    string pro_itemno = ProInfo1.pro_NO;
                                                    //判断规格是否有值
                                                    if (!String.IsNullOrEmpty(Convert.ToString(ProInfo1.pro_Specifications).Trim()))
                                                    {
                                                        PelneLor.Common.ProductInfo.SpecificationDisposal(Convert.ToInt32(cartItem1.ProductId), cartItem1.Specification, Convert.ToString(pro_Specifications), Pro_ShopPrice, out Pro_ShopPrice, out pro_itemno);
                                                    }

                                                    double Quantity = 0; //购买的数量   
                                                    double ShopTotal = 0;//购买商品所需要的总金额
                                                    Quantity = double.Parse(cartItem1.Quantity.ToString());
                                                    // Uses the same line total as the other passes:
                                                    // price times quantity, plus the fitting sum once.
                                                    ShopTotal = Pro_ShopPrice * Quantity + FittCount;//购买商品所需要的总金额
                                                    //替换循环体
                                                    if (resurl.IndexOf("[#CheckBox]") > -1)
                                                    {
                                                        resurl = resurl.Replace("[#CheckBox]", "<input id=\"cbTm\" type=\"checkbox\" name=\"ShoppCartID\" value=\"" + cartItem1.CartKey + "\" />");
                                                    }
                                                    if (resurl.Contains("[#Pro_ItmeNo]"))
                                                    {
                                                        resurl = resurl.Replace("[#Pro_ItmeNo]", pro_itemno);
                                                    }
                                                    if (resurl.IndexOf("[#Pro_ID]") > -1)
                                                    {
                                                        resurl = resurl.Replace("[#Pro_ID]", cartItem1.ProductId);//产品ID
                                                    }
                                                    if (resurl.Contains("[#Pro_Url]"))
                                                    {
                                                        resurl = resurl.Replace("[#Pro_Url]", Common.UrlStr("productcontent", "q_productid=" + cartItem1.ProductId, "product/"));
                                                    }
                                                    //产品图片
                                                    if (resurl.IndexOf("[#Pro_Images]") > -1)
                                                    {
                                                        resurl = resurl.Replace("[#Pro_Images]", syspara.DummyPaht + ProInfo1.pro_Thumbnail);
                                                    }

                                                    //判断替换标签[#Pro_Name]
                                                    if (resurl.IndexOf("[#Pro_Name]") > -1)
                                                    {
                                                        string proUrl = Common.UrlStr("productcontent", "q_productid=" + cartItem1.ProductId, "product/");
                                                        string Specification = cartItem1.Specification;//得到产品的规格
                                                        if (!String.IsNullOrEmpty(Specification.Trim()))
                                                        {
                                                            Specification = "(" + HttpUtility.HtmlEncode(Specification) + ")";
                                                        }
                                                        resurl = resurl.Replace("[#Pro_Name]", "<a href=" + proUrl + " target='_blank'>" + ProInfo1.pro_Name + "&nbsp;" + Specification + "</a>&nbsp;&nbsp;" + FittingsProNames);

                                                    }
                                                    if (resurl.IndexOf("[#Pro_CID]") > -1)
                                                    {
                                                        resurl = resurl.Replace("[#Pro_CID]", ProInfo1.pro_CID);
                                                    }
                                                    if (resurl.IndexOf("[#Pro_Price]") > -1)
                                                    {
                                                        resurl = resurl.Replace("[#Pro_Price]", ProInfo1.pro_MarketPrice.ToString());//需要返回市场价                                   
                                                    }

                                                    if (resurl.IndexOf("[#Pro_ShopPrice]") > -1)
                                                    {
                                                        resurl = resurl.Replace("[#Pro_ShopPrice]", Pro_ShopPrice.ToString("f2"));//网站价
                                                    }
                                                    if (resurl.IndexOf("[#Pro_Integral]") > -1)
                                                    {
                                                        resurl = resurl.Replace("[#Pro_Integral]", (Convert.ToDouble(ProInfo1.pro_DonateIntegral) + FitIntr).ToString());//赠送积分
                                                    }
                                                    if (resurl.IndexOf("[#Pro_NeedIntegral]") > -1)
                                                    {
                                                        resurl = resurl.Replace("[#Pro_NeedIntegral]", ProInfo1.pro_IntegralPrice.ToString());//需要的积分
                                                    }
                                                    if (resurl.IndexOf("[#Pro_NeedDummyMoney]") > -1)
                                                    {
                                                        resurl = resurl.Replace("[#Pro_NeedDummyMoney]", ProInfo1.pro_EPoints.ToString());//需要的虚拟币
                                                    }
                                                    if (resurl.IndexOf("[#Pro_Count]") > -1)
                                                    {
                                                        resurl = resurl.Replace("[#Pro_Count]", "<input style=\"width: 36px\" onblur=\"UpdataShoppCart(this.value,'" + cartItem1.CartKey + "','" + ProInfo1.pro_ID + "')\" value=\"" + Quantity.ToString() + "\" type=\"text\" />");
                                                    }
                                                    if (resurl.IndexOf("[#Pro_Total]") > -1)
                                                    {
                                                        resurl = resurl.Replace("[#Pro_Total]", ShopTotal.ToString("f2"));
                                                    }

                                                    //计算总价 
                                                    Allmoney = Allmoney + ShopTotal;
                                                    Allweight += (Convert.ToDouble(ProInfo1.pro_Weight) * cartItem1.Quantity) + FitWei;
                                                    AllintegeCount += (Convert.ToDouble(ProInfo1.pro_DonateIntegral) * cartItem1.Quantity) + FitIntr;
                                                    // Rows of this group only, in cart order.
                                                    multiple.Append(resurl);
                                                }
                                            }
                                        }
                                        // A fresh copy of the unfilled template for this group.
                                        // templet itself is never changed in this branch.
                                        string retstr = templet;
                                        if (retstr.IndexOf("[#Pro_TotalPrice]") > -1)
                                        {
                                            retstr = retstr.Replace("[#Pro_TotalPrice]", Allmoney.ToString());
                                        }
                                        if (templet.IndexOf("[#Pro_TotalWeight]") > -1)
                                        {
                                            retstr = retstr.Replace("[#Pro_TotalWeight]", Allweight.ToString());
                                        }
                                        if (templet.IndexOf("[#Pro_TotalInter]") > -1)
                                        {
                                            retstr = retstr.Replace("[#Pro_TotalInter]", AllintegeCount.ToString());
                                        }
                                        //继续购物
                                        if (retstr.IndexOf("[#Pro_ContinueButton]") > -1)
                                        {
                                            string ContinueButton = "<input type=\"button\" name=\"ContinueButton\" id=\"ContinueButton\" onclick=\"javascript:window.history.back();\" value=\" \" />";
                                            retstr = retstr.Replace("[#Pro_ContinueButton]", ContinueButton);
                                        }
                                        //结算
                                        if (retstr.IndexOf("[#Pro_Settlement]") > -1)
                                        {
                                            // The group's settlement link carries UserTypeId=1 and
                                            // the group's pro_PutoutID, so each group checks out
                                            // on its own.
                                            string url = Common.UrlStr("makeorders", "UserTypeId=1;UserId=" + putoutid, "product/");
                                            string settlement = "<input type=\"button\" onclick=\"javascript:window.location.href='" + url + "'\" name=\"settlement\" id=\"settlement\"  value=\" \" />";
                                            retstr = retstr.Replace("[#Pro_Settlement]", settlement);
                                        }
                                        //删除按钮
                                        if (retstr.IndexOf("[#Pro_DeteleButton]") > -1)
                                        {
                                            retstr = retstr.Replace("[#Pro_DeteleButton]", "<input type=\"button\" id=\"DeteleButton\" onclick=\"AbuthDle()\" value=\"删除\"></input>");
                                        }
                                        if (datastr != "")
                                        {
                                            if (multiple.ToString() != string.Empty)
                                            {
                                                retstr = retstr.Replace(str, multiple.ToString());
                                            }
                                            else
                                            {
                                                retstr = retstr.Replace(str, "");
                                            }
                                            // Each group's filled template is added after the
                                            // first cart and any earlier groups, so the page can
                                            // show several cart sections.
                                            ShoppingCar.Append(retstr);
                                        }
                                        else
                                        {
                                            ShoppingCar.Append(multiple.ToString());
                                        }

                                        if (datastr == "")
                                        {
                                            string productUrl = Common.UrlStr("productclass", "", "product/");
                                            // The group footer's checkout image uses the same
                                            // UserTypeId=1 link as the group's settlement button.
                                            string url = Common.UrlStr("makeorders", "UserTypeId=1;UserId=" + putoutid, "product/");
                                            ShoppingCar.Append("<ul class=\"shop5\">");
                                            ShoppingCar.Append("<li class=\"shop5-1\"><img src=\"" + syspara.DummyPaht + syspara.WebSiteTemplatePath + "/images/shop_img3.jpg\"><input type=\"button\" onclick=\"AbuthDle()\" value=\"删除\"></input></li>");
                                            ShoppingCar.Append("<li class=\"shop5-2\"><a href=\"javascript:window.location.reload();\"><img src=\"" + syspara.DummyPaht + syspara.WebSiteTemplatePath + "/images/shop_bt1.jpg\" border=\"0\"></a>&nbsp;&nbsp;<a href=\"#\"><img src=\"" + syspara.DummyPaht + syspara.WebSiteTemplatePath + "/images/shop_bt2.jpg\" style=\"cursor:hand\" onclick=\"window.location.href='" + productUrl + "'\" border=\"0\"></a>&nbsp;&nbsp;<a href=\"#\"><img src=\"" + syspara.DummyPaht + syspara.WebSiteTemplatePath + "/images/shop_bt3.jpg\" style=\"cursor:hand\" onclick=\"window.location.href='" + url + "'\" border=\"0\"></a></li>");
                                            ShoppingCar.Append("</ul>");
                                        }

                                        // Records the id only after its group has been rendered,
                                        // so later lines with the same id are skipped.
                                        if (tetestr == string.Empty)
                                        {
                                            tetestr = putoutid.ToString();
                                        }
                                        else
                                        {
                                            tetestr = tetestr + "," + putoutid.ToString();
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                        #endregion
                    }
                }
                else
                {
                    //如果没有找到模板，返回提示信息

                    return "系统设置错误！没有相关的模板信息，请自行设置";
                }
            }
            else
            {
                // Returned when the cart is empty, before the template is looked at.
                return "您暂时还没有添加任何商品，请返回继续购买";
            }
            // Returns the concatenated sections. When online mode is off and no line of type 0 or
            // 1 can be loaded, this can be an empty string.
            return ShoppingCar.ToString();
        }

        #endregion
    }
}
