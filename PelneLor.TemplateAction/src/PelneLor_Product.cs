/*
 * Renders storefront HTML for products: member-discounted prices, an XML-configured product list,
 * related products and the shopping cart. PelneLor_hyzk works out a member's price for a product,
 * and the list, related-product and cart code call it whenever Session["MemberID"] is set.
 * ProductCommunal reads its layout and filter settings from the Info entry in ~/XML/Product.xml
 * whose genre matches Node, then pages products through the BLL. It builds the category filter
 * from PelneLor_Common.CodStr. ShoppingCartControl reads the cart from ProfileCommon and groups
 * its items by seller according to SystemicParameter.GeldMode. Every renderer reloads
 * SystemicParameter before reading DummyList, SiteModel or WhetherfilePath.
 */
using System;
using PelneLor.Common;
using PelneLor.Model;
using PelneLor.BLL;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Serialization;
namespace PelneLor.TemplateAction
{
    /// <summary>
    ///  产品相关模板方法
    /// </summary>
    public partial class PelneLor_Product
    {
        //*********************************会员折扣**********
        /// <summary>
        /// 通过用户的ID得到在会员折扣时的价格
        /// </summary>
        /// <param name="hyid">用户ID</param>
        /// <param name="spid">产品ID</param>
        /// <returns></returns>
        public static string PelneLor_hyzk(Int32 hyid, Int32 spid)
        {
            PelneLor.BLL.Product bllProduct = new PelneLor.BLL.Product();
            // An unknown product ID leaves the list empty, and the method returns "0".
            List<PelneLor.Model.Product> modelProduct = bllProduct.GetId(spid);
            double strzongj = 0;
            if (modelProduct.Count > 0)
            {
                // The shop price is the fallback result: it stays when the member has no group or
                // the group is "0".
                strzongj = Convert.ToDouble(modelProduct[0].Pro_ShopPrice);

                try
                {//读产品相关折扣信息
                    PelneLor.BLL.MemberInfo ee = new PelneLor.BLL.MemberInfo();
                    // An unknown member makes Rows[0] throw; the exception is rethrown by the
                    // catch, so the caller sees it.
                    string uGroup = ee.GetId(hyid.ToString()).Rows[0]["uGroupId"].ToString();
                    if (!string.IsNullOrEmpty(uGroup))
                    {
                        PelneLor.BLL.MemberRand model = new PelneLor.BLL.MemberRand();
                        List<PelneLor.Model.MemberRand> model1 = model.GetId(Convert.ToInt32(uGroup));//会员相关价格
                        // Group "0" keeps the plain shop price.
                        if (uGroup != "0")
                        {
                            //通过会员获到会员折扣
                            string str = modelProduct[0].Pro_RatingDiscount;//获到产品的折扣价格

                            // Pro_RatingDiscount holds group IDs and prices split by '|'. For
                            // "3,5|80,90", v is {"3","5"} and t is {"80","90"}; a null value is
                            // treated as "".
                            string[] m = (str ?? "").Split('|');//折分出来产品的折扣
                            string[] v = m[0].Split(',');
                            // With no '|' part, t is empty and no group price can be found.
                            string[] t = m.Length > 1 ? m[1].Split(',') : new string[0];
                            int num = -1;
                            // Takes the last position whose group ID equals the member's group.
                            for (int i = 0; i < v.Length; i++)
                            {
                                if (uGroup == v[i])
                                {//如果会员ID等于会员组数组ID
                                    num = i;
                                }
                            }
                            // A group that is not listed maps to "-1", meaning the member's rank
                            // discount applies instead.
                            string str2 = num >= 0 ? t[num] : "-1";
                            if (str2 == "-1")
                            {//表示不参加产品折扣到会员本身的折扣市价打折
                                // The rank discount is a percentage of the shop price: 200 × 85 /
                                // 100 = 170. model1 must hold the group's MemberRand row, or
                                // indexing throws.
                                strzongj = Convert.ToDouble(modelProduct[0].Pro_ShopPrice) * Convert.ToDouble(model1[0].Rank_Discount) / 100;
                            }
                            else
                            {//表示按产品的特殊折扣价格
                                // A listed group gets the fixed price from t, so group "5" in the
                                // example above pays 90.
                                strzongj = Convert.ToDouble(t[num]);
                            }
                        }
                    }

                }
                catch (Exception ex)
                {//出错
                    throw ex;
                }

            }
            // Returns the price as double.ToString() with no currency formatting.
            return strzongj.ToString();

        }

