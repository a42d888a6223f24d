/*
 * Renders the current profile's shopping cart from the template body, filling in product
 * placeholders for each cart item. When the body holds a {#...#} block, that block is repeated per
 * item and the result replaces it inside the body; otherwise the whole body is repeated. An empty
 * cart or an empty body yields an empty string.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using System.Data.SqlClient;
using System.Web;
using PelneLor.BLL.Product;
using PelneLor.Common;
using PelneLor.Web;
using ChangeHope.DataBase;
using PelneLor.Model.Order;
using PelneLor.Model.Product;

namespace PelneLor.TemplateAction
{
    /// <summary>
    /// 查看购物车(shoppingcarinfo)
    /// </summary>
    public partial class LabelParse
    {
        #region 查看购物车(成功)
        /// <summary>
        /// 查看购物车
        /// </summary>
        /// <returns></returns>
        public string ShoppingCarInfo()
        {
            string ReParam = Label_Inserted;//得到[YX:Loop]和[/YX:Loop]中的参数
            string getShowMode = GetParamValue("YX:ShowMode");//展示模式
            string getTempletLayout = GetParamValue("YX:TempletLayout");//模板布局
            StringBuilder sbReparam = new StringBuilder();
            SysParameter sysparam = new SysParameter();
            ProfileCommon shoppingcart = new ProfileCommon();
            ICollection<CartItemInfo> CartItems = shoppingcart.ShoppingCart.CartItems;//购物车
            PelneLor.BLL.Product.ProductInfo pro = new PelneLor.BLL.Product.ProductInfo();
            Common com = new Common();
            string result = "";
            if (CartItems.Count > 0)
            {
                if (!string.IsNullOrEmpty(ReParam))
                {
                    #region 得到替换的参数
                    // Only the last {#...#} block is kept: match holds it with its markers and
                    // matchString holds its inside.
                    string str = @"\{\#[\s\S]*?\#\}";//取{#   #}中的数据
                    string ParamString = ReParam;
                    StringBuilder sb = new StringBuilder();
                    MatchCollection mact = Regex.Matches(ParamString, str);//正则两个标签里面的数据
                    string matchString = "";
                    string match = "";
                    foreach (Match getMatch in mact)
                    {
                        match = getMatch.ToString();
                        int startIndex = match.ToString().IndexOf("{#") + 2;
                        int endIndex = match.ToString().IndexOf("#}");
                        if (match.ToString().Substring(startIndex, endIndex - startIndex).ToString() != null)
                        {
                            matchString = match.ToString().Substring(startIndex, endIndex - startIndex);//term
                        }
                    }
                    #endregion
                    StringBuilder sbMatch = new StringBuilder();
                    double MarketPriceAll = 0;//总市场价
                    double SellingPriceAll = 0;//总出售价
                    double IntegralAll = 0;//总积分
                    int outNum = 0;//配置的购物显示个数
                    foreach (CartItemInfo item in CartItems)
                    {
                        // Cart product ids are parsed as integers, and items whose product is not
                        // found are left out of the output.
                        PelneLor.Model.Product.ProductInfo getProInfo = pro.GetModel(int.Parse(item.ProductId));//得到商品信息
                        if (getProInfo != null)
                        {
                            // Each item starts from a fresh copy of the block, or of the whole
                            // body when there is no block.
                            if (matchString != "")
                            {
                                result = matchString;
                            }
                            else
                            {
                                result = ReParam;
                            }
                            double dicount = 0.0;
                            // The member price starts at pro_ShopPrice. When a MemberID is in the
                            // session, it goes through DiscountedPrice with that member id and the
                            // product's rating discount.
                            dicount = double.Parse(getProInfo.pro_ShopPrice.ToString());
                            if (HttpContext.Current.Session["MemberID"] != null)//存在登陆用户
                            {
                                dicount = PelneLor.Common.ProductInfo.DiscountedPrice(Convert.ToInt32(HttpContext.Current.Session["MemberID"].ToString()), dicount, getProInfo.pro_RatingDiscount);
                            }
                            if (result.IndexOf("[#Pro_Images]") > -1)//产品小图
                            {
                                result = result.Replace("[#Pro_Images]", sysparam.DummyPaht + getProInfo.pro_Thumbnail);
                            }
                            if (result.IndexOf("[#Pro_Name]") > -1)//产品名称
                            {
                                // The name links to the product page for this item's id and opens
                                // in a new window.
                                string lnkUrl = Common.UrlStr("productcontent", "q_productid=" + item.ProductId, "product/");
                                result = result.Replace("[#Pro_Name]", "<a href=" + lnkUrl + " target='_blank'>" + getProInfo.pro_Name + "</a>");
                            }
                            if (result.IndexOf("[#Pro_Price]") > -1)//市场价
                            {
                                result = result.Replace("[#Pro_Price]", getProInfo.pro_MarketPrice.ToString());
                            }
                            if (result.IndexOf("[#Pro_ShopPrice]") > -1)//会员价
                            {
                                result = result.Replace("[#Pro_ShopPrice]", dicount.ToString());
                            }
                            if (result.IndexOf("[#Pro_Integral]") > -1)//赠送积分
                            {
                                result = result.Replace("[#Pro_Integral]", getProInfo.pro_DonateIntegral.ToString());
                            }
                            sbMatch.Append(result);
                        }
                    }
                    // The rendered items replace the block inside the body. If none were rendered,
                    // the block is removed and the surrounding body is still returned.
                    if (matchString != "")//移除正则中的数据
                    {
                        if (sbMatch.ToString() != string.Empty)
                        {
                            ReParam = ReParam.Replace(match, sbMatch.ToString());
                        }
                        else
                        {
                            ReParam = ReParam.Replace(match, "");
                        }
                        sbReparam.Append(ReParam);
                    }
                    else
                    {
                        // Without a block, the output is just the repeated bodies joined together.
                        sbReparam.Append(sbMatch.ToString());
                    }
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
            return sbReparam.ToString();
        }
        #endregion
    }
}
