/*
 * Expands three template labels into storefront HTML by replacing bracketed placeholders in the
 * label markup. UserShoppingInfo fills, in order, consignee fields from the session member's first
 * active receiving address, a payment-method radio table, totals computed from the profile
 * shopping cart, delivery methods looked up by the address area, and a total-cost block. The cart
 * totals are computed before the delivery rows because each row's freight is derived from the
 * cart's weight, price and item count. StoreList builds one shop query from posted form fields and
 * label parameters, then repeats the label markup once per returned shop and fills the per-shop
 * placeholders. StoreSearch emits the inputs named q_StoreKey, q_StoreHost and q_StoreType, which
 * StoreList reads back with GetFormString when the form is posted.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web.Security;
using PelneLor.Model.Product;
using PelneLor.BLL.Product;
using PelneLor.Model.SystemInfo;
using PelneLor.BLL.SystemInfo;
using PelneLor.Model.Member;
using PelneLor.Common;
using System.Web.UI.WebControls;
using ChangeHope.WebPage;
using ChangeHope.Common;
using ChangeHope.DataBase;
using PelneLor.Model.SuperAdmin;


namespace PelneLor.TemplateAction
{
    /// <summary>
    /// 页面标签解析基类
    /// </summary>
    public partial class LabelParse
    {
        /// <summary>
        /// 将值编码为 javascript: 链接中单引号字符串参数
        /// </summary>
        private static string EncodeScriptArgument(string value)
        {
            string script = System.Web.HttpUtility.JavaScriptStringEncode(value ?? string.Empty).Replace("%", "\\u0025");
            // The script text sits inside a double-quoted href attribute, so attribute encoding is
            // applied last; the browser removes the attribute layer first, then the URL layer,
            // then the script layer, which is why the two encodings must run in this order.
            return System.Web.HttpUtility.HtmlAttributeEncode(script);
        }
        /// <summary>
        /// 用户购物信息模块如具体页面的 Html 代码
        /// 用于替换[#UserShoppingInfo]
        /// </summary>
        /// <returns>替换后的 Html 字符串</returns>
        public string UserShoppingInfo()
        {
            // Label_Inserted is the markup this label works on; when it is null or empty none of
            // the sections below run and it is returned unchanged.
            string resultString = Label_Inserted;
            string DefaultTempletLayoutXmlData = GetParamValue("YX:TempletLayout");//排版 1上中下2左右中结构
            System.Text.StringBuilder Consigness = new System.Text.StringBuilder();
            System.Text.StringBuilder PaymentMode;
            System.Text.StringBuilder DeliveryMode;
            System.Text.StringBuilder TotalCost;
            // Each section below runs only when its placeholder occurs in the markup, so a
            // template may contain any subset of them. Replace substitutes every occurrence of a
            // placeholder, so a placeholder written twice produces its block twice.
            if (!string.IsNullOrEmpty(resultString))
            {
                #region 收货人信息
                if (resultString.IndexOf("[#ConsigneeInfo]") > -1)
                {
                    // With no MemberID in the session UserId stays 0, no address is loaded, and
                    // the form shows empty fields with the link for filling in an address.
                    int UserId = 0;
                    if (System.Web.HttpContext.Current.Session["MemberID"] != null)
                    {
                        UserId = Convert.ToInt32(System.Web.HttpContext.Current.Session["MemberID"]);
                    }
                    #region 初始化收货人信数

                    string ShAddId = string.Empty;
                    string UserName = string.Empty;
                    string UserAddr = string.Empty;
                    string UserMobile = string.Empty;
                    string UserZip = string.Empty;
                    string UserFax = string.Empty;
                    string UserPhone = string.Empty;
                    string UserEmail = string.Empty;
                    string city = string.Empty;
                    string province = string.Empty;
                    string borough = string.Empty;
                    string ConstructionSigns = string.Empty;
                    string ConsignesTime = string.Empty;
                    // Written into the hidden isFillConsignedata field below: it stays "0" unless
                    // an active address is found, in which case it becomes "1".
                    string yx_UserAddress = "0";
                    // UserTypeId and UserId come from the query string rather than from the
                    // session; they are passed on to the dialog link and echoed in hidden fields
                    // so the page keeps them on post-back.
                    string putoutTypeId = ChangeHope.WebPage.PageRequest.GetQueryString("UserTypeId");
                    string putoutId = ChangeHope.WebPage.PageRequest.GetQueryString("UserId");
                    // Default link calls the page's showPath with the #address element as target
                    // and a fourth argument of the form '0||typeId|userId': an address id of 0, an
                    // empty record id, then the two encoded query values. For example UserTypeId=1
                    // and UserId=5 give '0||1|5'.
                    string yx_shuoming = "<a href=\"javascript:showPath('UserShoppingInfo',document.getElementById('address'),'填写收货人信息',700,285,'" + sp.DummyPaht + "','0||" + EncodeScriptArgument(putoutTypeId) + "|" + EncodeScriptArgument(putoutId) + "')\" title=\"点击填写收货人信息息\"><span style='color:#0000FF'>点击填写收货人信息</span></a>";
                    #endregion

                    if (UserId > 0)
                    {
                        PelneLor.BLL.Member.ReceAddress addressbll = new PelneLor.BLL.Member.ReceAddress();
                        // Only rows for this member with stat=1 are fetched; the where clause is
                        // built from the int UserId.
                        List<ReceAddress> list = addressbll.GetAll(" uid=" + UserId + " and stat=1");
                        // When several active addresses exist, the first row returned is the one
                        // displayed.
                        if (list.Count > 0)
                        {
                            yx_UserAddress = "1";
                            // ShAddId takes the row's UID, which always equals UserId here because
                            // of the uid filter; the address record's own ID travels separately in
                            // the edit link.
                            ShAddId = list[0].UID.ToString();
                            UserName = list[0].UserName;
                            UserAddr = list[0].Address;
                            UserPhone = list[0].Phone;
                            UserFax = list[0].Fax;
                            UserZip = list[0].Zip;
                            UserMobile = list[0].Mobile;
                            UserEmail = list[0].Email;
                            province = list[0].Province;
                            city = list[0].City;
                            borough = list[0].Borough.ToString();
                            ConstructionSigns = list[0].ConstructionSigns;
                            ConsignesTime = list[0].ConsignesTime;
                            // With an address found, the link becomes an edit link and its
                            // argument becomes 'UID|ID|typeId|userId'. For example member 7 with
                            // address record 12 and no query values gives '7|12||'.
                            yx_shuoming = "<a href=\"javascript:showPath('UserShoppingInfo',document.getElementById('address'),'修改收货人信息',700,285,'" + sp.DummyPaht + "','" + ShAddId + "|" + list[0].ID + "|" + EncodeScriptArgument(putoutTypeId) + "|" + EncodeScriptArgument(putoutId) + "')\" title=\"点击修改收货人信息息\"><span style='color:#0000FF'>修改</span></a>";
                        }
                    }

                    // The empty #address div is the element handed to showPath. The hidden
                    // putoutId and putoutTypeId fields carry the attribute-encoded query values
                    // back when the form is posted.
                    Consigness.Append("<div id=\"address\"></div><div><input name=\"putoutId\" id=\"putoutId\" type=\"hidden\" value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(putoutId) + "\" /><input name=\"putoutTypeId\" id=\"putoutTypeId\" type=\"hidden\" value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(putoutTypeId) + "\" /></div>");

                    Consigness.Append("<div id=\"ConsignesInfo\" class=\"ConsignesInfo\">");
                    Consigness.Append("<table class=\"ConsignesTable\" align=\"center\" border=\"0\" cellpadding=\"5\" cellspacing=\"1\">");
                    #region
                    Consigness.Append("<tr>");
                    Consigness.Append("<td class=\"ConsignesTd_Name\">收货人姓名：</td>");
                    // Every consignee input is readonly, so values change only through the dialog;
                    // each value is attribute-encoded before being placed inside value="...".
                    Consigness.Append("<td class=\"ConsignesTd_Value\"><input type=\"text\" name=\"userName\" id=\"userName\" readonly value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(UserName) + "\"></td>");
                    Consigness.Append("<td class=\"ConsignesTd_Name\">电子邮件地址：</td>");
                    Consigness.Append("<td class=\"ConsignesTd_Value\"><input type=\"text\" name=\"userEmail\" id=\"userEmail\" readonly value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(UserEmail) + "\"></td>");
                    Consigness.Append("</tr>");

                    Consigness.Append("<tr>");
                    Consigness.Append("<td class=\"ConsignesTd_Name\">详细地址：</td>");
                    Consigness.Append("<td class=\"ConsignesTd_Value\"><input type=\"text\" name=\"userAddr\" id=\"userAddr\" readonly value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(UserAddr) + "\"></td>");
                    Consigness.Append("<td class=\"ConsignesTd_Name\">邮政编码：</td>");
                    Consigness.Append("<td class=\"ConsignesTd_Value\"><input type=\"text\" name=\"userZip\" id=\"userZip\" readonly value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(UserZip) + "\"></td>");
                    Consigness.Append("</tr>");

                    Consigness.Append("<tr>");
                    Consigness.Append("<td class=\"ConsignesTd_Name\">电话：</td>");
                    Consigness.Append("<td class=\"ConsignesTd_Value\"><input type=\"text\" name=\"userPhone\" id=\"userPhone\" readonly value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(UserPhone) + "\"></td>");
                    Consigness.Append("<td class=\"ConsignesTd_Name\">手机：</td>");
                    Consigness.Append("<td class=\"ConsignesTd_Value\"><input type=\"text\" name=\"userMobile\" id=\"userMobile\" readonly value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(UserMobile) + "\"></td>");
                    Consigness.Append("</tr>");

                    Consigness.Append("<tr>");
                    Consigness.Append("<td class=\"ConsignesTd_Name\">标志建筑：</td>");
                    Consigness.Append("<td class=\"ConsignesTd_Value\"><input type=\"text\" name=\"ConstructionSigns\" id=\"ConstructionSigns\" readonly value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(ConstructionSigns) + "\"></td>");
                    Consigness.Append("<td class=\"ConsignesTd_Name\">最佳送货时间：</td>");
                    Consigness.Append("<td class=\"ConsignesTd_Value\"><input type=\"text\" name=\"ConsigneTime\" id=\"ConsigneTime\" readonly value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(ConsignesTime) + "\"></td>");
                    Consigness.Append("</tr>");
                    #endregion
                    // The hidden isFillConsignedata flag records whether an address was loaded,
                    // and the add or edit link is placed in the same full-width cell.
                    Consigness.Append("<tr><td colspan=\"4\" class=\"ConsignsOperate\"><input type=\"hidden\" name=\"isFillConsignedata\" id=\"isFillConsignedata\" value=\"" + yx_UserAddress + "\" />" + yx_shuoming + "</td></tr>");
                    Consigness.Append("</table>");

                    Consigness.Append("</div>");

                    resultString = resultString.Replace("[#ConsigneeInfo]", Consigness.ToString());
                }
                #endregion

                #region 付款方式
                if (resultString.IndexOf("[#OnLinePaymentInfo]") > -1)
                {
                    // PaymentMode is assigned only in this branch and used only here.
                    PaymentMode = new System.Text.StringBuilder();

                    PelneLor.BLL.SystemInfo.TerraceManage bll = new PelneLor.BLL.SystemInfo.TerraceManage();
                    string putoutTypeId = ChangeHope.WebPage.PageRequest.GetQueryString("UserTypeId");
                    string putoutId = ChangeHope.WebPage.PageRequest.GetQueryString("UserId");
                    int putoutIdValue;
                    // A missing or non-numeric UserId query value leaves putoutIdValue at 0; the
                    // SQL fragment below is built from this int, not from the raw query string.
                    int.TryParse(putoutId, out putoutIdValue);
                    DataByPage pages = null;
                    // When IsPayMentWebOperation is set, or UserTypeId is exactly "0", only
                    // payment rows with payment_putouttypeid=0 are listed; otherwise the type-1
                    // rows owned by putoutIdValue. An absent UserTypeId is not "0", so it takes
                    // the type-1 query with putoutIdValue 0. Every call asks for at most 10 rows
                    // ordered by payment_id.
                    if (sp.IsPayMentWebOperation)
                    {
                        pages = bll.GetList(" [order by] payment_id asc", 10, " and payment_putouttypeid=0");
                    }
                    else
                    {
                        if (putoutTypeId == "0")
                        {
                            pages = bll.GetList(" [order by] payment_id asc", 10, " and payment_putouttypeid=0");
                        }
                        else
                        {
                            pages = bll.GetList(" [order by] payment_id asc", 10, " and payment_putouttypeid=1 and payment_putoutid=" + putoutIdValue);
                        }
                    }
                    // When the reader is null the builder is still empty, so the placeholder is
                    // replaced by an empty string.
                    if (pages.DataReader != null)
                    {
                        PaymentMode.Append("<div id=\"divPaymentMode\">");
                        PaymentMode.Append("<table class=\"PaymentModeTable\">");
                        PaymentMode.Append("<tr>");
                        PaymentMode.Append("<th class=\"PaymentModeTitle1\"></th>");
                        PaymentMode.Append("<th class=\"PaymentModeTitle2\">名称</th>");
                        PaymentMode.Append("<th class=\"PaymentModeTitle3\">订购描述</th>");
                        PaymentMode.Append("<th class=\"PaymentModeTitle4\">手续费</th>");
                        PaymentMode.Append("</tr>");
                        while (pages.DataReader.Read())
                        {
                            PaymentMode.Append("<tr>");
                            // Each radio's value joins payment_id and the raw payment_expenses
                            // text with "|" for the form post, and its click calls the page's
                            // PaymentCost with the fee at two decimals; a fee of 1.5 is passed as
                            // PaymentCost('1.50').
                            PaymentMode.Append("<td><input type=\"radio\" name=\"paymentMethod\" id=\"paymentMethod\" value=\"" + pages.DataReader["payment_id"].ToString() + "|" + pages.DataReader["payment_expenses"].ToString() + "\" onclick=\"PaymentCost('" + Convert.ToDouble(pages.DataReader["payment_expenses"]).ToString("f2") + "')\" /></td>");
                            PaymentMode.Append("<td>" + pages.DataReader["payment_name"].ToString() + "</td>");
                            PaymentMode.Append("<td>" + pages.DataReader["payment_description"].ToString() + "</td>");
                            // The fee column uses the same two-decimal format as the onclick
                            // argument, so the shown fee and the script argument always agree.
                            PaymentMode.Append("<td>" + (Convert.ToDouble(pages.DataReader["payment_expenses"])).ToString("f2") + "</td>");
                            PaymentMode.Append("</tr>");
                        }
                        PaymentMode.Append("</table>");
                    }
                    resultString = resultString.Replace("[#OnLinePaymentInfo]", PaymentMode.ToString());
                }
                #endregion

                // Cart totals are computed on every call, whether or not a totals placeholder is
                // present, because the delivery rows below need the weight, price and count as
                // well.
                PelneLor.Web.ProfileCommon shopCart = new PelneLor.Web.ProfileCommon();
                // Each cart item supplies the product id as a string, a quantity, a chosen
                // specification and the fittings selected with it.
                ICollection<PelneLor.Model.Order.CartItemInfo> cartItemCol = shopCart.ShoppingCart.CartItems;
                // An empty cart leaves all totals at zero, giving 0.00 for price and points and 0
                // for weight and count.
                double productTotalPrice = 0, TotalWeight = 0, integral = 0;//productTotalPrice-总价,TotalWeight-总重量
                int TotalProductCount = 0;//总数量
                PelneLor.BLL.Product.ProductInfo v_pro = new PelneLor.BLL.Product.ProductInfo();
                ProductSparepart sv_pro = new ProductSparepart();
                ProductSpecification sp_pro = new ProductSpecification();
                Common mycommon = new Common();
                foreach (PelneLor.Model.Order.CartItemInfo item in cartItemCol)
                {
                    // ProductId is parsed with int.Parse; an item whose product no longer loads
                    // returns a null model and adds nothing to any total.
                    PelneLor.Model.Product.ProductInfo p_model = v_pro.GetModel(int.Parse(item.ProductId));
                    if (p_model != null)
                    {
                        // The shop price is the starting unit price; the specification step below
                        // may overwrite it.
                        double pro_price = double.Parse(p_model.pro_ShopPrice.ToString());
                        string specificationNames = "";
                        int sparepartCount = 0;
                        double sparepartPrice = 0, fittingsWeight = 0;//sparepartPrice-配件总价
                        double fittingsIntegral = 0;//配件获取积分

                        // FittingDisposal returns, for this line's fittings, their count,
                        // specification names, total price, weight and points. These are added
                        // once per cart line and are not multiplied by the quantity.
                        PelneLor.Common.ProductInfo.FittingDisposal(item.SparepartId, item.FittingsProductId, item.FittingsProductCount, out sparepartCount, out specificationNames, out sparepartPrice, out fittingsWeight, out fittingsIntegral);

                        //会员等级和价格
                        string ratingDiscount = p_model.pro_RatingDiscount;
                        string no = p_model.pro_NO;
                        // Only when the product lists specifications does SpecificationDisposal
                        // run, overwriting pro_price and no from the chosen specification and the
                        // rating discount; otherwise the shop price stands.
                        if (!string.IsNullOrEmpty(p_model.pro_Specifications.Trim()))
                        {
                            PelneLor.Common.ProductInfo.SpecificationDisposal(Convert.ToInt32(item.ProductId), item.Specification, ratingDiscount, pro_price, out pro_price, out no);
                        }

                        double itemCount = 0;
                        itemCount = double.Parse(item.Quantity.ToString());
                        // Worked example: 3 units at 20.00 with fittings worth 5.00 gives 65.00;
                        // with unit weight 0.5 and fittings weight 0.2 the weight adds 1.7; with
                        // 10 points per unit and 2 from fittings the points add 32.
                        double itemPrice = pro_price * itemCount + sparepartPrice;
                        productTotalPrice += itemPrice;
                        // The item count adds the quantity plus the number of fittings, so
                        // fittings count as items toward the total.
                        TotalProductCount += Convert.ToInt32(itemCount) + sparepartCount;
                        TotalWeight += Convert.ToDouble(p_model.pro_Weight) * itemCount + fittingsWeight;
                        integral += Convert.ToDouble(p_model.pro_DonateIntegral) * item.Quantity + fittingsIntegral;
                    }

                }
                // Each totals placeholder is optional. Price and points use two decimals, while
                // weight uses the default double format, so 1.7 prints as 1.7 and 2 as 2.
                if (resultString.Contains("[#Pro_TotalPrice]"))
                {
                    resultString = resultString.Replace("[#Pro_TotalPrice]", productTotalPrice.ToString("f2"));
                }
                if (resultString.Contains("[#Pro_TotalProductCount]"))
                {
                    resultString = resultString.Replace("[#Pro_TotalProductCount]", TotalProductCount.ToString());
                }
                if (resultString.Contains("[#Pro_TotalWeight]"))
                {
                    resultString = resultString.Replace("[#Pro_TotalWeight]", TotalWeight.ToString());
                }
                if (resultString.Contains("[#Pro_TotalInter]"))
                {
                    resultString = resultString.Replace("[#Pro_TotalInter]", integral.ToString("f2"));
                }


                #region 配送方式或物流方式

                if (resultString.IndexOf("[#EscortInfo]") > -1)
                {
                    // The session member id is read again here; with no member it stays 0 and the
                    // address query looks for rows with uid=0.
                    int yx_UserId = 0;
                    if (System.Web.HttpContext.Current.Session["MemberID"] != null)
                    {
                        yx_UserId = Convert.ToInt32(System.Web.HttpContext.Current.Session["MemberID"]);
                    }

                    string province = "";
                    string city = "";
                    string borough = "";
                    PelneLor.BLL.Member.ReceAddress yx_ReceAddress = new PelneLor.BLL.Member.ReceAddress();

                    // The active address's area fields take precedence. The member-profile
                    // fallback runs only when DataReader itself is null; a non-null reader that
                    // has no row leaves province, city and borough empty.
                    DataByPage yx_address = yx_ReceAddress.GetList(" uid=" + yx_UserId + " and stat=1");
                    if (yx_address.DataReader != null)
                    {
                        if (yx_address.DataReader.Read())
                        {
                            province = yx_address.DataReader["province"].ToString();
                            city = yx_address.DataReader["city"].ToString();
                            borough = yx_address.DataReader["borough"].ToString();
                        }
                    }
                    else
                    {
                        PelneLor.BLL.Member.MemberInfo v_biz = new PelneLor.BLL.Member.MemberInfo();
                        PelneLor.Model.Member.MemberInfo v_model = v_biz.GetModel(yx_UserId);
                        if (v_model != null)
                        {
                            province = v_model.Province;
                            city = v_model.City;
                            borough = v_model.Borough;
                        }

                    }

                    // The header row is always written, so when no area or matching method is
                    // found the placeholder still becomes a table with headers and no rows.
                    DeliveryMode = new System.Text.StringBuilder();
                    DeliveryMode.Append("<div id=\"divDeliveryMode\">");
                    DeliveryMode.Append("<table id=\"DeliveryModeTable\" name=\"DeliveryModeTable\" class=\"DeliveryModeTable\" align=\"center\" border=\"0\" cellpadding=\"5\" cellspacing=\"1\">");
                    DeliveryMode.Append("<tr>");
                    DeliveryMode.Append("<th class=\"DeliveryModeTitle1\"></th>");
                    DeliveryMode.Append("<th class=\"DeliveryModeTitle2\">名称</th>");
                    DeliveryMode.Append("<th class=\"DeliveryModeTitle3\">订购描述</th>");
                    DeliveryMode.Append("<th class=\"DeliveryModeTitle4\">费用</th>");
                    DeliveryMode.Append("<th class=\"DeliveryModeTitle5\">免费额度</th>");
                    DeliveryMode.Append("<th class=\"DeliveryModeTitle6\">保价费用</th>");
                    DeliveryMode.Append("</tr>");

                    PelneLor.BLL.SystemInfo.PostArea poBll = new PelneLor.BLL.SystemInfo.PostArea();
                    List<PelneLor.Model.SystemInfo.PostArea> poModel = null;
                    PelneLor.BLL.SystemInfo.Deliver dlBll = new PelneLor.BLL.SystemInfo.Deliver();
                    PelneLor.Model.SystemInfo.Deliver dlModel = null;

                    string putoutTypeId = ChangeHope.WebPage.PageRequest.GetQueryString("UserTypeId");
                    string putoutId = ChangeHope.WebPage.PageRequest.GetQueryString("UserId");
                    int putoutTypeIdValue, putoutIdValue;
                    // Non-numeric or missing query values parse to 0, and only these ints are
                    // concatenated into the delivery filters.
                    int.TryParse(putoutTypeId, out putoutTypeIdValue);
                    int.TryParse(putoutId, out putoutIdValue);

                    // Lookups run only if some area field is set, and in both branches only when
                    // borough is non-empty; a city or province without a borough leaves poModel
                    // null and the table empty.
                    if (province != "" || city != "" || borough != "")
                    {
                        if (sp.IsPayMentWebOperation)
                        {
                            // The search widens from borough to city to province: the wider area
                            // is queried only when the narrower one returned no methods, so the
                            // most specific match wins.
                            if (borough != string.Empty && borough != "")
                            {
                                poModel = poBll.GetPostMethodByAreaId(borough, "  putouttyid=0");
                                if (poModel.Count == 0)
                                {
                                    poModel = poBll.GetPostMethodByAreaId(city, " putouttyid=0");
                                    if (poModel.Count == 0)
                                    {
                                        poModel = poBll.GetPostMethodByAreaId(province, " putouttyid=0");
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (borough != string.Empty && borough != "")
                            {
                                // As with payment, IsPayMentWebOperation or a UserTypeId of
                                // exactly "0" selects the methods with putouttyid=0. Any other
                                // value filters on the parsed ids, e.g. UserTypeId=1 and UserId=8
                                // give "putouttyid=1 and putoutid=8".
                                if (putoutTypeId == "0")
                                {
                                    poModel = poBll.GetPostMethodByAreaId(borough, "  putouttyid=0");
                                    if (poModel.Count == 0)
                                    {
                                        poModel = poBll.GetPostMethodByAreaId(city, " putouttyid=0");
                                        if (poModel.Count == 0)
                                        {
                                            poModel = poBll.GetPostMethodByAreaId(province, " putouttyid=0");
                                        }
                                    }
                                }
                                else
                                {
                                    poModel = poBll.GetPostMethodByAreaId(borough, "  putouttyid=" + putoutTypeIdValue + " and putoutid=" + putoutIdValue + " ");
                                    if (poModel.Count == 0)
                                    {
                                        poModel = poBll.GetPostMethodByAreaId(city, " putouttyid=" + putoutTypeIdValue + " and putoutid=" + putoutIdValue + "");
                                        if (poModel.Count == 0)
                                        {
                                            poModel = poBll.GetPostMethodByAreaId(province, " putouttyid=" + putoutTypeIdValue + " and putoutid=" + putoutIdValue + "");
                                        }
                                    }
                                }
                            }
                        }

                        // Rows are written only for a non-empty method list; a null or empty
                        // poModel leaves just the header row.
                        if (poModel != null && poModel.Count > 0)
                        {
                            foreach (PelneLor.Model.SystemInfo.PostArea offer in poModel)
                            {
                                // TotalFreight receives the area record id and the cart's weight,
                                // price and count from the totals above, converted to float
                                // through their string form. Its string result is shown in the fee
                                // column and passed to the page's DeliveryCost on click.
                                string freight = PelneLor.Common.OrderInfo.TotalFreight(Convert.ToInt32(offer.Id), float.Parse(TotalWeight.ToString()), float.Parse(productTotalPrice.ToString()), TotalProductCount);
                                // offer.Deliverymode is the id of the Deliver record that supplies
                                // the name, description and insurance rate shown in this row.
                                dlModel = dlBll.GetModelByID(offer.Deliverymode);

                                DeliveryMode.Append("<tr>");
                                DeliveryMode.Append("<td><input type=\"radio\" id=\"DeliveryMode\" name=\"DeliveryMode\" value=\"" + offer.Id.ToString() + "\" onclick=\"DeliveryCost('" + freight + "')\" /></td>");
                                DeliveryMode.Append("<td>" + dlModel.Distributionname + "</td>");
                                DeliveryMode.Append("<td>" + dlModel.Distributiondescription + "</td>");
                                DeliveryMode.Append("<td>￥" + freight + "元</td>");
                                // The free amount of the area record is shown at two decimals.
                                DeliveryMode.Append("<td>￥" + Convert.ToDouble(offer.Freeamount).ToString("f2") + "元</td>");
                                string Insuredcosts = dlModel.Insuredcosts.ToString();
                                // Only the exact text "0" is shown as insurance not supported; any
                                // other text gets a trailing percent sign, so a rate of 1.5 shows
                                // as 1.5%.
                                if (Insuredcosts == "0")
                                {
                                    Insuredcosts = "不支持保价";
                                }
                                else
                                {
                                    Insuredcosts = dlModel.Insuredcosts.ToString() + "%";
                                }
                                DeliveryMode.Append("<td>" + Insuredcosts + "</td>");
                                DeliveryMode.Append("</tr>");
                            }
                        }

                    }
                    DeliveryMode.Append("</table>");
                    DeliveryMode.Append("</div>");
                    resultString = resultString.Replace("[#EscortInfo]", DeliveryMode.ToString());
                }

                #endregion

                if (resultString.Contains("[#Pro_TotalCost]"))
                {
                    // TotalCost is assigned only here, when the total-cost placeholder is present.
                    TotalCost = new System.Text.StringBuilder();
                    TotalCost.Append("<table class=\"TotalCostTable\">");
                    TotalCost.Append("<tr>");
                    // The points are printed with the default double format here, unlike the
                    // two-decimal [#Pro_TotalInter], so 32 appears as 32 and 2.5 as 2.5.
                    TotalCost.Append("<td>该订单完成后，您将获得 " + integral + " 积分</td>");
                    TotalCost.Append("</tr>");
                    TotalCost.Append("<tr>");
                    TotalCost.Append("<td>");
                    // The goods total seeds the hidden productTotalPrice field and both visible
                    // totals. freightTotalPrice and FeeTotalPrice are written without a value, and
                    // nothing in this method fills them.
                    TotalCost.Append("<input type=\"hidden\" name=\"productTotalPrice\" id=\"productTotalPrice\" value=\"" + productTotalPrice.ToString("f2") + "\" />");
                    TotalCost.Append("<input type=\"hidden\" name=\"freightTotalPrice\" id=\"freightTotalPrice\" />");
                    TotalCost.Append("<input type=\"hidden\" name=\"FeeTotalPrice\" id=\"FeeTotalPrice\" />");
                    TotalCost.Append("<span id=\"TotalPriceInfo\">商品总价: ￥" + productTotalPrice.ToString("f2") + "元</span></td>");
                    TotalCost.Append("</tr>");
                    TotalCost.Append("<tr>");
                    // TotalCostMoney starts as the goods total alone; no freight or fee is added
                    // when the markup is rendered.
                    TotalCost.Append("<td>应付款金额: ￥<span id=\"TotalCostMoney\">" + productTotalPrice.ToString("f2") + "</span>元</td>");
                    TotalCost.Append("</tr>");
                    TotalCost.Append("</table>");
                    resultString = resultString.Replace("[#Pro_TotalCost]", TotalCost.ToString());
                }
            }

            return resultString;
        }

        /// <summary>
        /// 商家列表模块如具体页面的 Html 代码
        /// 用于替换[#StoreList]
        /// </summary>
        /// <returns>替换后的 Html 字符串</returns>
        public string StoreList()
        {
            #region 参数

            // Unlike UserShoppingInfo, the result is built in ContentInfo, and the label markup
            // serves only as a per-shop template.
            string resultString = Label_Inserted;

            // All list settings come from label parameters; missing ones are treated by the
            // defaults applied below.
            string CompositorTypeXmlData = GetParamValue("YX:CompositorType");
            string CompositorFieldXmlData = GetParamValue("YX:CompositorField");
            string ShowRowsXmlData = GetParamValue("YX:ShowRows");
            string ShowColumnsXmlData = GetParamValue("YX:ShowColumns");
            string NameCharacterXmlData = GetParamValue("YX:NameCharacter");
            string WhetherPaginationXmlData = GetParamValue("YX:WhetherPagination");
            string IsAudit = GetParamValue("YX:IsAudit");
            string DefaultTempletLayoutXmlData = GetParamValue("YX:TempletLayout");//排版 1上中下2左右中结构
            string WhetherOmit = GetParamValue("YX:WhetherOmit");//是否略过空记录
            string ContentCharacter = GetParamValue("YX:ContentCharacter");//内容字符

            #endregion
            //查询条件
            string strWhere = string.Empty;
            string strOrder = string.Empty;//排序

            // q_shoptype is read with GetString while the other filters come from posted form
            // fields. Both type filters append a shoptype condition, so when both are sent both
            // apply and only a shop matching both ids is listed.
            string q_shoptype = ChangeHope.WebPage.PageRequest.GetString("q_shoptype");
            int shopTypeId;
            // A value is added only when it parses as an int, so non-numeric text is dropped
            // instead of reaching the SQL.
            if (q_shoptype != "" && int.TryParse(q_shoptype, out shopTypeId))
            {
                strWhere += " and shoptype=" + shopTypeId;
            }

            string q_StoreKey = ChangeHope.WebPage.PageRequest.GetFormString("q_StoreKey");
            if (q_StoreKey != "")
            {
                // Single quotes are doubled so the keyword stays inside the quoted LIKE pattern; %
                // and _ typed in the keyword keep their LIKE meaning.
                strWhere += " and shopname like '%" + q_StoreKey.Replace("'", "''") + "%'";
            }

            string q_StoreHost = ChangeHope.WebPage.PageRequest.GetFormString("q_StoreHost");
            if (q_StoreHost != "")
            {
                // The owner filter matches by login name: the shop's uid must belong to a
                // yxs_memberaccount row whose UserId equals the posted text, with quotes doubled.
                strWhere += " and uid in (select UID from yxs_memberaccount where UserId='" + q_StoreHost.Replace("'", "''") + "') ";
            }

            string q_StoreType = ChangeHope.WebPage.PageRequest.GetFormString("q_StoreType");
            int storeTypeId;
            if (q_StoreType != "" && int.TryParse(q_StoreType, out storeTypeId))
            {
                strWhere += " and shoptype=" + storeTypeId;
            }
            
            // CompositorType 0 sorts ascending and 1 descending on the column named by
            // CompositorField; any other value leaves strOrder empty.
            if (CompositorTypeXmlData == "0" || CompositorTypeXmlData == "1")//按创建时间排序
            {
                if (CompositorTypeXmlData == "0")//按创建时间顺序
                {
                    strOrder = " [order by] " + CompositorFieldXmlData + " asc";
                }
                else if (CompositorTypeXmlData == "1")//按创建时间倒序
                {
                    strOrder = " [order by] " + CompositorFieldXmlData + " Desc";
                }
            }
            // IsAudit "0" or "1" filters on state; any other value lists shops in every state.
            if (IsAudit == "0")
            {
                strWhere += " and state=0";
            }
            else if (IsAudit == "1")
            {
                strWhere += " and state=1";
            }
            #region 求出页面显示数据记录数

            //求行数
            int ShowRows = 1;
            // Rows and columns default to 1 when missing or not numeric, and the page size is
            // their product, e.g. 3 rows and 4 columns give 12 shops per page. Columns change only
            // this count; no column layout is emitted here.
            if (ValidateHelper.IsNumber(ShowRowsXmlData))
            {
                ShowRows = Convert.ToInt32(ShowRowsXmlData);
            }
            //求列数
            int ShowColumns = 1;
            if (ValidateHelper.IsNumber(ShowColumnsXmlData))
            {
                ShowColumns = Convert.ToInt32(ShowColumnsXmlData);
            }

            int PageSize = ShowRows * ShowColumns;

            #endregion
            System.Text.StringBuilder ContentInfo = new System.Text.StringBuilder();
            //商家列表处理
            PelneLor.BLL.Shop.Shop shoplist = new PelneLor.BLL.Shop.Shop();
            // The query runs before the template check below, so it executes even when the
            // template is empty.
            DataByPage pages = shoplist.GetList(strOrder, PageSize, strWhere);
            PelneLor.BLL.Product.Productclass b_productclass = new PelneLor.BLL.Product.Productclass();
            PelneLor.BLL.Product.ProductInfo v_pro = new PelneLor.BLL.Product.ProductInfo();
            if (!string.IsNullOrEmpty(resultString))
            {
                if (pages.DataReader != null)
                {
                    PelneLor.Common.SysParameter yx_sp = new PelneLor.Common.SysParameter();
                    // For each shop the template is copied into sortTableTemp, the copy's
                    // placeholders are replaced, and the copy is appended, so N shops give N
                    // copies of the label markup.
                    while (pages.DataReader.Read())
                    {
                        #region HTML代码设置；
                        string sortTableTemp = resultString;

                        #region 商家名称
                        if (sortTableTemp.IndexOf("[#StoreName]") > -1)
                        {
                            string storeName = pages.DataReader["shopname"].ToString();//该属性存储商家名称
                            // Name length defaults to 4 characters when NameCharacter is absent or
                            // not numeric; "..." is passed as the suffix only when WhetherOmit is
                            // exactly "True".
                            int NameCharacterInt = 4;
                            if (!string.IsNullOrEmpty(NameCharacterXmlData))
                            {
                                if (ValidateHelper.IsNumber(NameCharacterXmlData))
                                {
                                    NameCharacterInt = Convert.ToInt32(NameCharacterXmlData);
                                }
                            }
                            if (WhetherOmit == "True")
                            {
                                storeName = StringHelper.SubStringAndAppend(storeName, NameCharacterInt, "...");
                            }
                            else
                            {
                                storeName = StringHelper.SubStringAndAppend(storeName, NameCharacterInt, "");
                            }
                            if (storeName != "")
                            {

                                sortTableTemp = sortTableTemp.Replace("[#StoreName]", storeName);
                            }
                            else
                            {
                                sortTableTemp = sortTableTemp.Replace("[#StoreName]", "");
                            }
                        }
                        #endregion

                        #region 主营业务[#BusinessProduct]
                        if (sortTableTemp.IndexOf("[#BusinessProduct]") > -1)
                        {
                            string myperiod = pages.DataReader["categories"].ToString();
                            // categories is converted with Convert.ToInt32, so it must hold a
                            // number; a class id that loads nothing gives an empty business text.
                            PelneLor.Model.Product.Productclass productclass = b_productclass.GetModelID(Convert.ToInt32(myperiod));
                            string myperiod2 = string.Empty;
                            if (productclass != null)
                            {
                                myperiod2 = productclass.Name;
                            }
                            sortTableTemp = sortTableTemp.Replace("[#BusinessProduct]", myperiod2);
                        }
                        #endregion

                        #region 商家LOGO
                        if (sortTableTemp.IndexOf("[#StoreLogo]") > -1)
                        {
                            string storeLog = pages.DataReader["shopsign"].ToString();//该属性存储商家LOGO
                            if (storeLog != "")
                            {

                                // Logo paths are prefixed with yx_sp.DummyPaht; an empty shopsign
                                // falls back to images/NaughtImages.gif under the same prefix.
                                sortTableTemp = sortTableTemp.Replace("[#StoreLogo]", yx_sp.DummyPaht + storeLog);
                            }
                            else
                            {
                                sortTableTemp = sortTableTemp.Replace("[#StoreLogo]", yx_sp.DummyPaht + "images/NaughtImages.gif");
                            }
                        }
                        #endregion

                        #region 商家描述[#StoreDiscription]
                        if (sortTableTemp.IndexOf("[#StoreDiscription]") > -1)
                        {
                            string discription = pages.DataReader["discription"].ToString();//该属性存储商家简介
                            // The description length comes from ContentCharacter with the same
                            // default of 4, and the truncated text is HTML-encoded before
                            // insertion.
                            int NameCharacterInt = 4;
                            if (!string.IsNullOrEmpty(ContentCharacter))
                            {
                                if (ValidateHelper.IsNumber(ContentCharacter))
                                {
                                    NameCharacterInt = Convert.ToInt32(ContentCharacter);
                                }
                            }
                            if (WhetherOmit == "True")
                            {
                                discription = StringHelper.SubStringAndAppend(discription, NameCharacterInt, "...");
                            }
                            else
                            {
                                discription = StringHelper.SubStringAndAppend(discription, NameCharacterInt, "");
                            }
                            if (discription != "")
                            {

                                sortTableTemp = sortTableTemp.Replace("[#StoreDiscription]", System.Web.HttpUtility.HtmlEncode(discription));
                            }
                            else
                            {
                                sortTableTemp = sortTableTemp.Replace("[#StoreDiscription]", discription);
                            }
                        }
                        #endregion

                        #region 创建商店时间CreateStoreTime
                        if (sortTableTemp.IndexOf("[#CreateStoreTime]") > -1)
                        {
                            // addtime is parsed through its string form and printed as yyyy-MM-dd,
                            // so the result is never empty and both branches below insert the same
                            // text.
                            string specialOffers = Convert.ToDateTime(pages.DataReader["addtime"].ToString()).ToString("yyyy-MM-dd");
                            if (specialOffers != "")
                            {
                                sortTableTemp = sortTableTemp.Replace("[#CreateStoreTime]", specialOffers);
                            }
                            else
                            {
                                sortTableTemp = sortTableTemp.Replace("[#CreateStoreTime]", specialOffers);
                            }
                        }
                        #endregion

                        #region 商家等级StoreLevel
                        if (sortTableTemp.IndexOf("[#StoreLevel]") > -1)
                        {
                            // shoprank holds a ShopLevel id; an empty value or a level that does
                            // not load yields an empty string.
                            PelneLor.BLL.Shop.ShopLevel b_shoplevl = new PelneLor.BLL.Shop.ShopLevel();
                            string myperiod = pages.DataReader["shoprank"].ToString();
                            if (myperiod != "")
                            {
                                PelneLor.Model.Shop.ShopLevel shopLevelModel = b_shoplevl.GetModelByID(Convert.ToInt32(myperiod));
                                string myperiod2 = string.Empty;
                                if (shopLevelModel != null)
                                {
                                    myperiod2 = shopLevelModel.Name;
                                }

                                sortTableTemp = sortTableTemp.Replace("[#StoreLevel]", myperiod2);
                            }
                            else
                            {
                                sortTableTemp = sortTableTemp.Replace("[#StoreLevel]", "");
                            }
                        }
                        #endregion

                        #region 商家店长StoreHost
                        if (sortTableTemp.IndexOf("[#StoreHost]") > -1)
                        {
                            // The owner shown is the MemberAccount UserId for the shop's uid; an
                            // empty uid or missing account yields an empty string.
                            PelneLor.BLL.Member.MemberAccount bll = new PelneLor.BLL.Member.MemberAccount();
                            string yx_uid = pages.DataReader["uid"].ToString();
                            if (yx_uid != "")
                            {
                                PelneLor.Model.Member.MemberAccount model = bll.GetModel(Convert.ToInt32(yx_uid));
                                string username = string.Empty;
                                if (model != null)
                                {
                                    username = model.UserId;
                                }
                                sortTableTemp = sortTableTemp.Replace("[#StoreHost]", username);
                            }
                            else
                            {
                                sortTableTemp = sortTableTemp.Replace("[#StoreHost]", "");
                            }
                        }
                        #endregion

                        #region 商品总数StoreProductCount
                        if (sortTableTemp.IndexOf("[#StoreProductCount]") > -1)
                        {
                            string yx_uid = pages.DataReader["uid"].ToString();
                            if (yx_uid != "")
                            {
                                // The count is the number of rows for products with
                                // pro_PutoutType=1 whose pro_PutoutID equals this shop's uid; the
                                // full row set is fetched for each shop just to count it.
                                DataTable prds = v_pro.DTGetListWhere(" and pro_PutoutID=" + yx_uid + " and pro_PutoutType=1");
                                int prdCount = 0;
                                if (prds.Rows.Count > 0)
                                {
                                    prdCount = prds.Rows.Count;
                                }

                                sortTableTemp = sortTableTemp.Replace("[#StoreProductCount]", prdCount.ToString());
                            }
                            else
                            {
                                sortTableTemp = sortTableTemp.Replace("[#StoreProductCount]", "");
                            }
                        }
                        #endregion

                        #region 企业商店URL
                        if (sortTableTemp.IndexOf("[#StoreUrl]") > -1)
                        {
                            // The link comes from UrlStr with page store_index, parameters
                            // StoreId=sid;UserId=uid and folder shop/, e.g. sid 5 and uid 9 give
                            // "StoreId=5;UserId=9".
                            string yx_uid = Common.UrlStr("store_index", "StoreId=" + pages.DataReader["sid"].ToString() + ";UserId=" + pages.DataReader["uid"].ToString(), "shop/");
                            sortTableTemp = sortTableTemp.Replace("[#StoreUrl]", yx_uid);
                        }
                        #endregion

                        #region 商店所在地
                        if (sortTableTemp.IndexOf("[#StoreArea]") > -1)
                        {
                            PelneLor.BLL.Member.MemberInfo v_biz = new PelneLor.BLL.Member.MemberInfo();
                            string yx_uid = pages.DataReader["uid"].ToString();
                            // The area is the owner's member Address; when no member loads, the
                            // placeholder is left in the markup unchanged.
                            PelneLor.Model.Member.MemberInfo v_model = v_biz.GetModel(Convert.ToInt32(yx_uid));
                            if (v_model != null)
                            {
                                sortTableTemp = sortTableTemp.Replace("[#StoreArea]", v_model.Address);
                            }
                        }
                        #endregion
                        #endregion

                        ContentInfo.Append(sortTableTemp);
                    }
                }
                // The pager toolbar is appended once after all shop rows, and only when
                // WhetherPagination is exactly "1".
                if (WhetherPaginationXmlData == "1")
                {
                    ContentInfo.Append(pages.ReceptionToolBar);
                }
            }
            // An empty template returns an empty string; a null reader yields only the toolbar or
            // nothing.
            return ContentInfo.ToString();
        }

        /// <summary>
        /// 商店搜索模块
        /// </summary>
        /// <returns></returns>
        public string StoreSearch()
        {
            // The search form edits only the label markup; nothing is queried except the shop
            // categories.
            string resultString = Label_Inserted;
            string StoreSearchFormXmlData = GetParamValue("YX:StoreSearchForm");
            if (!string.IsNullOrEmpty(resultString))
            {
                #region 替换模板
                if (resultString.IndexOf("[#StoreKey]") > -1)
                {
                    // These input names match the form fields StoreList reads with GetFormString,
                    // so posting this form filters the shop list.
                    resultString = resultString.Replace("[#StoreKey]", "<input name=\"q_StoreKey\" id=\"q_StoreKey\" type=\"text\" /> ");
                }
                if (resultString.IndexOf("[#StoreHost]") > -1)
                {
                    resultString = resultString.Replace("[#StoreHost]", "<input name=\"q_StoreHost\" id=\"q_StoreHost\" type=\"text\" /> ");
                }

                if (resultString.IndexOf("[#StoreType]") > -1)
                {
                    PelneLor.BLL.Shop.ShopCategory sc = new PelneLor.BLL.Shop.ShopCategory();
                    List<PelneLor.Model.Shop.ShopCategory> scategory = sc.GetAll();
                    System.Text.StringBuilder scList = new System.Text.StringBuilder();
                    // The first option has an empty value, which StoreList treats as no type
                    // filter; every other option's value is a category ID, which passes its int
                    // check.
                    scList.Append("<select name=\"q_StoreType\" id=\"q_StoreType\">");
                    scList.Append("<option value=\"\">所有类型</option>");
                    if (scategory.Count > 0)
                    {
                        for (int i = 0; i < scategory.Count; i++)
                        {
                            scList.Append("<option value=\"" + scategory[i].ID + "\">" + scategory[i].Name + "</option>");
                        }
                    }
                    scList.Append("</select>");
                    resultString = resultString.Replace("[#StoreType]", scList.ToString());
                }

                if (resultString.IndexOf("[#SearchButton]") > -1)
                {
                    // The submit and reset buttons both use the name and id "button".
                    resultString = resultString.Replace("[#SearchButton]", "<input type=\"submit\" name=\"button\" id=\"button\" value=\"提交\" /> ");
                }
                // The placeholder must appear in the template spelled exactly as
                // [#SearchButtonReste] for the reset button to be inserted.
                if (resultString.IndexOf("[#SearchButtonReste]") > -1)
                {
                    resultString = resultString.Replace("[#SearchButtonReste]", "<input type=\"reset\" name=\"button\" id=\"button\" value=\"重置\" /> ");
                }
                #endregion
            }
            return resultString;
        }
    }
}