        //----------------XMl产品调用---------- 
        #region XMl产品调用  
        public static string ProductCommunal(string Node, string OrderFiled, int PageIndex, string ClassID)
        {
            int outRows = 0;
            int outPageCount = 0;
            string imgheight = "";
            string imgwidth = "";
            string url = "";
            string Pagination = "";
            string Condition = "";
            string ShowMode = "";
            string StyleNameUL = "";
            string StyleNameLi = "";
            string StyleNameli1 = "";
            string StyleNameli2 = "";
            string StyleNameli3 = "";
            string goumai = "";
            string jageyanse = "";
            int ContentLen = 0;
            int ProNameLen = 0;
            int ShowRows = 0;
            int ShowColumns = 0;
            int PageSize = 0;
            XPathDocument doc = new XPathDocument(HttpContext.Current.Server.MapPath("~/XML/Product.xml"));//配置调用XML配置
            XPathNavigator nav = doc.CreateNavigator();
            // Walks every Info element and skips those whose genre differs from Node; if several
            // match, later values overwrite earlier ones.
            XPathNodeIterator it = nav.Select("/Product/Info");//按 genre 属性控制输出的内容
            while (it.MoveNext())
            {
                if (it.Current.GetAttribute("genre", string.Empty) != Node)
                {
                    continue;
                }
                XPathNodeIterator itChild = it.Current.SelectDescendants(XPathNodeType.Element, false);
                while (itChild.MoveNext())
                {
                    switch (itChild.Current.Name)
                    {
                        case "ImgHeight":
                            imgheight = itChild.Current.Value;
                            break;//图片高度
                        case "ImgWidth":
                            imgwidth = itChild.Current.Value;
                            break;//图片宽度 
                        case "ProNameLen":
                            // Non-numeric text in the numeric settings throws FormatException.
                            ProNameLen = Convert.ToInt32(itChild.Current.Value);
                            break;
                        case "ContentLen":
                            ContentLen = Convert.ToInt32(itChild.Current.Value);
                            break;
                        case "ShowRows":
                            ShowRows = Convert.ToInt32(itChild.Current.Value);
                            break;
                        case "ShowColumns":
                            ShowColumns = Convert.ToInt32(itChild.Current.Value);
                            break;
                        case "ShowMode":
                            ShowMode = itChild.Current.Value;
                            break;
                        case "Pagination":
                            Pagination = itChild.Current.Value;
                            break;
                        case "Condition":
                            Condition = itChild.Current.Value;
                            break;
                        case "Url":
                            url = itChild.Current.Value;
                            break;
                        case "StyleNameUL":
                            StyleNameUL = itChild.Current.Value;
                            break;
                        case "StyleNameLi":
                            StyleNameLi = itChild.Current.Value;
                            break;
                        case "StyleNameli1":
                            StyleNameli1 = itChild.Current.Value;
                            break;
                        case "StyleNameli2":
                            StyleNameli2 = itChild.Current.Value;
                            break;
                        case "StyleNameli3":
                            StyleNameli3 = itChild.Current.Value;
                            break;
                        case "goumai":
                            goumai = itChild.Current.Value;
                            break;
                        case "jageyanse":
                            jageyanse = itChild.Current.Value;
                            break;
                    }

                }
            }
            // For example, 3 rows × 4 columns gives 12 products per page; missing settings give 0.
            PageSize = Convert.ToInt32(ShowRows) * Convert.ToInt32(ShowColumns);//得到显示总数

            StringBuilder sb = new StringBuilder();
            PelneLor.BLL.Product bll = new PelneLor.BLL.Product();
            string fileds = " *";
            // Besides the designation check, only products with Pro_Audit=1 are listed.
            string strWhere = " 1=1  and Substring(Pro_Designation,1,1)=1 and Pro_Audit=1 ";
            if (ClassID != string.Empty && ClassID != "0")
            {//查询类别
                // Products in the category and in every subcategory are included, using the ID
                // list built by CodStr.
                strWhere += " and Pro_CID in (" + PelneLor_Common.CodStr(ClassID) + ")";

            }
            // The area clause from ProvinceStr is appended only when it returns text.
            if (!string.IsNullOrEmpty(PelneLor_Common.ProvinceStr("Pro_Area")))//查询发布的地区
            {
                strWhere += " and " + PelneLor_Common.ProvinceStr("Pro_Area");
            }
            // The XML Condition text is appended as a raw SQL clause.
            if (Condition != string.Empty && Condition != "")
            {
                strWhere += " and " + Condition;
            }
            string _order = OrderFiled;
            // outRows receives the total matching rows and outPageCount receives the number of
            // pages.
            List<PelneLor.Model.Product> dt = bll.GetListByColumn(fileds, _order, strWhere, PageIndex, PageSize, out outRows, out outPageCount);
            // Clamps the page to the last page and then to at least 1, so with no results the
            // index shown is 1.
            if (PageIndex >= outPageCount)
            {
                PageIndex = outPageCount;
            }
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }

