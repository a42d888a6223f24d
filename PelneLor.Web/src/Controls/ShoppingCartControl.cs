/*
 * Renders the shopping cart as HTML by filling the {$ShopInfo$} placeholder of a template with
 * markup built from the profile's cart items. BindCart walks the cart and emits blocks of item
 * rows, each followed by a delete button and a checkout link. When SystemicParameter.GeldMode is 1
 * it emits one block holding every item. Otherwise it emits one block for all items whose product
 * has Pro_PutoutTypeId "0" and one block per distinct Pro_PutoutID among items of type "1".
 * Page_PreRender writes the page on the first load, and CartItem_Command changes the cart or wish
 * list, saves the profile and writes the refreshed page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Model;

namespace PelneLor.Web.Controls
{
    /// <summary>
    /// ShoppingCart 的摘要说明
    /// </summary>
    public class ShoppingCartControl : UserControl
    {
        /// <summary>
        /// Both methods that read the cart create their own ProfileCommon local, which hides this
        /// field.
        /// </summary>
        ProfileCommon Profile = new ProfileCommon();
        protected void Page_PreRender(object sender, EventArgs e)
        {
            // Only the first load writes here; on a postback the cart is written by
            // CartItem_Command when a command fires.
            if (!IsPostBack)
            {
                Response.Write(PelneLor.TemplateAction.PelneLor_TemplateReplace.GetAnalysisContent(4, 1).Replace("{$ShopInfo$}", BindCart()));
            }
        }
        private string BindCart()
        {
            ProfileCommon Profile = new ProfileCommon();
            StringBuilder Info = new System.Text.StringBuilder();
            // The cart is read once, and each grouping pass below walks this same collection
            // again.
            ICollection<CartItemInfo> cartItems = Profile.ShoppingCart.CartItems;//声名个购物集合列队       
            // Counts items rendered in the type "0" block; a non-zero value marks that block as
            // already written.
            int MertCount = 0;
            if (cartItems.Count > 0)
            {
                // Group id of the product in the current outer iteration; the type "1" block
                // selects items by it.
                string Pro_PutoutId = "";
                // Comma-separated ids of groups whose block is already written, e.g. "5,7" after
                // two groups.
                string valuepp = "";
                foreach (CartItemInfo item in cartItems)//遍历购物车中的每一个商品
                {
                    //获取当前购物车产品ID
                    PelneLor.BLL.Product bll = new PelneLor.BLL.Product();
                    // The product of each outer item is loaded to learn its group id and its
                    // Pro_PutoutTypeId.
                    PelneLor.Model.Product model = bll.GetIdModel(Convert.ToInt32(item.ProductId));
                    Pro_PutoutId = model.Pro_PutoutID.ToString();
                    {
                        //如果为单单位订完则显示全部商品
                        if (SystemicParameter.GeldMode == 1)
                        {
                            // With GeldMode 1 every item goes into one block, and the break below
                            // ends the outer loop after its first item, so the block appears only
                            // once.
                            Info.Append("<div id=\"ShopInfo\">");
                            foreach (CartItemInfo item1 in cartItems)
                            {   //遍里购物车信息
                                CartItemInfo item2 = item1;
                                Info.Append("<ul class=\"shop4\">");
                                // The checkbox named ShoppCartID carries the product id of its
                                // row.
                                Info.Append("<li class=\"shop4-1\"><input type=\"checkbox\" name=\"ShoppCartID\" value=\"" + item2.ProductId + "\"></li>");
                                Info.Append("<li class=\"shop4-2\"><img src=\"" + item2.Image + "\" width=\"83px\" height=\"60px\"></li>");
                                Info.Append("<li class=\"shop4-3\">" + item2.ProductName + "</li>");
                                Info.Append("<li class=\"shop4-4\"><span style=\"color:#FF6600\">" + item2.MarckerPricr + "</span></li>");
                                Info.Append("<li class=\"shop4-7\"><span style=\"color:#FF6600; font-weight:700\">" + item2.Integral + "</span></li>");
                                Info.Append("<li class=\"shop4-4\"><span style=\"color:#FF6600; font-weight:700\">" + item2.Price + "</span></li>");
                                // Leaving the quantity box calls UpdataShoppCart with the new
                                // value and this row's product id.
                                Info.Append("<li class=\"shop4-6\"><input type=\"text\" style=\"width:36px\" value=\"" + item2.Quantity + "\" onBlur=\"UpdataShoppCart(this.value,'" + item2.ProductId + "')\"></input></li>");
                                // Line total is Price times Quantity; e.g. Price "12.50" and
                                // Quantity 3 give 37.50. A non-numeric value makes Convert throw.
                                Info.Append("<li class=\"shop4-7\"><span style=\"color:#FF6600; font-weight:700\">" + (Convert.ToDecimal(item2.Price) * Convert.ToInt32(item2.Quantity)) + "</span></li>");
                                Info.Append("</ul>");
                            }
                            Info.Append("</div>");
                            Info.Append("<ul class=\"shop5\">");
                            Info.Append("<li>");
                            Info.Append("<input type=\"button\" value=\"删除\" onclick=\"AbuthDle()\" /></li>");
                            Info.Append("<li style=\"text-align:right;width:90%\"><a href=\"Default.aspx\">");
                            // The checkout link here carries MeTyId=0 and no MeId, unlike the
                            // per-group link further down.
                            Info.Append("<img src=\"images/shop_bt2.jpg\" border=\"0\"></a>&nbsp;&nbsp;<a href=\"Membercenter/submitOrder.aspx?MeTyId=0\"><img src=\"images/shop_bt3.jpg\" border=\"0\"></a></li>");
                            Info.Append("</ul>");
                            break;
                        }
                        //如果是按组团的分组购买的 
                        else
                        {
                            // All type "0" products share one block: the first such item renders
                            // it, and later ones skip it.
                            if (model.Pro_PutoutTypeId.ToString() == "0")
                            {
                                // The block already holds every type "0" item, so a later type "0"
                                // item adds nothing.
                                if (MertCount > 0) continue;
                                //首先遍历单商品的
                                Info.Append("<div id=\"ShopInfo\">");
                                foreach (CartItemInfo item1 in cartItems)
                                {   //遍里购物车信息
                                    CartItemInfo item2 = item1;
                                    PelneLor.BLL.Product bll2 = new PelneLor.BLL.Product();
                                    // The product of each item is loaded again to test its type,
                                    // so this pass makes one lookup per cart item.
                                    PelneLor.Model.Product model2 = bll.GetIdModel(Convert.ToInt32(item2.ProductId));
                                    if (model2.Pro_PutoutTypeId.ToString() == "0")
                                    {
                                        Info.Append("<ul class=\"shop4\">");
                                        Info.Append("<li class=\"shop4-1\"><input type=\"checkbox\" name=\"ShoppCartID\" value=\"" + item2.ProductId + "\"></li>");
                                        Info.Append("<li class=\"shop4-2\"><img src=\"" + item2.Image + "\" width=\"83px\" height=\"60px\"></li>");
                                        Info.Append("<li class=\"shop4-3\"><a href=\"#\">" + item2.ProductName + "</a></li>");
                                        Info.Append("<li class=\"shop4-4\"><span style=\"color:#FF6600\">" + item2.MarckerPricr + "</span></li>");
                                        Info.Append("<li class=\"shop4-7\"><span style=\"color:#FF6600; font-weight:700\">" + item2.Integral + "</span></li>");
                                        Info.Append("<li class=\"shop4-4\"><span style=\"color:#FF6600; font-weight:700\">" + item2.Price + "</span></li>");
                                        Info.Append("<li class=\"shop4-6\"><input type=\"text\" style=\"width:36px\" value=\"" + item2.Quantity + "\" onBlur=\"UpdataShoppCart(this.value,'" + item2.ProductId + "')\"></input></li>");
                                        Info.Append("<li class=\"shop4-7\"><span style=\"color:#FF6600; font-weight:700\">" + (Convert.ToDecimal(item2.Price) * Convert.ToInt32(item2.Quantity)) + "</span></li>");
                                        Info.Append("</ul>");
                                        MertCount += 1;
                                    }
                                }
                                Info.Append("</div>");
                                Info.Append("<ul class=\"shop5\">");
                                Info.Append("<li>");
                                Info.Append("<input type=\"button\" value=\"删除\" onclick=\"AbuthDle()\" /></li>");
                                Info.Append("<li style=\"text-align:right;width:90%\"><a href=\"Default.aspx\">");
                                Info.Append("<img src=\"images/shop_bt2.jpg\" border=\"0\"></a>&nbsp;&nbsp;<a href=\"Membercenter/submitOrder.aspx?MeTyId=0\"><img src=\"images/shop_bt3.jpg\" border=\"0\"></a></li>");
                                Info.Append("</ul>");
                                // If every item is type "0", no group block can follow and the
                                // outer loop ends.
                                if (MertCount == cartItems.Count)//单件商品消费翅的总和==购物车之中的消费总和
                                {
                                    break;
                                }
                            }
                            else
                            {
                                // While valuepp is empty, Split returns one empty string, so the
                                // loop below runs at least once; it never reads its loop variable,
                                // so every pass tests the same condition.
                                string[] sArray = valuepp.ToString().Split(',');
                                //第二，根据商品来进行判断该分组之中是否存在购物车之中的商品的分组
                                foreach (string s in sArray)
                                {
                                    // A group renders only if its id is not yet in valuepp.
                                    // Example: B and C in group 5, D in group 7. At B, sArray is
                                    // [""], so group 5 renders with B and C and valuepp becomes
                                    // "5". At C, "5" is found and nothing is added. At D, group 7
                                    // renders and valuepp becomes "5,7".
                                    if (Array.IndexOf(sArray, model.Pro_PutoutID.ToString()) < 0 && model.Pro_PutoutTypeId.ToString() == "1")
                                    {
                                        Info.Append("<div id=\"ShopInfo\">");
                                        foreach (CartItemInfo item1 in cartItems)
                                        {   //遍里购物车信息
                                            CartItemInfo item2 = item1;
                                            PelneLor.BLL.Product bll2 = new PelneLor.BLL.Product();
                                            PelneLor.Model.Product model2 = bll.GetIdModel(Convert.ToInt32(item2.ProductId));
                                            // Only items of the same group that also have type "1"
                                            // join this block; products of any other type never
                                            // render.
                                            if (model2.Pro_PutoutID.ToString() == Pro_PutoutId && model2.Pro_PutoutTypeId.ToString() == "1")
                                            {
                                                Info.Append("<ul class=\"shop4\">");
                                                Info.Append("<li class=\"shop4-1\"><input type=\"checkbox\" name=\"ShoppCartID\" value=\"" + item2.ProductId + "\"></li>");
                                                Info.Append("<li class=\"shop4-2\"><img src=\"" + item2.Image + "\" width=\"83px\" height=\"60px\"></li>");
                                                Info.Append("<li class=\"shop4-3\"><a href=\"#\">" + item2.ProductName + "</a></li>");
                                                Info.Append("<li class=\"shop4-4\"><span style=\"color:#FF6600\">" + item2.MarckerPricr + "</span></li>");
                                                Info.Append("<li class=\"shop4-7\"><span style=\"color:#FF6600; font-weight:700\">" + item2.Integral + "</span></li>");
                                                Info.Append("<li class=\"shop4-4\"><span style=\"color:#FF6600; font-weight:700\">" + item2.Price + "</span></li>");
                                                Info.Append("<li class=\"shop4-6\"><input type=\"text\" style=\"width:36px\" value=\"" + item2.Quantity + "\" onBlur=\"UpdataShoppCart(this.value,'" + item2.ProductId + "')\"></input></li>");
                                                Info.Append("<li class=\"shop4-7\"><span style=\"color:#FF6600; font-weight:700\">" + (Convert.ToDecimal(item2.Price) * Convert.ToInt32(item2.Quantity)) + "</span></li>");
                                                Info.Append("</ul>");
                                            }
                                        }
                                        Info.Append("</div>");
                                        Info.Append("<ul class=\"shop5\">");
                                        Info.Append("<li>");
                                        Info.Append("<input type=\"button\" value=\"删除\" onclick=\"AbuthDle()\" /></li>");
                                        Info.Append("<li style=\"text-align:right;width:90%\"><a href=\"Default.aspx\">");
                                        // This checkout link passes the group id as MeId together
                                        // with MeTyId=1.
                                        Info.Append("<img src=\"images/shop_bt2.jpg\" border=\"0\"></a>&nbsp;&nbsp;<a href=\"Membercenter/submitOrder.aspx?MeId=" + model.Pro_PutoutID + "&MeTyId=1\"><img src=\"images/shop_bt3.jpg\" border=\"0\"></a></li>");
                                        Info.Append("</ul>");

                                        // The group is recorded so that later items of it are
                                        // skipped.
                                        if (valuepp == string.Empty)
                                        {
                                            valuepp = Pro_PutoutId.ToString();//存放产品的总量
                                        }
                                        else
                                        {
                                            valuepp += "," + Pro_PutoutId.ToString();//存放产品的总量
                                        }
                                        // Stop after one render, since the remaining sArray
                                        // entries would only repeat the same test.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // An empty cart returns a fixed message with a back link instead of any block.
                return "<br><br><div  class=\"noneShoppingInfo\" style=\"height:24px\">您的购物车还没有商品，请<a href='javascript:window.history.back();'>返回</a>购买商品</span>";
            }
            return Info.ToString();
        }
        protected void CartItem_Command(object sender, CommandEventArgs e)
        {
            ProfileCommon Profile = new ProfileCommon();
            // CommandArgument holds the product id; an unknown command name changes nothing, but
            // the profile is still saved and the cart redrawn.
            switch (e.CommandName.ToString())
            {
                case "Del":
                    // 删除购物车中的该商品
                    Profile.ShoppingCart.Remove(e.CommandArgument.ToString());
                    break;
                case "Move":
                    //将所选商品从购物车移除，并将该商品加至心愿单
                    Profile.ShoppingCart.Remove(e.CommandArgument.ToString());
                    // Move removes the item first and then adds the same id to the wish list.
                    Profile.WishList.Add(e.CommandArgument.ToString());
                    break;
            }
            // The save goes through HttpContext.Current.Profile, not through the local
            // ProfileCommon instance.
            HttpContext.Current.Profile.Save();
            // BindCart builds a new ProfileCommon, so the redrawn markup reflects the cart as that
            // new instance reads it.
            Response.Write(PelneLor.TemplateAction.PelneLor_TemplateReplace.GetAnalysisContent(4, 1).Replace("{$ShopInfo$}", BindCart()));
        }
    }
}