            if (Pagination == "true")
            {
                sb.Append("<ul class=\"brand-rg2\"> ");
                sb.Append("<li class=\"brand-rg2-1\">[$以下$] <span style=\"color:#FF6600\">" + outRows + "</span> [$条结果$]，[$显示方式$] [$图片版$]</li>");
                sb.Append("<li class=\"brand-rg2-2\">[$共有记录$]" + outRows + "[$条$]  [$当前是第$]" + PageIndex + "[$页$]  [$共有$]" + outPageCount + "[$页$]  <a href=\"javascript:Up(" + PageIndex + ")\">[$上一页$]</a>  <a href=\"javascript:Down(" + PageIndex + ")\">[$下一页$]</a>  </li>");
                sb.Append("</ul>");
            }
            if (Node == "ProductList")
            {
                sb.Append("<div class='list1'>");
            }
            for (int i = 0; i < dt.Count; i++)
            {

                string smarketPrice = dt[i].Pro_ShopPrice.ToString();
                if (HttpContext.Current.Session["MemberID"] != null)
                {
                    // Logged-in members see PelneLor_hyzk's price in place of the shop price.
                    smarketPrice = PelneLor_hyzk(Convert.ToInt32(HttpContext.Current.Session["MemberID"]), Convert.ToInt32(dt[i].Pro_ID));
                }
                SystemicParameter.SystemicParameters();
                // "1" selects dynamic ProductContent.aspx links; any other value selects static
                // ProductContent_{ID}.html links.
                if (SystemicParameter.SiteModel == "1")//设置路径地址是动态还是静态
                {
                    url = "ProductContent.aspx?ID=" + dt[i].Pro_ID;
                }
                else
                {
                    url = "ProductContent_" + dt[i].Pro_ID + ".html";
                }

                // The Rows layout always shows buy, favourite and compare links; unlike the other
                // layout, the image has no width or height attributes here.
                if (ShowMode == "Rows")
                {//表示显示数据
                    sb.Append("<div id='banner13'>");
                    sb.Append(" <ul class='one'><a href=\"" + SystemicParameter.DummyList + url + "\"><img src=\"" + SystemicParameter.DummyList + dt[i].Pro_SmallImages + "\" border='0' onload=\"javascript:DrawImage(this," + imgwidth + "," + imgheight + ");\"/></a></ul>");

                    sb.Append("<ul class='two'><p style='font:bold 16px; '><a href=\"" + SystemicParameter.DummyList + url + "\">" + WebPublic.SetLen(dt[i].Pro_Name, ProNameLen) + "</a></p><span style='color:#FF0000;font:bold 16px;'>数码相机</span></ul>");
                    sb.Append("<ul class='three'><a href=\"" + SystemicParameter.DummyList + url + "\">" + WebPublic.SetLen(dt[i].Pro_Content, 20) + "</a></ul>");
                    sb.Append("<ul class='four'><p class='four_1'>[$商城售价1$]：<span style='color:" + jageyanse + "; font-size:16px; font-weight:bold;'>￥" + smarketPrice + "</span></p></ul>");
                    // Buying adds the product straight to ShoppingCart.aspx; the favourite link
                    // below has no DummyList prefix.
                    sb.Append("<ul class='five'><li class='banner13_1'><img src='" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/bottomWheelbarrow.gif'><span style=' text-decoration:underline; font-weight:bold;color:#666666'><a href=\"" + SystemicParameter.DummyList + "ShoppingCart.aspx?addItem=" + dt[i].Pro_ID + "\">[$购买$]</a></span></li>");
                    sb.Append("<li class='banner13_1'><img src='" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/sC.gif'><span style='text-decoration:underline; font-weight:bold; color:#666666'><a href=\"Collection.aspx?ID=" + dt[i].Pro_ID + "\">[$收藏$]</a></span></li>");
                    sb.Append("<li class='banner13_1'><img src='" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/compare.gif'><span style='text-decoration:underline; font-weight:bold; color:#666666'><a href=\"" + SystemicParameter.DummyList + "compare.aspx?ID=" + dt[i].Pro_ID + "\">[$比较$]</a></span></li>");
                    sb.Append("</ul></div>");

                }
                else
                {
                    sb.Append("<ul class=\"" + StyleNameUL + "\">");//外面的
                    sb.Append(" <li class='" + StyleNameli1 + "'><a href=\"" + SystemicParameter.DummyList + url + "\"><img src=\"" + SystemicParameter.DummyList + dt[i].Pro_SmallImages + "\" border='0' onload=\"javascript:DrawImage(this," + imgwidth + "," + imgheight + ");\"/></a></li>");
                    sb.Append("<li class='" + StyleNameli2 + "'><a href=\"" + SystemicParameter.DummyList + url + "\">" + WebPublic.SetLen(dt[i].Pro_Name, ProNameLen) + "</a></li>");
                    sb.Append("<li><span style='color:" + jageyanse + "'>[$商城售价$]：<span style='font-weight:bold;'>￥" + smarketPrice + "</span></span></li>");
                    // The action links appear only when the XML goumai setting is "true".
                    if (goumai == "true")
                    {//是否开放购买
                        sb.Append("<li class='" + StyleNameli3 + "'><img src='" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/bottomWheelbarrow.gif'><span style='text-decoration:underline;color:#666666'><a href=\"" + SystemicParameter.DummyList + "ShoppingCart.aspx?addItem=" + dt[i].Pro_ID + "\">[$购买$]</a></span>	");

                        sb.Append("<img src='" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/sC.gif'><span style='text-decoration:underline;  color:#666666'><a href=\"Collection.aspx?ID=" + dt[i].Pro_ID + " \">[$收藏$]</a></span>");

                        sb.Append(" <img src='" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/compare.gif'><span style='text-decoration:underline; color:#666666'><a href=\"" + SystemicParameter.DummyList + "compare.aspx?ID=" + dt[i].Pro_ID + "\">[$比较$]</a></span>");
                        sb.Append("</li>");
                    }
                    sb.Append("</ul>");
                }
            }
            if (Node == "ProductList")
            {
                sb.Append("</div>");
            }

            if (Pagination == "true")
            {
                sb.Append("<ul class=\"brand-rg2\">");
                // The footer pager adds a Go link and a Goto box prefilled with the current page.
                sb.Append("<li class=\"brand-rg2-2\">[$共有记录$]" + outRows + "[$条$]  [$当前是第$]" + PageIndex + "[$页$]  [$共有$]" + outPageCount + "[$页$]  <a href=\"javascript:Up(" + PageIndex + ")\">[$上一页$]</a>  <a href=\"javascript:Down(" + PageIndex + ")\">[$下一页$]</a>  <a href=\"javascript:Go()\">[$跳至$]</a> <input type=\"text\" id=\"Goto\" name=\"Goto\" style=\"width:20px; height:12px\" value=\"" + PageIndex + "\"></input></li>");
                sb.Append("</ul>");
            }
            return sb.ToString();
        }
        #endregion

        //----------------XMl产品调用结束----------
        /// <summary>
        /// 特型
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static string Proxglb(string ID)
        {
            StringBuilder sb = new StringBuilder();

            PelneLor.BLL.Product bll = new PelneLor.BLL.Product();
            // Throws if ID is non-numeric, and dtPro[0] throws if no product has this ID.
            List<PelneLor.Model.Product> dtPro = bll.GetId(Convert.ToInt32(ID));//
            // Pro_RelatingProID is a comma list of related product IDs; null or empty renders
            // nothing.
            if (dtPro[0].Pro_RelatingProID != "" && dtPro[0].Pro_RelatingProID != null)
            {
                string spid = dtPro[0].Pro_RelatingProID;//关联的产品
                string[] idlist = spid.Split(',');
                // A bare "0" means no related products.
                if (idlist.Length > 0 && spid != "0")
                {
                    for (int i = 0; i < idlist.Length; i++)
                    {
                        // Each related ID must be numeric and must exist, otherwise the conversion
                        // or the [0] index throws.
                        List<PelneLor.Model.Product> modelPro = bll.GetId(Convert.ToInt32(idlist[i].ToString())); ;
                        string smarketPrice = modelPro[0].Pro_ShopPrice.ToString();
                        if (HttpContext.Current.Session["MemberID"] != null)
                        {
                            // The member price is looked up with the related product's ID, not the
                            // one being viewed.
                            smarketPrice = PelneLor_hyzk(Convert.ToInt32(HttpContext.Current.Session["MemberID"].ToString()), Convert.ToInt32(idlist[i].ToString()));//会员折扣
                        }
                        string url = "";
                        SystemicParameter.SystemicParameters();
                        if (SystemicParameter.SiteModel == "1")
                        {
                            url = "ProductContent.aspx?ID=" + idlist[i].ToString();
                        }
                        else
                        {
                            url = "ProductContent_" + idlist[i].ToString() + ".html";
                        }
                        sb.Append("<ul class='banner11'>");
                        // Related items use a fixed 100×100 image, and the name is cut to 30
                        // characters.
                        sb.Append("<li class='banner14'><a href=\"" + SystemicParameter.DummyList + url + "\"><img src=\"" + SystemicParameter.DummyList + modelPro[0].Pro_SmallImages + "\" width='100' height='100' border='0' onload=\"javascript:DrawImage(this,100,100);\"/></a></li>");
                        sb.Append("<li class='banner14-1'><a href=\"" + SystemicParameter.DummyList + url + "\">" + WebPublic.SetLen(modelPro[0].Pro_Name, 30) + "</a></li>");
                        sb.Append("<li><span style='color:#FF0000'>[$商城售价$]：<span style='font-weight:bold;'>￥" + smarketPrice + "</span></span></li>");
                        sb.Append("</ul>");
                    }
                }
            }
            return sb.ToString();
        }

        #region 购物车模板控件
        public static string ShoppingCartControl()
        {
            PelneLor.Web.ProfileCommon ProfileCommon = new PelneLor.Web.ProfileCommon();
            StringBuilder builder = new StringBuilder();
            // Reads the cart items from the profile.
            ICollection<PelneLor.Model.CartItemInfo> shoppCart = ProfileCommon.ShoppingCart.CartItems;//购物车
            // An empty cart skips all rendering and returns the notice at the end.
            if (shoppCart.Count > 0)
            {//表示购物车内存在数量大于0
                SystemicParameter.SystemicParameters();
                // In GeldMode 1, every item goes into one list with a single checkout link using
                // MeId=0&MeTyId=0.
                if (SystemicParameter.GeldMode == 1)
                {//1=商品不分运费方式 

                    builder.Append("<div id=\"ShopInfo\">");
                    foreach (PelneLor.Model.CartItemInfo info in shoppCart)
                    {//展开购物车
                        PelneLor.Model.CartItemInfo item = info;

                        builder.Append("<ul class=\"shop4\">");
                        // The checkbox value is the product ID, and it is shared by every layout
                        // so AbuthDle can delete the checked rows.
                        builder.Append("<li class=\"shop4-1\"><input type=\"checkbox\" name=\"ShoppCartID\" value=\"" + item.ProductId + "\"></li>");
                        builder.Append("<li class=\"shop4-2\"><img src=\"" + SystemicParameter.DummyList + item.Image + "\" width=\"83px\" height=\"60px\"></li>");
                        builder.Append("<li class=\"shop4-3\">" + item.ProductName + "</li>");
                        builder.Append("<li class=\"shop4-4\"><span style=\"color:#FF6600\">" + item.MarckerPricr + "</span></li>");
                        builder.Append("<li class=\"shop4-7\"><span style=\"color:#FF6600; font-weight:700\">" + item.Integral + "</span></li>");
                        builder.Append("<li class=\"shop4-4\"><span style=\"color:#FF6600; font-weight:700\">" + item.Price + "</span></li><li class=\"shop4-8\"><span style=\"color:#FF6600; font-weight:700\">");
                        string points = "";
                        // A NeedIntegral of 0 shows an empty cell instead of "0".
                        if (item.NeedIntegral.ToString() != "0")
                        {
                            points = item.NeedIntegral.ToString();
                        }
                        builder.Append(points + "</span></li>");
                        // Leaving the quantity box calls UpdataShoppCart with the new value and
                        // the product ID.
                        builder.Append("<li class=\"shop4-6\"><input type=\"text\" style=\"width:36px\" value=\"" + item.Quantity + "\" onBlur=\"UpdataShoppCart(this.value,'" + item.ProductId + "')\"></input></li>");
                        // The line total is price × quantity: 12.50 × 3 gives 37.50.
                        builder.Append("<li class=\"shop4-7\"><span style=\"color:#FF6600; font-weight:700\">" + (Convert.ToDecimal(item.Price) * Convert.ToInt32(item.Quantity)) + "</span></li>");
                        builder.Append("</ul>");
                    }
                    builder.Append("</div>");
                    builder.Append("<ul class=\"shop5\">");
                    builder.Append("<li>");
                    builder.Append("<input type=\"button\" value=\"删除\" onclick=\"AbuthDle()\" /></li>");
                    builder.Append("<li style=\"text-align:right;width:90%\"><a href=\"Default.aspx\">");
                    builder.Append("<img src=\"" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/shop_bt2.jpg\" border=\"0\"></a>&nbsp;&nbsp;<a href=\"" + SystemicParameter.DummyList + "Membercenter/submitOrder.aspx?MeId=0&MeTyId=0\"><img src=\"" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/shop_bt3.jpg\" border=\"0\"></a></li>");
                    builder.Append("</ul>");
                }
                else
                {
                    // In the other mode, the first block holds only items with PutoutTyID 0 and
                    // has a checkout with MeId=0&MeTyId=0.
                    builder.Append("<div id=\"ShopInfo\">");
                    foreach (PelneLor.Model.CartItemInfo info in shoppCart)
                    {//展开购物车
                        PelneLor.Model.CartItemInfo item = info;
                        if (item.PutoutTyID == 0)
                        {
                            builder.Append("<ul class=\"shop4\">");
                            builder.Append("<li class=\"shop4-1\"><input type=\"checkbox\" name=\"ShoppCartID\" value=\"" + item.ProductId + "\"></li>");
                            builder.Append("<li class=\"shop4-2\"><img src=\"" + SystemicParameter.DummyList + item.Image + "\" width=\"83px\" height=\"60px\"  onload=\"javascript:DrawImage(this,83,60);\"></li>");
                            builder.Append("<li class=\"shop4-3\"><a href=\"#\">" + item.ProductName + "</a></li>");
                            builder.Append("<li class=\"shop4-4\"><span style=\"color:#FF6600\">" + item.MarckerPricr + "</span></li>");
                            builder.Append("<li class=\"shop4-7\"><span style=\"color:#FF6600; font-weight:700\">" + item.Integral + "</span></li>");
                            builder.Append("<li class=\"shop4-4\"><span style=\"color:#FF6600; font-weight:700\">" + item.Price + "</span></li><li class=\"shop4-8\"><span style=\"color:#FF6600; font-weight:700\">");
                            string points = "";
                            if (item.NeedIntegral.ToString() != "0")
                            {
                                points = item.NeedIntegral.ToString();
                            }
                            builder.Append(points + "</span></li>");
                            builder.Append("<li class=\"shop4-6\"><input type=\"text\" style=\"width:36px\" value=\"" + item.Quantity + "\" onBlur=\"UpdataShoppCart(this.value,'" + item.ProductId + "')\"></input></li>");
                            builder.Append("<li class=\"shop4-7\"><span style=\"color:#FF6600; font-weight:700\">" + (Convert.ToDecimal(item.Price) * Convert.ToInt32(item.Quantity)) + "</span></li>");
                            builder.Append("</ul>");
                        }

                    }
                    builder.Append("</div>");
                    builder.Append("<ul class=\"shop5\">");
                    builder.Append("<li>");
                    builder.Append("<input type=\"button\" value=\"删除\" onclick=\"AbuthDle()\" /></li>");
                    builder.Append("<li style=\"text-align:right;width:90%\"><a href=\"Default.aspx\">");
                    builder.Append("<img src=\"" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/shop_bt2.jpg\" border=\"0\"></a>&nbsp;&nbsp;<a href=\"" + SystemicParameter.DummyList + "Membercenter/submitOrder.aspx?MeId=0&MeTyId=0\"><img src=\"" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/shop_bt3.jpg\" border=\"0\"></a></li>");
                    builder.Append("</ul>");

                    // id collects the PutoutID values that already have a block, so each seller
                    // gets exactly one block.
                    string id = ""; bool conten = false;
                    foreach (PelneLor.Model.CartItemInfo info in shoppCart)
                    { //展开购物车 进货商人
                        int ProtyItem = info.PutoutTyID;
                        int ProItem = info.PutoutID;
                        // Only items with a non-zero PutoutTyID start a seller block.
                        if (ProtyItem != 0)
                        {//出货商户=1的
                            conten = false;
                            // Checks whether this PutoutID is already in the comma list; the ""
                            // start never equals a number's text.
                            foreach (string s in id.Split(','))
                            {
                                if (s == ProItem.ToString())
                                { //说明存在
                                    conten = true;
                                }
                            }
                            // The first item seen for a seller renders that seller's block.
                            if (!conten)
                            {
                                builder.Append("<div id=\"ShopInfo\">");
                                foreach (PelneLor.Model.CartItemInfo item in shoppCart)
                                {
                                    // Gathers every cart item with the same PutoutID into this
                                    // block, whatever its PutoutTyID.
                                    if (ProItem == item.PutoutID)
                                    {
                                        builder.Append("<ul class=\"shop4\">");
                                        builder.Append("<li class=\"shop4-1\"><input type=\"checkbox\" name=\"ShoppCartID\" value=\"" + item.ProductId + "\"></li>");
                                        builder.Append("<li class=\"shop4-2\"><img src=\"" + SystemicParameter.DummyList + item.Image + "\" width=\"83px\" height=\"60px\"></li>");
                                        builder.Append("<li class=\"shop4-3\"><a href=\"#\">" + item.ProductName + "</a></li>");
                                        builder.Append("<li class=\"shop4-4\"><span style=\"color:#FF6600\">" + item.MarckerPricr + "</span></li>");
                                        builder.Append("<li class=\"shop4-7\"><span style=\"color:#FF6600; font-weight:700\">" + item.Integral + "</span></li>");
                                        builder.Append("<li class=\"shop4-4\"><span style=\"color:#FF6600; font-weight:700\">" + item.Price + "</span></li><li class=\"shop4-8\"><span style=\"color:#FF6600; font-weight:700\">");
                                        string points = "";
                                        if (item.NeedIntegral.ToString() != "0")
                                        {
                                            points = item.NeedIntegral.ToString();
                                        }
                                        builder.Append(points + "</span></li>");
                                        builder.Append("<li class=\"shop4-6\"><input type=\"text\" style=\"width:36px\" value=\"" + item.Quantity + "\" onBlur=\"UpdataShoppCart(this.value,'" + item.ProductId + "')\"></input></li>");
                                        builder.Append("<li class=\"shop4-7\"><span style=\"color:#FF6600; font-weight:700\">" + (Convert.ToDecimal(item.Price) * Convert.ToInt32(item.Quantity)) + "</span></li>");
                                        builder.Append("</ul>");
                                    }
                                }
                                builder.Append("</div>");
                                builder.Append("<ul class=\"shop5\">");
                                builder.Append("<li>");
                                builder.Append("<input type=\"button\" value=\"删除\" onclick=\"AbuthDle()\" /></li>");
                                builder.Append("<li style=\"text-align:right;width:90%\"><a href=\"[$DummyList$]Default.aspx\">");
                                // This block's checkout carries the seller's PutoutID as MeId with
                                // MeTyId=1, so each seller's items are ordered separately.
                                builder.Append("<img src=\"" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/shop_bt2.jpg\" border=\"0\"></a>&nbsp;&nbsp;<a   href=\"" + SystemicParameter.DummyList + "Membercenter/submitOrder.aspx?MeId=" + ProItem + "&MeTyId=1\"><img src=\"" + SystemicParameter.DummyList + SystemicParameter.WhetherfilePath + "/images/shop_bt3.jpg\" border=\"0\"></a></li>");
                                builder.Append("</ul>");
                                // Records the seller so later items with the same PutoutID are
                                // skipped.
                                if (id == string.Empty)
                                {
                                    id = ProItem.ToString();
                                }
                                else
                                {
                                    id += "," + ProItem.ToString();
                                }

                            }

                        }

                    }
                }
            }
            else
            {
                // The empty-cart notice is returned directly, without building any cart markup.
                return "<br><br><div  class=\"noneShoppingInfo\" style=\"height:24px\">您的购物车还没有商品，请<a href='javascript:window.history.back();'>返回</a>[$购买$]商品</span>";
            }
            return builder.ToString();
        }
        #endregion





    }
}
